/*
 * Joins strings with a fixed delimiter placed only between appended values, never before the first
 * or after the last; Add returns the builder so calls chain.
 */
using System.Text;

namespace DorriBex.CommonLib.Builders
{
	public class StringBuilderDelimited
	{
		public StringBuilderDelimited (string delimiter)
		{
			_sb = new StringBuilder();
			_delimiter = delimiter;
		}
		
		public StringBuilderDelimited (string delimiter, int capacity)
		{
			// A capacity of zero or less falls back to the default StringBuilder size.
			_sb         = capacity > 0 ? new StringBuilder(capacity) : new StringBuilder();
			_delimiter  = delimiter;
		}


		public StringBuilderDelimited Add (string value)
		{
			// Null is skipped without touching _needsDelimiter, so Add("a").Add(null).Add("b")
			// with ", " gives "a, b". An empty string still counts as a value and gets a
			// delimiter.
			if (value == null)
                return this;
            
			if (_needsDelimiter)
				_sb.Append(_delimiter);
            
			_sb.Append(value);
			_needsDelimiter = true;

			return this;
		}

		public override string ToString ()
		{
			return _sb.ToString();
		}

		#region Private Data

		private readonly StringBuilder _sb;
		private readonly string _delimiter;

		private          bool   _needsDelimiter;

		#endregion Private Data

	} // class

} // namespace
