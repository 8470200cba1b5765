/*
 * Reads and writes GIOP messages over one TCP socket. The constructor starts an asynchronous read
 * of the 12-byte header, and its callback completes the header, reads the body synchronously,
 * hands the message to workupMsg and only then starts the next header read, so messages on one
 * connection are taken in arrival order. A failed read or a non-GIOP header closes the connection,
 * and no further read is started.
 */
using  System;
using  System.Net.Sockets;
using  System.IO;
using  Dralevik.GIOP;
using  Dralevik.MCSystem.Threading;

namespace Dralevik.CORBA.Impl
{
  /// <summary>
  /// Summary description for SrvTCP.
  /// </summary>
  internal class SrvConTCP : SrvCon
  {
    public SrvConTCP(ORBImpl a_oOrb,Socket  a_soc,ConType a_oConType,ISrvThdPool  a_oSrvThdPool)
      :base( a_oOrb,a_soc,a_oConType,a_oSrvThdPool)
    {
      startRd();
    }

    public override void send(byte[] a_oStream,int a_iLen)
    {
      lock(this)
      {
      if (m_netStream!=null)
        if (m_netStream.CanWrite)
        {
          // sending by 16k
          int iBufSize = (1024*16);
          int iEffBuf = 0;
          for (int i = 0; i < a_iLen; i += iBufSize)
          {
            iEffBuf = iBufSize;
            if (iEffBuf > (a_iLen-i)) iEffBuf = (a_iLen-i);
            try
            {
              m_netStream.Write(a_oStream,i,iEffBuf);
            }
            catch (Exception e)
            {
              closeConnection("ERROR Close Connection while writing message. Reason: "+e.Message,a_oStream,iEffBuf);
            }
          }
        }
      }
    }
    public override void startRd()
    {
      base.startRd();
      // A fresh header-sized buffer is needed each time, since readMsg replaces m_MsgStream with a
      // larger array.
      m_MsgStream = new byte[PDUTool.GIOPHeaderLen];
      try
      {
        m_netStream.BeginRead(m_MsgStream,0,PDUTool.GIOPHeaderLen,m_asyncCbRead,0);
      }
      catch(Exception )
      {
        closeConnection(null,null,0);
      }
    }
    protected void readMsg()
    {
      int iBytesRead=0;
      int iRest;
      int iMsgLen = PDUTool.EvaluateMsgLength(m_MsgStream);
      // resize Msg Stream MsgLen + GIOP_MESSAGE_SIZE(12)
      byte[] abNewMsg = new byte[iMsgLen+PDUTool.GIOPHeaderLen];
      Array.Copy(m_MsgStream,0,abNewMsg,0,PDUTool.GIOPHeaderLen);
      m_MsgStream = abNewMsg; // assign resized Array
      while (iBytesRead < iMsgLen)
      {
        iRest = m_netStream.Read(m_MsgStream,iBytesRead+PDUTool.GIOPHeaderLen,iMsgLen-iBytesRead);
        if(iRest <=0)
        {
          closeConnection("ERROR Close Connection while reading Message. Zero bytes read.",m_MsgStream,PDUTool.GIOPHeaderLen);
        }
        iBytesRead+=iRest;
      }
    }

    public override void OnRdCompl(IAsyncResult ar)
    {
      // The lock keeps this read from running alongside send or the idle-timeout handler.
      lock(this)
      {
        try
        {
        int iRest;
        int iBytesRead;
        base.OnRdCompl(ar);
        iBytesRead = m_netStream.EndRead(ar);
        // Zero bytes from EndRead means the peer closed the stream.
        if (iBytesRead < 1)
        {
          try
          {
            closeConnection("ERROR Close Connection",m_MsgStream,0);
          }
          catch
          {}
          return;
        }
        // EndRead may return only part of the header; the rest is read synchronously.
        while (iBytesRead < PDUTool.GIOPHeaderLen)
        {
          iRest = m_netStream.Read(m_MsgStream,iBytesRead,PDUTool.GIOPHeaderLen-iBytesRead);
          if(iRest <=0)
          {
            closeConnection("ERROR Close Connection while reading Message. Zero bytes read.",m_MsgStream,PDUTool.GIOPHeaderLen);
          }
          iBytesRead+=iRest;
        }

        if (!PDUTool.isGIOPHeader(m_MsgStream))
        {
          closeConnection("ERROR RecMsg unknown Message, Close Connection",m_MsgStream,PDUTool.GIOPHeaderLen);
          return;
        }

        readMsg();
        workupMsg();
        startRd();
        }
        catch (Exception e) 
        {
          closeConnection("ERROR Close Connection while reading Message. Reason:"+e,m_MsgStream,PDUTool.GIOPHeaderLen);
          return;
        }
      }
    }
    private void closeConnection(string a_strReason,byte[] a_oStream,int a_iAnz)
    {
      try
      {
        // The reason is logged only when it is non-empty and debugging is enabled; any error while
        // closing is swallowed.
        if (a_strReason != null && a_strReason.Length > 0 && m_oOrb.Debug.m_bDbgEnable)
          m_oOrb.Debug.WriteLine(2,a_strReason,a_oStream,(uint)a_iAnz);
        closeConnection();
      }
      catch{}
    }
  }
}
