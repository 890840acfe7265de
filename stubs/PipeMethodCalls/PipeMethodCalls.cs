// Stand-in for the PipeMethodCalls and PipeMethodCalls.NetJson packages (NuGet does not serve them
// here): only what 008's NamedPipeServiceBase calls, over System.IO.Pipes, JSON by System.Text.Json.
// Wire: every frame is a 4-byte little-endian length and that many serializer bytes. The client
// sends a request (method name, each argument value serialized on its own); the server calls that
// method on a handler from its factory and answers with the serialized result or the error text.
using System.IO.Pipes;
using System.Linq.Expressions;
using System.Reflection;
using System.Text.Json;
using PipeMethodCalls.NetJson;

namespace PipeMethodCalls
{
    internal class PipeRequest { public string Method { get; set; } public byte[][] Args { get; set; } }

    internal class PipeResponse { public byte[] Result { get; set; } public string Error { get; set; } }

    internal static class Frames
    {
        public static async Task Write(Stream pipe, byte[] data, CancellationToken ct)
        {
            await pipe.WriteAsync(BitConverter.GetBytes(data.Length), ct);
            await pipe.WriteAsync(data, ct);
            await pipe.FlushAsync(ct);
        }

        /// <summary>The next frame, or null once the other end has closed the pipe.</summary>
        public static async Task<byte[]> Read(Stream pipe, CancellationToken ct)
        {
            var length = new byte[4];
            if (await pipe.ReadAtLeastAsync(length, 4, false, ct) < 4) return null;
            var data = new byte[BitConverter.ToInt32(length)];
            return await pipe.ReadAtLeastAsync(data, data.Length, false, ct) < data.Length ? null : data;
        }
    }

    /// <summary>Serves one client connection, answering its calls on THandling.</summary>
    public class PipeServerWithCallback<TRequesting, THandling> : IDisposable where TRequesting : class where THandling : class
    {
        private readonly NetJsonPipeSerializer _serializer;
        private readonly Func<THandling> _handlerFactory;
        private readonly NamedPipeServerStream _pipe;
        private Action<string> _log;

        public PipeServerWithCallback(NetJsonPipeSerializer serializer, string pipeName, Func<THandling> handlerFactory)
        {
            _serializer = serializer;
            _handlerFactory = handlerFactory;
            _pipe = new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
        }

        public void SetLogger(Action<string> log) => _log = log;

        public async Task WaitForConnectionAsync(CancellationToken ct = default)
        {
            await _pipe.WaitForConnectionAsync(ct);
            _log?.Invoke("Pipe client connected");
        }

        /// <summary>Answers the client's calls in turn until it closes the pipe.</summary>
        public async Task WaitForRemotePipeCloseAsync(CancellationToken ct = default)
        {
            byte[] frame;
            while ((frame = await Frames.Read(_pipe, ct)) != null)
            {
                var request = (PipeRequest)_serializer.Deserialize(frame, typeof(PipeRequest));
                var response = new PipeResponse();
                try
                {
                    _log?.Invoke("Pipe call " + request.Method);
                    var method = typeof(THandling).GetMethods().First(m => m.Name == request.Method && m.GetParameters().Length == request.Args.Length);
                    var types = method.GetParameters().Select(p => p.ParameterType).ToArray();
                    var result = method.Invoke(_handlerFactory(), request.Args.Select((a, i) => _serializer.Deserialize(a, types[i])).ToArray());
                    response.Result = _serializer.Serialize(result);
                }
                catch (Exception e)
                {
                    response.Error = (e is TargetInvocationException t ? t.InnerException : e).Message;
                    _log?.Invoke("Pipe call failed: " + response.Error);
                }
                await Frames.Write(_pipe, _serializer.Serialize(response), ct);
            }
            _log?.Invoke("Pipe client closed");
        }

        public void Dispose() => _pipe.Dispose();
    }

    /// <summary>Calls methods of T on the server listening on the named pipe.</summary>
    public class PipeClient<T> : IDisposable where T : class
    {
        private readonly NetJsonPipeSerializer _serializer;
        private readonly NamedPipeClientStream _pipe;
        private Action<string> _log;

        public PipeClient(NetJsonPipeSerializer serializer, string pipeName)
        {
            _serializer = serializer;
            _pipe = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut, PipeOptions.Asynchronous);
        }

        public void SetLogger(Action<string> log) => _log = log;

        public async Task ConnectAsync(CancellationToken ct = default)
        {
            await _pipe.ConnectAsync(ct);
            _log?.Invoke("Connected to pipe server");
        }

        /// <summary>Sends the called method's name and its evaluated arguments; returns the server's result.</summary>
        public async Task<TResult> InvokeAsync<TResult>(Expression<Func<T, TResult>> call, CancellationToken ct = default)
        {
            var body = (MethodCallExpression)call.Body;
            var request = new PipeRequest
            {
                Method = body.Method.Name,
                Args = body.Arguments.Select(a => _serializer.Serialize(Expression.Lambda(a).Compile().DynamicInvoke())).ToArray()
            };
            _log?.Invoke("Pipe call " + request.Method);
            await Frames.Write(_pipe, _serializer.Serialize(request), ct);
            var frame = await Frames.Read(_pipe, ct) ?? throw new IOException("Pipe closed by the server");
            var response = (PipeResponse)_serializer.Deserialize(frame, typeof(PipeResponse));
            if (response.Error != null) throw new InvalidOperationException(response.Error);
            return (TResult)_serializer.Deserialize(response.Result, typeof(TResult));
        }

        public void Dispose() => _pipe.Dispose();
    }
}

namespace PipeMethodCalls.NetJson
{
    /// <summary>JSON (System.Text.Json) for the pipe frames and the values they carry.</summary>
    public class NetJsonPipeSerializer
    {
        public byte[] Serialize(object o) => JsonSerializer.SerializeToUtf8Bytes(o, o?.GetType() ?? typeof(object));

        public object Deserialize(byte[] data, Type type) => JsonSerializer.Deserialize(data, type);
    }
}
