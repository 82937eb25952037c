// Stand-in for the shared dictionary library MeldaRel.Networking: the types that its callers use,
// and the framing of the messages that the client and the server exchange.
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace MeldaRel.Networking
{
	public enum ConnectionStatus
	{
		Open,
		Closed
	}

	public enum SubscriptionNotification
	{
		/// <summary>An entry that already existed when the subscription became active.</summary>
		Enter,
		/// <summary>A write to a key that did not exist.</summary>
		Added,
		/// <summary>A write to an existing key, an unchanged value included.</summary>
		ValueChange,
		/// <summary>A removed key; Value is null.</summary>
		Removed
	}

	public delegate void SubscriptionEventHandler(object sender, SubscriptionEventArgs e);

	public class SubscriptionEventArgs : EventArgs
	{
		private SubscriptionNotification reason;
		private string path;
		private object value;
		private Guid sender;

		public SubscriptionEventArgs(SubscriptionNotification reason, string path, object value, Guid sender)
		{
			this.reason = reason;
			this.path = path;
			this.value = value;
			this.sender = sender;
		}

		public SubscriptionNotification Reason { get { return reason; } }
		public string Path { get { return path; } }
		public object Value { get { return value; } }
		/// <summary>The Id of the dictionary that wrote the entry.</summary>
		public Guid Sender { get { return sender; } }
	}

	/// <summary>
	/// Messages are object arrays, sent as a length followed by their BinaryFormatter bytes, so
	/// every value keeps its type.
	/// </summary>
	internal static class Wire
	{
		public static void Write(Stream stream, object[] message)
		{
			MemoryStream buffer = new MemoryStream();
			new BinaryFormatter().Serialize(buffer, message);
			byte[] data = buffer.ToArray();
			lock (stream)
			{
				stream.Write(BitConverter.GetBytes(data.Length), 0, 4);
				stream.Write(data, 0, data.Length);
				stream.Flush();
			}
		}

		/// <summary>
		/// Returns null when the other side has closed the connection.
		/// </summary>
		public static object[] Read(Stream stream)
		{
			byte[] length = ReadExactly(stream, 4);
			if (length == null)
				return null;
			byte[] data = ReadExactly(stream, BitConverter.ToInt32(length, 0));
			if (data == null)
				return null;
			return (object[])new BinaryFormatter().Deserialize(new MemoryStream(data));
		}

		private static byte[] ReadExactly(Stream stream, int count)
		{
			byte[] data = new byte[count];
			int read = 0;
			while (read < count)
			{
				int n = stream.Read(data, read, count - read);
				if (n <= 0)
					return null;
				read += n;
			}
			return data;
		}

		/// <summary>
		/// A '*' matches any run of characters, '/' included; without one the pattern is one key.
		/// </summary>
		public static bool Matches(string pattern, string path)
		{
			string[] parts = pattern.Split('*');
			if (parts.Length == 1)
				return pattern == path;
			if (!path.StartsWith(parts[0], StringComparison.Ordinal))
				return false;
			int position = parts[0].Length;
			for (int i = 1; i < parts.Length - 1; i++)
			{
				int found = path.IndexOf(parts[i], position, StringComparison.Ordinal);
				if (found < 0)
					return false;
				position = found + parts[i].Length;
			}
			string last = parts[parts.Length - 1];
			return path.Length - position >= last.Length && path.EndsWith(last, StringComparison.Ordinal);
		}
	}
}
