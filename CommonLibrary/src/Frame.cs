using System;
using ICSharpCode.SharpZipLib.Zip.Compression;

namespace CommonLibrary
{
	/*
	1 byte  : 81 = First byte in Static header as Bit flags
	4 bytes : 00 01 00 00 = classId 
	8 bytes : 00 00 00 00 00 00 10 00 = receiverId 
	2 bytes : 00 04 = payload Length in bytes 
	2 bytes : 00 03 = Compressed payload Length in bytes, only if 2nd bit of 1st byte is set 
	1-65535 bytes : 00 00 0b 00 00 = Payload / Contents 
	
	1st byte in static header is bit wise as 
	1st bit : Large frames 
	2nd bit : Compression 
	3rd bit : Out of band 
	4th - 8th bits : TBD 
	
	The numeric fields are sent in big-endian byte ordering.
	*/
	public class Frame
	{
		/// <summary>
		/// One message of the wire format above. SocketUtil.encodeMessage writes it, and
		/// SocketConnection.startReceiver builds it from received bytes.
		/// </summary>
		private string _messageName = "";
		private int _classID = 0;
		private long _receiverID = 0;
		private byte[] _payload = null;
		private System.DateTime receivedTime;
		private bool receivedTimeSet = false;

		public Frame(int classID, long receiverID, byte[] payload)
		{
			_classID = classID;
			_receiverID = receiverID;
			_messageName = "";
			// The payload array is stored by reference, not copied, so later changes by the caller
			// also change this frame.
			_payload = payload;
		}
		public Frame(int classID, long receiverID, string messageName, byte[] payload)
		{
			_classID = classID;
			_receiverID = receiverID;
			_messageName = messageName;
			_payload = payload;
		}
		
		// classID, receiverID, message name, and message payload are private variables of this class. Therefore,
		// these private variable must be accessed via some publicly available functions/methods.
		// For example: need to know the content of a received message for MessageReceiverHandler.cs, SocketConnection.cs, and ConnectionHandler.cs.		
		public int classID
		{
			get
			{
				return _classID;
			}
		}

		public long receiverID
		{
			get
			{
				return _receiverID;
			}
		}

		public string messageName
		{
			get
			{
				return _messageName;
			}
			set
			{
				_messageName = value;
			}
		}

		public byte[] payload
		{
			get
			{
				return _payload;
			}
		}

		public string message
		{
			get
			{
				// Decodes the payload as UTF-8 on every read.
				return SocketUtil.byteArrayToString(_payload);
			}
		}
		
		public void setReceivedTime()
		{
			receivedTimeSet = true;
			receivedTime = DateTime.Now;
		}
		
		/// <summary>
		/// Milliseconds since setReceivedTime, or 0 if it was never called. It uses local time, so
		/// a clock change in between shifts the result.
		/// </summary>
		public long receivedTimeDiff
		{
			get
			{
				if (receivedTimeSet == false)
				{
					return 0;
				}
				try
				{
					TimeSpan diff = DateTime.Now - receivedTime;
					return (long)diff.TotalMilliseconds;
				}
				catch (Exception e)
				{
					CommonUtility.warningLog = "Frame : receivedTimeDiff() : " + e.Message;
					return 0;
				}
			}
		}
	}
}
