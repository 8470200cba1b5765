/*
 * Client-side reader for a GIOP LocateReply that answers a LocateRequest. After construction,
 * receive() pulls the reply matching the expected request id from the client connection manager
 * and checks the GIOP header. It then reads the version-specific reply header and acts on the
 * locate status: it returns, updates the object reference's addressing mode, or throws.
 * readReplyHeader must run before workupReplyStatus and the debug output, because it fills the
 * status and request id fields they use.
 */
namespace Dralevik.CORBA.Impl
{
	using System;
	
	/// <summary>
	/// Enthaelt den Stream einer Locate Reply Nachricht.
	/// </summary>
	internal class PDULocateReplyInStream : CDRCodecInStream
	{
		/// <summary>
		/// Id of the LocateRequest this reply must answer. It is passed to the connection manager
		/// so that it hands back the matching message.
		/// </summary>
		private uint m_uiExpectedRequestId = 0;
		private uint m_iGiopMinorVersion = 0;
		private uint m_uiGIOPBodyLen = 0;
		private uint m_uiRequestId = 0;
		/// <summary>
		/// Target object. It supplies the ORB, the byte order and the connection code sets, and it
		/// receives a new addressing mode when the server asks for one.
		/// </summary>
		private ObjectBaseImpl m_oObj;

		/// <summary>
		/// Replyheader in callerspecific form
		/// </summary>
		private object m_oReplyHeader;
		private Dralevik.GIOP.LocateStatusType_1_2 m_uiReplyStatus;
		private bool m_bFragment;

		public PDULocateReplyInStream(ObjectBaseImpl a_oObj, uint a_uiExpectedRequestId)
			: base(a_oObj.object_reference().getOrb(), a_oObj.object_reference().BigEndian , null)
		{
			m_uiExpectedRequestId = a_uiExpectedRequestId;
			m_oObj = a_oObj;
		}

		public override uint GiopMinorVersion
		{
			get{ return m_iGiopMinorVersion; }
		}

		public override uint CharCodeSetId
		{
			get
			{
				// Uses the code set negotiated on the object's connection. The native code set
				// applies only when no object is set.
				if (m_oObj != null)
					return m_oObj.object_reference().Connection.CharCodeSet;
				else
					return PDUTool.NativeCodeSetComponentInfo.ForCharData.native_code_set;
			}
		}

		public override uint WcharCodeSetId
		{
			get
			{
				if (m_oObj != null)
					return m_oObj.object_reference().Connection.WcharCodeSet;
				else
					return PDUTool.NativeCodeSetComponentInfo.ForWcharData.native_code_set;
			}
		}

		public void receive()
		{
			// The whole reply, header included, becomes this stream's buffer.
			m_oBuffer = m_oORB.CltConMng.recv(m_oObj.object_reference(), m_uiExpectedRequestId);
			// Placeholder values that scanGIOPHeader overwrites from the received header.
			Dralevik.GIOP.MsgType_1_1 iMsgType = Dralevik.GIOP.MsgType_1_1.Request;
			bool bBigEndianess = true;
			PDUTool.scanGIOPHeader(m_oORB, m_oBuffer.getStream(), ref m_iGiopMinorVersion, ref m_uiGIOPBodyLen, ref bBigEndianess, ref m_bFragment, ref iMsgType);
			// Byte order must come from the header before any body field is read, or multi-byte
			// values would be decoded reversed.
			this.BigEndianess = bBigEndianess;
			// A server that closes or rejects the connection is reported as COMM_FAILURE instead
			// of as a reply.
			if (iMsgType == Dralevik.GIOP.MsgType_1_1.CloseConnection)
			{
				m_oORB.Debug.WriteLine(2, "Connection closed by Server.");
				throw new COMM_FAILURE("Connection closed by Server.");
			}
			if (iMsgType == Dralevik.GIOP.MsgType_1_1.MessageError)
			{
				m_oORB.Debug.WriteLine(1, "Message error sent by Server.");
				throw new COMM_FAILURE("Message error sent by Server.");
			}
			if (iMsgType != Dralevik.GIOP.MsgType_1_1.LocateReply)
			{
				m_oORB.Debug.WriteLine(1, "Rec Msg ", m_oBuffer.getStream(), PDUTool.GIOPHeaderLen);
				throw new COMM_FAILURE("Caught Messagetype, Type-Id:" + iMsgType);
			}
			// Skips the fixed 12-byte GIOP header so the reply header is read from the start of
			// the body.
			m_oBuffer.ReadCursorPos = PDUTool.GIOPHeaderLen;
			readReplyHeader();
			m_oORB.Debug.WriteLine(5, "Rec LocateReply", "GIOP:1." + m_iGiopMinorVersion + " ID:" + m_uiRequestId + " BigEndian:" + BigEndianess + " Status:" + m_uiReplyStatus);
			m_oORB.Debug.WriteLine(6, "<---", m_oBuffer.getStream(), m_uiGIOPBodyLen + PDUTool.GIOPHeaderLen);
			workupReplyStatus();
		}

		/// <summary>
		/// Maps the locate status to its outcome. Statuses that carry data read it from the stream
		/// directly after the reply header.
		/// </summary>
		private void workupReplyStatus()
		{
			switch (m_uiReplyStatus)
			{
				case Dralevik.GIOP.LocateStatusType_1_2.OBJECT_HERE:
					return;
				case Dralevik.GIOP.LocateStatusType_1_2.LOC_NEEDS_ADDRESSING_MODE:
					// The server wants another target addressing form. The short read here becomes
					// the mode that PDULocateRequestOutStream switches on when it writes a GIOP
					// 1.2 target.
					m_oObj.object_reference().AddressingMode = this.read_short();
					return;
				case Dralevik.GIOP.LocateStatusType_1_2.OBJECT_FORWARD_PERM:
				case Dralevik.GIOP.LocateStatusType_1_2.OBJECT_FORWARD:
					// Both forwarding statuses carry the new object reference and are raised as
					// ForwardRequest so the caller can retry against it.
					throw new Dralevik.PortableServer.ForwardRequest(this.read_Object());
				case Dralevik.GIOP.LocateStatusType_1_2.UNKNOWN_OBJECT:
					throw new OBJECT_NOT_EXIST();
				case Dralevik.GIOP.LocateStatusType_1_2.LOC_SYSTEM_EXCEPTION:
					throw Dralevik.CORBA.SystemExceptionHelper.read(this);
				default:
					m_oORB.Debug.WriteLine(2, "ERROR LoacteReply", "unknown Status:" + m_uiReplyStatus);
					throw new System.SystemException("Unknown LoacteReplay Status " + m_uiReplyStatus);
			}
		}

		/// <summary>
		/// Reads the reply header in the layout of the received GIOP minor version. For any other
		/// minor nothing is read, so the status and id keep their defaults.
		/// </summary>
		private void readReplyHeader()
		{
			switch (m_iGiopMinorVersion)
			{
				case 0:
					Dralevik.GIOP.LocateReplyHeader_1_0 oHdr0 = Dralevik.GIOP.LocateReplyHeader_1_0Helper.read(this);
					m_oReplyHeader = oHdr0;
					m_uiReplyStatus = oHdr0.locate_status;
					m_uiRequestId = oHdr0.request_id;
					break;
				case 1:
					Dralevik.GIOP.LocateReplyHeader_1_0 oHdr1 = Dralevik.GIOP.LocateReplyHeader_1_1Helper.read(this);
					m_oReplyHeader = oHdr1;
					m_uiReplyStatus = oHdr1.locate_status;
					m_uiRequestId = oHdr1.request_id;
					break;
				case 2:
					Dralevik.GIOP.LocateReplyHeader_1_2 oHdr2 = Dralevik.GIOP.LocateReplyHeader_1_2Helper.read(this);
					m_oReplyHeader = oHdr2;
					m_uiReplyStatus = oHdr2.locate_status;
					m_uiRequestId = oHdr2.request_id;
					break;
				default:
					break;
			}
		}
	}
}
