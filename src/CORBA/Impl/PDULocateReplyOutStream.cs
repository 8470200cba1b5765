/*
 * Server-side builder of a GIOP LocateReply. The constructor writes the GIOP message header with a
 * zero length, then the locate reply header for the requested minor version. It leaves the cursor
 * at the body so callers can append status-specific data, such as a forward reference. send()
 * patches the real body length into the header and hands the bytes to a server connection, or to
 * the ORB's loopback path when the target is a boxed integer handle.
 */
namespace Dralevik.CORBA.Impl
{
	using System;
	using System.IO;
	using Dralevik.GIOP;
	using Dralevik.CORBA;
	
	/// <summary>
	/// Enthaelt den Stream einer Locate Response Nachricht.
	/// </summary>
	internal class PDULocateReplyOutStream : CDRCodecOutStream
	{
		/// <summary>
		/// Minor version of the request being answered. It selects the header layouts in both
		/// writers.
		/// </summary>
		private uint m_iGiopMinorVersion = 0;
		private uint m_uiRequestId;
		private object m_oReplyHeader;
		/// <summary>
		/// Offset of the message length field inside the GIOP header. It is recorded when the
		/// header is written so that send() can patch it.
		/// </summary>
		private int m_iPosGIOPMsgLen = 0;
		private uint m_iGIOPHeaderLen = 0;
		private Dralevik.GIOP.LocateStatusType_1_2 m_iReplyStatus;
		/// <summary>
		/// Server connection whose negotiated code sets are used. It may be null, and then the
		/// native code sets apply.
		/// </summary>
		private object m_oSrvCon;
		private static char[] m_arMagic = new char[] {'G', 'I', 'O', 'P'};

		public override uint GiopMinorVersion
		{
			get{ return m_iGiopMinorVersion; }
		}

		public override uint CharCodeSetId
		{
			get
			{
				if (m_oSrvCon != null)
					return ((SrvCon)m_oSrvCon).CharCodeSetId;
				else
					return PDUTool.NativeCodeSetComponentInfo.ForCharData.native_code_set;
			}
		}

		public override uint WcharCodeSetId
		{
			get
			{
				if (m_oSrvCon != null)
					return ((SrvCon)m_oSrvCon).WcharCodeSetId;
				else
					return PDUTool.NativeCodeSetComponentInfo.ForWcharData.native_code_set;
			}
		}

		public PDULocateReplyOutStream(ORBImpl a_oOrb, object a_oSrvCon, uint a_iGiopMinorVersion, bool a_bBigEndianess, uint a_uiRequestId, Dralevik.GIOP.LocateStatusType_1_2 a_iReplyStatus)
			:base (a_oOrb, a_bBigEndianess)
		{
			m_iGiopMinorVersion = a_iGiopMinorVersion;
			m_iReplyStatus = a_iReplyStatus;
			m_uiRequestId = a_uiRequestId;
			m_oSrvCon = a_oSrvCon;
			// The GIOP header must be written first, because send() assumes the length field sits
			// at offset 8 and the body starts after PDUTool.GIOPHeaderLen bytes.
			this.writeGIOPMsgHeader();
			this.writeReplyHeader();
		}

		private void writeGIOPMsgHeader()
		{
			switch(m_iGiopMinorVersion)
			{
				case 0:
					// GIOP 1.0 stores byte order as a boolean that is true for little endian,
					// hence the negation.
					bool bEnd = !BigEndianess;
					Dralevik.GIOP.Version oVer1_0 = new Dralevik.GIOP.Version(1, 0);
					// The trailing 0 is a placeholder message size that send() replaces.
					Dralevik.GIOP.MessageHeader_1_0 oMsgHdr0 = new Dralevik.GIOP.MessageHeader_1_0(m_arMagic, oVer1_0, bEnd, (byte) Dralevik.GIOP.MsgType_1_1.LocateReply, 0);
					Dralevik.GIOP.MessageHeader_1_0Helper.write(this, oMsgHdr0);
					m_iPosGIOPMsgLen = 8;
					m_iGIOPHeaderLen = PDUTool.GIOPHeaderLen;
					break;
				case 1:
					// From GIOP 1.1 on, byte order is bit 0 of the flags byte, set to 1 for little
					// endian.
					byte bIsLittleEndian1_1;
					if (BigEndianess) 
					{
						bIsLittleEndian1_1 = 0;
					} 
					else 
					{
						bIsLittleEndian1_1 = 1;
					}
					Dralevik.GIOP.Version oVer1_1 = new Dralevik.GIOP.Version(1, 1);
					Dralevik.GIOP.MessageHeader_1_1 oMsgHdr1 = new Dralevik.GIOP.MessageHeader_1_1(m_arMagic, oVer1_1, bIsLittleEndian1_1, (byte) Dralevik.GIOP.MsgType_1_1.LocateReply, 0);
					Dralevik.GIOP.MessageHeader_1_1Helper.write(this, oMsgHdr1);
					m_iPosGIOPMsgLen = 8;
					m_iGIOPHeaderLen = PDUTool.GIOPHeaderLen;
					break;
				case 2:
					byte bIsLittleEndian1_2;
					if (BigEndianess) 
					{
						bIsLittleEndian1_2 = 0;
					} 
					else 
					{
						bIsLittleEndian1_2 = 1;
					}
					Dralevik.GIOP.Version oVer1_2 = new Dralevik.GIOP.Version(1, 2);
					// GIOP 1.2 keeps the 1.1 header structure but writes it through the 1.2 helper
					// with version 1.2.
					Dralevik.GIOP.MessageHeader_1_1 oMsgHdr2 = new Dralevik.GIOP.MessageHeader_1_1(m_arMagic, oVer1_2, bIsLittleEndian1_2, (byte) Dralevik.GIOP.MsgType_1_1.LocateReply, 0);
					Dralevik.GIOP.MessageHeader_1_2Helper.write(this, oMsgHdr2);
					m_iPosGIOPMsgLen = 8;
					m_iGIOPHeaderLen = PDUTool.GIOPHeaderLen;
					break;
				default:
					// Any minor above 2 is rejected before a header is written, so construction
					// fails.
					throw new ApplicationException("Not supported GIOP Version 1." + m_iGiopMinorVersion);
			}
		}
		/// <summary>
		/// GIOP 1.0 and 1.1 share the header structure and differ only in the helper used.
		/// Unsupported minors never reach this method, because writeGIOPMsgHeader throws first.
		/// </summary>
		private void writeReplyHeader()
		{
			switch(m_iGiopMinorVersion)
			{
				case 0:
					Dralevik.GIOP.LocateReplyHeader_1_0 oHdr0 = new Dralevik.GIOP.LocateReplyHeader_1_0(m_uiRequestId, m_iReplyStatus);
					Dralevik.GIOP.LocateReplyHeader_1_0Helper.write(this, oHdr0);
					m_oReplyHeader = oHdr0;
					break;
				case 1:
					Dralevik.GIOP.LocateReplyHeader_1_0 oHdr1 = new Dralevik.GIOP.LocateReplyHeader_1_0(m_uiRequestId, m_iReplyStatus);
					Dralevik.GIOP.LocateReplyHeader_1_1Helper.write(this, oHdr1);
					m_oReplyHeader = oHdr1;
					break;
				case 2:
					Dralevik.GIOP.LocateReplyHeader_1_2 oHdr2 = new Dralevik.GIOP.LocateReplyHeader_1_2(m_uiRequestId, m_iReplyStatus);
					Dralevik.GIOP.LocateReplyHeader_1_2Helper.write(this, oHdr2);
					m_oReplyHeader = oHdr2;
					break;
				default:
					break;
			}
		}

		public void send(object a_oSrvCon)
		{
			// Backpatches the length: the body length is the total bytes written minus the 12-byte
			// header. For example, a cursor at 40 writes 28 at offset 8. The cursor is then
			// restored so that nothing is overwritten.
			int iCurPos = m_oBuffer.WriteCursorPos;
			m_oBuffer.WriteCursorPos = m_iPosGIOPMsgLen;
			this.write_ulong((uint)(iCurPos - m_iGIOPHeaderLen));
			m_oBuffer.WriteCursorPos = iCurPos;
			m_oORB.Debug.WriteLine(5, "Send LocateReply", "GIOP:1." + m_iGiopMinorVersion + " ID:" + m_uiRequestId + " BigEndian:" + BigEndianess + " Status:" + m_iReplyStatus);
			m_oORB.Debug.WriteLine(6, "--->" , m_oBuffer.getStream(), (uint)m_oBuffer.WriteCursorPos);
			// Any target that is not a SrvCon must be a boxed int loopback handle, or the cast
			// fails.
			if (a_oSrvCon is Dralevik.CORBA.Impl.SrvCon)
			{
				((Impl.SrvCon)a_oSrvCon).send(this.getBuffer().getStream(), this.getBuffer().WriteCursorPos);
			}
			else
			{
				m_oORB.Loopback.sendInterORBMsgToClt(getBuffer().getStream(), (int)a_oSrvCon);
			}
		}
	}
}
