using System;
using System.IO;

namespace Dralevik.CORBA.Impl
{
	/// <exclude />
	/// <summary>
	/// Client connection to an object of the same ORB: the request goes through Loopback to the
	/// server thread pool, the reply comes back in Loopback under the handle of the calling thread.
	/// </summary>
	internal class CltConInterORB : CltCon
	{
		public CltConInterORB(ORBImpl a_oOrbImp
					,Dralevik.CONV_FRAME.CodeSetComponentInfo a_oCodeSetComponentInfo) : base (a_oOrbImp, a_oCodeSetComponentInfo)
		{
		}

		public CltConInterORB(ORBImpl a_oOrbImp ,string a_strHost ,string a_strPort
					,Dralevik.CONV_FRAME.CodeSetComponentInfo a_oCodeSetComponentInfo) : base (a_oOrbImp, a_strHost, a_strPort, ConType.InterORB, a_oCodeSetComponentInfo)
		{
		}

		/// <summary>
		/// There is no stream, so ReadMsg and the base receiving thread are never used here.
		/// </summary>
		override protected int recv(Buffer a_Buffer, int a_iSize, int a_iOffSet)
		{
			throw new NotSupportedException("InterORB connection has no stream");
		}

		/// <summary>
		/// Queue the message to the server thread pool; Loopback keys it with the handle of this thread.
		/// </summary>
		public override int send(Buffer a_Buffer, bool bResponseExpected, bool bHasCodeSetInfo, bool bIsRequest, uint uiRequestId)
		{
			// Only the bytes up to the write cursor are copied, since the buffer's array can be
			// longer than the message. bResponseExpected and uiRequestId are not needed, because
			// replies are matched by thread handle.
			byte[] oMsg = new byte[a_Buffer.WriteCursorPos];
			Array.Copy(a_Buffer.getStream(), oMsg, oMsg.Length);
			m_oOrbImp.Loopback.sendInterORBMsgToSrv(oMsg);
			if (bIsRequest)
				m_bCodeSetWasSent = true;
			return oMsg.Length;
		}

		/// <summary>
		/// Wait in the sending thread for the reply the server put into Loopback under this thread's handle.
		/// </summary>
		public override Buffer recv(uint uiReplyId)
		{
			// Must be the same handle Loopback used when the request was queued from this thread.
			int iInterORBHdl = Dralevik.MCSystem.Threading.Thread.CurrentThread.GetHashCode();
			int iStart = Environment.TickCount;
			byte[] oMsg;
			Buffer oBuffer;
			do
			{
				// Polls without sleeping. With a client receive timeout of 0 or less it waits
				// until a message arrives. iStart is not reset, so dropped late replies count
				// toward the same timeout.
				while ((oMsg = m_oOrbImp.Loopback.recInterORBMsg(iInterORBHdl)) == null)
				{
					// The TickCount difference stays correct across the int wrap-around, because
					// the subtraction is unchecked.
					if (m_oOrbImp.prop.m_iCltRecTimeOut > 0 && Environment.TickCount - iStart > m_oOrbImp.prop.m_iCltRecTimeOut)
						throw new IOException("Timeout received");
				}
				oBuffer = new Buffer(PDUTool.MsgIsBigEndianCoded(oMsg), oMsg);
			}
			// a late reply to an earlier call of this thread that timed out is dropped
			while (new CDRCodecInStream(m_oOrbImp).getMsgId(oBuffer) != uiReplyId);
			return oBuffer;
		}
	}
}
