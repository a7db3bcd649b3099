using System;

namespace Rebex.Samples
{
	/// <summary>
	/// Sample application that uses the SNTP protocol to query a particular time source
	/// and update the system clock according to the current value received from that server.
	/// </summary>
	class SimpleSync
	{
		[STAThread]
		static void Main(string[] args)
		{
			// read commandline arguments, allow only one correct argument
			if (args.Length != 1)
			{
				// Any argument count other than one prints usage and exits without touching the
				// clock.
				Console.WriteLine("TimeSimpleSync: TimeSimpleSync server.name");
				Console.WriteLine("Example: TimeSimpleSync time.example");
				return;
			}

			// query the given server and set client clock to the correct time
			Rebex.Net.Ntp.SynchronizeSystemClock(args[0]);

			// DateTime.Now is read after SynchronizeSystemClock returns, so it reflects the newly
			// set clock converted to local time.
			Console.WriteLine("Time set. Corrected local time is {0}.", DateTime.Now);
		}
	}
}
