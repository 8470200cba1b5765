/*
 * Builds a GIOP reply on the server side. The constructor writes the GIOP message header with a
 * size of 0, then the reply header for the chosen minor version. The caller therefore writes the
 * result or exception data afterwards and only then calls send(). send() patches the real body
 * length into the header and hands the bytes either to a SrvCon or, for any other value, to the
 * ORB's loopback as an int handle.
 */
using Dralevik.CORBA.Impl;
using Dralevik.CORBA.portable;
using Dralevik.GIOP;
using Dralevik.IOP;

namespace Dralevik.CORBA.Impl
{
	internal class PDUReplyOutStream : CDRCodecOutStream
	{
		/// <summary>
		/// The four magic characters that open every GIOP message header.
		/// </summary>
		static char[] m_arMagic = { 'G','I','O','P' };
		uint m_iGiopMinorVersion = 0;
		uint m_uiRequestId;
		/// <summary>
		/// Offset of the message size field within the GIOP header; writeGIOPMsgHeader records it
		/// and send() uses it.
		/// </summary>
		int m_iPosGIOPMsgLen = 0;
		int m_iGIOPHeaderLen = 0;
		string m_strOperation;
		object m_oReplyHeader;
		ReplyStatusType_1_2 m_iReplyStatus;
		/// <summary>
		/// Read as a SrvCon by the code set properties whenever it is not null; when it is null,
		/// the native code sets are reported.
		/// </summary>
		object m_oSrvCon;
		
		public override uint GiopMinorVersion 
		{ 
			get{ return m_iGiopMinorVersion; }
		}

		public override uint CharCodeSetId
		{
			get
			{
				if (m_oSrvCon != null)
				{
					return ((SrvCon)m_oSrvCon).CharCodeSetId;
				}else{
					// Loopback used OR Native = NO CONVERSION NEEDED
					return PDUTool.NativeCodeSetComponentInfo.ForCharData.native_code_set;
				}
			}
		}
		public override uint WcharCodeSetId
		{ 
			get{ 
				if (m_oSrvCon != null)
				{
					return ((SrvCon)m_oSrvCon).WcharCodeSetId;
				}else{
					// Loopback used OR Native = NO CONVERSION NEEDED
					return PDUTool.NativeCodeSetComponentInfo.ForWcharData.native_code_set;
				}
			}
		}

		/// <summary>
		/// Order matters here: the GIOP header must come first, and its size field is fixed by
		/// send() once the body is complete. An unsupported minor version throws from
		/// writeGIOPMsgHeader before any reply header is written.
		/// </summary>
		public PDUReplyOutStream(ORBImpl a_oOrb, 
			                     object a_oSrvCon, 
			                     uint a_iGiopMinorVersion, 
			                     bool	a_bBigEndianess, 
			                     ReplyStatusType_1_2 a_iReplyState, 
			                     uint a_uiRequestId, 
			                     string a_strOperation)
			:base(a_oOrb, a_bBigEndianess)
		{
			m_iGiopMinorVersion	= a_iGiopMinorVersion;
			m_iReplyStatus		= a_iReplyState;
			m_uiRequestId		= a_uiRequestId;
			m_strOperation		= a_strOperation;
			m_oSrvCon			= a_oSrvCon;
			//
			// Writes the GIOP message header
			// 
			writeGIOPMsgHeader();
			// 
			// Writes the GIOP reply header
			//
			writeReplyHeader();
		}// *** End of PDUReplyOutStream ***

		public void send(object a_oSrvCon)
		{
			// Set the messagelength in the GIOP-Message header, bevor sending......
			int iSaveIndex = m_oBuffer.WriteCursorPos;
			// Jumps back to the size field, writes the number of bytes after the GIOP header, and
			// restores the cursor. Example: if writing ended 100 bytes past the header, 100 is
			// stored.
			m_oBuffer.WriteCursorPos = m_iPosGIOPMsgLen;
			write_ulong((uint)(iSaveIndex - m_iGIOPHeaderLen));
			m_oBuffer.WriteCursorPos = iSaveIndex;
			m_oORB.Debug.WriteLine(5, "Send Reply"
				, "Function:'" + m_strOperation
				+ "' GIOP:1." + m_iGiopMinorVersion.ToString()
				+ " ID:" + m_uiRequestId
				+ " BigEndian:" + BigEndianess.ToString()
				+ " Status:" + m_iReplyStatus);
			m_oORB.Debug.WriteLine(6, "--->", m_oBuffer.getStream(), (uint)m_oBuffer.WriteCursorPos);
			// A SrvCon gets the buffer and its written length; any other value is unboxed as an
			// int handle for the inter-ORB loopback.
			if (a_oSrvCon is Dralevik.CORBA.Impl.SrvCon )
			{
				((Dralevik.CORBA.Impl.SrvCon)a_oSrvCon).send(getBuffer().getStream(), getBuffer().WriteCursorPos);
			}else{
				m_oORB.Loopback.sendInterORBMsgToClt(getBuffer().getStream(), (int)a_oSrvCon);
			}
		}

		/**
		* <pre>
		* writeGIOPMsgHeader.
		* Writes magic, version, flags, message type 'Reply' and a
		* message length of 0, which is set in send().
		* </pre>
		*/
		private void writeGIOPMsgHeader()
		{
			switch (m_iGiopMinorVersion)
			{
				case 0:
					Version oVersion = new Version(1, 0);
					byte bEndianBit;
					// GIOP 1.0 has a boolean byte-order field, which is true for little endian;
					// later versions use a flags byte instead.
					MessageHeader_1_0 oHeader = new MessageHeader_1_0(m_arMagic, oVersion, 
					                                                  (BigEndianess == false) ? true : false, 
					                                                  (byte)(MsgType_1_1.Reply), 
					                                                  0u);
					MessageHeader_1_0Helper.write(this, oHeader);
					// Offset 8 follows the magic (4 bytes), version (2), flags (1) and message
					// type (1).
					m_iPosGIOPMsgLen = 8; // Pos of Messagelength in MsgHeader
					m_iGIOPHeaderLen = PDUTool.GIOPHeaderLen; 
					break;

				case 1:
					// Bit 0 of the flags byte gives the byte order, with 1 meaning little endian.
					// No other bit is set, so the reply is not marked as having more fragments.
					bEndianBit = (BigEndianess == false) ? (byte)1 : (byte)0;
					Version oVersion1 = new Version(1, 1);
					MessageHeader_1_1 oHeader1 = new MessageHeader_1_1(m_arMagic, oVersion1, 
					                                                   bEndianBit, 
					                                                   (byte)(MsgType_1_1.Reply), 
					                                                   0u);
					MessageHeader_1_1Helper.write(this, oHeader1);
					m_iPosGIOPMsgLen = 8;
					m_iGIOPHeaderLen = PDUTool.GIOPHeaderLen;
					break;

				case 2:
					bEndianBit = (BigEndianess == false) ? (byte)1 : (byte)0;
					Version oVersion2 = new Version(1, 2);
					MessageHeader_1_1 oHeader2 = new MessageHeader_1_1(m_arMagic, oVersion2, 
					                                                   bEndianBit, 
					                                                   (byte)(MsgType_1_1.Reply), 
					                                                   0u);
					// The 1.2 helper writes the 1.1 header type, carrying version 1.2.
					MessageHeader_1_2Helper.write(this, oHeader2);
					m_iPosGIOPMsgLen = 8;
					m_iGIOPHeaderLen = PDUTool.GIOPHeaderLen;
					break;

				default:
					throw new System.ApplicationException("Not supported GIOP Version 1." + m_iGiopMinorVersion.ToString());
			}
		}// End of writeGIOPMsgHeader

		/**
		* <pre>
		* writeReplyHeader
		* Writes an empty service context list, the request id and the
		* reply status in the layout of the GIOP version.
		* </pre>
		*/
		private void writeReplyHeader()
		{
			ServiceContext[] serviceInfo;
			switch (m_iGiopMinorVersion)
			{
				case 0:
					// Every version writes an empty service context list, so this reply carries no
					// service contexts to the client.
					serviceInfo = new ServiceContext[0];
					ReplyHeader_1_0 oReplyHeader = new ReplyHeader_1_0(serviceInfo, 
					                                                   m_uiRequestId, 
					                                                   m_iReplyStatus);
					ReplyHeader_1_0Helper.write(this, oReplyHeader);
					m_oReplyHeader = oReplyHeader;
					break;

				case 1:
					serviceInfo = new ServiceContext[0];
					ReplyHeader_1_0 oReplyHeader1 = new ReplyHeader_1_0(serviceInfo, 
					                                                    m_uiRequestId, 
					                                                    m_iReplyStatus);
					ReplyHeader_1_1Helper.write(this, oReplyHeader1);
					m_oReplyHeader = oReplyHeader1;
					break;

				case 2:
					serviceInfo = new ServiceContext[0];
					// The GIOP 1.2 layout orders the fields as request id, status, then service
					// contexts, unlike the earlier layout.
					ReplyHeader_1_2 oReplyHeader2 = new ReplyHeader_1_2(m_uiRequestId, 
					                                                    m_iReplyStatus, 
					                                                    serviceInfo);
					ReplyHeader_1_2Helper.write(this, oReplyHeader2);
					m_oReplyHeader = oReplyHeader2;
					// Align....
					getBuffer().alignWr(8);
					break;

				default:
					// Not reached from the constructor, since writeGIOPMsgHeader has already
					// thrown for any other version.
					break;
			}
		}// End of writeReplyHeader
	}
}
