/*
 * Parses an incoming GIOP request on the server side and carries the reply back. The constructor
 * records the reply route (a SrvCon or an integer inter-ORB handle), scans the GIOP header, reads
 * the request header and checks the client's code sets. That leaves the read cursor at the
 * operation's arguments. The servant then gets a reply stream through createPDUReply, or sets
 * Exception, and reply() sends whichever applies over the recorded route.
 */
using Dralevik.CORBA.Impl;
using Dralevik.CORBA.portable;
using Dralevik.GIOP;
using Dralevik.IIOP;
using Dralevik.IOP;

namespace Dralevik.CORBA.Impl
{
	internal class PDURequestInStream : CDRCodecInStream
	{
		uint m_iGiopMinorVersion = 0;

		uint m_uiGIOPBodyLen = 0; // Tot message length in bytes
		object m_oRequestHeader = null;

		// filled in by SrvCon/CltCon after readRequestHeader:
		uint m_uiRequestId;
		bool m_bResponseExpected;
		byte[] m_oObjectKey;
		bool m_bFragment;
		string m_strOperation;

		// filled in by TIE/Servant:
		PDUReplyOutStream m_oReply = null;
		/// <summary>
		/// Set by the servant side; reply() turns it into a SYSTEM_EXCEPTION reply in place of any
		/// reply already created.
		/// </summary>
		SystemException m_oSystemException = null;

		public override uint GiopMinorVersion 
		{ 
			get{ return m_iGiopMinorVersion; }
		}
		public override uint CharCodeSetId { 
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
		public override uint WcharCodeSetId {
			get { 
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
		/// Network connection for the reply; it is null when the request came through the loopback.
		/// </summary>
		protected object m_oSrvCon = null;
		/// <summary>
		/// Loopback handle for the reply; it stays -1 unless set, and is used only when m_oSrvCon
		/// is null.
		/// </summary>
		protected int m_iInterORBHdl = -1;

		public PDURequestInStream(ORBImpl a_oOrb, byte[] a_oStream, object a_oSrvCon)
			: base(a_oOrb, true, a_oStream)
		{
			MsgType_1_1 msgtype = MsgType_1_1.Request;
			// Where will the reply come fom (Client)? Via Network or InterORB?
			if (a_oSrvCon is Dralevik.CORBA.Impl.SrvCon )
			{
				m_oSrvCon = a_oSrvCon;
			}else{
				// Any value that is not a SrvCon is unboxed as an int here.
				m_iInterORBHdl = (int)a_oSrvCon;
			}
			bool l_bBigEndian = true;
			PDUTool.scanGIOPHeader(m_oORB, a_oStream, ref m_iGiopMinorVersion, ref m_uiGIOPBodyLen, ref l_bBigEndian,  ref m_bFragment, ref msgtype);
			BigEndianess = l_bBigEndian;
			// Skips the GIOP header; the version-specific request header follows it.
			m_oBuffer.ReadCursorPos = PDUTool.GIOPHeaderLen;
			readRequestHeader();
			// Runs after the request header is read, because that header's service contexts supply
			// the code set context being checked.
			CheckCodeSetContext();
			m_oORB.Debug.WriteLine(5, "Rec Request", "GIOP:1." + m_iGiopMinorVersion.ToString()
				+ " ID:" + m_uiRequestId.ToString()
				+ " BigEndian:" + BigEndianess.ToString()
				+ " Operation:" + m_strOperation);
			m_oORB.Debug.WriteLine(6, "<---", a_oStream, (uint)a_oStream.GetLength(0));
		}// End of PDURequestInStream

		public string Operation
		{
			get{ return m_strOperation; }
		}
		public byte[] ObjectKey
		{
			get{ return m_oObjectKey; }
			set{ m_oObjectKey = value; }
		}
		public bool ResponseExpected
		{
			get{ return m_bResponseExpected; }
		}
		public uint RequestId
		{
			get{ return m_uiRequestId; }
		}
		public PDUReplyOutStream ReplyStream
		{
			get{ return m_oReply; }
		}
		public SystemException Exception
		{
			set{ m_oSystemException = value; }
		}
		public void reply()
		{
			// a oneway request gets no reply, not even for an exception
			if (!m_bResponseExpected)
			{
				return;
			}
			// The exception reply is built with the same version, byte order and request id as the
			// request, and it replaces any reply the servant created.
			if (m_oSystemException != null) 
			{ 
				m_oReply = createPDUReply(ReplyStatusType_1_2.SYSTEM_EXCEPTION);
				SystemExceptionHelper.write(m_oReply, m_oSystemException);
			}

			// If no reply was created and no exception was set, nothing is sent.
			if (m_oReply != null) 
			{
				// Connecion to client for replying
				if (m_oSrvCon != null)
				{
					m_oReply.send(m_oSrvCon);
				}else{
					m_oReply.send(m_iInterORBHdl);
				}
				m_oORB.Debug.WriteLine(5, "Reply sent");
			}
		}

		public void readRequestHeader()
		{
			switch (m_iGiopMinorVersion)
			{
				case 0:
					RequestHeader_1_0 srvRequestInfo_1_0  = RequestHeader_1_0Helper.read(this);
					m_oRequestHeader = srvRequestInfo_1_0;
					m_uiRequestId		= srvRequestInfo_1_0.request_id;
					m_bResponseExpected	= srvRequestInfo_1_0.response_expected;
					m_oObjectKey		= srvRequestInfo_1_0.object_key;
					m_strOperation		= srvRequestInfo_1_0.operation;
					extractContextInfos(m_oORB, srvRequestInfo_1_0.service_context);
					break;
				case 1:
					RequestHeader_1_1 srvRequestInfo_1_1  = RequestHeader_1_1Helper.read(this);
					m_oRequestHeader = srvRequestInfo_1_1;
					m_uiRequestId		= srvRequestInfo_1_1.request_id;
					m_bResponseExpected	= srvRequestInfo_1_1.response_expected;
					m_oObjectKey		= srvRequestInfo_1_1.object_key;
					m_strOperation		= srvRequestInfo_1_1.operation;
					extractContextInfos(m_oORB, srvRequestInfo_1_1.service_context);
					break;

				case 2:
					RequestHeader_1_2 srvRequestInfo_1_2  = RequestHeader_1_2Helper.read(this);
					m_oRequestHeader = srvRequestInfo_1_2;
					m_uiRequestId		= srvRequestInfo_1_2.request_id;
					// Bit 0 of the GIOP 1.2 response flags decides whether a reply is expected;
					// the other bits are not used here.
					if ((srvRequestInfo_1_2.response_flags & 1) != 0) {  m_bResponseExpected	= true; }else{ m_bResponseExpected = false; }
					extractContextInfos(m_oORB, srvRequestInfo_1_2.service_context);
					// GIOP 1.2 can address the target in three ways; each one must end in an
					// object key for dispatch, and any other discriminator throws.
					switch (srvRequestInfo_1_2.target.discriminator)
					{
						case GLOBALS.KeyAddressingMode: m_oObjectKey		= srvRequestInfo_1_2.target.object_key; break;
						case GLOBALS.ProfileAddressingMode: 
							if (srvRequestInfo_1_2.target.profile.tag != TAG_INTERNET_IOP.value) { throw new NO_IMPLEMENT("GIOP 1.2 profile.tag undef." + srvRequestInfo_1_2.target.profile.tag); }
							else
							{
								// The profile data is decoded with this request's byte order to
								// get the IIOP profile body that holds the object key.
								CDRCodecInStream stream = new CDRCodecInStream(m_oORB, BigEndianess, srvRequestInfo_1_2.target.profile.profile_data);
								ProfileBody_1_1 profile_body = Dralevik.IIOP.ProfileBody_1_1Helper.read(stream);
								m_oObjectKey		= profile_body.object_key;
							}
							break;
						case GLOBALS.ReferenceAddressingMode:
						    // The full IOR is parsed into an object reference handle, and its
						    // object key is taken.
						    ObjRefHdl objref = new ObjRefHdl(srvRequestInfo_1_2.target.ior.ior, this.ORB);
							m_oObjectKey		=objref.ObjectKey;
							break;
						default: throw new NO_IMPLEMENT("GIOP 1.2 Target unknown. " + srvRequestInfo_1_2.target.discriminator);
					}
					m_strOperation		= srvRequestInfo_1_2.operation;
					// GIOP 1.2 pads the request body to 8 bytes after the header, so the arguments
					// are read from the aligned position.
					getBuffer().alignRd(8);
					break;
				default:
					break;
			}
		}// End of readRequestHeader

		private void CheckCodeSetContext()
		{
			// Only network connections are checked, and only while CheckCodeSet is true; it is
			// cleared after the first request that passes.
			if (m_oSrvCon != null)
			{
				if (!((SrvCon)m_oSrvCon).CheckCodeSet)
				{
					return;
				}
				// A char code set passes if it is 0, the native set, or in the native conversion
				// list; any other value throws CODESET_INCOMPATIBLE. The value is then stored on
				// the connection, even when it is 0.
				if ((m_oCodeSetContext.char_data != 0) &&
					(m_oCodeSetContext.char_data != PDUTool.NativeCodeSetComponentInfo.ForCharData.native_code_set))
				{
					bool l_bFound = false;
					foreach(uint cdcs in PDUTool.NativeCodeSetComponentInfo.ForCharData.conversion_code_sets)
					{
						if (cdcs == m_oCodeSetContext.char_data) l_bFound = true;
					}
					if (!l_bFound) throw new CODESET_INCOMPATIBLE();
				}
				((SrvCon)m_oSrvCon).CharCodeSetId = m_oCodeSetContext.char_data;
				// Wide chars follow the same rule, checked against the native wchar set and its
				// conversion list.
				if ((m_oCodeSetContext.wchar_data != 0) &&
					(m_oCodeSetContext.wchar_data != 0) &&
					(m_oCodeSetContext.wchar_data != PDUTool.NativeCodeSetComponentInfo.ForWcharData.native_code_set))
				{
					bool l_bFound = false;
					foreach(uint cdcs in PDUTool.NativeCodeSetComponentInfo.ForWcharData.conversion_code_sets)
					{
						if (cdcs == m_oCodeSetContext.wchar_data) l_bFound = true;
					}
					if (!l_bFound) throw new CODESET_INCOMPATIBLE();
				}
				((SrvCon)m_oSrvCon).WcharCodeSetId = m_oCodeSetContext.wchar_data;
				((SrvCon)m_oSrvCon).CheckCodeSet = false;
			}
		}

		/**
		* Creates an instance of <code>PDUReplyOutStream</code> in the same 
		* GIOP version, Endianess as rec. Request.
		* 
		* @param	<code><a_iReplyStatusType</code>
		* @return	new instance of <code>PDUReplyOutStream</code>
		*/
		public PDUReplyOutStream createPDUReply(ReplyStatusType_1_2 a_iReplyStatusType)
		{
			// Uses the request's minor version, byte order, id and operation so that the reply
			// matches what the client sent; the stream is kept so that reply() sends it.
			m_oReply = new PDUReplyOutStream(this.ORB, m_oSrvCon, GiopMinorVersion, BigEndianess, a_iReplyStatusType, RequestId, Operation);
			return m_oReply;
		}
	}
}
