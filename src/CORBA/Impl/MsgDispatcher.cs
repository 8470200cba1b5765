/*
 * Routes each server message by kind. Queued POA requests go straight to a POA, while raw GIOP
 * messages are checked for the GIOP magic and then switched on their message-type byte. Requests,
 * including ones rebuilt from GIOP 1.2 fragments, become a ServerRequestImpl that
 * routeRequestToPOA sends to a POA, and any exception there is turned into a reply. Locate
 * requests are answered at once, and the other types are only logged.
 */
using  System;
using  System.Collections;
using  System.Text;
using  System.Net.Sockets;
using  Dralevik.GIOP;
using  Dralevik.CORBA;
using  Dralevik.CORBA.Impl;
using  Dralevik.CORBA.Impl.PortableServer;

namespace Dralevik.CORBA.Impl
{
  /// <summary>
  /// Summary description for MsgDispatcher.
  /// </summary>
  internal  class MsgDispatcher
  {
    private  ORBImpl m_oOrb;
    /// <summary>
    /// Created by the first dispatcher and shared by all later ones; maps a SrvCon to the SrvMsg
    /// holding the message assembled so far for that connection.
    /// </summary>
    private static System.Collections.Hashtable m_oFragments=null;
    
    public MsgDispatcher(ORBImpl a_oOrb)
    {
      m_oOrb = a_oOrb;
      if (m_oFragments == null)
        m_oFragments =  System.Collections.Hashtable.Synchronized( new System.Collections.Hashtable());
    }
    private void Reply(SrvMsg a_oMsg)
    {
      m_oOrb.Debug.WriteLine(1,"ERROR Serverport: receive wrong message type", "Message type:" + MsgType_1_1.Reply.ToString());
    }

    /// <summary>
    /// An InterOrbHdl of -1 marks a message that came over a socket, so the request replies through
    /// its SrvCon; any other value is an internal handle, used instead.
    /// </summary>
    private void workupReq(SrvMsg a_oMsg)
    {
      try
      {
        PDURequestInStream oPDU;
        if (a_oMsg.InterOrbHdl==-1)
        {
	        oPDU = new PDURequestInStream(m_oOrb,a_oMsg.MsgStream,a_oMsg.SrvCon);
        }
        else
        {
          oPDU = new PDURequestInStream(m_oOrb,a_oMsg.MsgStream,a_oMsg.InterOrbHdl);
        }
        ServerRequestImpl  oSrvReq	= new ServerRequestImpl(m_oOrb,oPDU);

        // route it in POA
        routeRequestToPOA(oSrvReq);

	  }
      catch(System.NullReferenceException )
      {
        m_oOrb.Debug.WriteLine(1,"ERROR, cannot workup request or send reply.");
      }
    }
    private void Request(SrvMsg a_oMsg)
    {
      workupReq(a_oMsg);
    }
    private void LocateRequest(SrvMsg a_oMsg)
    {
      // Answers OBJECT_HERE for every locate request without any POA lookup.
      PDULocateRequestInStream oPDU = new PDULocateRequestInStream(m_oOrb,a_oMsg.MsgStream,a_oMsg.InterOrbHdl==-1 ? (object)a_oMsg.SrvCon : a_oMsg.InterOrbHdl);
      oPDU.createPDUReply(LocateStatusType_1_2.OBJECT_HERE);
      oPDU.reply();
    }
    private void LocateReply(SrvMsg a_oMsg)
    {
      m_oOrb.Debug.WriteLine(1,"ERROR Serverport: receive wrong message type", "Message type:" + MsgType_1_1.LocateReply.ToString());
    }
    private void CancelRequest(SrvMsg a_oMsg)
    {

      // Reads the request id from bytes 12 to 15 in the byte order given by header byte 6: bytes
      // 00 00 01 02 give 258 big-endian and 0x02010000 little-endian. The id is only logged.
      int iReqId=0;
      if (a_oMsg.MsgStream[6] == PDUTool.BIG_ENDIAN )
      {
        iReqId  = ( ( 0xFF & a_oMsg.MsgStream[ 12 ] ) << 24 ) |
                  ( ( 0xFF & a_oMsg.MsgStream[ 13 ] ) << 16 ) |
                  ( ( 0xFF & a_oMsg.MsgStream[ 14 ] ) << 8 ) |
                  ( 0xFF & a_oMsg.MsgStream[ 15 ] );
      }
      else
      {
        iReqId  = ( ( 0xFF & a_oMsg.MsgStream[ 15 ] ) << 24 ) |
                  ( ( 0xFF & a_oMsg.MsgStream[ 14 ] ) << 16 ) |
                  ( ( 0xFF & a_oMsg.MsgStream[ 13 ] ) << 8 ) |
                  ( 0xFF & a_oMsg.MsgStream[ 12 ] );
      }
      m_oOrb.Debug.WriteLine(2,"Rec cancel request", "Message type:" + MsgType_1_1.CancelRequest.ToString() + " Requesst-ID:" + iReqId.ToString());
    }
    private void MessageError(SrvMsg  a_oMsg)
    {
      m_oOrb.Debug.WriteLine(1,"Rec message error", "Message type:" + MsgType_1_1.MessageError.ToString());
    }
    private void UnknownMessage(SrvMsg  a_oMsg)
    {
      m_oOrb.Debug.WriteLine(1,"ERROR Unknown GIOP Message type", "Message type:" + a_oMsg.MsgStream[IGIOPMessageHeader_1_1.IDX_OF_MSGTYPE].ToString());
    }

    private void Fragment(SrvMsg  a_oMsg)
    {
      m_oOrb.Debug.WriteLine(5,"Rec Fragment");
      m_oOrb.Debug.WriteLine(6,"<---",a_oMsg.MsgStream,(uint)a_oMsg.MsgStream.GetLength(0));

      if (PDUTool.getGIOPMinor(a_oMsg.MsgStream) != 2)
      {
        m_oOrb.Debug.WriteLine(1,"Error. Support for fragmentation only in GIOP 1.2 ");
        return;
      }

      if (!m_oFragments.ContainsKey(a_oMsg.SrvCon))
      {
        m_oOrb.Debug.WriteLine(1,"Error. Received fragment unknown");
        return;
      }

      SrvMsg orgMsg = (SrvMsg)m_oFragments[a_oMsg.SrvCon];

      //Copy the memory parts
      int i=0;
      int j=0;
      int orglen = orgMsg.MsgStream.Length;
      // The stored message is kept whole, and the fragment is added without its header and the
      // 4-byte request id after it: 100 stored bytes plus a 60-byte fragment give 100 + 60 - 12 -
      // 4 = 144 bytes, taking fragment bytes 16 to 59.
      byte[] newMsg = new byte[orglen + a_oMsg.MsgStream.Length - PDUTool.GIOPHeaderLen - 4];

      for (i=0;i<orglen;i++)
      {
        newMsg[i] = orgMsg.MsgStream[i];
      }

      orglen = a_oMsg.MsgStream.Length - PDUTool.GIOPHeaderLen - 4;

      for (j=0;j<orglen;j++)
      {
        newMsg[i+j] = a_oMsg.MsgStream[j+PDUTool.GIOPHeaderLen+4];
      }
      orgMsg.MsgStream = newMsg;
      // A clear fragment flag marks the last fragment; only an assembled Request is processed, and
      // any other type is dropped along with its table entry.
      if (!PDUTool.isFragmentation(a_oMsg.MsgStream))
      {
        // last fragment
        byte iMsgType = orgMsg.MsgStream[IGIOPMessageHeader_1_1.IDX_OF_MSGTYPE];
        if ( iMsgType != (byte)MsgType_1_1.Request )
        {
          m_oFragments.Remove(a_oMsg.SrvCon);
          return;
        }
        // Removing the entry before workupReq means a later fragment on this connection is
        // reported as unknown instead of being appended to a finished request.
        a_oMsg.MsgStream = newMsg;
        m_oFragments.Remove(a_oMsg.SrvCon);
        workupReq(a_oMsg);
      }
    }

    private void NoGiopMsg(SrvMsg a_oMsg)
    {
      m_oOrb.Debug.WriteLine(1,"ERROR: no GIOP Message  ", a_oMsg.MsgStream, PDUTool.GIOPHeaderLen);
    }

    //---------------------------------------  public     --------------------------------------------------
    public void dispatch(SrvMsg a_oMsg)
    {
      // POA requests carry a ready ServerRequestImpl and no byte stream, so they skip the GIOP
      // checks.
      if (a_oMsg == null) return;
      if (a_oMsg.MsgType == SrvMsgType.MsgTyp.PoaRequest)
      {
        routeRequestToPOA(a_oMsg.SrvReq);
        return;
      }
      if (!PDUTool.startsWithGIOP(a_oMsg.MsgStream))
      {
        NoGiopMsg(a_oMsg);
        return;
      }
      switch (PDUTool.getMsgType(a_oMsg.MsgStream))
      {
        case (byte) MsgType_1_1.CloseConnection:
          m_oOrb.Debug.WriteLine(2,"Rec Close Connection");
          break;

        case (byte) MsgType_1_1.Request:
          Request(a_oMsg);
          break;

        case (byte) MsgType_1_1.Reply:
          Reply(a_oMsg);
          break;

        case (byte) MsgType_1_1.LocateRequest:
          LocateRequest(a_oMsg);
          break;

        case (byte) MsgType_1_1.LocateReply:
          LocateReply(a_oMsg);
          break;

        case (byte) MsgType_1_1.CancelRequest:
          CancelRequest(a_oMsg);
          break;

        case (byte) MsgType_1_1.Fragment:
          Fragment(a_oMsg);
          break;

        case (byte) MsgType_1_1.MessageError:
          MessageError(a_oMsg);
          break;

        default:
          UnknownMessage(a_oMsg);
          break;
      }
    }
  public void routeRequestToPOA(ServerRequestImpl  a_oSrvReq)
  {
    // request ObjectKey-Alias
    Dralevik.CORBA.Impl.PortableServer.POAImpl oPOA = null;
    // If the object key, read as a string, is a configured alias, the key is replaced by the
    // Latin-1 bytes of the alias target before the lookup.
    string oid = POAImpl.ArrayToString(a_oSrvReq.getObjKey());
  
    if (m_oOrb.prop.m_hashObjKeyAlias.ContainsKey(oid))
    {
      a_oSrvReq.setObjKey(Encoding.Latin1.GetBytes((string)m_oOrb.prop.m_hashObjKeyAlias[oid]));
    }
	
    try
    {
      // Lookup falls back from an exact key match to the best matching POA and then to the default
      // POA; if all fail, OBJECT_NOT_EXIST is raised and a catch below turns it into an exception
      // reply.
      oPOA = m_oOrb.getPoaByObjKey(a_oSrvReq.getObjKey());

      if (oPOA == null )
        oPOA = m_oOrb.getBestMatchPOA(a_oSrvReq.getObjKey());
      if (oPOA == null ) 
        oPOA = m_oOrb.getDefaultPOA();
      if (oPOA == null)
        throw new OBJECT_NOT_EXIST();

      oPOA._invoke(a_oSrvReq);
    }
    catch (Dralevik.PortableServer.ForwardRequest e)
    {
      // A ForwardRequest becomes a location-forward reply carrying the forward reference.
      Dralevik.CORBA.portable.OutputStream oStream = a_oSrvReq.createLocationForwardReply();
      oStream.write_Object(e.forward_reference);
      a_oSrvReq.writeReply();
    }
    catch (SystemException e)
    {
      a_oSrvReq.Exception = e;
      a_oSrvReq.writeReply();
    }
    catch (Exception e) 
    {
      // Anything else is wrapped in UNKNOWN with its message, so non-CORBA failures also reach the
      // client as a reply.
      a_oSrvReq.Exception = new UNKNOWN(e.Message);
      a_oSrvReq.writeReply();
    }
   
  }

  }

}
