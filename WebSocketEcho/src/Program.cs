using System;

using Rebex;
using Rebex.Net;

namespace Rebex.Samples
{
	class Program
	{
		[STAThread()]
		static void Main(string[] args)
		{
			// the URL to the echo websocket server, "ws://echo.websocket.org" is used by default
			string url;
			// Only the first argument is read; extra arguments are ignored.
			if (args.Length == 0)
			{
				url = "ws://echo.websocket.org";
			}
			else
			{
				url = args[0];
				// Any first argument starting with a dash prints usage and exits without
				// connecting, so a URL cannot begin with "-".
				if (url.StartsWith("-"))
				{
					Console.WriteLine("Usage: WebSocketEcho [uri]");
					Console.WriteLine("Example: WebSocketEcho ws://echo.websocket.org");
					return;
				}
			}

			// create the client
			WebSocketClient client = new WebSocketClient();

			// logging, optional
			client.LogWriter = new ConsoleLogWriter(LogLevel.Info);

			// Connect to the URL
			client.Connect(url);

			// send a message
			client.Send("Hello!");

			// Receive a response
			String response = client.Receive<string>();
			// One Receive reads a single reply.
			Console.WriteLine("Response: {0}", response);
		}
	}
}
