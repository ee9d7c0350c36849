using System;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip.Compression;

namespace CommonLibrary
{
	public class SocketUtil
	{
		/// <summary>
		/// Deflates the whole array at best compression, with the zlib header that the default
		/// Inflater in decompressBytes and inflatePayload expects.
		/// </summary>
		public static byte[] compressBytes(byte[] data)
		{
			// Compress the entire data byte array into a whole
			Deflater compresser = new Deflater();
			compresser.SetLevel(Deflater.BEST_COMPRESSION);
			compresser.SetInput(data);
			compresser.Finish();
			
			// Pump/stream the compressed data into the output stream.
			MemoryStream compressedMemoryStream = new MemoryStream(data.Length);
			
			// Chunk the compressed byte array gradually into an output byte array
			byte[] outputBuffer = new byte[1024];
			
			while(!compresser.IsFinished)
			{
				// Each iteration writes the next chunk of compressed bytes into outputBuffer,
				// and byteCount of them are then appended to compressedMemoryStream.
				int byteCount = compresser.Deflate(outputBuffer);
				
				compressedMemoryStream.Write(outputBuffer, 0, byteCount);
			}
			
			byte[] compressedByteArray = compressedMemoryStream.ToArray();
			
			return compressedByteArray;
		}
		
		/// <summary>
		/// Unlike inflatePayload, the output size has no limit.
		/// </summary>
		public static byte[] decompressBytes(byte[] data)
		{ 
			Inflater decompressor = new Inflater();
			decompressor.SetInput(data);
			
			// Create an expandable buffer to hold the decompressed data
			MemoryStream expandableBuffer = new MemoryStream(data.Length);
			
			// Decompress the data
			byte[] outputBuffer = new byte[1024];
			while(!decompressor.IsFinished)
			{
				int numInflated = decompressor.Inflate(outputBuffer);
				// No progress while the inflater still wants input or a dictionary means the data
				// is truncated. Without this check the loop would never end.
				if (numInflated == 0 && !decompressor.IsFinished && (decompressor.IsNeedingInput || decompressor.IsNeedingDictionary))
				{
					throw new InvalidDataException("Compressed data is incomplete or invalid.");
				}
				
				expandableBuffer.Write(outputBuffer, 0, numInflated);
			}
			
			byte[] decompressedByteArray = expandableBuffer.ToArray();
			return decompressedByteArray; 
		}
		
		public static string byteArrayToString(byte[] data)
		{
			// Invalid UTF-8 sequences become replacement characters instead of throwing.
			return Encoding.UTF8.GetString(data);
		}
		
		public static byte[] stringToByteArray(string data)
		{
			return Encoding.UTF8.GetBytes(data);
		}
		
		/// <summary>
		/// This and the next two helpers write big-endian, so intToByteArray(1048583) gives 00 10
		/// 00 07.
		/// </summary>
		public static byte[] shortToByteArray(short data)
		{
			byte[] payload = BitConverter.GetBytes(data);
			
			if(BitConverter.IsLittleEndian)
			{
				Array.Reverse(payload);
			}
			
			return payload;
		}
		
		public static byte[] intToByteArray(int data)
		{
			byte[] payload = BitConverter.GetBytes(data);
			
			if(BitConverter.IsLittleEndian)
			{
				Array.Reverse(payload);
			}
			
			return payload;
		}
		
		public static byte[] longToByteArray(long data)
		{
			byte[] payload = BitConverter.GetBytes(data);
			
			if(BitConverter.IsLittleEndian)
			{
				Array.Reverse(payload);
			}
			
			return payload;
		}

		/// <summary>
		/// The payload must not be null. Above 32767 bytes the frame is large and uses 4-byte
		/// lengths, and above 100 bytes it is compressed. A 200-byte payload gives flag 0x40, a
		/// 15-byte header carrying length 200, then a 2-byte compressed length and the compressed
		/// bytes.
		/// </summary>
		public static byte[] encodeMessage(Frame frame)
		{	
			int payloadLength = frame.payload.Length;
			bool isLargeFrame = payloadLength > 32767;
			bool compression = payloadLength > 100;
			
			//Create part of packet and get byte array
			MemoryStream staticHeader = new MemoryStream();
			using (BinaryWriter writer = new BinaryWriter(staticHeader))
			{
				byte compressionFlag = (byte)(isLargeFrame ? 0x80 : 0); // 1000 0000; when in large frame
				compressionFlag |= (byte)(compression ? 0x40 : 0); // 0100 0000

				if (isLargeFrame == false)
				{
					writer.Write(compressionFlag); // 1 byte
					writer.Write(intToByteArray(frame.classID));  // 4 byte
					writer.Write(longToByteArray(frame.receiverID));  // 8 byte
					// payloadLength is at most 32767 here, so the cast keeps the value.
					writer.Write(shortToByteArray((short)payloadLength)); // 2 byte
				}
				else
				{
					writer.Write(compressionFlag); // 1 byte
					writer.Write(intToByteArray(frame.classID));  // 4 byte
					writer.Write(longToByteArray(frame.receiverID));  // 8 byte
					writer.Write(intToByteArray(payloadLength)); // 4 byte
				}
			}
			
			// Create partial message with payload
			MemoryStream message = new MemoryStream();
			using (BinaryWriter writer = new BinaryWriter(message))
			{
				// The compressed length is written right after the header and before the
				// compressed bytes, in the order startReceiver reads them.
				if(compression)
				{
					//Compress the payload in here. 
					byte[] compressedBytes = compressBytes(frame.payload);
					if (isLargeFrame == false)
					{
						writer.Write(shortToByteArray((short)compressedBytes.Length));
						writer.Write(compressedBytes);
					}
					else
					{
						writer.Write(intToByteArray((int)compressedBytes.Length));
						writer.Write(compressedBytes);
					}
				}
				else
				{
					writer.Write(frame.payload);
				}
			}
			
			//Combine the two partial messages in to one single message
			byte[] messageStaticHeader = staticHeader.ToArray();
			byte[] messagePayload = message.ToArray();

			MemoryStream finalMessage = new MemoryStream(messageStaticHeader.Length + messagePayload.Length);
			finalMessage.Write(messageStaticHeader, 0, messageStaticHeader.Length);
			finalMessage.Write(messagePayload, 0, messagePayload.Length);
			
			return finalMessage.ToArray();
		}
	}
}
