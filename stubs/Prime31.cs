// Plain stand-in for Prime31's Google Play Games real-time multiplayer (a game's server, not rebuilt).
// The host's part raises the room's events; the messages sent are kept in order to be read.
using System;
using System.Collections.Generic;
using System.Text;

namespace Prime31
{
    public class GPGRoom { }
    public enum GPGRoomUpdateStatus { Ok }

    public static class GPGMultiplayerManager
    {
        public static event Action<GPGRoom, GPGRoomUpdateStatus> onRoomConnectedEvent;
        public static event Action<string, byte[]> onRealTimeMessageReceivedEvent;
        public static event Action onDisconnectedFromRoomEvent;
        public static event Action onLeftRoomEvent;

        public static void roomConnected() => onRoomConnectedEvent?.Invoke(new GPGRoom(), GPGRoomUpdateStatus.Ok);
        public static void messageReceived(string message) =>
            onRealTimeMessageReceivedEvent?.Invoke("foe", Encoding.UTF8.GetBytes(message));
        public static void disconnected() => onDisconnectedFromRoomEvent?.Invoke();
        internal static void leftRoom() => onLeftRoomEvent?.Invoke();
    }

    public static class GPGMultiplayer
    {
        public static readonly List<string> sent = new List<string>();
        public static bool playerSelectorShown, invitationInboxShown;

        public static void sendReliableRealtimeMessageToAll(byte[] message) => sent.Add(Encoding.UTF8.GetString(message));
        /// <summary>
        /// This stub only records the call, while the real plug-in opens Google Play's player
        /// selector screen.
        /// </summary>
        public static void showPlayerSelector(int minOpponents, int maxOpponents, int variant) => playerSelectorShown = true;
        public static void showInvitationInbox() => invitationInboxShown = true;
        public static void leaveRoom() => GPGMultiplayerManager.leftRoom();
    }
}
