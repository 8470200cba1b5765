/*
 * Reads a GIOP reply on the client side and turns its reply status into either a normal return or
 * a thrown exception. receive() takes the raw message that the client connection manager matched
 * to the expected request id and scans its GIOP header. For a fragmented GIOP 1.2 reply, it keeps
 * calling itself so that each Fragment message is appended to the first buffer. Only after all
 * fragments are joined does it decode the version-specific reply header and act on the status; on
 * NO_EXCEPTION the stream is left at the reply body for the caller.
 */
using System; // Exception
using Dralevik.CORBA.portable;
using Dralevik.CORBA;
using Dralevik.PortableServer;
using Dralevik.GIOP;
using Dralevik.IOP;

namespace Dralevik.CORBA.Impl
{

	internal class PDUReplyInStream : CDRCodecInStream
	{
		/// <summary>
		/// Request id handed to the connection manager, so that it returns the message belonging to
		/// this call.
		/// </summary>
		uint m_uiExpectedRequestId = 0;
		uint m_iGiopMinorVersion = 0;
		uint m_uiGIOPBodyLen = 0; // Tot message length in bytes
		uint m_uiRequestId;
		/// <summary>
		/// Loop control for fragment collection: set from the more-fragments flag of the Reply and
		/// of each Fragment, and cleared by a CancelRequest.
		/// </summary>
		bool m_bCollectFragments = false; // isMoreFragments
		ObjectBaseImpl m_oObj;
		object m_oReplyHeader;
		ReplyStatusType_1_2 m_uiReplyStatus;
		/// <summary>
		/// More-fragments flag from the most recently scanned GIOP header.
		/// </summary>
		bool m_bFragment;
		/// <summary>
		/// Offset in the joined buffer where the next fragment's data is written; it starts at the
		/// end of the first Reply message.
		/// </summary>
		int m_iLastPos = 0;

		public override uint GiopMinorVersion { 
			get { 
				return m_iGiopMinorVersion;
			}
		}
		/// <summary>
		/// Uses the code set of the target's connection; with no target object held, the native set
		/// is used and no conversion is needed.
		/// </summary>
		public override uint CharCodeSetId {
			get { 
				if (m_oObj != null)
				{
					return m_oObj.object_reference().Connection.CharCodeSet;
				}else{
					// SrvCon used loopback OR Native = NO CONVERSION NEEDED
					return PDUTool.NativeCodeSetComponentInfo.ForCharData.native_code_set;
				}
			}
		}
		public override uint WcharCodeSetId {
			get { 
				if (m_oObj != null)
				{
					return m_oObj.object_reference().Connection.WcharCodeSet;
				}else{
					// SrvCon used loopback OR Native = NO CONVERSION NEEDED
					return PDUTool.NativeCodeSetComponentInfo.ForWcharData.native_code_set;
				}
			}
		}

		public PDUReplyInStream()
			: base(ORBImpl.getORBImpl(), true, null)
		{
		}

		/// <summary>
		/// Takes the ORB and byte order from the target's object reference; that reference's
		/// connection later supplies the code sets.
		/// </summary>
		public PDUReplyInStream(ObjectBaseImpl a_oObj, uint a_uiExpectedRequestId)
			: base(a_oObj.object_reference().getOrb(), a_oObj.object_reference().BigEndian, null)
		{
			m_uiExpectedRequestId = a_uiExpectedRequestId;
			m_oObj = a_oObj;
		}

		public void receive()
		{
			// Wait for the answer:
			MsgType_1_1 msgtype = MsgType_1_1.Request;
			Buffer l_oBuffer = m_oORB.CltConMng.recv(m_oObj.object_reference(), m_uiExpectedRequestId);
			bool l_bBigEndian = true;
			// Fills in the minor version, body length, byte order, fragment flag and message type
			// from the header; the byte order is then applied to both this stream and the received
			// buffer.
			PDUTool.scanGIOPHeader(m_oORB, l_oBuffer.getStream(), ref m_iGiopMinorVersion, ref m_uiGIOPBodyLen, ref l_bBigEndian, ref m_bFragment, ref msgtype);
			BigEndianess = l_bBigEndian;
			l_oBuffer.BigEndianess = l_bBigEndian;
			// Skips the GIOP header so that reading starts at the message-specific header.
			l_oBuffer.ReadCursorPos = PDUTool.GIOPHeaderLen;
			switch (msgtype)
			{
				case MsgType_1_1.Reply:
					// The received buffer becomes this stream's buffer, so later fragments are
					// appended to it through getBuffer().
					m_oBuffer = l_oBuffer;
					m_oORB.Debug.WriteLine(5, "Rec Reply", "GIOP:1." + m_iGiopMinorVersion.ToString() + " BigEndian:" + BigEndianess.ToString());
					m_bCollectFragments = m_bFragment;

					if (m_bCollectFragments)
					{
						m_oORB.Debug.WriteLine(10, "<---", l_oBuffer.getStream(), m_uiGIOPBodyLen + PDUTool.GIOPHeaderLen);
						if (m_iGiopMinorVersion == 2)
						{
							// Example: a first Reply with a 100-byte body sets the offset to 100
							// plus the header length, which is just past that message.
							m_iLastPos = (int)(m_uiGIOPBodyLen) + PDUTool.GIOPHeaderLen;
							while (m_bCollectFragments == true)
							{
								// Each recursive call handles one more message, normally a
								// Fragment that updates m_bCollectFragments; the loop ends on a
								// fragment without the more-fragments flag or on a CancelRequest.
								receive();
								m_oORB.Debug.WriteLine(5, "More Fragments:" + m_bCollectFragments);
							}
						}
						else
						{
							m_oORB.Debug.WriteLine(1, "Error. No support for fragments in this GIOP-Version", m_oBuffer.getStream(), PDUTool.GIOPHeaderLen);
							throw new NO_IMPLEMENT("GIOP 1.1 Fragmentation is not implemented");
						}
						m_oORB.Debug.WriteLine(6, "<---", m_oBuffer.getStream(), (uint)m_iLastPos);
					}
					else
					{
						m_oORB.Debug.WriteLine(6, "<---", m_oBuffer.getStream(), m_uiGIOPBodyLen + PDUTool.GIOPHeaderLen);
					}
					// The reply header is read only after the fragments are joined, so any data
					// that was split across fragments is contiguous by now.
					readReplyHeader();
					m_oORB.Debug.WriteLine(5, "readReplyHeader ok");
					workupReplyStatus();
					m_oORB.Debug.WriteLine(5, "workupReplyStatus ok");
					break;
				case MsgType_1_1.Fragment:
					if (m_iGiopMinorVersion == 2)
					{
						// A GIOP 1.2 Fragment carries a 4-byte request id after the GIOP header;
						// it is skipped here, not compared.
						l_oBuffer.ReadCursorPos += 4;
						m_oORB.Debug.WriteLine(5, "Rec Fragment", "GIOP:1." + m_iGiopMinorVersion.ToString() 
							+ "MoreFragments:" + m_bFragment);
						m_oORB.Debug.WriteLine(10, "<---", l_oBuffer.getStream(), m_uiGIOPBodyLen + PDUTool.GIOPHeaderLen);
						m_bCollectFragments = m_bFragment;
						// Appends the fragment's bytes from offset 16 onward at the end of the
						// data collected so far. Example: with a fragment body of 60, 56 data
						// bytes are appended and m_iLastPos advances by 56.
						getBuffer().addStream(l_oBuffer.getStream(16), m_iLastPos);
						m_iLastPos = m_iLastPos + (int)m_uiGIOPBodyLen - 4;
					}
					else
					{
						m_oORB.Debug.WriteLine(1, "Error. No support for fragments in this GIOP-Version", m_oBuffer.getStream(), PDUTool.GIOPHeaderLen);
						throw new NO_IMPLEMENT("GIOP 1.1 Fragmentation is not implemented");
					}
					break;
				case MsgType_1_1.MessageError:
					m_oORB.Debug.WriteLine(1, "Message error sent by Server.");
					throw new COMM_FAILURE("Message error sent by Server.");
				case MsgType_1_1.CloseConnection:
					m_oORB.Debug.WriteLine(1, "Connection closed by Server.");
					throw new COMM_FAILURE("Connection closed by Server.");
				case MsgType_1_1.CancelRequest:
					m_oORB.Debug.WriteLine(2, "Cancel request.");
					// While fragments are being collected, a cancel ends the loop and the reply is
					// decoded from what was gathered; otherwise it is treated as a lost
					// connection.
					if (m_bCollectFragments == true)
					{
						m_bCollectFragments = false;
					}else{
						throw new COMM_FAILURE("Connection closed by Server.");
					}
					break;
				default:
					m_oORB.Debug.WriteLine(6, "Rec Msg ", m_oBuffer.getStream(), PDUTool.GIOPHeaderLen);
					throw new SystemException("Caught Messagetype, Type-Id:" + msgtype);
			} // switch
		}// End of receive

		void workupReplyStatus()
		{
			switch (m_uiReplyStatus)
			{
				case ReplyStatusType_1_2.SYSTEM_EXCEPTION:
					// Reads the system exception from the body and throws it, passing
					// m_strExceptionDetailMessage along.
					throw SystemExceptionHelper.read(this, m_strExceptionDetailMessage);

				// Both forward kinds carry a new object reference in the body, which is thrown as
				// ForwardRequest; a null reference becomes INV_OBJREF instead.
				case ReplyStatusType_1_2.LOCATION_FORWARD:
					{
						Object l_oObjRef = read_Object();
						if (l_oObjRef == null)
						{
							m_oORB.Debug.WriteLine(5, "Invalid object reference.");
							throw new INV_OBJREF();
						}
								throw new ForwardRequest(l_oObjRef);
					}
				case ReplyStatusType_1_2.LOCATION_FORWARD_PERM:
					{
						Object l_oObjRef = read_Object();
						if (l_oObjRef == null)
						{
							m_oORB.Debug.WriteLine(5, "Invalid object reference.");
							throw new INV_OBJREF();
						}
								throw new ForwardRequest(l_oObjRef);
					}

				case ReplyStatusType_1_2.NEEDS_ADDRESSING_MODE:
					m_oORB.Debug.WriteLine(6, "Rec Msg ", m_oBuffer.getStream(), PDUTool.GIOPHeaderLen + m_uiGIOPBodyLen);
					throw new NO_IMPLEMENT("ReplyStatusType_1_2.NEEDS_ADDRESSING_MODE");

				case ReplyStatusType_1_2.USER_EXCEPTION:
					// The position is saved so that a generic user exception is thrown with the
					// stream back at its repository id, and the reader of ApplicationException can
					// read the id again.
					int iSavePos = getBuffer().ReadCursorPos;
					string id = read_string();
					m_oORB.Debug.WriteLine(5, "Rec User Exception Id:" + id);
					// For this repository id only, the body holds a value that is read and thrown
					// directly as a .NET exception.
					if (id == "IDL:java/lang/Ex:1.0" )
					{
							throw (System.Exception)read_value();
					}
					else
					{
						getBuffer().ReadCursorPos = iSavePos;
						throw new Dralevik.CORBA.portable.ApplicationException(id, this);
					}
				case ReplyStatusType_1_2.NO_EXCEPTION:
					// Normal reply: nothing is thrown, and the stream stays at the start of the
					// result data.
					return;

				default:
					m_oORB.Debug.WriteLine(6, "Rec Msg ", m_oBuffer.getStream(), PDUTool.GIOPHeaderLen + m_uiGIOPBodyLen);
					throw new SystemException("Wrong Messagetype");
			}
		}// End of workupReplyStatus

		private void readReplyHeader()
		{
			// Decodes the header layout for the minor version and keeps the request id and status;
			// the service contexts go to extractContextInfos. Minor versions other than 0 to 2
			// read nothing here.
			switch (m_iGiopMinorVersion)
			{
				case 0:
					ReplyHeader_1_0 oReply_1_0 = ReplyHeader_1_0Helper.read(this);
					m_oReplyHeader = oReply_1_0;
					m_uiReplyStatus = oReply_1_0.reply_status;
					m_uiRequestId = oReply_1_0.request_id;
					m_oORB.Debug.WriteLine(5, "Rec Reply info:", " ID:" + m_uiRequestId.ToString()
						+ " Status:" + m_uiReplyStatus);
					extractContextInfos(m_oORB, oReply_1_0.service_context);
					break;
				case 1:
					// GIOP 1.1 uses its own helper but yields the 1.0 header type, so both cases
					// keep the same fields.
					ReplyHeader_1_0 oReply_1_1 = ReplyHeader_1_1Helper.read(this);
					m_oReplyHeader = oReply_1_1;
					m_uiReplyStatus = oReply_1_1.reply_status;
					m_uiRequestId = oReply_1_1.request_id;
					m_oORB.Debug.WriteLine(5, "Rec Reply info:", " ID:" + m_uiRequestId.ToString()
						+ " Status:" + m_uiReplyStatus);
					extractContextInfos(m_oORB, oReply_1_1.service_context);
					break;
				case 2:
					ReplyHeader_1_2 oReply_1_2 = ReplyHeader_1_2Helper.read(this);
					m_oReplyHeader = oReply_1_2;
					m_uiReplyStatus = oReply_1_2.reply_status;
					m_uiRequestId = oReply_1_2.request_id;
					m_oORB.Debug.WriteLine(5, "Rec Reply info:", " ID:" + m_uiRequestId.ToString()
						+ " Status:" + m_uiReplyStatus);
					extractContextInfos(m_oORB, oReply_1_2.service_context);
					// Align:
					m_oBuffer.alignRd(8);
					break;
			}
		}// End of readReplyHeader
	}
}
