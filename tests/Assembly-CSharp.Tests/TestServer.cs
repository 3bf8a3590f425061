// Test helper: the server stand-in on a free loopback port with a reply folder of the test's own,
// and the game's settings pointed at it.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;

public sealed class TestServer : IDisposable
{
	public readonly GameServer.Server Server;
	public readonly string Folder = Path.Combine(Path.GetTempPath(), "game-tests", "replies-" + Guid.NewGuid().ToString("N"));

	public TestServer()
	{
		Directory.CreateDirectory(Folder);
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Server = new GameServer.Server(Folder, port);
		Server.Start();

		FieldInfo instance = typeof(AppInfo).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static);
		instance.SetValue(null, null);
		_ = AppInfo.AssetUrl;
		JsonUtility.FromJsonOverwrite("{\"liveUrl\":\"" + Server.Url + "\",\"stagingUrl\":\"" + Server.Url + "staging/\",\"assetUrl\":\"" + Server.Url + "bundles/\"}", instance.GetValue(null));
	}

	/// <summary>Writes the reply the server gives to a message (or any file it serves).</summary>
	public TestServer Reply(string message, string json)
	{
		string file = Path.Combine(Folder, message.Contains("/") ? message : message + ".json");
		Directory.CreateDirectory(Path.GetDirectoryName(file));
		File.WriteAllText(file, json);
		return this;
	}

	public void Dispose()
	{
		Server.Dispose();
	}
}
