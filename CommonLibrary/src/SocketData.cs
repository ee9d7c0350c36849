using System;
using System.Net.Sockets;

namespace CommonLibrary
{
	public class SocketData
	{
		// Delegates: a delegate is like a contract, which takes a subscriber the shape
		// they have to follow in order to get the updates it provides.
		public delegate void MessageReceiver(Frame frame);
		public delegate void SocketConnectionReceiver(SocketStatus status);
		public delegate void SignalStrength(SignalStrengthLogic.SignalStrengthStates state);

		//Delegate to Track the SockerErrors.
		public delegate void SocketConnectionStatusForTracking(SocketError socketError,bool IsMessage,string ipAddresss);

		//Delegate to Track SocketExceptions
		public delegate void SocketExceptionForTracking(string msg,bool IsSocketException,bool IsMessage,string ipAddresss);

		//Delegate to Track Socket options
		public delegate void SocketOptionsForTracking(bool IsTry);

		/// <summary>
		/// CONNECTED is 0, and the rest follow as 1 to 4. ConnectionChecker sends CHECK_CONNECTION
		/// after a tick with no reply.
		/// </summary>
		public enum SocketStatus
		{
			CONNECTED = 0,
			CONNECTION_LOST,
			CLOSED_MANUALLY,
			CHECK_CONNECTION,
			NONE
		};


		// Host: The host name or IP address is a fully qualified DNS or an IP address, identifying a host.
		// Port: The port of the server socket connection.
		private static string host;
		public static string Host {
			get { return host; }
			set { host = value; }
		}
		
		private static int port;
		public static int Port {
			get { return port; }
			set { port = value; }
		}
		
		/// <summary>
		/// Receive scratch buffer shared by every readBytes call. Its contents are overwritten on
		/// each read.
		/// </summary>
		public static readonly byte[] MIN_READ_FRAMES = new byte[100];
				
		private static bool _autoReconnect = true;
		public static bool autoReconnect
		{
			get
			{
				return _autoReconnect;
			}
			set
			{
				_autoReconnect = value;
			}
		}
	}
}
