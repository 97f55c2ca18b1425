// Stand-in for UnityEngine.WWW: fetches a URL. file:// URLs are read at once; http:// URLs are
// fetched in the background, from the loopback host only (the run has no other network).
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : YieldInstruction, IDisposable
    {
        static readonly HttpClient _http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        volatile bool _done;
        byte[] _bytes;
        string _error;
        AssetBundle _bundle;

        public WWW(string url)
        {
            this.url = url;
            Uri uri;
            if (url == null || !Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                Finish(null, "<url> malformed");
            }
            else if (uri.IsFile)
            {
                try { Finish(File.ReadAllBytes(uri.LocalPath), null); }
                catch (Exception e) { Finish(null, "Couldn't open file " + uri.LocalPath + ": " + e.Message); }
            }
            else if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
            {
                Finish(null, "Unsupported protocol: " + uri.Scheme);
            }
            else if (!uri.IsLoopback)
            {
                Finish(null, "Couldn't resolve host '" + uri.Host + "'");
            }
            else
            {
                Task.Run(() => Fetch(uri));
            }
        }

        async Task Fetch(Uri uri)
        {
            try
            {
                using (HttpResponseMessage response = await _http.GetAsync(uri).ConfigureAwait(false))
                {
                    byte[] body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    if (response.IsSuccessStatusCode) Finish(body, null);
                    else Finish(body, (int)response.StatusCode + " " + response.ReasonPhrase);
                }
            }
            catch (Exception e)
            {
                Finish(null, e.Message);
            }
        }

        void Finish(byte[] bytes, string error)
        {
            _bytes = bytes;
            _error = error;
            _done = true;
        }

        public string url { get; private set; }

        public bool isDone { get { return _done; } }

        public float progress { get { return _done ? 1f : 0f; } }

        /// <summary>Null while loading and on success; the reason otherwise.</summary>
        public string error { get { return _done ? _error : null; } }

        public byte[] bytes { get { return _done && _bytes != null ? _bytes : new byte[0]; } }

        public string text { get { return Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF'); } }

        /// <summary>The downloaded bytes read as an asset bundle; null while loading or after an error.</summary>
        public AssetBundle assetBundle
        {
            get
            {
                if (!_done || _error != null || _bytes == null) return null;
                if (_bundle == null) _bundle = AssetBundle.FromBytes(_bytes, url);
                return _bundle;
            }
        }

        /// <summary>A clip named after the file in the URL (no samples are decoded).</summary>
        public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType)
        {
            AudioClip clip = new AudioClip();
            clip.name = Path.GetFileNameWithoutExtension(url ?? "");
            return clip;
        }

        internal override bool keepWaiting { get { return !isDone; } }

        public void Dispose()
        {
            _bytes = null;
            _bundle = null;
        }
    }
}
