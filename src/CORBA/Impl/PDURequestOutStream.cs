/*
 * Builds and sends one outgoing GIOP Request message for a call on a remote object. The
 * constructor takes a fresh request id and connects the object reference if needed. It then writes
 * the GIOP message header and the request header into the inherited CDR buffer, so anything
 * written to the stream after construction becomes the request body. send patches the message size
 * that the header left as zero and hands the buffer to the ORB's client connection manager. When a
 * reply is expected, send reads it back as a PDUReplyInStream matched by request id. The GIOP
 * minor version and the code sets are chosen per call from the ORB settings, the reference and its
 * connection.
 */
using System;
using System.IO;
using System.Text;
using Dralevik.GIOP;
using System.Net.Sockets;
using Dralevik.IOP;
using Dralevik.IIOP;

namespace Dralevik.CORBA.Impl
{
	internal class PDURequestOutStream : CDRCodecOutStream
	{
		//globals
		public		static	uint				m_uiGlobalRequestId			= 0;
		public		static	object				m_uiGlobalRequestIdSync		= new object();
		//locals
		private		uint						m_uiRequestId				= 0;
		//privates
		private		ObjectBaseImpl				m_oObj						= null;
		private		bool						m_bResponseExpected			= false;
		private		string						m_strOperation				= null;
		/// <summary>
		/// Buffer offset of the message size field, which send overwrites once the body is
		/// complete.
		/// </summary>
		private		int							m_iPosGIOPMsgLen			= 0;
		/// <summary>
		/// Number of leading header bytes that the patched message size does not count.
		/// </summary>
		private		int							m_iGIOPHeaderLen			= 0;
		//cache
		private		static char[]				m_arMagic					= {'G', 'I', 'O', 'P'};
		/// <summary>
		/// Never changed after initialisation, so writeRequestHeader always builds the service
		/// context list.
		/// </summary>
		private		bool						bContextList				= true;

		/// <summary>
		/// The reference's minor version is used when an object is set, otherwise the ORB's, and
		/// the result never exceeds the ORB's configured minor. For example, ORB minor 2 with
		/// reference minor 1 gives 1, and ORB minor 1 with reference minor 2 also gives 1.
		/// </summary>
		public			override	uint		GiopMinorVersion
		{
			get 
			{
				uint uiMinor = this.m_oORB.prop.m_uiGIOPMinor;
				if (this.m_oObj != null)
				{
					uiMinor = this.m_oObj.object_reference().GIOPMinor;
				}
				if (uiMinor > this.m_oORB.prop.m_uiGIOPMinor)
				{
					uiMinor = this.m_oORB.prop.m_uiGIOPMinor;
				}				
				return uiMinor;
			}
		}

		/// <summary>
		/// Prefers the code set held by the reference's connection, falls back to the reference's
		/// own, and uses the native char code set when no object is set.
		/// </summary>
		public			override	uint		CharCodeSetId
		{
			get
			{
				if (this.m_oObj != null)
				{
					if (this.m_oObj.object_reference().Connection != null)
					{
						return this.m_oObj.object_reference().Connection.CharCodeSet;
					}
					else
					{
						return this.m_oObj.object_reference().CharCodeSet;
					}
				}
				else
				{
					return PDUTool.NativeCodeSetComponentInfo.ForCharData.native_code_set;  
				}
			}
		}

		/// <summary>
		/// Same choice as CharCodeSetId, applied to wide-character data.
		/// </summary>
		public			override	uint		WcharCodeSetId
		{
			get
			{
				if (this.m_oObj != null)
				{
					if (this.m_oObj.object_reference().Connection != null)
					{
						return this.m_oObj.object_reference().Connection.WcharCodeSet;
					}
					else
					{
						return this.m_oObj.object_reference().WcharCodeSet;
					}
				}
				else
				{
					return PDUTool.NativeCodeSetComponentInfo.ForWcharData.native_code_set;
				}
			}
		}


		/// <summary>
		/// The base stream starts with the reference's byte order, which is replaced below by the
		/// ORB's configured order before any header byte is written.
		/// </summary>
		public PDURequestOutStream(ObjectBaseImpl a_oObj, string a_strOperation, bool a_bResponseExpected) : base(a_oObj.object_reference().getOrb(), a_oObj.object_reference().BigEndian)
		{
			//store params
			this.m_oObj	= a_oObj;
			this.m_bResponseExpected = a_bResponseExpected;
			this.m_strOperation = a_strOperation;
			//generate request id
			lock(m_uiGlobalRequestIdSync)
			{
				// Read and increment happen under one lock, so two concurrent requests do not take
				// the same value from a single increment.
				m_uiRequestId = m_uiGlobalRequestId++;
			}

			//Determine if this PDU will be coded Big or Little Endian
			this.BigEndianess = this.ORB.prop.m_bRunBigEndianess;

			//very important - connect to server if actually not connected
			if (this.m_oObj.object_reference().Connection == null)
			{
				// Connecting before the headers are written lets the code-set getters take the
				// connection's sets, if a connection results, rather than the reference's.
				this.m_oORB.CltConMng.connect(this.m_oObj.object_reference());
			}
			//write message header
			this.writeGIOPMsgHeader();
			//write request header
			this.writeRequestHeader();
		}


		/// <summary>
		/// Call once, after the body has been written. It returns the reply stream, or null when no
		/// response is expected.
		/// </summary>
		public CDRCodecInStream send()
		{
			//update length of message at pos 8
			int iPos = this.m_oBuffer.WriteCursorPos;
			this.m_oBuffer.WriteCursorPos = this.m_iPosGIOPMsgLen;
			// The size excludes the header. For example, if the header length were 12 and the
			// cursor stood at 100, 88 would be written here; the cursor is then put back at the
			// end.
			this.write_ulong((uint) (iPos - this.m_iGIOPHeaderLen));	// iGIOPMsgLen
			this.m_oBuffer.WriteCursorPos = iPos;

			try
			{
				//write debug informations
                StringBuilder oToLog = new StringBuilder();
                oToLog.AppendFormat("GIOP:1.{0} ID:{1} Resp.expected:{2} BigEndian:{3} Function:{4}",
                    this.GiopMinorVersion,
                    this.m_uiRequestId,
                    this.m_bResponseExpected,
                    this.BigEndianess,
                    this.m_strOperation);
                this.m_oORB.Debug.WriteLine(5, "Send Request", oToLog.ToString());
				//write buffer content
				this.m_oORB.Debug.WriteLine(6, "--->", this.m_oBuffer.getStream(), (uint) this.m_oBuffer.WriteCursorPos);
				//send request
				this.m_oORB.CltConMng.send(this.m_oObj.object_reference(), this.m_oBuffer, this.m_bResponseExpected, this.m_bHasCodeSetInfo, true, this.m_uiRequestId);
				this.m_oORB.Debug.WriteLine(5, "Request sent");
			}
			catch (System.IO.IOException oEx)
			{
				this.m_oORB.Debug.WriteLine(1, oEx.ToString());
				// After an I/O failure the connection is dropped, so the next constructor
				// reconnects, and the caller sees COMM_FAILURE instead of the IOException.
				if (this.m_oObj.object_reference().Connection != null)
				{
					this.m_oORB.CltConMng.disconnect(this.m_oObj.object_reference());
				}
				throw new Dralevik.CORBA.COMM_FAILURE(oEx.Message);
			}

			//return response
			try
			{
				//receive response from server and return it
				if (this.m_bResponseExpected)
				{
					// The reply stream is bound to this request id so that it reads the reply to
					// this request.
					PDUReplyInStream oResp = new PDUReplyInStream(this.m_oObj, this.m_uiRequestId);
					oResp.receive();
					return oResp;
				}
				else
				{
					// No reply is read for a oneway call.
					return null;
				}
			}
			catch (System.IO.IOException e )
			{
				this.m_oORB.Debug.WriteLine(1, e.ToString());
				if (this.m_oObj.object_reference().Connection != null)
				{
					this.m_oORB.CltConMng.disconnect(this.m_oObj.object_reference());
				}
				throw new Dralevik.CORBA.COMM_FAILURE(e.Message);
			}
		}

		/// <summary>
		/// Writes the magic, version, byte-order flag, Request message type and a zero size
		/// placeholder, then records where the size sits so that send can overwrite it.
		/// </summary>
		private void writeGIOPMsgHeader()
		{
			uint uiMinor = this.GiopMinorVersion;
			switch (uiMinor)
			{
				case 0:
					//GIOP::MessageHeader ver 1.0
					bool bByteOrder = !this.BigEndianess;
					Dralevik.GIOP.Version ver10 = new Dralevik.GIOP.Version(1, 0);
					MessageHeader_1_0 hdr10 = new MessageHeader_1_0(m_arMagic, ver10, bByteOrder, (byte)MsgType_1_1.Request, 0);
					MessageHeader_1_0Helper.write(this, hdr10);
					this.m_iPosGIOPMsgLen = 8;
					this.m_iGIOPHeaderLen = PDUTool.GIOPHeaderLen;
					break;
				case 1:
					//GIOP::MessageHeader ver 1.1
					byte byteOrder11;
					// From GIOP 1.1 on, the flags octet carries the byte order: 0 for big endian,
					// 1 for little endian.
					if (BigEndianess) 
					{
						byteOrder11 = 0;
					}
					else
					{
						byteOrder11 = 1;
					}
					Dralevik.GIOP.Version ver11 = new Dralevik.GIOP.Version(1, 1);
					MessageHeader_1_1 hdr11 = new MessageHeader_1_1(m_arMagic, ver11, byteOrder11, (byte)MsgType_1_1.Request, 0);
					MessageHeader_1_1Helper.write(this, hdr11);
					this.m_iPosGIOPMsgLen = 8;
					this.m_iGIOPHeaderLen = PDUTool.GIOPHeaderLen;
					break;
				case 2:
					//GIOP::MessageHeader ver 1.2
					byte byteOrder12;
					if (BigEndianess) 
					{
						byteOrder12 = 0;
					}
					else
					{
						byteOrder12 = 1;
					}
					Dralevik.GIOP.Version ver12 = new Dralevik.GIOP.Version(1, 2);
					// GIOP 1.2 reuses the 1.1 header structure, but it is written by the 1.2
					// helper.
					MessageHeader_1_1 hdr12 = new MessageHeader_1_1(m_arMagic, ver12, byteOrder12, (byte)MsgType_1_1.Request, 0);
					MessageHeader_1_2Helper.write(this, hdr12);
					this.m_iPosGIOPMsgLen = 8;
					this.m_iGIOPHeaderLen = PDUTool.GIOPHeaderLen;
					break;
				// Any minor version above 2 stops construction before a request header is written.
				default:
					throw new System.ApplicationException("Not supported GIOP Version 1." + this.m_oObj.object_reference().GIOPMinor);
			}
		}

		private void writeRequestHeader()
		{
			//context list
			Dralevik.IOP.ServiceContext[] oaCtxList = new Dralevik.IOP.ServiceContext[0];
			if (this.bContextList)
			{
				oaCtxList = CreateServiceContextList(this.m_oORB, this.m_oObj, BigEndianess);
			}

			//write request
			switch (this.GiopMinorVersion)
			{
				case 0:
					// The last field of the 1.0 and 1.1 headers is written as an empty octet
					// sequence.
					byte[] RequestBodyAsArrayOctet0 = new byte[0];
					RequestHeader_1_0 RequestHeader0 = new RequestHeader_1_0(oaCtxList, this.m_uiRequestId,
						this.m_bResponseExpected, 
						this.m_oObj.object_reference().get_OBJKEY(), 
						this.m_strOperation, 
						RequestBodyAsArrayOctet0);
					RequestHeader_1_0Helper.write(this, RequestHeader0);
					break;
				
				case 1:
					byte[] RequestBodyAsArrayOctet1 = new byte[0];
					byte[] c = new byte[4]; //RESERVED FIELD
					RequestHeader_1_1 RequestHeader1 = new RequestHeader_1_1(oaCtxList, this.m_uiRequestId,
						this.m_bResponseExpected, 
						c,	//Reserved 
						this.m_oObj.object_reference().get_OBJKEY(), 
						this.m_strOperation, 
						RequestBodyAsArrayOctet1);
					RequestHeader_1_1Helper.write(this, RequestHeader1);
					break;

				case 2:
					byte[] c1 = new byte[4]; //RESERVED FIELD
					TargetAddress oTargetAddress = new TargetAddress();
					// GIOP 1.2 identifies the target through the addressing mode stored on the
					// reference: object key, profile or full IOR.
					switch (this.m_oObj.object_reference().AddressingMode)
					{
						case GLOBALS.KeyAddressingMode:
						{
							oTargetAddress.object_key = this.m_oObj.object_reference().getObjKey();
						}
							break;
						case GLOBALS.ProfileAddressingMode:
						{
							ProfileBody_1_1 profile = this.m_oObj.object_reference().ProfileBody;
							// write profile body into buffer
							CDRCodecOutStream oCodecOut = new CDRCodecOutStream(this.m_oORB, this.BigEndianess);
							ProfileBody_1_1Helper.write(oCodecOut, profile);
							oTargetAddress.profile = new TaggedProfile(TAG_INTERNET_IOP.value, oCodecOut.getBuffer().getStream(0));
						}
							break;
						case GLOBALS.ReferenceAddressingMode:
						{
							// Index 0 selects the first profile of the IOR that is sent.
							oTargetAddress.ior = new IORAddressingInfo(0, this.m_oObj.object_reference().IOR);
						}
							break;
						default:
							break;
					}

					byte responseFlags;
					// Flag 3 asks for a reply; 0 marks a oneway call.
					if (this.m_bResponseExpected)
					{
						responseFlags = 3; //Response expected and may be delayed
					}
					else
					{
						responseFlags = 0; //No response
					}
					RequestHeader_1_2 RequestHeader2 = new RequestHeader_1_2(this.m_uiRequestId,
						responseFlags,
						c1,	//Reserved 
						oTargetAddress,
						this.m_strOperation, 
						oaCtxList);
					RequestHeader_1_2Helper.write(this, RequestHeader2);
					// GIOP 1.2 aligns the request body on an 8-byte boundary, so the arguments
					// written next start aligned.
					this.getBuffer().alignWr(8);
					break;
				default:
					//not supported
					throw new System.ApplicationException("Not supported GIOP Version 1." + this.m_oObj.object_reference().GIOPMinor);
			}
		}
	}
}
