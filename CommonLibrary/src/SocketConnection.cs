using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip.Compression;

namespace CommonLibrary
{
	
	public class SocketConnection
	{
		private static readonly SocketConnection instance = new SocketConnection();
		private Socket socket;

		private const int HEARTBEAT_REQUEST_CLASS_ID = 1048583;
		
		static SocketConnection() {
		}

		// messageReceiver is a delegate. It refers to the function implemented in
		// MessageReceiverHandler.cs. Thus, any message received by SocketConnection.cs
		// is handled by the MessageReceiverHandler.cs.
		private SocketData.MessageReceiver messageReceiver = null; 
		
		// socketConnReceiver is a delegate. It refers to the function implemented in ConnectionHandler.cs.
		// Thus, the status of the connection is first handled in SocketConnection.cs, and then
		// is communicated to the ConnectionHandler.cs.
		private SocketData.SocketConnectionReceiver socketConnReceiver = null;

		// signalStrengthReceiver is a delegate. It refers to the function implemented in ConnectionHandler.cs.
		// Thus, the strength of the connection is calculated in SocketConnection.cs, and then
		// is communicated to the ConnectionHandler.cs and is handled accordingly.
		private SocketData.SignalStrength signalStrengthReceiver = null;

		//To track the connection status
		private SocketData.SocketConnectionStatusForTracking socketConnStatusForTracking = null;

		//To track the exception of the socket
		private SocketData.SocketExceptionForTracking socketExceptionForTracking = null;

		//To track the socket options
		private SocketData.SocketOptionsForTracking socketOptionsForTracking = null;

		private readonly List<byte[]> sendingMessageList = new List<byte[]>();
		private bool processingMessageSend = false;

		//To track the IP Address
		private string ipaddress="";

		private SocketConnection()
		{
			
		}

		public static SocketConnection Instance {
			get {
				return instance;
			}
		}

		public void connectSocket(SocketData.SocketConnectionReceiver connReceiver, SocketData.SignalStrength strength, SocketData.SocketConnectionStatusForTracking connectionStatusForTracking, SocketData.SocketExceptionForTracking socketExceptionForTracking, SocketData.SocketOptionsForTracking socketOptions)
		{
			socketConnReceiver = connReceiver;

			signalStrengthReceiver = strength;
			socketConnStatusForTracking = connectionStatusForTracking;
			this.socketExceptionForTracking = socketExceptionForTracking;
			socketOptionsForTracking = socketOptions;

			try {

				// Intializing the Socket and Setting the Socket Options
				socket = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp);
				try
				{
					SendSocketOptionsForTracking(true);
					socket.SetSocketOption(SocketOptionLevel.IPv6, SocketOptionName.IPv6Only, 0);
				}catch
				{
					//In Most of the Linux and Mac this option will be off by default.
					SendSocketOptionsForTracking(false);
					CommonUtility.debugLog = "Failed to unset IPv6Only. Linux and Mac have this option off by default.";
				}
				
				// DNS.GetHostEntry(SocketData.Host) queries the DNS server for the host name and its corresponding IP addresses.
				// It is called synchronously here.
				IPHostEntry hostEntry = Dns.GetHostEntry(SocketData.Host);

				
				//create remote endpoint
				IPAddress ipAddress = hostEntry.AddressList[0]; // the first entry of the array addresses..
				ipaddress = ipAddress.ToString();
				CommonUtility.debugLog = "ipAddress.ToString() = " + ipAddress.ToString();			

				
				//Check the ipAddress is IPV4 or IPV6.
				IPAddress _address;
				if (IPAddress.TryParse(ipAddress.ToString(), out _address)) {
				switch (_address.AddressFamily) {
								case AddressFamily.InterNetwork:
									//ipAddress of Type IPV4 Select IPV4 Type.
									CommonUtility.debugLog = "ipAddress = IPv4";
									socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
									break;
								case AddressFamily.InterNetworkV6:
									//ipAddress of Type IPV6 Select IPV6 Type.
									CommonUtility.debugLog = "ipAddress = IPv6";
									break;
								default:
									CommonUtility.debugLog = "ipAddress = default";
									socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
									break;
								}
					}

				//connect to remote device.
				SocketAsyncEventArgs socketEventArgs = new SocketAsyncEventArgs();
				//setup the endpoint
				socketEventArgs.RemoteEndPoint = new IPEndPoint(ipAddress, SocketData.Port);
				//setup the call back.
				socketEventArgs.Completed += new EventHandler<SocketAsyncEventArgs>(socketConnectComplete);

				//connect now; false means it completed at once and raises no Completed event
				if (!socket.ConnectAsync(socketEventArgs)) socketConnectComplete(socket, socketEventArgs);
				
			} catch (SocketException se) {
				CommonUtility.errorLog = GetType().Name + " : Connection Error in connectSocket() : " + se.Message;
				SendSocketExceptionForTracking(se.Message,true,false,ipaddress);
				connectionLost();
			}
		}

		//Invoking Socket Options for tracking
		private void SendSocketOptionsForTracking(bool IsTry){
			
			if(socketOptionsForTracking != null)
				socketOptionsForTracking(IsTry);
		}

		public void setMessageReceiverDelegate(SocketData.MessageReceiver messageReceiver)
		{
			this.messageReceiver = messageReceiver;
		}

		public void sendMessage(Frame frame)
		{
			if(frame.classID != HEARTBEAT_REQUEST_CLASS_ID)
				CommonUtility.debugLog = GetType().Name + " : Sending " + frame.messageName + " : " + frame.message;
			
			// Important:
			// encodeMessage() needs BigEndian byte ordering
			// Note that all encoded variables, classID, receiverID, payloadLength, and compressedPayloadLength will in 
			// BigEndian byte ordering.
			// To decodeMessage() one needs to convert BigEndian byte ordering to LittleEndian (this is typical for Win10 and Intel machines)
			byte[] encodedMessage = SocketUtil.encodeMessage(frame);

			lock (sendingMessageList)
			{
				sendingMessageList.Add(encodedMessage);
			}

			sendNextMessage();
		}
		
		public void setSignalStrength(SignalStrengthLogic.SignalStrengthStates state)
		{
			if (signalStrengthReceiver != null) 
			{
				signalStrengthReceiver(state);
			}
		}
		
		
		public void closeSocket()
		{
			try
			{
				socket.Shutdown(SocketShutdown.Both);
				socket.Disconnect(false);

			}
			catch (Exception e)
			{
				CommonUtility.warningLog = GetType().Name + " : closeSocket() : " + e.Message;
			}    
            
			sendSocketConnectionStatus(SocketData.SocketStatus.CLOSED_MANUALLY);
		}
		
		public void connectionLost()
		{
			ConnectionChecker.Instance.stopInternetChecker();
			setSignalStrength(SignalStrengthLogic.SignalStrengthStates.DISCONNECTED);
			sendSocketConnectionStatus(SocketData.SocketStatus.CONNECTION_LOST);
		}

		private void socketConnectComplete(object sender, SocketAsyncEventArgs eventArgs) {
			try {
				if (eventArgs.SocketError == SocketError.Success) {
					CommonUtility.debugLog = GetType().Name + " : Connection Established : " +  eventArgs.RemoteEndPoint?.ToString();
					new Thread(new ThreadStart(startReceiver)).Start();
					sendSocketConnectionStatus(SocketData.SocketStatus.CONNECTED);
				} else {
					SendSocketErrorForTracking(eventArgs.SocketError,false,ipaddress);
					CommonUtility.warningLog = GetType().Name + " : Connection Failed : " +  eventArgs.RemoteEndPoint?.ToString() + " : " + eventArgs.SocketError.ToString() + " : " + eventArgs.UserToken?.ToString();
					connectionLost();
				}
			} catch (Exception e) {
				CommonUtility.errorLog = GetType().Name + " : SocketConnectException : " + e.Message;
				SendSocketExceptionForTracking(e.Message,false,false,ipaddress);
				connectionLost();
			}
		}

		//Send Socket Errors for tracking
		private void SendSocketErrorForTracking(SocketError socketError,bool IsMessage,string ipaddresss){
		
			if(socketConnStatusForTracking != null)
				socketConnStatusForTracking(socketError,IsMessage,ipaddresss);
		}

		//Send Socket Excceptions for tracking
		private void SendSocketExceptionForTracking(string Msg,bool IsSocketException,bool IsMessage,string ipAddress){
			
			if(socketExceptionForTracking != null)
				socketExceptionForTracking(Msg,IsSocketException,IsMessage,ipAddress);
		}
		
		// Callers, the connection checker's timer and send completions run on different threads, so
		// the queue and the sending flag are only touched under the queue's lock.
		private void sendNextMessage()
		{
			lock (sendingMessageList)
			{
				if (processingMessageSend == false)
				{
					if (sendingMessageList.Count > 0)
					{
						processingMessageSend = true;
						byte[] message = sendingMessageList[0];
						sendingMessageList.RemoveAt(0);
						sendMessage(message);
					}
				}
			}
		}
		
		private void sendMessage(byte[] data) { 
			SocketAsyncEventArgs socketEventArgs = new SocketAsyncEventArgs();        
			socketEventArgs.SetBuffer(data, 0, data.Length);
			socketEventArgs.Completed += new EventHandler<SocketAsyncEventArgs>(sendCallback);
			bool completedAsync = true;
			try{
				completedAsync = socket.SendAsync(socketEventArgs);
			}catch(SocketException se){
				CommonUtility.errorLog = GetType().Name + " : sendMessage() : " + se.Message;
				SendSocketExceptionForTracking(se.Message,true,true,ipaddress);
				processingMessageSend = false;
				connectionLost();
			}
			if(!completedAsync) {
				processingMessageSend = false;
				sendNextMessage();
			}				       
		}
		
		private void sendCallback(object sender, SocketAsyncEventArgs eventArgs){
			try
			{
				if(eventArgs.SocketError == SocketError.Success){
				} else {
					SendSocketErrorForTracking(eventArgs.SocketError,true,ipaddress);
					CommonUtility.warningLog = GetType().Name + " : Sending message failed : " + eventArgs.SocketError.ToString();
				}
			}
			catch (Exception e)
			{
				CommonUtility.errorLog = GetType().Name + " : sendCallback() : " + e.Message;
				SendSocketExceptionForTracking(e.Message,false,true,ipaddress);
				connectionLost();
			}           
			lock (sendingMessageList)
			{
				processingMessageSend = false;
			}
			sendNextMessage();
		}
		
		private void startReceiver()
		{
			// A reconnect replaces the socket while this thread still waits on the old one; its end
			// then stops this thread before it reads from the new socket, and must not close it.
			Socket receiving = socket;
			while(true)
			{
				try
				{
					bool compression = false;
					bool isLargeFrame = false;
					byte[] compressionFlag = new byte[1];
					if (receiving.Receive(compressionFlag) == 0) throw new SocketException((int)SocketError.ConnectionReset);
					isLargeFrame = (compressionFlag[0] & 0x80) != 0;
					compression = (compressionFlag[0] & 0x40) != 0;
					
					int classID = BitConverter.ToInt32(readBytes(4), 0);
					long receiverID = BitConverter.ToInt64(readBytes(8), 0);
					int payloadLength = isLargeFrame ? BitConverter.ToInt32(readBytes(4), 0) : BitConverter.ToInt16(readBytes(2), 0);
					if(payloadLength < 0)
					{
						throw new InvalidDataException("Invalid payload length : " + payloadLength);
					}
					byte[] payload;
					
					if(compression)
					{
						int lenCompression = isLargeFrame ? BitConverter.ToInt32(readBytes(4), 0) : BitConverter.ToInt16(readBytes(2), 0);
						if(lenCompression < 0)
						{
							throw new InvalidDataException("Invalid compressed payload length : " + lenCompression);
						}
						byte[] compressedPayload = readBytes(lenCompression, false);
						payload = inflatePayload(compressedPayload, payloadLength);
					}
					else
					{
						payload = readBytes(payloadLength, false);
					}
					
					messageReceived(classID, receiverID, payload);
				}
				catch(SocketException se)
				{
					CommonUtility.warningLog = GetType().Name + " : startReceiver() : " + se.Message;
					if (receiving == socket) closeSocket();
					return;
				}
				catch (OutOfMemoryException oe)
				{
					CommonUtility.warningLog = GetType().Name + " : startReceiver() : " + oe.Message;
					if (receiving == socket) closeSocket();
					return;
				}
				catch (Exception e)
				{
					CommonUtility.warningLog = GetType().Name + " : startReceiver() : " + e.Message;
					if (receiving == socket) closeSocket();
					return;
				}
			}
		}
		
		// Decompresses a payload into at most the payload length announced in the frame header.
		private static byte[] inflatePayload(byte[] data, int length)
		{
			Inflater decompressor = new Inflater();
			decompressor.SetInput(data);

			byte[] payload = new byte[length];
			byte[] extra = new byte[1];
			int offset = 0;
			while(!decompressor.IsFinished)
			{
				int count = offset < length ? decompressor.Inflate(payload, offset, length - offset) : decompressor.Inflate(extra);
				if(offset >= length && count > 0)
				{
					throw new InvalidDataException("Decompressed payload exceeds announced length : " + length);
				}
				if(count == 0 && !decompressor.IsFinished && (decompressor.IsNeedingInput || decompressor.IsNeedingDictionary))
				{
					throw new InvalidDataException("Incomplete compressed payload");
				}
				offset += count;
			}

			if(offset < length)
			{
				byte[] result = new byte[offset];
				Buffer.BlockCopy(payload, 0, result, 0, offset);
				return result;
			}
			return payload;
		}
		
		private byte[] readBytes(int size, bool bigEndianNumber = true)
		{
			byte[] payload = new byte[size];
			int offset = 0;
			while(size > 0){
				int len;
				// If the remaining size is smaller than the SocketData.MIN_READ_FRAMES buffer,
				// only the remaining number of bytes is received into a temporary buffer.
				if(size < SocketData.MIN_READ_FRAMES.Length){
					byte[] tempPayload = new byte[size];
					len = socket.Receive(tempPayload);
					Buffer.BlockCopy(tempPayload, 0, payload, offset, len);
				}else{
					// Otherwise receive up to the fixed length of SocketData.MIN_READ_FRAMES[].
					// The SocketData.MIN_READ_FRAMES[] is defined in SocketData.cs
					len = socket.Receive(SocketData.MIN_READ_FRAMES);
					Buffer.BlockCopy(SocketData.MIN_READ_FRAMES, 0, payload, offset, len);
				}
				if(len == 0)
				{
					throw new SocketException((int)SocketError.ConnectionReset);
				}
				size -= len;
				offset += len;
			}
			
			if(bigEndianNumber && BitConverter.IsLittleEndian)
			{
				Array.Reverse(payload);
			}

			return payload;
		}
		
		private void messageReceived(int classID, long receiverID, byte[] payload)
		{
			if (messageReceiver != null) {
				Frame frame = new Frame(classID, receiverID, payload);
				messageReceiver(frame);
			}
		}


		// sendSocketConnectionStatus is a delegate. It refers to the function implemented in ConnectionHandler.cs.
		// Thus, the status of the connection is first handled in SocketConnection.cs, and then
		// is communicated to the ConnectionHandler.cs.
		public void sendSocketConnectionStatus(SocketData.SocketStatus status)
		{
			if (socketConnReceiver != null) 
			{
				socketConnReceiver(status);
			}
		}

		public void OnDestroy()
		{
			closeSocket();
			ConnectionChecker.clearInstance();
		}
	}
}
