/*
 * Wraps a raw TCP Socket so that send and receive timeouts can be set. Connect resolves a host
 * name or takes an address and opens the socket. GetStream and both timeout setters use that
 * socket, so Connect must come first.
 */
using System.Net;
using System.Net.Sockets;
using MCSThd = Dralevik.MCSystem.Threading;

namespace Dralevik.MCSystem.Net.Sockets {
/**
 * replacement for System.Net.Sockets.TcpClient
 * It is possible to set the timeout for socket operations.
 * @see: System.Net.Sockets.Socket
 */
public class TcpClient
{
	private Socket		m_oSocket = null;
	private NetworkStream	m_oNetworkStream = null;
	private int		m_iSendTimeout = 0;
	private int		m_iReceiveTimeout = 0;

	public TcpClient() {}

	public void Connect(string a_strHostname, int a_iPort)
	{
		// Only the first resolved address is used; no other address is tried if connecting to it
		// fails.
		IPAddress ipadr = Dns.Resolve(a_strHostname).AddressList[0];
		Connect(ipadr, a_iPort);
	}

	public void Connect(IPAddress a_oIpAddress, int a_iPort)
	{
		IPEndPoint end = new IPEndPoint(a_oIpAddress,a_iPort);
		m_oSocket = new Socket(end.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
		m_oSocket.Connect(end);
	}

	public void Close()
	{
		m_oSocket.Close();
	}

	public NetworkStream GetStream()
	{
		// Passing true makes the stream own the socket, so closing the stream also closes the
		// socket; each call builds a new stream.
		m_oNetworkStream = new NetworkStream(m_oSocket, true);
		return m_oNetworkStream;
	}


	public int SendTimeout
	{
		get { return m_iSendTimeout; }
		set {
			// The value is in milliseconds, and 0 means the socket waits without limit.
			m_iSendTimeout = value;
			m_oSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, m_iSendTimeout);
		}
	}

	public int ReceiveTimeout
	{
		get { return m_iReceiveTimeout; }
		set {
			m_iReceiveTimeout = value;
			m_oSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, m_iReceiveTimeout);
		}
	}

} // End of class


} // End of namespace Dralevik.MCSystem.Net.Sockets
