// Stand-in for UnityWebRequest and WWW: a real HTTP GET, sent to the address on this machine that
// Settings.WebAddress names (its scheme, host and port replace the URL's; the path stays). With no
// address set, every request fails as a network error without leaving the machine.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    internal static class Web
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        internal static (bool networkError, long code, string text, string error) Get(string url)
        {
            if (string.IsNullOrEmpty(Settings.WebAddress)) return (true, 0, "", "Cannot resolve destination host");
            var target = new Uri(new Uri(Settings.WebAddress), new Uri(url).PathAndQuery);
            try
            {
                using var response = client.GetAsync(target).GetAwaiter().GetResult();
                string body = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                return (false, (long)response.StatusCode, body, response.IsSuccessStatusCode ? null : "HTTP/1.1 " + (int)response.StatusCode);
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
            {
                return (true, 0, "", e.Message);
            }
        }
    }

    public class WWW : CustomYieldInstruction
    {
        public string text { get; }
        public string error { get; }
        public bool isDone => true;
        public override bool keepWaiting => false;
        public WWW(string url)
        {
            var r = Web.Get(url);
            text = r.text;
            error = r.error;
        }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal override void Tick() { }
    }

    public class UnityWebRequest
    {
        readonly string url;
        public DownloadHandler downloadHandler { get; } = new DownloadHandler();
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }
        public long responseCode { get; private set; }
        public string error { get; private set; }
        UnityWebRequest(string url) { this.url = url; }
        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri);
        /// <summary>
        /// The request runs to completion inside this call and can block the caller up to the
        /// ten-second client timeout, unlike Unity, where it proceeds in the background and the
        /// returned operation is not done at once.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var r = Web.Get(url);
            isNetworkError = r.networkError;
            responseCode = r.code;
            isHttpError = !r.networkError && r.code >= 400;
            error = r.error;
            downloadHandler.text = r.text;
            return new UnityWebRequestAsyncOperation { isDone = true, progress = 1 };
        }
    }
}
