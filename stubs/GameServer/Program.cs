// The server stand-in as a program: GameServer [reply folder] [port]. It answers until stopped.
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			string folder = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "Replies");
			int port = args.Length > 1 ? int.Parse(args[1]) : Server.DefaultPort;
			using (Server server = new Server(folder, port))
			{
				server.Start();
				Console.WriteLine("Answering " + server.Url + " from " + Path.GetFullPath(folder));
				Thread.Sleep(Timeout.Infinite);
			}
		}
	}
}
