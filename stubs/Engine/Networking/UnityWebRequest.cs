// Stands in for UnityEngine.Networking: UnityWebRequest, its async operation and the upload/download
// handlers. Requests go out as real HTTP (HttpClient) when sent and complete on a later frame of the
// player loop. The setting WEB_HOSTS ("host=http://127.0.0.1:PORT", comma separated) points a host that
// the code names at another base address; any other host is looked up in DNS as usual.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UploadHandler : IDisposable
    {
        internal byte[] payload;
        public byte[] data => payload;
        /// <summary>
        /// This stub never sends contentType. Unity uses it as the upload's Content-Type header
        /// when SetRequestHeader has not set one.
        /// </summary>
        public string contentType { get; set; }
        /// <summary>
        /// Dispose does nothing in this stub, unlike Unity, where it frees the handler's native
        /// memory.
        /// </summary>
        public void Dispose() { }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { payload = data; }
    }

    public class DownloadHandler : IDisposable
    {
        internal byte[] received;
        public byte[] data => received;
        public string text => received == null ? null : Encoding.UTF8.GetString(received);
        /// <summary>
        /// Dispose does nothing in this stub, unlike Unity, where it frees the received buffer.
        /// </summary>
        public void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient client = new HttpClient(new SocketsHttpHandler { UseProxy = false }) { Timeout = Timeout.InfiniteTimeSpan };
        static readonly List<UnityWebRequest> pending = new List<UnityWebRequest>();
        static bool hooked;

        readonly Dictionary<string, string> headers = new Dictionary<string, string>();
        CancellationTokenSource cancel;
        Task<(long code, byte[] body, string error)> task;
        UnityWebRequestAsyncOperation op;

        /// <summary>
        /// Unlike Unity, which throws once a request has been sent, this stub lets url, method and
        /// timeout be set at any time; a change after SendWebRequest has no effect, since the
        /// request has already gone out.
        /// </summary>
        public string url { get; set; }
        public string method { get; set; }
        public int timeout { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public string error { get; private set; }
        public long responseCode { get; private set; }
        public bool isDone { get; private set; }

        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandlerBuffer() };

        public void SetRequestHeader(string name, string value) => headers[name] = value;

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (op != null) throw new InvalidOperationException("UnityWebRequest has already been sent; its field cannot be changed");
            op = new UnityWebRequestAsyncOperation { webRequest = this };
            cancel = timeout > 0 ? new CancellationTokenSource(TimeSpan.FromSeconds(timeout)) : new CancellationTokenSource();
            task = Send(MapHost(url), method, uploadHandler?.payload, headers, cancel.Token);
            if (!hooked) { StandIn.FrameStarting += Poll; StandIn.Resetting += Clear; hooked = true; }
            pending.Add(this);
            return op;
        }

        // WEB_HOSTS entries replace the scheme, host and port of a URL whose host they name.
        internal static string MapHost(string url)
        {
            var env = Environment.GetEnvironmentVariable("WEB_HOSTS");
            if (string.IsNullOrEmpty(env) || !Uri.TryCreate(url, UriKind.Absolute, out var u)) return url;
            foreach (var entry in env.Split(','))
            {
                int eq = entry.IndexOf('=');
                if (eq > 0 && string.Equals(entry.Substring(0, eq).Trim(), u.Host, StringComparison.OrdinalIgnoreCase))
                    return entry.Substring(eq + 1).Trim().TrimEnd('/') + u.PathAndQuery;
            }
            return url;
        }

        static async Task<(long, byte[], string)> Send(string url, string method, byte[] body, Dictionary<string, string> headers, CancellationToken ct)
        {
            try
            {
                var req = new HttpRequestMessage(new HttpMethod(method), url);
                if (body != null) req.Content = new ByteArrayContent(body);
                foreach (var h in headers)
                    if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value)) req.Content?.Headers.TryAddWithoutValidation(h.Key, h.Value);
                using (var resp = await client.SendAsync(req, ct).ConfigureAwait(false))
                {
                    var data = await resp.Content.ReadAsByteArrayAsync(ct).ConfigureAwait(false);
                    int code = (int)resp.StatusCode;
                    return (code, data, code >= 400 ? $"HTTP/{resp.Version.Major}.{resp.Version.Minor} {code} {resp.ReasonPhrase}" : null);
                }
            }
            catch (OperationCanceledException) { return (0, null, "Request timeout"); }
            catch (HttpRequestException e) when (e.InnerException is SocketException se)
            {
                bool dns = se.SocketErrorCode == SocketError.HostNotFound || se.SocketErrorCode == SocketError.TryAgain || se.SocketErrorCode == SocketError.NoData;
                return (0, null, dns ? "Cannot resolve destination host" : "Cannot connect to destination host");
            }
            catch (Exception e) { return (0, null, e.Message); }
        }

        static void Poll()
        {
            foreach (var r in pending.ToArray())
                if (r.task.IsCompleted) { pending.Remove(r); r.Finish(r.task.Result); }
        }

        static void Clear()
        {
            foreach (var r in pending) r.cancel.Cancel();
            pending.Clear();
            StandIn.FrameStarting -= Poll;
            StandIn.Resetting -= Clear;
            hooked = false;
        }

        void Finish((long code, byte[] body, string error) result)
        {
            responseCode = result.code;
            error = result.error;
            if (downloadHandler != null) downloadHandler.received = result.body;
            isDone = true;
            op.Complete();
        }

        public void Dispose()
        {
            if (op != null && !isDone) { cancel.Cancel(); pending.Remove(this); }
            uploadHandler?.Dispose();
            downloadHandler?.Dispose();
        }
    }
}
