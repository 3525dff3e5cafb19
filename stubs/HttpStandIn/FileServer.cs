// Stand-in for the web servers the client fetches files from (the version files and packs of a hot update):
// serves the files of one folder over HTTP on 127.0.0.1; a missing file answers 404. As the avatar server, it saves
// the file of a multipart POST into the folder under its file name. As the battle report server, <path>?reportId=N
// answers the file <path>/N.
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace HttpStandIn
{
	public class FileServer
	{
		readonly HttpListener listener = new HttpListener();
		readonly string root;
		public int Port { get; }
		public string Url => "http://127.0.0.1:" + Port + "/";

		public FileServer(string root)
		{
			this.root = root;
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			listener.Prefixes.Add(Url);
			listener.Start();
			Task.Run(Serve);
		}

		async Task Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext ctx;
				try { ctx = await listener.GetContextAsync(); } catch { return; }
				string path = Path.Combine(root, WebUtility.UrlDecode(ctx.Request.Url.AbsolutePath.TrimStart('/')));
				if (ctx.Request.QueryString["reportId"] != null) path = Path.Combine(path, ctx.Request.QueryString["reportId"]);
				if (ctx.Request.HttpMethod == "POST")
				{
					var body = new MemoryStream();
					ctx.Request.InputStream.CopyTo(body);
					string text = System.Text.Encoding.Latin1.GetString(body.ToArray()), boundary = "\r\n--" + ctx.Request.ContentType.Split("boundary=")[1].Trim('"');
					int name = text.IndexOf("filename=") + 9, start = text.IndexOf("\r\n\r\n", name) + 4;
					File.WriteAllBytes(Path.Combine(root, text.Substring(name, text.IndexOfAny(new[] { ';', '\r' }, name) - name).Trim('"')),
						System.Text.Encoding.Latin1.GetBytes(text.Substring(start, text.IndexOf(boundary, start) - start)));
				}
				else if (File.Exists(path))
				{
					byte[] bytes = File.ReadAllBytes(path);
					ctx.Response.ContentLength64 = bytes.Length;
					ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
				}
				else ctx.Response.StatusCode = 404;
				ctx.Response.Close();
			}
		}

		public void Stop() => listener.Close();
	}
}
