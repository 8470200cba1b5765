/*
 * Server-side parser of an incoming GIOP LocateRequest. The constructor scans the GIOP header,
 * adopts its byte order and reads the version-specific request header. It extracts the request id
 * and the object key, whichever addressing form a GIOP 1.2 target uses. The caller then calls
 * createPDUReply with a locate status, may append body data to the returned stream, and calls
 * reply(). reply() sends the answer back over the connection or loopback handle the request
 * arrived on.
 */
namespace Dralevik.CORBA.Impl
{
	/// <summary>
	/// Enthaelt den Stream einer Locate Request Nachricht.
	/// </summary>
	internal class PDULocateRequestInStream: Dralevik.CORBA.Impl.CDRCodecInStream
	{
		private uint m_iGiopMinorVersion = 0;
		private uint m_uiGIOPBodyLen = 0;
		private bool m_bFragment;
		private uint m_uiRequestId;
		private object m_oRequestHeader = null;
		private byte[] m_oObjectKey;
		private PDULocateReplyOutStream m_oReply = null;
        /// <summary>
        /// Only one of these is used. Network requests set m_oSrvCon; otherwise m_oSrvCon stays
        /// null and the loopback handle is kept in m_iInterORBHdl.
        /// </summary>
        protected object m_oSrvCon = null;
        protected int    m_iInterORBHdl = -1;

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

		public PDULocateRequestInStream(ORBImpl a_oOrb, byte[] a_oStream, object a_oSrvCon)
			: base (a_oOrb, true, a_oStream)
		{
			Dralevik.GIOP.MsgType_1_1 iMsgType = Dralevik.GIOP.MsgType_1_1.Request;
            // Any connection object other than a SrvCon must be a boxed int handle.
            if (a_oSrvCon is SrvCon)
                this.m_oSrvCon = a_oSrvCon;
            else
                this.m_iInterORBHdl = (int)a_oSrvCon;
			bool bBigEndianess = true;
			PDUTool.scanGIOPHeader(m_oORB, a_oStream, ref m_iGiopMinorVersion, ref m_uiGIOPBodyLen, ref bBigEndianess, ref m_bFragment, ref iMsgType);
			// Set before readRequestHeader so the request id and key decode in the sender's byte
			// order. The stream starts as big endian only until this point.
			this.BigEndianess = bBigEndianess;
			// Body reading begins directly after the 12-byte GIOP header.
			m_oBuffer.ReadCursorPos = PDUTool.GIOPHeaderLen;
			this.readRequestHeader();
			m_oORB.Debug.WriteLine(5, "Rec LocateRequest" , "GIOP:1." + m_iGiopMinorVersion + " BigEndian:" + BigEndianess);
			m_oORB.Debug.WriteLine(6, "<---" , a_oStream, (uint)a_oStream.GetLength(0));
		}

		public byte[] ObjectKey
		{
			get{ return m_oObjectKey; }
		}

		public uint RequestId
		{
			get{ return m_uiRequestId; }
		}

		public PDULocateReplyOutStream ReplyStream
		{
			get{ return m_oReply; }
		}

		/// <summary>
		/// Does nothing until createPDUReply has produced a reply.
		/// </summary>
		public void reply()
		{
			if (m_oReply != null)
				if (m_oSrvCon!=null)
					m_oReply.send(m_oSrvCon);
                else
                    m_oReply.send(this.m_iInterORBHdl);
        }
        /// <summary>
        /// For unsupported minors nothing is read, leaving request id 0 and a null key.
        /// </summary>
        public void readRequestHeader()
        {
            switch(m_iGiopMinorVersion)
            {
                case 0:
                    Dralevik.GIOP.LocateRequestHeader_1_0 oHeader0 = Dralevik.GIOP.LocateRequestHeader_1_0Helper.read(this);
                    m_oRequestHeader = oHeader0;
                    m_uiRequestId = oHeader0.request_id;
                    m_oObjectKey = oHeader0.object_key;
                    break;
                case 1:
                    Dralevik.GIOP.LocateRequestHeader_1_0 oHeader1 = Dralevik.GIOP.LocateRequestHeader_1_1Helper.read(this);
                    m_oRequestHeader = oHeader1;
                    m_uiRequestId = oHeader1.request_id;
                    m_oObjectKey = oHeader1.object_key;
                    break;
                case 2:
                    Dralevik.GIOP.LocateRequestHeader_1_2 oHeader2 = Dralevik.GIOP.LocateRequestHeader_1_2Helper.read(this);
                    m_oRequestHeader = oHeader2;
                    m_uiRequestId = oHeader2.request_id;
                    // A GIOP 1.2 target is a union of three forms. It is a plain key, an IIOP
                    // profile whose encapsulated body holds the key, or a full IOR from which the
                    // key is taken. A discriminator not listed leaves the key null.
                    switch (oHeader2.target.discriminator)
                    {
                        case GLOBALS.KeyAddressingMode: m_oObjectKey = oHeader2.target.object_key; break;
                        // The profile data is decoded in its own stream, using this message's byte
                        // order.
                        case GLOBALS.ProfileAddressingMode: m_oObjectKey = Dralevik.IIOP.ProfileBody_1_1Helper.read(new CDRCodecInStream(m_oORB, BigEndianess, oHeader2.target.profile.profile_data)).object_key; break;
                        case GLOBALS.ReferenceAddressingMode: m_oObjectKey = new ObjRefHdl(oHeader2.target.ior.ior, this.ORB).ObjectKey; break;
                    }
                    break;
                default:
                    break;
            }
        }
		/// <summary>
		/// The reply copies the minor version, byte order and request id from this request so the
		/// client can match it. It is kept so reply() can send it.
		/// </summary>
		public Dralevik.CORBA.Impl.PDULocateReplyOutStream createPDUReply(Dralevik.GIOP.LocateStatusType_1_2 a_iReplyStatusType)
        {
            PDULocateReplyOutStream oResponse = new PDULocateReplyOutStream(this.ORB, m_oSrvCon, this.GiopMinorVersion, this.BigEndianess, this.RequestId, a_iReplyStatusType);
            m_oReply = oResponse;
            return oResponse;
        }
	}
}
