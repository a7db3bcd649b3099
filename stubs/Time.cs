// Stand-in for the client library that the samples were written against.
using System;
using System.Buffers.Binary;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace Rebex.Net
{
	static class SystemClock
	{
		[DllImport("libc", SetLastError = true)]
		static extern int clock_settime(int clock, long[] time);

		// CLOCK_REALTIME; refused when not root
		public static void Set(DateTime utc)
		{
			long ticks = (utc - DateTime.UnixEpoch).Ticks;
			if (clock_settime(0, [ticks / 10_000_000, ticks % 10_000_000 * 100]) != 0)
				throw new System.ComponentModel.Win32Exception();
		}
	}

	public static class Ntp
	{
		public static void SynchronizeSystemClock(string serverName)
		{
			using UdpClient udp = new UdpClient(serverName, 123);
			udp.Client.ReceiveTimeout = 5000;
			byte[] request = new byte[48];
			request[0] = 0x1B; // version 3, client mode
			udp.Send(request);
			IPEndPoint from = null;
			// transmit timestamp: seconds and fraction since 1900
			ulong stamp = BinaryPrimitives.ReadUInt64BigEndian(udp.Receive(ref from).AsSpan(40));
			SystemClock.Set(new DateTime(1900, 1, 1).AddTicks((long)((UInt128)stamp * 10_000_000 >> 32)));
		}
	}

	public static class Daytime
	{
		public static void SynchronizeSystemClock(string serverName)
		{
			using TcpClient tcp = new TcpClient(serverName, 13);
			// ctime form in the server's local time, e.g. "Mon Dec  4 00:51:25 2026"
			string line = new StreamReader(tcp.GetStream()).ReadLine();
			SystemClock.Set(DateTime.ParseExact(line, "ddd MMM d HH:mm:ss yyyy", CultureInfo.InvariantCulture, DateTimeStyles.AllowInnerWhite).ToUniversalTime());
		}
	}
}
