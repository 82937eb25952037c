// Stand-in for the shared dictionary server: one TCP server on this machine that holds the
// path -> value entries and sends every change, in one order, to every connected client. When a
// client's last connection ends, its entries under /appliances/<its id>/ go, and so do the
// devices' "attached" entries that it wrote last: its appliance and devices leave with it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace MeldaRel.Networking
{
	public class SharedDictionaryServer
	{
		public const int DefaultPort = 4050;

		private TcpListener listener;
		private Dictionary<string, object> entries = new Dictionary<string, object>();
		private Dictionary<string, Guid> writers = new Dictionary<string, Guid>();
		private Dictionary<Stream, Guid> clients = new Dictionary<Stream, Guid>();

		public SharedDictionaryServer(IPAddress address, int port)
		{
			listener = new TcpListener(address, port);
		}

		/// <summary>
		/// The port listened on; a server created with port 0 gets a free one.
		/// </summary>
		public int Port
		{
			get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
		}

		public void Start()
		{
			listener.Start();
			Thread accept = new Thread(new ThreadStart(AcceptClients));
			accept.IsBackground = true;
			accept.Start();
		}

		public void Stop()
		{
			listener.Stop();
			lock (entries)
			{
				foreach (Stream client in clients.Keys)
					client.Close();
			}
		}

		private void AcceptClients()
		{
			try
			{
				while (true)
				{
					TcpClient client = listener.AcceptTcpClient();
					client.NoDelay = true;
					Thread serve = new Thread(new ParameterizedThreadStart(Serve));
					serve.IsBackground = true;
					serve.Start(client);
				}
			}
			catch (SocketException)
			{
				// stopped
			}
			catch (ObjectDisposedException)
			{
			}
		}

		private void Serve(object state)
		{
			TcpClient client = (TcpClient)state;
			Stream stream = client.GetStream();
			Guid id = Guid.Empty;
			try
			{
				object[] hello = Wire.Read(stream);
				if (hello == null || (string)hello[0] != "hello")
					return;
				id = (Guid)hello[1];
				lock (entries)
				{
					string[] paths = new string[entries.Count];
					object[] values = new object[entries.Count];
					entries.Keys.CopyTo(paths, 0);
					entries.Values.CopyTo(values, 0);
					Wire.Write(stream, new object[] { "snapshot", paths, values });
					clients[stream] = id;
				}
				object[] message;
				while ((message = Wire.Read(stream)) != null)
				{
					string path = (string)message[2];
					lock (entries)
					{
						if ((string)message[0] == "set")
							Set(path, message[3], id);
						else if (entries.ContainsKey(path))
							Remove(path, id);
						Wire.Write(stream, new object[] { "ack", message[1] });
					}
				}
			}
			catch (IOException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
			finally
			{
				lock (entries)
				{
					clients.Remove(stream);
					string own = "/appliances/" + id.ToString() + "/";
					if (id != Guid.Empty && !clients.ContainsValue(id))
						foreach (string path in new List<string>(entries.Keys))
							if (path.StartsWith(own, StringComparison.Ordinal) || (path.EndsWith("/attached", StringComparison.Ordinal) && writers[path] == id))
								Remove(path, id);
				}
				client.Close();
			}
		}

		private void Set(string path, object value, Guid sender)
		{
			SubscriptionNotification reason = entries.ContainsKey(path) ? SubscriptionNotification.ValueChange : SubscriptionNotification.Added;
			entries[path] = value;
			writers[path] = sender;
			Broadcast(new object[] { "change", (int)reason, path, value, sender });
		}

		private void Remove(string path, Guid sender)
		{
			entries.Remove(path);
			writers.Remove(path);
			Broadcast(new object[] { "change", (int)SubscriptionNotification.Removed, path, null, sender });
		}

		private void Broadcast(object[] message)
		{
			foreach (Stream client in new List<Stream>(clients.Keys))
			{
				try
				{
					Wire.Write(client, message);
				}
				catch (IOException)
				{
					clients.Remove(client);
				}
				catch (ObjectDisposedException)
				{
					clients.Remove(client);
				}
			}
		}

		/// <summary>
		/// Starts the server for the programs of this machine on the port given as the first
		/// argument, or on the default port.
		/// </summary>
		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : DefaultPort;
			SharedDictionaryServer server = new SharedDictionaryServer(IPAddress.Loopback, port);
			server.Start();
			Console.WriteLine("Shared dictionary server listening on port " + server.Port);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
