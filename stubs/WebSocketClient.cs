// Stand-in for the client library that the samples were written against.
using System;
using System.IO;
using System.Net.WebSockets;
using System.Text;

namespace Rebex.Net
{
	/// <summary>
	/// Info is the only level in this stub, whereas the library's LogLevel also defines other
	/// levels such as Debug and Error.
	/// </summary>
	public enum LogLevel
	{
		Info
	}

	public class ConsoleLogWriter(LogLevel level)
	{
		public void Write(LogLevel at, string message)
		{
			if (at >= level)
				Console.WriteLine("{0:HH:mm:ss} {1} {2}", DateTime.Now, at, message);
		}
	}

	public class WebSocketClient
	{
		ClientWebSocket socket = new ClientWebSocket();

		public ConsoleLogWriter LogWriter { get; set; }

		public void Connect(string url)
		{
			LogWriter?.Write(LogLevel.Info, "Connecting to " + url);
			socket.ConnectAsync(new Uri(url), default).Wait();
		}

		public void Send(string text)
		{
			LogWriter?.Write(LogLevel.Info, "Sending " + text);
			socket.SendAsync(Encoding.UTF8.GetBytes(text), WebSocketMessageType.Text, true, default).Wait();
		}

		public T Receive<T>()
		{
			MemoryStream message = new MemoryStream();
			byte[] buffer = new byte[4096];
			WebSocketReceiveResult result;
			do
			{
				result = socket.ReceiveAsync(buffer, default).Result;
				message.Write(buffer, 0, result.Count);
			}
			while (!result.EndOfMessage);
			string text = Encoding.UTF8.GetString(message.ToArray());
			LogWriter?.Write(LogLevel.Info, "Received " + text);
			return (T)(object)text;
		}
	}
}
