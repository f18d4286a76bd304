// Stand-in for the Play Games real-time multiplayer server: a quick game makes a room of the player
// and one stand-in opponent that sends back each message it receives as its own (it mirrors the
// player).
using System;
using System.Collections.Generic;
using System.Linq;

namespace GooglePlayGames.BasicApi.Multiplayer {
	public class Participant {
		public string ParticipantId { get; }
		public string DisplayName { get; }
		public Participant(string id, string name) { ParticipantId = id; DisplayName = name; }
	}

	public class Invitation { }
	public class TurnBasedMatch { }

	public interface RealTimeMultiplayerListener {
		void OnRoomSetupProgress(float percent);
		void OnRoomConnected(bool success);
		void OnLeftRoom();
		void OnParticipantLeft(Participant participant);
		void OnPeersConnected(string[] participantIds);
		void OnPeersDisconnected(string[] participantIds);
		void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data);
	}

	public class RealTimeClient {
		// Participants are ordered by id, so the first is the host; a test may rename the opponent
		// to make the player the other side.
		public static string opponentId = "p2";
		readonly Participant self = new Participant("p1", "Player");
		RealTimeMultiplayerListener listener;
		List<Participant> room = new List<Participant>();

		public void CreateQuickGame(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener) {
			this.listener = listener;
			room = new[] { self, new Participant(opponentId, "Opponent") }.OrderBy(p => p.ParticipantId, StringComparer.Ordinal).ToList();
			listener.OnRoomSetupProgress(50);
			listener.OnPeersConnected(new[] { opponentId });
			listener.OnRoomConnected(true);
		}
		public void SendMessageToAll(bool reliable, byte[] data) {
			if (room.Count > 1) listener.OnRealTimeMessageReceived(reliable, opponentId, data);
		}
		public void LeaveRoom() {
			room = new List<Participant>();
			listener?.OnLeftRoom();
		}
		public Participant GetSelf() { return self; }
		public List<Participant> GetConnectedParticipants() { return room; }
		public Participant GetParticipant(string id) { return room.FirstOrDefault(p => p.ParticipantId == id); }
	}
}
