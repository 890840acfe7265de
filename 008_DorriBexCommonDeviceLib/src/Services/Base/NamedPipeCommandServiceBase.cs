using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Reflection;
using DorriBex.Common.DeviceLib.Attributes;
using System.Linq.Expressions;

namespace DorriBex.Common.DeviceLib.Services.Base;

public abstract class NamedPipeCommandServiceBase<I, C, S> 
    where I : class 
    where C : class, I 
    where S : NamedPipeServiceBase<I>, new() 
{
    private readonly string[] _args;
    private readonly bool _client = false;
    private static readonly Dictionary<string, MethodInfo> _commands;

    static NamedPipeCommandServiceBase()
    {
        _commands = new Dictionary<string, MethodInfo>();
        foreach (var method in typeof(I).GetMethods(BindingFlags.Instance | BindingFlags.Public))
        {
            var clientMethod = typeof(C).GetMethod(method.Name);
            if (clientMethod == null)
                continue;

            foreach (var attribute in clientMethod.GetCustomAttributes(typeof(CommandAttribute), false))
            {
                if (attribute is CommandAttribute a)
                    _commands[a.CommandName] = method;
            }
        }
    }

    protected NamedPipeCommandServiceBase()
    {
    }

    protected NamedPipeCommandServiceBase(string[] args)
    {
        _args = args;
        _client = true;
    }

    public Task Initialise()
    {
        return Task.CompletedTask;
    }

    public void ProcessArguments()
    {
        bool log = false;
        string commandName = "";
        string args = "";
        int cancellationConnectionTimeout = 5000;
        int cancellationCommandTimeout = 15000;

        // Instances made with the parameterless constructor are not clients and do nothing here.
        if (!_client)
            return;

        if (_args == null)
            return;

        for (int i = 0; i < _args.Length; i++)
        {
            // Example: "--command setled red on --timeout 30 --log" gives commandName "setled",
            // args "red;on", a 30000 ms command timeout and logging on. The first word after
            // --command is the name; later words are joined with ';' until a word starting with
            // "--".
            if (string.Compare(_args[i], "--command", StringComparison.OrdinalIgnoreCase) == 0)
            {
                // i advances with j, so when the words run out the outer loop ends right after
                // them.
                for (int j = i + 1; j < _args.Length; j++, i++)
                {
                    if (_args[j].StartsWith("--"))
                    {
                        // Leaves i just before the option that stopped the scan so the outer
                        // loop's increment lands on it.
                        i = j - 1;
                        break;
                    }
                    if (string.IsNullOrEmpty(commandName))
                        commandName = _args[j];
                    else
                    {
                        if (string.IsNullOrWhiteSpace(args))
                            args += _args[j];
                        else
                            args += ";" + _args[j];
                    }

                }
            }

            else if (string.Compare(_args[i], "--timeout", StringComparison.OrdinalIgnoreCase) == 0)
            {
                // A missing or non-numeric value keeps the 15000 ms default and is not consumed,
                // so the outer loop reads it as the next word.
                if (i + 1 < _args.Length)
                {
                    if (int.TryParse(_args[i + 1], out int timeout))
                    {
                        cancellationCommandTimeout = timeout;
                        // Prints the raw argument, before any scaling below.
                        Console.WriteLine($"With Timeout {cancellationCommandTimeout}");
                        if (timeout < 1000) // assume seconds, not milli-seconds
                            cancellationCommandTimeout = cancellationCommandTimeout * 1000;
                        i++;
                    }
                }
            }
            else if (string.Compare(_args[i], "--log", StringComparison.OrdinalIgnoreCase) == 0)
            {
                log = true;
                Console.WriteLine("With client logging");
            }
        }

        if (string.IsNullOrWhiteSpace(commandName))
        {
            ShowCommands();
            return;
        }

        if (log)
        {
            Console.WriteLine("Command: " + commandName);
            if (!string.IsNullOrWhiteSpace(args))
                Console.WriteLine("Command Args: " + args);
        }

        Expression<Func<I, List<string>>>? expr = null;
        // Dictionary keys are matched case-sensitively, so an ignore-case scan is used instead of
        // a lookup.
        foreach (var command in _commands)
        {
            if (string.Compare(commandName, command.Key, StringComparison.OrdinalIgnoreCase) == 0)
            {
                // This expression is the equivalent of 
                // ()(service) => service.MethodName(params)

                var parameter = Expression.Parameter(typeof(I), "input");
                var param = Expression.Constant(args, typeof(string));
                var cast = Expression.Convert(parameter, typeof(I));

                // Expression.Call throws unless the mapped method takes exactly one string, and
                // the lambda needs a List<string> result.
                var exp = Expression.Call(
                            cast,
                            command.Value,
                            param);

                expr = Expression.Lambda<Func<I, List<string>>>(
                            exp,
                            // NOTE: compiler knows about this parameter, but not about the constants
                            parameter);

                break;
            }
        }

        if (expr == null)
        {
            ShowCommands();
            return;
        }

        // Both timers start here, so time spent connecting also counts against the command
        // timeout.
        var connectionToken = new CancellationTokenSource();
        connectionToken.CancelAfter(cancellationConnectionTimeout);

        var commandToken = new CancellationTokenSource();
        commandToken.CancelAfter(cancellationCommandTimeout);

        try
        {
            S pipeService = new S();
            // Blocks the calling thread on the async call. A null result prints "Command Failed",
            // cancellation from either token prints "Command Timed Out", and any other exception
            // propagates.
            var results = pipeService.InvokeAsync(log, expr, connectionToken.Token, commandToken.Token).GetAwaiter().GetResult();
            if (results == null)
            {
                Console.WriteLine("Command Failed");
                return;
            }

            foreach (var result in results)
                Console.WriteLine(result);
        }
        catch (OperationCanceledException)
        {
            Console.WriteLine("Command Timed Out");
            return;
        }
    }

    private void ShowCommands()
    {
        Console.WriteLine("Supported Commands");
        foreach (var command in _commands.Keys.ToList().OrderBy(x => x))
        {
            Console.WriteLine("  " + command);
        }
    }
}
