// Stand-in of the game's server, a plain one that computes nothing: an HTTP listener on 127.0.0.1
// that answers api.php?message=NAME with the reply file NAME.json of its folder (404 when there is
// none) and serves any other path as a file of that folder (the asset bundles). It keeps each call
// it received, with its form fields.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace GameServer
{
	public class Server : IDisposable
	{
		public const int DefaultPort = 5080;

		public class Call
		{
			public string Message;
			public string Path;
			public Dictionary<string, string> Form;
		}

		readonly HttpListener _listener = new HttpListener();
		readonly List<Call> _calls = new List<Call>();

		public string Folder { get; private set; }
		public int Port { get; private set; }

		public Server(string folder, int port = DefaultPort)
		{
			Folder = folder;
			Port = port;
			_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		}

		public string Url
		{
			get { return "http://127.0.0.1:" + Port + "/"; }
		}

		/// <summary>The calls received so far, oldest first.</summary>
		public List<Call> Calls
		{
			get { lock (_calls) return _calls.ToList(); }
		}

		public void Start()
		{
			_listener.Start();
			Task.Run(Listen);
		}

		public void Dispose()
		{
			if (_listener.IsListening) _listener.Stop();
			_listener.Close();
		}

		async Task Listen()
		{
			while (_listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = await _listener.GetContextAsync();
				}
				catch (Exception)
				{
					return;
				}
				Answer(context);
			}
		}

		void Answer(HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			string path = request.Url.AbsolutePath.TrimStart('/');
			string message = request.QueryString["message"];
			Dictionary<string, string> form = new Dictionary<string, string>();
			if (request.HasEntityBody)
			{
				using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
				{
					foreach (string pair in reader.ReadToEnd().Split('&', StringSplitOptions.RemoveEmptyEntries))
					{
						string[] parts = pair.Split('=', 2);
						form[WebUtility.UrlDecode(parts[0])] = parts.Length > 1 ? WebUtility.UrlDecode(parts[1]) : string.Empty;
					}
				}
			}
			lock (_calls) _calls.Add(new Call { Message = message, Path = path, Form = form });
			Console.WriteLine("server: " + (message ?? path));

			string file = message != null ? Path.Combine(Folder, message + ".json") : Path.Combine(Folder, path);
			bool inside = Path.GetFullPath(file).StartsWith(Path.GetFullPath(Folder));
			HttpListenerResponse response = context.Response;
			if (inside && File.Exists(file))
			{
				byte[] body = File.ReadAllBytes(file);
				response.ContentType = message != null ? "application/json" : "application/octet-stream";
				response.ContentLength64 = body.Length;
				response.OutputStream.Write(body, 0, body.Length);
			}
			else
			{
				response.StatusCode = 404;
			}
			response.Close();
		}
	}
}
