/*
 * Sets the system clock from the Daytime server named in the only command-line argument, then
 * prints the corrected local time.
 */
using System;
using Rebex.Net;

namespace Rebex.Samples
{
	class SimpleSync
	{
		[STAThread]
		static void Main(string[] args)
		{
			// With no argument or several, it shows usage and leaves the clock unchanged.
			if (args.Length != 1)
			{
				Console.WriteLine("TimeSimpleSyncOverDaytime: TimeSimpleSyncOverDaytime server.name");
				Console.WriteLine("Example: TimeSimpleSyncOverDaytime time.server.example");
				return;
			}

			Daytime.SynchronizeSystemClock(args[0]);
			Console.WriteLine("Time set. Corrected local time is {0}.", DateTime.Now);
		}
	}
}
