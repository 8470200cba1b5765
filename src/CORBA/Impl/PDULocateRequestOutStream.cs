/*
 * Client-side builder and sender of a GIOP LocateRequest, which asks a server whether it holds an
 * object. The constructor takes a request id from the counter shared with ordinary requests,
 * connects if needed, and writes the GIOP header and the locate request header for the negotiated
 * minor version. send() patches the body length and transmits the buffer through the client
 * connection manager. When a response is expected, it builds a PDULocateReplyInStream that
 * receives and interprets the reply. An IOException in either phase drops the connection and is
 * rethrown as COMM_FAILURE.
 */
namespace Dralevik.CORBA.Impl
{
	using System;
	using Dralevik.GIOP;
	using Dralevik.CORBA;
	/// <summary>
	/// Enthaelt den Stream einer Locate Request Nachricht.
	/// </summary>
	internal class PDULocateRequestOutStream : CDRCodecOutStream
	{
		private uint m_iGiopMinorVersion = 0;
		private uint m_uiRequestId = 0;
		private int m_iPosGIOPMsgLen = 0;
		private int m_iGIOPHeaderLen = 0;
		private ObjectBaseImpl m_oObj;
		/// <summary>
		/// Always true here, so send() always waits for a reply and returns a reply stream.
		/// </summary>
		private bool m_bResponseExpected;
		private static char[] m_arMagic = new char[] {'G', 'I', 'O', 'P'};

		/// <summary>
		/// The minor version is the lower of the object's value and the ORB's configured value. For
		/// example, an object at 1.2 with the ORB set to 1.1 gives 1. Without an object, the ORB
		/// value alone is used.
		/// </summary>
		public override uint GiopMinorVersion
		{
			get
			{ 
				uint iMinor = m_oORB.prop.m_uiGIOPMinor;
				if (m_oObj != null) 
				{
					iMinor = m_oObj.object_reference().GIOPMinor;
				} 
				if (iMinor > m_oORB.prop.m_uiGIOPMinor)
				{
					iMinor = m_oORB.prop.m_uiGIOPMinor;
				}
				return iMinor;
			}
		}

		public override uint CharCodeSetId
		{
			get
			{
				// Prefers code sets negotiated on the live connection. Without a connection it
				// falls back to those recorded in the object reference, and without an object to
				// the native set.
				if (m_oObj != null)
					if (m_oObj.object_reference().Connection != null)
						return m_oObj.object_reference().Connection.CharCodeSet;
					else
						return m_oObj.object_reference().CharCodeSet;
				else
					return PDUTool.NativeCodeSetComponentInfo.ForCharData.native_code_set;
			}
		}

		public override uint WcharCodeSetId
		{
			get
			{
				if (m_oObj != null)
					if (m_oObj.object_reference().Connection != null)
						return m_oObj.object_reference().Connection.WcharCodeSet;
					else
						return m_oObj.object_reference().WcharCodeSet;
				else
					return PDUTool.NativeCodeSetComponentInfo.ForWcharData.native_code_set;
			}
		}
		
		public PDULocateRequestOutStream(ObjectBaseImpl a_oObj) : base ( a_oObj.object_reference().getOrb(), a_oObj.object_reference().BigEndian)
		{
			m_oObj = a_oObj;
			m_bResponseExpected = true;
			// Overrides the byte order given to the base constructor with the ORB's configured run
			// byte order. This happens before any header is written.
			BigEndianess = m_oORB.prop.m_bRunBigEndianess;
			
			// The lock guards the shared counter so concurrent requests never get the same id.
			// PDULocateReplyInStream later uses this id to fetch the matching reply.
			lock(PDURequestOutStream.m_uiGlobalRequestIdSync) 
			{
				m_uiRequestId = PDURequestOutStream.m_uiGlobalRequestId ++;
			}

			// Opens a connection when the reference has none yet.
			if (m_oObj.object_reference().Connection == null)
			{
				//Connect to Server
				m_oORB.CltConMng.connect(m_oObj.object_reference());
			}
			writeGIOPMsgHeader();
			writeRequestHeader();
		}

		/// <summary>
		/// writeGIOPMsgHeader Schreibt den MsgHeader der GIOP Msg und berechnet den GIOP Body im Voraus.
		/// </summary>
		private void writeGIOPMsgHeader()
		{
			switch(GiopMinorVersion)
			{
				case 0:
					bool bEnd = !BigEndianess;
					Dralevik.GIOP.Version oVer1_0 = new Dralevik.GIOP.Version(1, 0);
					// The length field is written as 0 here and fixed in send(). Its offset, 8, is
					// recorded for that purpose.
					Dralevik.GIOP.MessageHeader_1_0 oMsgHdr0 = new Dralevik.GIOP.MessageHeader_1_0(m_arMagic, oVer1_0, bEnd, (byte) Dralevik.GIOP.MsgType_1_1.LocateRequest, 0);
					Dralevik.GIOP.MessageHeader_1_0Helper.write(this, oMsgHdr0);
					m_iPosGIOPMsgLen = 8;
					m_iGIOPHeaderLen = PDUTool.GIOPHeaderLen;
					break;
				case 1:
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
					Dralevik.GIOP.MessageHeader_1_1 oMsgHdr1 = new Dralevik.GIOP.MessageHeader_1_1(m_arMagic, oVer1_1, bIsLittleEndian1_1, (byte) Dralevik.GIOP.MsgType_1_1.LocateRequest, 0);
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
					Dralevik.GIOP.MessageHeader_1_1 oMsgHdr2 = new Dralevik.GIOP.MessageHeader_1_1(m_arMagic, oVer1_2, bIsLittleEndian1_2, (byte) Dralevik.GIOP.MsgType_1_1.LocateRequest, 0);
					Dralevik.GIOP.MessageHeader_1_2Helper.write(this, oMsgHdr2);
					m_iPosGIOPMsgLen = 8;
					m_iGIOPHeaderLen = PDUTool.GIOPHeaderLen;
					break;
				default:
					throw new ApplicationException("Not supported GIOP Version 1." + m_oObj.object_reference().GIOPMinor);
			}
		}

		/// <summary>
		/// GIOP 1.0 and 1.1 address the target by object key only. GIOP 1.2 wraps the target in a
		/// TargetAddress union chosen by the reference's addressing mode, which a
		/// LOC_NEEDS_ADDRESSING_MODE reply can change.
		/// </summary>
		private void writeRequestHeader()
		{
			switch(GiopMinorVersion)
			{
				case 0:
					Dralevik.GIOP.LocateRequestHeader_1_0 oHeader0 = new Dralevik.GIOP.LocateRequestHeader_1_0(m_uiRequestId, m_oObj.object_reference().get_OBJKEY());
					Dralevik.GIOP.LocateRequestHeader_1_0Helper.write(this, oHeader0);
					break;
				case 1:
					Dralevik.GIOP.LocateRequestHeader_1_0 oHeader1 = new Dralevik.GIOP.LocateRequestHeader_1_0(m_uiRequestId, m_oObj.object_reference().get_OBJKEY());
					Dralevik.GIOP.LocateRequestHeader_1_1Helper.write(this, oHeader1);
					break;
				case 2:
					Dralevik.GIOP.TargetAddress oTargetAdd = new TargetAddress();
					// An addressing mode not listed here leaves the TargetAddress unset.
					switch(m_oObj.object_reference().AddressingMode)
					{
						case(GLOBALS.KeyAddressingMode):
							oTargetAdd.object_key = m_oObj.object_reference().getObjKey();
							break;
						case(GLOBALS.ProfileAddressingMode):
							Dralevik.IIOP.ProfileBody_1_1 oProfileBody = m_oObj.object_reference().ProfileBody;
							// Profile addressing encodes the IIOP profile body into a separate CDR
							// buffer, in this stream's byte order, and tags it as an Internet IOP
							// profile.
							Dralevik.CORBA.Impl.CDRCodecOutStream oStream = new Dralevik.CORBA.Impl.CDRCodecOutStream(m_oORB, this.BigEndianess);
							Dralevik.IIOP.ProfileBody_1_1Helper.write(oStream, oProfileBody);							
							oTargetAdd.profile = new Dralevik.IOP.TaggedProfile(Dralevik.IOP.TAG_INTERNET_IOP.value, oStream.getBuffer().getStream(0));
							break;
						case(GLOBALS.ReferenceAddressingMode):
							// The index 0 selects the first profile of the IOR.
							oTargetAdd.ior = new Dralevik.GIOP.IORAddressingInfo(0, m_oObj.object_reference().IOR);
							break;
					}
					Dralevik.GIOP.LocateRequestHeader_1_2 oHeader2 = new Dralevik.GIOP.LocateRequestHeader_1_2(m_uiRequestId, oTargetAdd);
					Dralevik.GIOP.LocateRequestHeader_1_2Helper.write(this, oHeader2);
					break;
				default:
					throw new ApplicationException("Not supported GIOP Version 1." + m_oObj.object_reference().GIOPMinor);
			}
		}

		public CDRCodecInStream send()
		{
			// Same backpatch as the reply stream: the length is the bytes written minus the
			// 12-byte header, placed at offset 8, and the cursor is then restored.
			int iCurPos = m_oBuffer.WriteCursorPos;
			m_oBuffer.WriteCursorPos = m_iPosGIOPMsgLen;
			this.write_ulong((uint)(iCurPos - m_iGIOPHeaderLen));
			m_oBuffer.WriteCursorPos = iCurPos;
			try
			{
				m_oORB.Debug.WriteLine(5, "Send LocateRequest", "GIOP:1." + m_oObj.object_reference().GIOPMinor + " ID:" + m_uiRequestId + " BigEndian:" + BigEndianess + " Objectkey:" + BitConverter.ToString(m_oObj.object_reference().get_OBJKEY()));
				m_oORB.Debug.WriteLine(6, "--->" , m_oBuffer.getStream(), (uint)m_oBuffer.WriteCursorPos);
				//Message versenden
				m_oORB.CltConMng.send(m_oObj.object_reference(), this.m_oBuffer, this.m_bResponseExpected, this.m_bHasCodeSetInfo, false, m_uiRequestId);
			}
			catch(System.IO.IOException e) 
			{
				m_oORB.Debug.WriteLine(1, e.ToString());
				// The connection is closed before the failure is reported as COMM_FAILURE.
				if (m_oObj.object_reference().Connection != null)
					m_oObj.object_reference().Connection.disconnect(false);
				throw new COMM_FAILURE(e.Message);
			}
			PDULocateReplyInStream oLocateReply;
			try
			{
				//Result laden, falls notwendig
				if (m_bResponseExpected)
				{
					// The reply stream receives by this request id and throws on forwards, unknown
					// objects and system exceptions. A returned stream therefore means the object
					// is here or only the addressing mode changed.
					oLocateReply = new PDULocateReplyInStream(m_oObj, m_uiRequestId);
					oLocateReply.receive();
					return oLocateReply;
				}
				else
				{
					return null;
				}
			}
			catch(System.IO.IOException e) 
			{
				m_oORB.Debug.WriteLine(1, e.ToString());
				// Receive failures disconnect through the connection manager rather than through
				// the connection itself.
				if (m_oObj.object_reference().Connection != null)
					m_oORB.CltConMng.disconnect(m_oObj.object_reference());
				throw new COMM_FAILURE(e.Message);
			}
		}
	}
}
