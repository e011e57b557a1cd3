// Stand-in for the engine's legacy networking (Network, NetworkView, RPC, BitStream) with no peer:
// a server starts with nobody to join it, a connect waits for callbacks, and an RPC goes nowhere but
// is recorded. The host delivers a peer's RPC by sending its message to the object.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RPCMode { Server = 0, Others = 1, OthersBuffered = 5 }
	public enum NetworkPeerType { Disconnected = 0, Server = 1, Client = 2, Connecting = 3 }
	public enum NetworkConnectionError { NoError = 0, NATPunchthroughFailed = 73, ConnectionFailed = 15 }
	public enum NetworkDisconnection { LostConnection = 20, Disconnected = 19 }

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class RPC : Attribute { }

	public struct NetworkPlayer
	{
		public string ipAddress { get { return "127.0.0.1"; } }
		public int port { get { return Network.listenPort; } }
		public string guid { get { return "local-guid"; } }
		public override string ToString() { return "0"; }
	}
	public struct NetworkViewID
	{
		internal int id;
		public override string ToString() { return "ViewID " + id; }
	}
	public struct NetworkMessageInfo
	{
		public double timestamp;
		public NetworkPlayer sender;
	}

	public static class Network
	{
		static int nextViewId = 1;
		internal static int listenPort;
		public static NetworkPeerType peerType = NetworkPeerType.Disconnected;
		public static bool isServer { get { return peerType == NetworkPeerType.Server; } }
		public static bool isClient { get { return peerType == NetworkPeerType.Client; } }
		public static NetworkPlayer player { get { return new NetworkPlayer(); } }
		/// <summary>The peers connected; the host adds one when it plays a peer joining.</summary>
		public static NetworkPlayer[] connections = new NetworkPlayer[0];

		public static NetworkConnectionError InitializeServer(int connections, int port, bool useNat)
		{
			listenPort = port;
			peerType = NetworkPeerType.Server;
			Debug.Log("Network: server started on port " + port + ", waiting for a peer");
			EngineLoop.Notify("OnServerInitialized", null);
			return NetworkConnectionError.NoError;
		}
		public static NetworkConnectionError Connect(string ip, int port)
		{
			peerType = NetworkPeerType.Connecting;
			Debug.Log("Network: connecting to " + ip + ":" + port);
			return NetworkConnectionError.NoError;
		}
		public static NetworkConnectionError Connect(string guid)
		{
			peerType = NetworkPeerType.Connecting;
			Debug.Log("Network: connecting to " + guid);
			return NetworkConnectionError.NoError;
		}
		public static void Disconnect()
		{
			bool was = peerType != NetworkPeerType.Disconnected;
			peerType = NetworkPeerType.Disconnected;
			connections = new NetworkPlayer[0];
			if (was) Debug.Log("Network: disconnected");
		}
		public static int GetLastPing(NetworkPlayer p) { return 0; }
		public static NetworkViewID AllocateViewID() { return new NetworkViewID { id = nextViewId++ }; }
	}

	public class NetworkView : Behaviour
	{
		/// <summary>Every RPC the game sent, as "name(args)".</summary>
		public static readonly List<string> sent = new List<string>();
		public NetworkViewID viewID;
		public bool isMine { get { return !Network.isClient || viewID.id != 0; } }
		public void RPC(string name, RPCMode mode, params object[] args)
		{
			string call = name + "(" + string.Join(", ", args) + ")";
			sent.Add(call);
			Debug.Log("RPC " + mode + ": " + call);
		}
	}

	public class BitStream
	{
		public bool isWriting { get; set; }
		public void Serialize(ref bool b) { }
	}
}
