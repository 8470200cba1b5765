using System;
using System.IO;
using System.Net.Sockets;

namespace Dralevik.CORBA.Impl
{
	/// <exclude />
	internal class CltConTcp : CltCon
	{
		public CltConTcp(ORBImpl a_oOrbImp ,string a_strHost ,string a_strPort
					,Dralevik.CONV_FRAME.CodeSetComponentInfo a_oCodeSetComponentInfo) : base (a_oOrbImp, a_strHost, a_strPort, ConType.TCP, a_oCodeSetComponentInfo)
		{
			this.connect();
		}
		/// <summary>
		/// Destruktor zum Aufräumen 
		/// </summary>
		~CltConTcp()
		{
			try
			{
				m_oOrbImp.Debug.WriteLine(5,"~CltConTcp: Destroy client TCP connection");
			}
			catch{}
			// Separate try so disconnect still runs if logging fails; no exception may leave a
			// finalizer.
			try
			{
				this.disconnect(true);
			}
			catch{}
		}
		
		public override void connect()
		{
			// connect as client

			base.connect();
			// nun wird der Thread zum empfangen von Nachrichten gestartet.

			m_ReceivingThread.Start();
		}

		override protected int recv(Buffer a_Buffer, int a_iSize, int a_iOffSet)
		{
			NetworkStream ns = m_NetworkStream;
			if (ns == null)
			{
				throw new IOException("Network stream was closed.");
			}
			int iRecv = 0;
			while (iRecv < a_iSize)
			{
				// Read may return fewer bytes than asked, so keep reading until a_iSize bytes have
				// arrived.
				int iRecvRet = ns.Read(a_Buffer.getStream(), iRecv + a_iOffSet, a_iSize - iRecv);
				if (iRecvRet <= 0)
				{
					// Zero means the peer closed the stream; the caller gets the short count.
					break;
				}
				iRecv += iRecvRet;
			}
			return iRecv;
		}

		protected override void send(Buffer a_Buffer)
		{
			int iPacketSize = 16384;
			int written = 0;
			while (written < a_Buffer.WriteCursorPos)
			{
				int iPacket = iPacketSize;
				if (iPacket > a_Buffer.WriteCursorPos - written)
					iPacket = a_Buffer.WriteCursorPos - written;
				m_NetworkStream.Write(a_Buffer.getStream(), written, iPacket);
				written += iPacketSize;
			}
		}
	}
}
