// Stand-in for the Unity engine (UnityEngine): a real HTTP GET running in the background; a coroutine may yield it.
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine {
	public sealed class WWW {
		static readonly HttpClient client = new HttpClient();
		// Requests in flight.
		internal static int pending;
		volatile bool done;
		volatile float got;
		string err;
		byte[] data;

		public WWW(string url) {
			System.Threading.Interlocked.Increment(ref pending);
			Task.Run(() => Fetch(url));
		}

		async Task Fetch(string url) {
			try {
				using (HttpResponseMessage r = await client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead))
				using (Stream s = await r.Content.ReadAsStreamAsync()) {
					long total = r.Content.Headers.ContentLength ?? 0;
					MemoryStream m = new MemoryStream();
					byte[] buf = new byte[16384];
					for (int n; (n = await s.ReadAsync(buf, 0, buf.Length)) > 0;) {
						m.Write(buf, 0, n);
						if (total > 0) got = (float)m.Length / total;
					}
					data = m.ToArray();
					if (!r.IsSuccessStatusCode) err = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
			} catch (Exception e) {
				err = e.Message;
			}
			got = 1;
			done = true;
			System.Threading.Interlocked.Decrement(ref pending);
		}

		public bool isDone {
			get { return done; }
		}

		public string error {
			get { return done ? err : null; }
		}

		public float progress {
			get { return got; }
		}

		public byte[] bytes {
			get { return done ? data : null; }
		}

		public string text {
			get { return done && data != null ? Encoding.UTF8.GetString(data) : ""; }
		}

		public static string EscapeURL(string s) {
			return WebUtility.UrlEncode(s);
		}
	}
}
