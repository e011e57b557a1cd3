/*
 * Wraps Google Play Games Nearby Connections to host a local match by advertising, to find hosts
 * by discovery, and to ask a found endpoint to connect. Discovery state is static: every instance
 * shares one RoomListener and one knownRooms table. Because of that, StopAll ends connections,
 * discovery and advertising for all instances at once. Incoming requests and endpoint events are
 * logged, and messages and disconnects are ignored.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Nearby;

public class GooglePlayNearbyConn : MonoBehaviour, IMessageListener {
	private GooglePlayNearbyPlayer address;

	private static RoomListener roomListener = new RoomListener();
	/// <summary>
	/// Maps a key to the instance hosting that room. StopAll closes the advertising of each entry
	/// and then empties the table.
	/// </summary>
	private static Dictionary<string, GooglePlayNearbyConn> knownRooms = new Dictionary<string, GooglePlayNearbyConn>();

	void InitializeNearbyConnection () {
		PlayGamesPlatform.InitializeNearby ((INearbyConnectionClient client) => {
			Debug.Log ("GooglePlayNearbyConn - Nearby connections initialized");
			// Drops connections left from earlier sessions as soon as the client is ready.
			client.StopAllConnections();
		});
	}

	public void OpenRoom () {
		List<string> appIdentifiers = new List<string>();
		appIdentifiers.Add(PlayGamesPlatform.Nearby.GetAppBundleId());
		PlayGamesPlatform.Nearby.StartAdvertising("PowerPingPong Local Play", appIdentifiers, TimeSpan.FromSeconds(0), 
		                                          OnAdvertisingResult, OnConnectionRequest);
	}

	public void CloseRoom () {
		PlayGamesPlatform.Nearby.StopAdvertising();
	}

	public static void StopRoomDiscovery () {
		PlayGamesPlatform.Nearby.StopDiscovery (PlayGamesPlatform.Nearby.GetServiceId ());
	}

	public void Disconnect () {
	}

	public static void StopAll () {
		PlayGamesPlatform.Nearby.StopAllConnections ();
		StopRoomDiscovery ();
		// The loop only reads the keys and does not change the dictionary. Clear runs after the
		// loop because removing entries inside foreach would throw InvalidOperationException.
		Dictionary<string, GooglePlayNearbyConn>.KeyCollection keys = knownRooms.Keys;
		foreach (string key in keys) {
			knownRooms[key].CloseRoom();
		}
		knownRooms.Clear ();
	}

	public void FindRooms (Action<GooglePlayNearbyConn, bool> callback) {
		// roomListener is static, so each call replaces the callback that any earlier FindRooms
		// call stored, on any instance.
		roomListener.RoomDiscoveredCallback = callback;
		PlayGamesPlatform.Nearby.StartDiscovery (PlayGamesPlatform.Nearby.GetServiceId (), 
		                                         TimeSpan.FromSeconds(0), roomListener);
	}
	
	public void JoinRoom(GooglePlayNearbyPlayer localPlayer, byte[] playerData, Action<ConnectionResponse> callback) {
		// Sends the request to the endpoint held in address. This instance is passed as the
		// IMessageListener for messages and disconnects from that endpoint.
		PlayGamesPlatform.Nearby.SendConnectionRequest(localPlayer.Name,
		                                               address.EndpointId, playerData, callback, this);
	}

	public void AcceptRequest (GooglePlayNearbyPlayer player) {
	}

	public void RejectRequest (GooglePlayNearbyPlayer player) {
		// Rejecting a request needs only the endpoint id of the player who sent it.
		PlayGamesPlatform.Nearby.RejectConnectionRequest(player.EndpointId);
	}
	
	private void OnAdvertisingResult(AdvertisingResult result) {
		Debug.Log ("OnAdvertisingResult: " + result);
	}
	
	private void OnConnectionRequest(ConnectionRequest request) {
		Debug.Log("Received connection request: " + request.RemoteEndpoint.DeviceId + " " + 
		          request.RemoteEndpoint.EndpointId + " " + request.RemoteEndpoint.Name);
	}

    public void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage) {
    }

    public void OnRemoteEndpointDisconnected(string remoteEndpointId) {
    }

	internal class RoomListener : IDiscoveryListener {
		private Action<GooglePlayNearbyConn, bool> roomDiscoveredCallback;

		public Action<GooglePlayNearbyConn, bool> RoomDiscoveredCallback {
			get {
				return roomDiscoveredCallback;
			}
			set {
				roomDiscoveredCallback = value;
			}
		}
		
		public void OnEndpointFound(EndpointDetails discoveredEndpoint) {
			Debug.Log ("Found Endpoint: " + discoveredEndpoint.DeviceId + " " + 
			          discoveredEndpoint.EndpointId + " " + discoveredEndpoint.Name);
		}
		
		public void OnEndpointLost(string lostEndpointId) {
			Debug.Log ("Endpoint lost: " + lostEndpointId);
		}
	}
}
