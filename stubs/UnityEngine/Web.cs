// Stand-in for the Unity engine: WWW (file:// read at once, http handed on to HttpClient) and WWWForm.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		volatile bool done;
		public bool isDone => done;
		public string error { get; private set; }
		public byte[] bytes { get; private set; }
		public string text => bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes);
		/// <summary>
		/// Takes its size only from a PNG header and leaves the pixels undecoded, unlike Unity's
		/// decoded texture.
		/// </summary>
		public Texture2D texture { get { var t = new Texture2D(2, 2); if (bytes != null) t.LoadImage(bytes); return t; } }

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			if (url.StartsWith("file://"))
			{
				try { bytes = File.ReadAllBytes(url.Substring(7)); } catch (Exception e) { error = e.Message; }
				done = true;
				return;
			}
			Task.Run(async () =>
			{
				try
				{
					using var http = new HttpClient();
					HttpResponseMessage r = form == null ? await http.GetAsync(url) : await http.PostAsync(url, form.Content());
					bytes = await r.Content.ReadAsByteArrayAsync();
					if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
				catch (Exception e) { error = e.Message; }
				done = true;
			});
		}
		public static string EscapeURL(string s) => Uri.EscapeDataString(s);
	}

	public class WWWForm
	{
		readonly List<Func<MultipartFormDataContent, int>> parts = new List<Func<MultipartFormDataContent, int>>();
		public void AddField(string fieldName, string value) => parts.Add(m => { m.Add(new StringContent(value), fieldName); return 0; });
		public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
		public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType) => parts.Add(m =>
		{
			var c = new ByteArrayContent(contents);
			c.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(mimeType);
			m.Add(c, fieldName, fileName);
			return 0;
		});
		readonly string boundary = Guid.NewGuid().ToString("N");
		internal HttpContent Content() { var m = new MultipartFormDataContent(boundary); foreach (var p in parts) p(m); return m; }
		public byte[] data => Content().ReadAsByteArrayAsync().Result;
		public Dictionary<string, string> headers => new Dictionary<string, string> { { "Content-Type", "multipart/form-data; boundary=\"" + boundary + "\"" } };
	}
}
