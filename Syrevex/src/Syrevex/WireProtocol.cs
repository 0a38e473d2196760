using System;
using System.IO;

// For hton()
using System.Net;

namespace Syrevex
{
	/// <summary>
	/// Utility class that implements the low-level system communication protocol.
	/// </summary>
	class WireProtocol
	{
		/// <summary>
		/// A byte value indicating that the extended 64-bit field is used to encode the message length.
		/// </summary>
		private const int OverflowByte = 0xFF;
	
		/// <summary>
		/// Settable, initial value set by constructor.
		/// </summary>
		public Stream StreamToApp { get; set; }

		/// <summary>
		/// Settable, initial value set by constructor.
		/// </summary>
		public Stream StreamFromApp { get; set; }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="toApp">The stream that will be used to send messages from the hardware module to the application.</param>
		/// <param name="fromApp">The stream that will be used to send messages from the application to the hardware module.</param>
		public WireProtocol(Stream toApp, Stream fromApp)
		{
			StreamToApp = toApp;
			StreamFromApp = fromApp;
		}

		/// <summary>
		/// Sends data on the configured system stream(s).
		/// </summary>
		/// <param name="data">The data to be sent.</param>
		public void send(byte[] data)
		{
			// Frame: lengths 0-254 use one length byte. Larger lengths use 0xFF followed by 8
			// big-endian bytes. Example: 200 bytes gives prefix C8. 300 bytes gives FF 00 00 00 00
			// 00 00 01 2C.
			ulong length = (ulong)data.Length;

			// 255 itself cannot use the short form, because that byte value marks the long form.
			if(length < (ulong)OverflowByte)
			{
				// Message length is represented by a single byte value.
				var lengthbyte = (byte)length;
				StreamToApp.WriteByte(lengthbyte);
			}
			else
			{
				// Message length is represented by a 64-bit integer in big-endian format.
				// Encode the message length in a big-endian 64-bit binary format.
				byte[] lengthbytes = BitConverter.GetBytes(length);
				// BitConverter uses machine order, so the bytes are reversed on little-endian
				// hosts to get big-endian order.
				if(BitConverter.IsLittleEndian)
				{
					Array.Reverse(lengthbytes);
				}

				// Send overflow indicator.
				StreamToApp.WriteByte((byte)OverflowByte);
				// Send 64-bit length value (big-endian)
				StreamToApp.Write(lengthbytes, 0, lengthbytes.Length);
			}
			// Send data
			StreamToApp.Write(data, 0, (int)length);
		}

		/// <summary>
		/// Receive a system message.
		/// </summary>
		/// <param name="destination">A byte array, will be truncated and resized to the length of the system message that will be read.</param>
		public void recv(ref byte[] destination)
		{
			// Read first Byte of length value.
			int firstByte = StreamFromApp.ReadByte();
			// -1 means the stream has ended before a new frame started.
			if(firstByte == -1)
			{
				throw new IOException("App-to-device pipe is terminated.");
			}
			ulong len;
			if(firstByte < OverflowByte)
			{
				len = (ulong)firstByte;
			}
			else
			{
				// First byte was OverflowByte, meaning length is long (64bit) format
				byte[] longBytes = new byte[8];
				ReadExactly(longBytes, 8);
				var theLong = BitConverter.ToUInt64(longBytes, 0);
				// Converts the big-endian length to host order. The round trip through long keeps
				// all 64 bits.
				len = (ulong)IPAddress.NetworkToHostOrder((long)theLong);
			}
			// Lengths above int.MaxValue are refused, because arrays and Stream.Read take int
			// sizes.
			if(len > (ulong)int.MaxValue)
			{
				throw new IOException("App-to-device message length is out of range.");
			}
			// A zero length yields an empty array, and nothing more is read.
			Array.Resize(ref destination, (int)len);
			ReadExactly(destination, (int)len);
		}

		private void ReadExactly(byte[] buffer, int count)
		{
			int offset = 0;
			while(offset < count)
			{
				// Read may return fewer bytes than asked, so the loop repeats until count bytes
				// have arrived.
				int read = StreamFromApp.Read(buffer, offset, count - offset);
				// Zero means the pipe closed in the middle of a frame.
				if(read <= 0)
				{
					throw new IOException("App-to-device pipe is terminated.");
				}
				offset += read;
			}
		}
	}
}
