/*
 * Wraps one entry of the server message queue in one of three kinds fixed by the constructor:
 * socket bytes with their SrvCon and an InterOrbHdl of -1, internal bytes with a handle and no
 * connection, or a ready ServerRequestImpl with no bytes. MsgDispatcher relies on the -1 handle to
 * reply over the connection, and MsgStream is writable so a reassembled fragmented message can
 * replace the stored bytes.
 */
using Dralevik.GIOP;
using Dralevik.CORBA.Impl.PortableServer;

namespace Dralevik.CORBA.Impl
{
  /// <summary>
  /// Represents a server message in the SrvMsgQueue.
  /// </summary>
  internal  class SrvMsg : ISrvMsg
  {
    private byte[]  m_byteMsgStream;
    private int     m_iInterORBHdl;
    private SrvCon  m_oSrvCon;
    SrvMsgType.MsgTyp m_oSrvMsgType;
    ServerRequestImpl m_oSrvReq = null;

    public SrvMsg(byte[] a_byteMsgStream,SrvCon a_oSrvCon)
    {
      m_oSrvCon = a_oSrvCon;
      m_byteMsgStream = a_byteMsgStream;
      m_iInterORBHdl = -1;
      m_oSrvMsgType   = SrvMsgType.MsgTyp.StreamExtern;
    }

    public SrvMsg(byte[] a_byteMsgStream,int a_iInterOrbHdl)
    {
      m_byteMsgStream = a_byteMsgStream;
      m_iInterORBHdl = a_iInterOrbHdl;
      m_oSrvMsgType   = SrvMsgType.MsgTyp.StreamIntern;
    }

    public SrvMsg(ServerRequestImpl a_SrvReq)
    {
      m_oSrvReq = a_SrvReq;
      m_oSrvMsgType   = SrvMsgType.MsgTyp.PoaRequest;
    }

    public SrvMsgType.MsgTyp MsgType
    {
      get
      {
        return this.m_oSrvMsgType;
      }
    }

    public byte[] MsgStream
  	{
      get
	    {
        return m_byteMsgStream; 
      }
      set
      {
        m_byteMsgStream = value;
      }
	  }

    public int InterOrbHdl
    {
      get
	    {
        return m_iInterORBHdl; 
      }
	  }

    public SrvCon SrvCon
	  {
	    get 
			{ 
				return m_oSrvCon; 
			}
    }

    public ServerRequestImpl SrvReq
    {
      get
      {
        return this.m_oSrvReq;
      }
    }
  }
}
