/*
 * Exchanges length-prefixed messages with a TCP server whose host name comes from the AppServer
 * setting. ConnectSocket must succeed first, because it stores the open socket in m_s, and every
 * send, read and close call uses m_s. Each message is a 4-byte length followed by the payload, and
 * the receiver answers with a 4-byte ID_ACK. The send methods wait for that reply and the read
 * methods send it. Strings travel as UTF-16 code units and tags as 4-byte integers in the
 * machine's byte order, and failures leave the exception text in m_strError for GetError.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Text;

namespace TallaNo.WindowsDesktop
{
	/// <summary>
	/// Handles the socket connection to the application server.
	/// </summary>
	class CSocketHandler
	{
		/// <summary>
		/// Acknowledgement value exchanged after each message: the reader sends it back, and the
		/// sender treats any other reply as a failure.
		/// </summary>
		private int ID_ACK = 2;
		/// <summary>
		/// Text of the last failure; each failing call overwrites it, and successful calls leave it
		/// as it was.
		/// </summary>
		private string m_strError;
		/// <summary>
		/// Set by ConnectSocket; it stays null until then, or if no address connects.
		/// </summary>
		public Socket m_s = null;
		public string m_strServer;
		/// <summary>
		/// An empty server name, from a missing setting or a failed read, later makes ConnectSocket
		/// return null without touching the network.
		/// </summary>
		public CSocketHandler()
		{
			m_strServer = "";
			try
			{
				m_strServer =Program.ReadValue("AppServer", "AppServer", "AppServer", "");
			}
			catch(System.Exception )
			{
			}
		}
		/// <summary>
		/// A configured server equal to this fixed address is mapped to an empty name, which
		/// ConnectSocket treats as no server.
		/// </summary>
		private string GetSysazoServerIp()
		{
			if (m_strServer == "203.0.113.10")
			{
				return "";
			}
			return m_strServer;
		}
		public Socket ConnectSocket()
		{
			string server = GetSysazoServerIp();
			// The same port is tried on every address the host name resolves to.
			Int32 port = 1051;

            Socket s = null;
            // With no server configured the result is null, not an exception.
            if (server.Length == 0) return s;
            IPHostEntry hostEntry = null;
            // Get host related information.
            try
            {
                hostEntry = Dns.Resolve(server);
            }
            catch (System.Exception ex)
            {
                m_strError = ex.ToString();
                return s;
            }
            // Loop through the AddressList to obtain the supported AddressFamily. This is to avoid an exception that occurs when the host IP Address is not compatible with the address family
            // (typical in the IPv6 case).
            foreach (IPAddress address in hostEntry.AddressList)
            {
                // Each candidate socket uses the address's own family, so both IPv4 and IPv6
                // results can be tried.
                Socket tempSocket = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                try
                {
                    System.IAsyncResult result = tempSocket.BeginConnect(address, port, null, null);

                    // Waits at most 10 seconds per address; on timeout the socket is closed and
                    // the next address is tried.
                    bool success = result.AsyncWaitHandle.WaitOne(10000, true);

                    if (!success)
                    {
                        // NOTE, MUST CLOSE THE SOCKET
                        tempSocket.Close();
                        m_strError = "Failed to connect server.";
                        continue;
                    }

                }
                catch (System.Exception ex)
                {
                    m_strError = ex.ToString();
                }


                // An exception from BeginConnect falls through to here with an unconnected socket,
                // which is then closed before the next address.
                if (tempSocket.Connected)
                {
                    s = tempSocket;
                    break;
                }
                else
                {
                    tempSocket.Close();
                }
            }
            // Only the first address that connects is kept; if none connects, m_s becomes null and
            // m_strError holds the last failure.
            m_s = s;
            return s;
        }
		public string GetError()
		{
			return m_strError;
		}

		/// <summary>
		/// Convert a string to a byte array.
		/// </summary>
		/// <param name="str">The string to convert to a byte array.</param>
		/// <returns>The byte array.</returns>
		private static Byte[] GetBytes(string str)
		{
            // Copies the raw UTF-16 code units, two bytes per character, with no terminator, so
            // "Hi" becomes 4 bytes.
            Byte[] bytes = new Byte[str.Length * sizeof(char)];
            System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
            return bytes;
		}

		/// <summary>
		/// Convert a byte array to a string.
		/// </summary>
		private static string GetString(byte[] bytes)
		{
            // Rebuilds characters from pairs of bytes, the reverse of GetBytes.
            char[] chars = new char[bytes.Length / sizeof(char)];
            System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
            return new string(chars);
		}

		public bool SendStringToServer(string strValue)
		{	
			// Sends the string's UTF-16 bytes as one framed message, so its length prefix is twice
			// the character count.
			return SendUnsignedCharPtrToServer(GetBytes(strValue),GetBytes(strValue).Length);
		}
		/// <summary>
		/// Writes the 4-byte size, loops until all nSize bytes of pch are sent, then blocks on the
		/// reply and returns true only if it equals ID_ACK. Requires a connected m_s.
		/// </summary>
		public bool SendUnsignedCharPtrToServer(byte[] pch, int nSize)
		{
			int nBytesSent;
			try
			{
				// The length prefix goes first; a short write of it aborts the message before any
				// payload is sent.
				nBytesSent = m_s.Send(System.BitConverter.GetBytes(nSize),4,SocketFlags.None);
			}
			catch(System.Exception ex)
			{
				m_strError = ex.ToString();
				return false;
			}
			if(nBytesSent ==4)
			{
				int nOffSet = 0;
				while (nSize > 0)
				{
					MemoryStream ms = new MemoryStream();

					// Copies the unsent tail, starting at nOffSet, into a fresh stream so that
					// Send can start at index 0; for example, 10 bytes with 6 already sent leaves
					// offset 6 and 4 bytes to copy.
					ms.Write(pch, nOffSet, nSize);

					try
					{
						nBytesSent = m_s.Send(ms.GetBuffer(), nSize, SocketFlags.None);
					}
					catch(System.Exception ex)
					{
						m_strError = ex.ToString();
						return false;
					}

					nOffSet = nOffSet + nBytesSent;

					nSize = nSize - nBytesSent;
					// A send that moves zero bytes ends the loop with failure instead of repeating
					// forever.
					if (nBytesSent == 0) return false;
				}
			}
			else
			{
				return false;
			}

			byte[] tempBuffer = new byte[4];
			int nRead;
			try
			{
				// Blocks until the receiver's 4-byte acknowledgement arrives.
				m_s.Receive(tempBuffer,4,SocketFlags.None);	
				nRead = System.BitConverter.ToInt32(tempBuffer,0);

				if(nRead == ID_ACK)
				{
					return true;
				}
			}
			catch(System.Exception ex)
			{
				m_strError = ex.ToString();
				return false;
			}
			return false;
		}
		public bool SendTag(int nTag)
		{
			// A tag is framed like any other message: a size of 4, then the four bytes of the
			// integer.
			return SendUnsignedCharPtrToServer(System.BitConverter.GetBytes(nTag) , 4);
		}
		/// <summary>
		/// Reads one framed message and returns its first four bytes as an integer; a failed read
		/// also returns 0, so a tag of 0 cannot be told apart from an error.
		/// </summary>
		public int ReadTag()
		{
			
			Byte[] pBuffer = new Byte[65536];
			int nSize = 0;
			
			if(ReadUnsignedCharPtrFromServer(ref pBuffer, ref nSize)==true)
			{
				return System.BitConverter.ToInt32(pBuffer,0);
			}
			return 0;
			
		}
		/// <summary>
		/// Reads the 4-byte size, then the payload in chunks of at most 65536 bytes, then sends
		/// ID_ACK. pBuffer is replaced only when it is too small, and nSize returns the payload
		/// length, so callers must use nSize rather than pBuffer.Length.
		/// </summary>
		public bool ReadUnsignedCharPtrFromServer(ref Byte[] pBuffer, ref int nSize)
		{

			Byte[] tempBuffer = new Byte[4];
			int nRead;
			int nTotalSize =0;
			try
			{
				nRead = m_s.Receive(tempBuffer,4,SocketFlags.None);	
				nSize = System.BitConverter.ToInt32(tempBuffer, 0);
				nTotalSize =nSize;
			}
			catch(System.Exception ex)
			{
				m_strError = ex.ToString();
				return false;
			}
			MemoryStream memoryStream = new MemoryStream();
			// A zero or negative size, or a short header read, fails without sending an
			// acknowledgement.
			if(nRead == 4 && nSize > 0)
			{

				int nOffSet = 0;
				tempBuffer = new Byte[Math.Min(nSize, 65536)];

				while (nSize > 0)
				{					
					try
					{
						// Never asks for more than what remains, so bytes of the next message stay
						// in the socket; for a 100000-byte message the reads ask for 65536, then
						// at most 34464.
						nRead = m_s.Receive(tempBuffer,Math.Min(nSize, tempBuffer.Length),SocketFlags.None);	
						
						memoryStream.Write(tempBuffer, 0, nRead);

						nOffSet =nOffSet + nRead;

						nSize = nSize - nRead;
						// Reading zero bytes means the peer closed the connection before the full
						// payload arrived.
						if(nRead ==0) 
						{
							return false;
						}
					}
					catch(System.Exception ex)
					{
						m_strError = ex.ToString();
						return false;
					}

				}
			}
			else
			{
				return false;
			}

			try
			{
				// The acknowledgement goes out only after the whole payload has arrived, which
				// releases the sender waiting in SendUnsignedCharPtrToServer.
				m_s.Send(System.BitConverter.GetBytes(ID_ACK),4,SocketFlags.None);	
			}
			catch(System.Exception ex)
			{
				m_strError = ex.ToString();
				return false;
			}
			int nSize2 = (int)memoryStream.Length;
			if (pBuffer == null || pBuffer.Length < nSize2)
			{
				pBuffer = new Byte[nSize2];
			}
			memoryStream.Seek(0,SeekOrigin.Begin);
			memoryStream.Read(pBuffer,0,nSize2);

            // Reports the announced length, because the loop counted nSize down to 0.
            nSize = nTotalSize;
			return true;
		}
		public bool GetStringFromServer(ref string strVal)
		{
			strVal = "";
			Byte[] pBuffer = new Byte[65536];
			int nSize = 0;
			if(ReadUnsignedCharPtrFromServer(ref pBuffer, ref nSize))
			{
                // Decodes only the first nSize bytes, as UTF-16 little-endian.
                strVal = Encoding.Unicode.GetString(pBuffer, 0, nSize);
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Disconnect is attempted first, and Close still runs in the finally block when Disconnect
		/// throws.
		/// </summary>
		public void CloseSocket()
		{
			try
			{
				m_s.Disconnect(false);
			}
			catch(System.Exception ex)
			{
				m_strError = ex.ToString();
			}
			finally
			{
				if (m_s != null)
				{
					m_s.Close();
				}
			}
		}
	}
}
