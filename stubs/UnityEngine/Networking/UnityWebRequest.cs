// Stand-in for UnityEngine.Networking.UnityWebRequest: real HTTP through one shared HttpClient on a background task; file:// URLs read from disk.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        /// <summary>
        /// Requests get HttpClient's default 100-second timeout; Unity's timeout property defaults
        /// to 0, meaning no limit.
        /// </summary>
        private static readonly HttpClient Client = new HttpClient();
        private readonly Dictionary<string, string> _headers = new Dictionary<string, string>();
        private volatile bool _isDone;
        private volatile float _downloadProgress;

        public string url { get; set; }
        public string method { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public bool isNetworkError { get; private set; }

        public bool isHttpError
        {
            get { return !isNetworkError && responseCode >= 400; }
        }

        public bool isDone
        {
            get { return _isDone; }
        }

        public float downloadProgress
        {
            get { return _downloadProgress; }
        }

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler) : this(url, method)
        {
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, "GET", new DownloadHandlerBuffer(), null);
        }

        public void SetRequestHeader(string name, string value)
        {
            _headers[name] = value;
        }

        /// <summary>Starts the transfer on a background task; isDone turns true when the reply is in.</summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            // A second call starts another transfer here; Unity throws InvalidOperationException
            // when a request is sent twice.
            Task.Run(Transfer);
            return new UnityWebRequestAsyncOperation(this);
        }

        private async Task Transfer()
        {
            try
            {
                Uri uri = new Uri(url);
                if (uri.IsFile)
                {
                    Finish(200, await File.ReadAllBytesAsync(uri.LocalPath));
                    return;
                }
                HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(method), uri);
                if (uploadHandler != null)
                {
                    request.Content = new ByteArrayContent(uploadHandler.data ?? new byte[0]);
                    if (uploadHandler.contentType != null)
                    {
                        request.Content.Headers.TryAddWithoutValidation("Content-Type", uploadHandler.contentType);
                    }
                }
                foreach (KeyValuePair<string, string> header in _headers)
                {
                    if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value) && request.Content != null)
                    {
                        request.Content.Headers.Remove(header.Key);
                        request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                }
                using (HttpResponseMessage response = await Client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead))
                using (Stream body = await response.Content.ReadAsStreamAsync())
                {
                    long? total = response.Content.Headers.ContentLength;
                    MemoryStream received = new MemoryStream();
                    byte[] buffer = new byte[81920];
                    int n;
                    while ((n = await body.ReadAsync(buffer, 0, buffer.Length)) > 0)
                    {
                        received.Write(buffer, 0, n);
                        if (total > 0)
                        {
                            _downloadProgress = Math.Min(1f, (float)received.Length / total.Value);
                        }
                    }
                    int code = (int)response.StatusCode;
                    if (code >= 400)
                    {
                        error = "HTTP/1.1 " + code + " " + response.ReasonPhrase;
                    }
                    Finish(code, received.ToArray());
                }
            }
            catch (Exception e)
            {
                isNetworkError = true;
                error = e is TaskCanceledException ? "Request timeout" : e is HttpRequestException || e is IOException ? "Cannot connect to destination host" : e.Message;
                _isDone = true;
            }
        }

        private void Finish(long code, byte[] data)
        {
            responseCode = code;
            if (downloadHandler != null)
            {
                downloadHandler.bytes = data;
            }
            _downloadProgress = 1f;
            _isDone = true;
        }

        /// <summary>
        /// Does nothing here; Unity's Dispose frees the request and its handlers, which cannot be
        /// used afterwards.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
