// Stand-in for the shared dictionary client of MeldaRel.Networking. It keeps a copy of the
// server's entries, so reads are local; a write returns once the server has sent the change back.
// Subscriptions are told of changes on one dispatch thread per dictionary.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace MeldaRel.Networking
{
	public class SharedDictionary
	{
		public class Entry
		{
			private string path;
			private object value;

			internal Entry(string path, object value)
			{
				this.path = path;
				this.value = value;
			}

			public string Path { get { return path; } }
			public object Value { get { return value; } }
		}

		private Guid id = Guid.NewGuid();
		private string url = "";
		private ConnectionStatus status = ConnectionStatus.Closed;
		private TcpClient client;
		private Stream stream;
		private Dictionary<string, object> entries = new Dictionary<string, object>();
		private List<Subscription> subscriptions = new List<Subscription>();
		private BlockingCollection<KeyValuePair<Subscription, SubscriptionEventArgs>> notifications;
		private object ackLock = new object();
		private int sequence;
		private int acknowledged;

		public event EventHandler Opened;
		public event EventHandler Closed;

		public SharedDictionary()
		{
			notifications = new BlockingCollection<KeyValuePair<Subscription, SubscriptionEventArgs>>();
			Thread dispatcher = new Thread(new ThreadStart(Dispatch));
			dispatcher.IsBackground = true;
			dispatcher.Start();
		}

		/// <summary>
		/// This client's id: the Sender of the entries it writes.
		/// </summary>
		public Guid Id
		{
			get { return id; }
		}

		/// <summary>
		/// The server's address, "tcp://host:port/"; the port may be left out.
		/// </summary>
		public string Url
		{
			get { return url; }
			set { url = value; }
		}

		public ConnectionStatus Status
		{
			get { return status; }
		}

		/// <summary>
		/// Connects to the server at Url; ends with Opened, or with Closed when it fails.
		/// </summary>
		public void Open()
		{
			if (status == ConnectionStatus.Open)
				return;
			try
			{
				string address = url.Contains("://") ? url.Substring(url.IndexOf("://") + 3) : url;
				string[] hostAndPort = address.Trim('/').Split(':');
				client = new TcpClient(hostAndPort[0], hostAndPort.Length > 1 ? int.Parse(hostAndPort[1]) : SharedDictionaryServer.DefaultPort);
				client.NoDelay = true;
				stream = client.GetStream();
				Wire.Write(stream, new object[] { "hello", id });
				object[] snapshot = Wire.Read(stream);
				string[] paths = (string[])snapshot[1];
				object[] values = (object[])snapshot[2];
				lock (entries)
				{
					entries.Clear();
					for (int i = 0; i < paths.Length; i++)
						entries[paths[i]] = values[i];
					status = ConnectionStatus.Open;
					foreach (Subscription subscription in subscriptions)
						Enter(subscription);
				}
				Thread reader = new Thread(new ParameterizedThreadStart(Receive));
				reader.IsBackground = true;
				reader.Start(stream);
			}
			catch (Exception)
			{
				if (client != null)
					client.Close();
				if (Closed != null)
					Closed(this, EventArgs.Empty);
				return;
			}
			if (Opened != null)
				Opened(this, EventArgs.Empty);
		}

		public void Close()
		{
			if (SetClosed())
				client.Close();
		}

		/// <summary>
		/// Marks the dictionary closed and raises Closed, once per connection.
		/// </summary>
		private bool SetClosed()
		{
			lock (entries)
			{
				if (status == ConnectionStatus.Closed)
					return false;
				status = ConnectionStatus.Closed;
				entries.Clear();
			}
			lock (ackLock)
			{
				Monitor.PulseAll(ackLock);
			}
			if (Closed != null)
				Closed(this, EventArgs.Empty);
			return true;
		}

		public bool Contains(string path)
		{
			lock (entries)
			{
				return entries.ContainsKey(path);
			}
		}

		/// <summary>
		/// The stored value, null when absent. A path with '*' gives every matching Entry.
		/// </summary>
		public object this[string path]
		{
			get
			{
				lock (entries)
				{
					if (path.Contains("*"))
					{
						List<Entry> found = new List<Entry>();
						foreach (KeyValuePair<string, object> entry in entries)
							if (Wire.Matches(path, entry.Key))
								found.Add(new Entry(entry.Key, entry.Value));
						found.Sort(delegate(Entry a, Entry b) { return string.CompareOrdinal(a.Path, b.Path); });
						return found;
					}
					object value;
					entries.TryGetValue(path, out value);
					return value;
				}
			}
			set
			{
				Send("set", path, value);
			}
		}

		public void Remove(string path)
		{
			Send("remove", path, null);
		}

		/// <summary>
		/// Sends a change and waits until the server has sent it back; nothing is sent while
		/// the dictionary is closed.
		/// </summary>
		private void Send(string operation, string path, object value)
		{
			lock (ackLock)
			{
				if (status != ConnectionStatus.Open)
					return;
				int number = ++sequence;
				try
				{
					Wire.Write(stream, new object[] { operation, number, path, value });
				}
				catch (IOException)
				{
					return;
				}
				while (acknowledged < number && status == ConnectionStatus.Open)
					Monitor.Wait(ackLock);
			}
		}

		private void Receive(object state)
		{
			Stream connection = (Stream)state;
			try
			{
				object[] message;
				while ((message = Wire.Read(connection)) != null)
				{
					if ((string)message[0] == "ack")
					{
						lock (ackLock)
						{
							acknowledged = (int)message[1];
							Monitor.PulseAll(ackLock);
						}
						continue;
					}
					SubscriptionNotification reason = (SubscriptionNotification)(int)message[1];
					string path = (string)message[2];
					SubscriptionEventArgs e = new SubscriptionEventArgs(reason, path, message[3], (Guid)message[4]);
					lock (entries)
					{
						if (reason == SubscriptionNotification.Removed)
							entries.Remove(path);
						else
							entries[path] = message[3];
						foreach (Subscription subscription in subscriptions)
							if (Wire.Matches(subscription.Pattern, path))
								notifications.Add(new KeyValuePair<Subscription, SubscriptionEventArgs>(subscription, e));
					}
				}
			}
			catch (IOException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
			if (connection == stream)
				SetClosed();
		}

		/// <summary>
		/// Makes a subscription active: it is told of every matching entry there now (Enter) and
		/// of every later change.
		/// </summary>
		internal void Register(Subscription subscription)
		{
			lock (entries)
			{
				subscriptions.Add(subscription);
				Enter(subscription);
			}
		}

		internal void Unregister(Subscription subscription)
		{
			lock (entries)
			{
				subscriptions.Remove(subscription);
			}
		}

		private void Enter(Subscription subscription)
		{
			foreach (KeyValuePair<string, object> entry in entries)
				if (Wire.Matches(subscription.Pattern, entry.Key))
					notifications.Add(new KeyValuePair<Subscription, SubscriptionEventArgs>(subscription,
						new SubscriptionEventArgs(SubscriptionNotification.Enter, entry.Key, entry.Value, Guid.Empty)));
		}

		private void Dispatch()
		{
			foreach (KeyValuePair<Subscription, SubscriptionEventArgs> item in notifications.GetConsumingEnumerable())
			{
				try
				{
					item.Key.Raise(item.Value);
				}
				catch (Exception ex)
				{
					Console.Error.WriteLine("Subscription handler failed: " + ex);
				}
			}
		}
	}
}
