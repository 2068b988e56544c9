// Stand-in for the game's receipt-check server (InAppHandler.verifyReceiptForAndroid posts each
// purchase receipt to it): a small HTTP listener on this machine's loopback that refuses every
// receipt. It answers with a status code other than "001", the only one InAppHandler takes as a
// valid purchase. The start runs it and points the setting GAME_RECEIPT_URL at it.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using UnityEngine;

public static class ReceiptServer
{
	private const string REFUSED = "{\"status_code\" : \"002\", \"message\" : \"receipt refused\"}";
	private static TcpListener listener;

	/// <summary>Listens on a free loopback port; returns the URL that receipts are posted to.</summary>
	public static string Start()
	{
		listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		new Thread(serve) { IsBackground = true }.Start(listener);
		return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/inapp/verify";
	}

	public static void Stop()
	{
		listener.Stop();
	}

	private static void serve(object state)
	{
		TcpListener own = (TcpListener)state;
		while (true)
		{
			TcpClient client;
			try
			{
				client = own.AcceptTcpClient();
			}
			catch (Exception)
			{
				return;
			}
			using (client)
			{
				answer(client.GetStream());
			}
		}
	}

	private static void answer(NetworkStream stream)
	{
		StreamReader reader = new StreamReader(stream, Encoding.ASCII);
		string request = reader.ReadLine();
		int length = 0;
		for (string line = reader.ReadLine(); !string.IsNullOrEmpty(line); line = reader.ReadLine())
		{
			if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
			{
				length = int.Parse(line.Substring(15).Trim());
			}
		}
		char[] body = new char[length];
		for (int read = 0; read < length; )
		{
			read += reader.Read(body, read, length - read);
		}
		string hash = "none";
		try
		{
			using (JsonDocument receipt = JsonDocument.Parse(new string(body)))
			{
				hash = receipt.RootElement.GetProperty("hash").GetString();
			}
		}
		catch (Exception)
		{
		}
		Debug.Log("ReceiptServer: " + request + ", hash " + hash + ": refused");
		byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/json\r\nContent-Length: " + REFUSED.Length + "\r\nConnection: close\r\n\r\n" + REFUSED);
		stream.Write(reply, 0, reply.Length);
	}
}
