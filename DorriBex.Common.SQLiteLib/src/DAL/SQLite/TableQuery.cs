/*
 * Builds a SELECT for one mapped table from LINQ expression trees and hands it to SQLiteCommand.
 * Where, OrderBy and Take return a copy with one more part added, so a query can be shared and
 * extended without changing it. SQL is generated anew on every Count, FirstOrDefault or
 * enumeration. Command joins the Where predicates with AND, translates each one through Sql,
 * appends ORDER BY and a bound LIMIT, and collects every value as a ? argument.
 */
using System.Collections;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;

namespace DorriBex.Common.SQLiteLib.DAL.SQLite
{
  /// <summary>
  /// A query on one table, run as SQL when enumerated, counted or asked for its first row. Where
  /// takes comparisons (==, !=, &lt;, &lt;=, &gt;, &gt;=) between a column and a value computed
  /// outside the query (a null value giving IS [NOT] NULL), bool columns, &amp;&amp;, || and !.
  /// A cast of a column is ignored: its stored form is compared.
  /// </summary>
  public class TableQuery<T> : IEnumerable<T> where T : new()
  {
    readonly SQLiteConnection _connection;
    readonly TableMapping _mapping;
    List<LambdaExpression> _where = new();
    List<(LambdaExpression Key, bool Descending)> _orderBy = new();
    int? _limit;

    internal TableQuery(SQLiteConnection connection, TableMapping mapping)
    {
      _connection = connection;
      _mapping = mapping;
    }

    public TableQuery<T> Where(Expression<Func<T, bool>> predicate) => With(q => q._where.Add(predicate));
    public TableQuery<T> OrderBy<U>(Expression<Func<T, U>> key) => With(q => q._orderBy.Add((key, false)));
    public TableQuery<T> OrderByDescending<U>(Expression<Func<T, U>> key) => With(q => q._orderBy.Add((key, true)));
    public TableQuery<T> Take(int count) => With(q => q._limit = count);

    public int Count() => (int)Command("COUNT(*)").ExecuteScalar<long>();
    public int Count(Expression<Func<T, bool>> predicate) => Where(predicate).Count();
    public T FirstOrDefault() => Take(1).ToList().FirstOrDefault();
    public T FirstOrDefault(Expression<Func<T, bool>> predicate) => Where(predicate).FirstOrDefault();

    public IEnumerator<T> GetEnumerator() => Command("*").ExecuteQuery<T>(_mapping).GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    TableQuery<T> With(Action<TableQuery<T>> change)
    {
      // The clone shares the connection and mapping but gets its own lists, so adding to it leaves
      // this query as it was.
      var query = (TableQuery<T>)MemberwiseClone();
      query._where = new(_where);
      query._orderBy = new(_orderBy);
      change(query);
      return query;
    }

    SQLiteCommand Command(string select)
    {
      var args = new List<object>();
      var sql = new StringBuilder($"SELECT {select} FROM \"{_mapping.TableName}\"");
      // E.g. Where(x => x.Name == name) gives SELECT * FROM "Setting" WHERE ("S_Name" = ?), with
      // name as the argument.
      for (var i = 0; i < _where.Count; i++)
        sql.Append(i == 0 ? " WHERE " : " AND ").Append(Sql(_where[i].Body, args));
      for (var i = 0; i < _orderBy.Count; i++)
        sql.Append(i == 0 ? " ORDER BY " : ", ").Append(Column(_orderBy[i].Key.Body)).Append(_orderBy[i].Descending ? " DESC" : "");
      if (_limit != null)
      {
        sql.Append(" LIMIT ?");
        // Bound as long because Bind has no case for int.
        args.Add((long)_limit.Value);
      }
      return new SQLiteCommand(_connection, sql.ToString(), args);
    }

    string Sql(Expression e, List<object> args)
    {
      // A subtree without the lambda parameter is evaluated now, in C#, and bound as one argument;
      // a null becomes the literal NULL so that the comparison can switch to IS.
      if (!UsesParameter(e))
      {
        var value = SQLiteCommand.ToDb(Evaluate(e));
        if (value == null)
          return "NULL";
        args.Add(value);
        return "?";
      }
      // A bare bool column, e.g. Where(x => x.Deleted), is used as its own condition.
      if (IsColumn(e))
        return Column(e);
      if (e.NodeType == ExpressionType.Not)
        return $"(NOT {Sql(((UnaryExpression)e).Operand, args)})";
      // Method calls and other nodes that touch the parameter, e.g. x.Name.StartsWith(...), cannot
      // be translated.
      if (e is not BinaryExpression b)
        throw Unsupported(e);
      if (b.NodeType is ExpressionType.AndAlso or ExpressionType.OrElse)
        return $"({Sql(b.Left, args)} {(b.NodeType == ExpressionType.AndAlso ? "AND" : "OR")} {Sql(b.Right, args)})";
      var left = Sql(b.Left, args);
      var right = Sql(b.Right, args);
      // SQL's = never matches NULL, so == null becomes IS NULL and != null becomes IS NOT NULL;
      // any other operator with null throws.
      if (left == "NULL" || right == "NULL")
      {
        var op = b.NodeType switch { ExpressionType.Equal => "IS", ExpressionType.NotEqual => "IS NOT", _ => throw Unsupported(b) };
        return left == "NULL" ? $"({right} {op} NULL)" : $"({left} {op} NULL)";
      }
      return $"({left} {Operator(b)} {right})";
    }

    static string Operator(BinaryExpression b) => b.NodeType switch
    {
      ExpressionType.Equal => "=",
      ExpressionType.NotEqual => "<>",
      ExpressionType.LessThan => "<",
      ExpressionType.LessThanOrEqual => "<=",
      ExpressionType.GreaterThan => ">",
      ExpressionType.GreaterThanOrEqual => ">=",
      _ => throw Unsupported(b)
    };

    static NotSupportedException Unsupported(Expression e) => new($"Cannot translate {e} to SQLite");

    static Expression StripCasts(Expression e)
    {
      while (e is UnaryExpression { NodeType: ExpressionType.Convert or ExpressionType.ConvertChecked } u)
        e = u.Operand;
      return e;
    }

    static bool UsesParameter(Expression e)
    {
      var finder = new ParameterFinder();
      finder.Visit(e);
      return finder.Found;
    }

    class ParameterFinder : ExpressionVisitor
    {
      public bool Found;
      protected override Expression VisitParameter(ParameterExpression node)
      {
        Found = true;
        return node;
      }
    }

    /// <summary>
    /// Only a direct member of the parameter counts: x.Name is a column, while x.Owner.Name is not
    /// and fails as unsupported.
    /// </summary>
    static bool IsColumn(Expression e) => StripCasts(e) is MemberExpression { Expression: { } owner } && StripCasts(owner) is ParameterExpression;

    /// <summary>
    /// ByMember maps Identity to the primary key, so Where(x =&gt; x.Identity == id) works on the
    /// key column.
    /// </summary>
    string Column(Expression e) =>
      IsColumn(e) ? $"\"{_mapping.ByMember(((MemberExpression)StripCasts(e)).Member.Name).Name}\"" : throw Unsupported(e);

    /// <summary>
    /// Constants and captured fields or properties are read by reflection; only other expressions
    /// pay the cost of compiling a lambda.
    /// </summary>
    static object Evaluate(Expression e) => e switch
    {
      ConstantExpression c => c.Value,
      MemberExpression { Member: FieldInfo f } m => f.GetValue(m.Expression == null ? null : Evaluate(m.Expression)),
      MemberExpression { Member: PropertyInfo p } m => p.GetValue(m.Expression == null ? null : Evaluate(m.Expression)),
      UnaryExpression { NodeType: ExpressionType.Convert, Method: null } u => Evaluate(u.Operand),
      _ => Expression.Lambda(e).Compile().DynamicInvoke()
    };
  }
}
