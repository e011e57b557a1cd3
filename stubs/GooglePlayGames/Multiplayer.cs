// Stand-in for Google Play Games real-time multiplayer (GooglePlayGames.BasicApi.Multiplayer) with
// no peer: creating or joining a room records the request and keeps the game's listener; messages
// are recorded. The host plays the service's part: it fills Participants, sets RoomConnected and
// delivers the room's callbacks (OnRoomConnected, OnPeersConnected, OnRealTimeMessageReceived, ...)
// to Listener.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Participant
	{
		public string ParticipantId { get; private set; }
		public string DisplayName { get; private set; }

		public Participant(string participantId, string displayName)
		{
			ParticipantId = participantId;
			DisplayName = displayName;
		}

		public override string ToString()
		{
			return DisplayName + " (" + ParticipantId + ")";
		}
	}

	public class Invitation
	{
		public string InvitationId { get; private set; }
		public Participant Inviter { get; private set; }
		public uint Variant { get; private set; }

		public Invitation(string invitationId, Participant inviter, uint variant)
		{
			InvitationId = invitationId;
			Inviter = inviter;
			Variant = variant;
		}
	}

	public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);

	public interface RealTimeMultiplayerListener
	{
		void OnRoomSetupProgress(float percent);
		void OnRoomConnected(bool success);
		void OnLeftRoom();
		void OnParticipantLeft(Participant participant);
		void OnPeersConnected(string[] participantIds);
		void OnPeersDisconnected(string[] participantIds);
		void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data);
	}

	public class RealTimeMultiplayerClient
	{
		/// <summary>A room the game asked for: Kind is QuickGame, InvitationScreen, Inbox or Invitation.</summary>
		public class RoomRequest
		{
			public string Kind;
			public uint MinOpponents, MaxOpponents, Variant;
			public string InvitationId;

			public override string ToString()
			{
				return Kind + (InvitationId != null ? " " + InvitationId : " opponents " + MinOpponents + "-" + MaxOpponents + " variant " + Variant);
			}
		}

		/// <summary>A message the game sent; ParticipantId is null for a message to all.</summary>
		public class Message
		{
			public bool Reliable;
			public string ParticipantId;
			public byte[] Data;

			public override string ToString()
			{
				return (ParticipantId ?? "all") + (Reliable ? " reliable: " : ": ") + Encoding.UTF8.GetString(Data);
			}
		}

		readonly PlayGamesPlatform platform;

		public readonly List<RoomRequest> Requests = new List<RoomRequest>();
		public readonly List<Message> Sent = new List<Message>();
		public readonly List<string> DeclinedInvitations = new List<string>();
		/// <summary>How many times the game left a room.</summary>
		public int Leaves;
		/// <summary>How many times the game asked for the waiting room UI.</summary>
		public int WaitingRoomShown;

		/// <summary>The listener of the last room asked for; the host delivers the room's callbacks to it.</summary>
		public RealTimeMultiplayerListener Listener { get; private set; }
		/// <summary>The local player in the current room.</summary>
		public Participant Self { get; set; }
		/// <summary>Connected participants of the current room (Self included); the host adds the peers it delivers.</summary>
		public readonly List<Participant> Participants = new List<Participant>();
		/// <summary>Set by the host when it delivers OnRoomConnected(true); cleared by LeaveRoom.</summary>
		public bool RoomConnected;

		internal RealTimeMultiplayerClient(PlayGamesPlatform platform)
		{
			this.platform = platform;
		}

		void NewRoom(RoomRequest request, RealTimeMultiplayerListener listener)
		{
			Requests.Add(request);
			Listener = listener;
			RoomConnected = false;
			Participants.Clear();
			Self = new Participant("p_" + platform.UserId, platform.UserDisplayName);
			Participants.Add(Self);
			Debug.Log("PlayGames: room asked for, " + request);
		}

		public void CreateQuickGame(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener)
		{
			NewRoom(new RoomRequest { Kind = "QuickGame", MinOpponents = minOpponents, MaxOpponents = maxOpponents, Variant = variant }, listener);
		}

		public void CreateWithInvitationScreen(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener)
		{
			NewRoom(new RoomRequest { Kind = "InvitationScreen", MinOpponents = minOpponents, MaxOpponents = maxOpponents, Variant = variant }, listener);
		}

		public void AcceptInvitation(string invitationId, RealTimeMultiplayerListener listener)
		{
			NewRoom(new RoomRequest { Kind = "Invitation", InvitationId = invitationId }, listener);
		}

		public void DeclineInvitation(string invitationId)
		{
			DeclinedInvitations.Add(invitationId);
			Debug.Log("PlayGames: invitation " + invitationId + " declined");
		}

		public void ShowWaitingRoomUI()
		{
			WaitingRoomShown++;
			Debug.Log("PlayGames: waiting room shown");
		}

		public void SendMessageToAll(bool reliable, byte[] data)
		{
			Send(new Message { Reliable = reliable, Data = data });
		}

		public void SendMessage(bool reliable, string participantId, byte[] data)
		{
			Send(new Message { Reliable = reliable, ParticipantId = participantId, Data = data });
		}

		void Send(Message message)
		{
			Sent.Add(message);
			Debug.Log("PlayGames: message to " + message);
		}

		public void LeaveRoom()
		{
			Leaves++;
			RoomConnected = false;
			Participants.Clear();
			Debug.Log("PlayGames: room left");
		}

		public bool IsRoomConnected()
		{
			return RoomConnected;
		}

		public List<Participant> GetConnectedParticipants()
		{
			return new List<Participant>(Participants);
		}

		public Participant GetSelf()
		{
			return Self;
		}
	}
}
