/*
 * Wraps an incoming request stream and acts both as the server request and as its response
 * handler. The operation name and object key are read from the stream and written back to it. Each
 * create*Reply method asks the stream for a reply stream with the matching status: no exception,
 * user exception or location forward.
 */
using System;
using System.Net.Sockets;
using Dralevik.CORBA.portable;
using Dralevik.GIOP;
//
// IDL:omg.org/CORBA/ServerRequest:1.0
//
namespace Dralevik.CORBA.Impl
{
	internal class ServerRequestImpl : ServerRequest, ResponseHandler
	{
		protected ORBImpl            m_oOrb       = null;
		protected PDURequestInStream m_oReqStream = null;

        public ServerRequestImpl(ORB a_oOrb, PDURequestInStream a_oPDUReqStream)
		{
			// The cast throws InvalidCastException when the ORB passed in is not an ORBImpl.
			m_oOrb = (ORBImpl)a_oOrb;
			m_oReqStream = a_oPDUReqStream;
		}

		//Called from an Impl to see if a reply message must be sent
		public void writeReply()
		{
			m_oReqStream.reply();
		}
		//Delegate method
		public Dralevik.CORBA.portable.InputStream getInpStream()
		{
			return m_oReqStream;
		}
		//Server delegate sets this.
		public SystemException Exception
		{
			set
			{
				m_oReqStream.Exception=value;
			}
		}

		public override string op_name()
		{
			return operation();
		}

		public override string operation()
		{
			return m_oReqStream.Operation;
		}

		public byte[] getObjKey()
		{
			return m_oReqStream.ObjectKey;
		}

		public void setObjKey(byte[] a_arObjKey)
		{
			m_oReqStream.ObjectKey = a_arObjKey;
		}

		public OutputStream createReply()
		{
			return m_oReqStream.createPDUReply(ReplyStatusType_1_2.NO_EXCEPTION);
		}

		public OutputStream createExceptionReply()
		{
			return m_oReqStream.createPDUReply(ReplyStatusType_1_2.USER_EXCEPTION);
		}

		public OutputStream createLocationForwardReply()
		{
			return m_oReqStream.createPDUReply(ReplyStatusType_1_2.LOCATION_FORWARD);
		}

	}
}
