// Stand-in for Google Play Games Nearby Connections (GooglePlayGames.BasicApi.Nearby) with no peer:
// advertising, discovery and connection requests are recorded and logged, and the callbacks and
// listeners the game passed are kept so that the host can deliver found endpoints, incoming
// requests, responses and messages to them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames.BasicApi.Nearby
{
	/// <summary>
	/// Calls here only update public fields and lists: no callback or listener is ever invoked and
	/// durations are ignored, so every event must be delivered from outside.
	/// </summary>
	public struct EndpointDetails
	{
		public string EndpointId { get; private set; }
		public string DeviceId { get; private set; }
		public string Name { get; private set; }

		public EndpointDetails(string endpointId, string deviceId, string name)
		{
			EndpointId = endpointId;
			DeviceId = deviceId;
			Name = name;
		}
	}

	public struct AdvertisingResult
	{
		public bool Succeeded { get; private set; }
		public string LocalEndpointName { get; private set; }

		public AdvertisingResult(bool succeeded, string localEndpointName)
		{
			Succeeded = succeeded;
			LocalEndpointName = localEndpointName;
		}

		public override string ToString()
		{
			return (Succeeded ? "advertising as " : "advertising failed for ") + LocalEndpointName;
		}
	}

	public struct ConnectionRequest
	{
		public EndpointDetails RemoteEndpoint { get; private set; }
		public byte[] Payload { get; private set; }

		public ConnectionRequest(EndpointDetails remoteEndpoint, byte[] payload)
		{
			RemoteEndpoint = remoteEndpoint;
			Payload = payload;
		}
	}

	public struct ConnectionResponse
	{
		public enum Status { Accepted, Rejected }

		public string RemoteEndpointId { get; private set; }
		public Status ResponseStatus { get; private set; }
		public byte[] Payload { get; private set; }

		public ConnectionResponse(string remoteEndpointId, Status responseStatus, byte[] payload)
		{
			RemoteEndpointId = remoteEndpointId;
			ResponseStatus = responseStatus;
			Payload = payload;
		}
	}

	public interface IMessageListener
	{
		void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);
		void OnRemoteEndpointDisconnected(string remoteEndpointId);
	}

	public interface IDiscoveryListener
	{
		void OnEndpointFound(EndpointDetails discoveredEndpoint);
		void OnEndpointLost(string lostEndpointId);
	}

	public interface INearbyConnectionClient
	{
		string GetAppBundleId();
		string GetServiceId();
		void StartAdvertising(string name, List<string> appIdentifiers, TimeSpan? advertisingDuration,
			Action<AdvertisingResult> resultCallback, Action<ConnectionRequest> connectionRequestCallback);
		void StopAdvertising();
		void StartDiscovery(string serviceId, TimeSpan? advertisingDuration, IDiscoveryListener listener);
		void StopDiscovery(string serviceId);
		void SendConnectionRequest(string name, string remoteEndpointId, byte[] payload,
			Action<ConnectionResponse> responseCallback, IMessageListener listener);
		void RejectConnectionRequest(string requestingEndpointId);
		void StopAllConnections();
	}

	public class NearbyConnectionClient : INearbyConnectionClient
	{
		/// <summary>A connection request the game sent, with the callback and listener it passed.</summary>
		public class SentRequest
		{
			public string Name;
			public string RemoteEndpointId;
			public byte[] Payload;
			public Action<ConnectionResponse> ResponseCallback;
			public IMessageListener Listener;
		}

		/// <summary>Settings of the stand-in.</summary>
		public string AppBundleId = "com.local.game";
		public string ServiceId = "local.nearby.service";

		public bool Advertising;
		public string AdvertisingName;
		public List<string> AppIdentifiers;
		public Action<AdvertisingResult> AdvertisingResultCallback;
		public Action<ConnectionRequest> ConnectionRequestCallback;

		/// <summary>The listener of the running discovery (null when none runs).</summary>
		public IDiscoveryListener DiscoveryListener;
		public string DiscoveryServiceId;

		public readonly List<SentRequest> SentRequests = new List<SentRequest>();
		public readonly List<string> RejectedEndpoints = new List<string>();

		public string GetAppBundleId()
		{
			return AppBundleId;
		}

		public string GetServiceId()
		{
			return ServiceId;
		}

		/// <summary>
		/// advertisingDuration is ignored and resultCallback is only stored. The real client
		/// reports an AdvertisingResult through it and stops advertising once the duration ends;
		/// here advertising lasts until StopAdvertising.
		/// </summary>
		public void StartAdvertising(string name, List<string> appIdentifiers, TimeSpan? advertisingDuration,
			Action<AdvertisingResult> resultCallback, Action<ConnectionRequest> connectionRequestCallback)
		{
			Advertising = true;
			AdvertisingName = name;
			AppIdentifiers = appIdentifiers;
			AdvertisingResultCallback = resultCallback;
			ConnectionRequestCallback = connectionRequestCallback;
			Debug.Log("Nearby: advertising " + name);
		}

		public void StopAdvertising()
		{
			Advertising = false;
			Debug.Log("Nearby: advertising stopped");
		}

		public void StartDiscovery(string serviceId, TimeSpan? advertisingDuration, IDiscoveryListener listener)
		{
			DiscoveryServiceId = serviceId;
			DiscoveryListener = listener;
			Debug.Log("Nearby: discovering " + serviceId);
		}

		public void StopDiscovery(string serviceId)
		{
			DiscoveryServiceId = null;
			DiscoveryListener = null;
			Debug.Log("Nearby: discovery of " + serviceId + " stopped");
		}

		public void SendConnectionRequest(string name, string remoteEndpointId, byte[] payload,
			Action<ConnectionResponse> responseCallback, IMessageListener listener)
		{
			SentRequests.Add(new SentRequest { Name = name, RemoteEndpointId = remoteEndpointId, Payload = payload,
				ResponseCallback = responseCallback, Listener = listener });
			Debug.Log("Nearby: connection request from " + name + " to " + remoteEndpointId);
		}

		public void RejectConnectionRequest(string requestingEndpointId)
		{
			RejectedEndpoints.Add(requestingEndpointId);
			Debug.Log("Nearby: request of " + requestingEndpointId + " rejected");
		}

		/// <summary>
		/// Here this only logs; Advertising, the discovery listener and the recorded requests stay
		/// as they are. The real client stops advertising and discovery and disconnects every
		/// endpoint.
		/// </summary>
		public void StopAllConnections()
		{
			Debug.Log("Nearby: all connections stopped");
		}
	}
}
