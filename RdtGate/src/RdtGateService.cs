using System;
using System.Collections.Generic;

namespace RdtGate
{
	public enum RdtGateConnectionState
	{
		RemoteClosed = 0,
		RemoteEstablished = 1,
		RemoteConnecting = 2
	}

	public enum GateMemoryManagement
	{
		KeepInMemory = 0,
		FlushToDisk = 1
	}

	/// <summary>
	/// The gate's service-wide state, shared by all its links and bundles.
	/// </summary>
	public static class RdtGateService
	{
		public static object ActionLock = new object();
		public static List<GateConnection> GateConnections = new List<GateConnection>();
		public static ProductsDictionary KnownBundles = new ProductsDictionary();
		public static List<GateBundle> ActionBundles = new List<GateBundle>();
		public static int NewActionCount;
		public static int ActionsPerSecondCounter;

		// A bundle is local for the link that owns it, and remote for every other link.
		public static void uSetBundleIsLocal(GateBundle Bundle, GateConnection Con)
		{
			Bundle.isLocal = Bundle.ActionOwner != null && Bundle.ActionOwner == Con;
		}
	}
}
