using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

/// <summary>
/// A test's own HTTP server on 127.0.0.1, answering each request with the next canned reply (a
/// status and a body) and keeping what it was sent; it stands in for the game's server.
/// </summary>
public sealed class Loopback : IDisposable
{
	readonly HttpListener listener = new HttpListener();
	readonly Queue<KeyValuePair<int, byte[]>> replies = new Queue<KeyValuePair<int, byte[]>>();
	public readonly List<string> Requests = new List<string>();
	public readonly string Url;

	public Loopback()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Url = "http://127.0.0.1:" + port + "/";
		listener.Prefixes.Add(Url);
		listener.Start();
		Thread thread = new Thread(Serve);
		thread.IsBackground = true;
		thread.Start();
	}

	/// <summary>The next reply; with none queued, the request is held unanswered.</summary>
	public void Reply(int status, byte[] body)
	{
		lock (replies)
		{
			replies.Enqueue(new KeyValuePair<int, byte[]>(status, body));
		}
	}

	public void Reply(int status, string body)
	{
		Reply(status, Encoding.UTF8.GetBytes(body));
	}

	void Serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try
			{
				context = listener.GetContext();
			}
			catch (Exception)
			{
				return;
			}
			string body = new StreamReader(context.Request.InputStream).ReadToEnd();
			lock (Requests)
			{
				Requests.Add(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " " + body);
			}
			KeyValuePair<int, byte[]> reply;
			lock (replies)
			{
				if (replies.Count == 0)
				{
					continue;
				}
				reply = replies.Dequeue();
			}
			context.Response.StatusCode = reply.Key;
			context.Response.OutputStream.Write(reply.Value, 0, reply.Value.Length);
			context.Response.Close();
		}
	}

	public void Dispose()
	{
		listener.Close();
	}
}
