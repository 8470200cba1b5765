/*
 * Base for a server-side connection. A subclass reads GIOP messages from the socket and calls
 * workupMsg, which assembles fragmented GIOP 1.2 requests in a per-connection table keyed by
 * request id and hands complete messages to the server thread pool. An invoke counter tracks the
 * messages handed on; when decInvokeCounter brings it to zero the idle timer starts, and if the
 * timer fires the connection sends CloseConnection and shuts the socket. The counters,
 * shutdownNetwork and the timeout handler all take lock(this), the same lock the TCP subclass
 * holds while reading and sending.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using Dralevik.GIOP;
using Dralevik.MCSystem.Threading;
using Dralevik.CORBA.Impl.PortableServer;
using Dralevik.CORBA.portable;

namespace Dralevik.CORBA.Impl
{
  /// <summary>
  /// Summary description for Connection.
  /// </summary>
  internal  abstract class SrvCon
  {
    protected Socket  m_oSocket;
    protected NetworkStream m_netStream;
    protected AsyncCallback m_asyncCbRead;
    protected ConType m_oConType;
    protected byte[] m_MsgStream=null;
    protected ORBImpl m_oOrb;
    protected ISrvThdPool m_oSrvThdPool;
    protected System.Threading.Timer m_oTimer = null;
    protected bool m_bTimedOut = false;
    /// <summary>
    /// Holds the start of each fragmented request until its last fragment arrives; keys are request
    /// ids as strings, so a repeated id replaces the earlier partial message.
    /// </summary>
    protected System.Collections.Hashtable m_oFragments=null;
    protected uint m_uiInvokeCounter = 0;

    //CONNVERT
    protected Dralevik.MCSystem.Threading.AutoResetEvent m_waitCodeSetCheck;
    protected bool m_bCheckCodeSet = true;
    protected uint m_uiCharCodeSetId = 0;
    protected uint m_uiWcharCodeSetId = 0;
    public bool CheckCodeSet
    {
      get
      {
        return this.m_bCheckCodeSet;
      }

      set
      {
        this.m_bCheckCodeSet = value;
        // Switching the check off signals the wait event, so anything waiting on the code-set
        // check is released.
        if (!m_bCheckCodeSet)
        {
          this.m_waitCodeSetCheck.Set();
        }
      }
    }

    public Dralevik.MCSystem.Threading.AutoResetEvent WaitCodeSetCheck
    {
      get
      {
        return this.m_waitCodeSetCheck;
      }
    }

    public uint CharCodeSetId
    {
      get
      {
        return this.m_uiCharCodeSetId;
      }

      set
      {
        this.m_uiCharCodeSetId = value;
      }
    }

    public uint WcharCodeSetId
    {
      get
      {
        return this.m_uiWcharCodeSetId;
      }

      set
      {
        this.m_uiWcharCodeSetId = value;
      }
    }
    //CONVERT E

    public SrvCon(ORBImpl a_oOrb,Socket  a_oSocket,ConType a_oConType,ISrvThdPool   a_oSrvThdPool)
    {
      m_oSocket      = a_oSocket;
      m_netStream    = new NetworkStream(m_oSocket);
      m_oConType     = a_oConType;
      m_oOrb         = a_oOrb;
      m_oSrvThdPool  = a_oSrvThdPool;
      // The callback is bound to the virtual OnRdCompl, so a subclass override handles completed
      // reads.
      m_asyncCbRead  = new AsyncCallback(this.OnRdCompl);
      if (m_oFragments == null)
        m_oFragments =  System.Collections.Hashtable.Synchronized( new System.Collections.Hashtable());
      //CONVERT
      this.m_waitCodeSetCheck = new Dralevik.MCSystem.Threading.AutoResetEvent(false);
      m_oOrb.Debug.WriteLine(2,"New Connection"," From " + " Remote-Host:" + System.Net.IPAddress.Parse(((System.Net.IPEndPoint)m_oSocket.RemoteEndPoint).Address.ToString()) + " Remote Port:" + ((System.Net.IPEndPoint)m_oSocket.RemoteEndPoint).Port.ToString());
    }
    public abstract void send(byte[] a_oStream,int a_iLen);

    public virtual void startRd()
    {

    }
    public virtual void OnRdCompl(IAsyncResult ar)
    {
      // A completed read counts as activity, so the idle timer is paused until decInvokeCounter
      // brings the count back to zero.
      stopSrvIdleTimeout();
    }
    public virtual void sendCloseConnection()
    {
      // Errors are swallowed, since the peer may already be gone when this is sent, as on an idle
      // timeout.
      try
      {
        m_oOrb.Debug.WriteLine(2,"Send GIOP Close Connection.");
        PDUCloseConnectionOutStream oPDU = new PDUCloseConnectionOutStream(m_oOrb);
        send(oPDU.getBuffer().getStream(),oPDU.getBuffer().Length);
      }
      catch {}
    }

    public virtual void closeConnection()
    {
      // The timer is disposed first so it cannot fire again on a connection that is being closed.
      destroySrvIdleTimeout();
      shutdownNetwork();
    }
    /// <summary>
    /// Nulls the socket and stream after closing them, so a second call does nothing and send skips
    /// writing once the connection is down.
    /// </summary>
    protected void shutdownNetwork()
    {
      lock(this)
      {
        if (m_oSocket != null)
        {
          m_oSocket.Shutdown(SocketShutdown.Both);
          m_oSocket.Close();
        }
        if ( m_netStream != null )
          m_netStream.Close();
        m_netStream = null;
        m_oSocket = null;
      }
    }

    /* start SRV_IDLE_TIMEOUT */
    public void setupSrvIdleTimeout()
    {
      // Does nothing when the timeout is zero or negative or a timer already exists. Due time and
      // period are both m_iSrvIdleTimeout milliseconds, so with 30000 the callback runs 30 s after
      // setup and every 30 s after that until stopped.
      if ( m_oOrb.prop.m_iSrvIdleTimeout > 0 && m_oTimer == null )
      {
        m_oOrb.Debug.WriteLine(5, "Setup server idle timeout with " + m_oOrb.prop.m_iSrvIdleTimeout + "ms.");
        System.Threading.TimerCallback tcb = new System.Threading.TimerCallback(OnSrvIdleTimeout);
        m_oTimer = new System.Threading.Timer(tcb, null, m_oOrb.prop.m_iSrvIdleTimeout, m_oOrb.prop.m_iSrvIdleTimeout);
      }
    }

    public void destroySrvIdleTimeout()
    {
      if ( m_oOrb.prop.m_iSrvIdleTimeout > 0 && m_oTimer != null )
      {
        m_oTimer.Dispose();
        m_oTimer = null;
      }
    }

    public void startSrvIdleTimeout()
    {
      if ( m_oOrb.prop.m_iSrvIdleTimeout > 0 )
      {
        if ( m_oTimer == null )
        {
          setupSrvIdleTimeout();
          return;
        }
        m_oOrb.Debug.WriteLine(5, "Start server idle timeout.");
        // Change(-1, -1) disables the timer, so restarting it makes the full timeout count again
        // from now.
        m_oTimer.Change(-1, -1); // stop timeout
        m_oTimer.Change(m_oOrb.prop.m_iSrvIdleTimeout, m_oOrb.prop.m_iSrvIdleTimeout); // start timeout again
      }
    }

    public void stopSrvIdleTimeout()
    {
      if ( m_oOrb.prop.m_iSrvIdleTimeout > 0 )
      {
        m_oOrb.Debug.WriteLine(5, "Stop server idle timeout.");
        // The timer is only paused, not disposed, so startSrvIdleTimeout can reuse it.
        if ( m_oTimer != null ) m_oTimer.Change(-1, -1);
      }
    }

    public void OnSrvIdleTimeout(object source)
    {
      lock(this)
      {
        // Setting m_bTimedOut makes workupMsg stop queueing messages that are still read after
        // this point.
        m_bTimedOut = true;
        m_oOrb.Debug.WriteLine(5, "Server idle timeout. Close connection.");
        sendCloseConnection();
        try
        {
          closeConnection();
        }
        catch {}
      }
    }
    /* end SRV_IDLE_TIMEOUT */

    public void incInvokeCounter()
    {
      lock(this)
      {
        m_uiInvokeCounter++;
      }
      m_oOrb.Debug.WriteLine(5, "incInvokeCounter - " + m_uiInvokeCounter);
    }

    public void decInvokeCounter()
    {
      lock(this)
      {
        // The count never goes below zero, so an extra decrement at zero is ignored. Only the step
        // from 1 to 0 starts the idle timer: with two requests in flight, the timer starts after
        // the second finishes.
        if ( m_uiInvokeCounter > 0 )
        {
          m_uiInvokeCounter--;
          if ( m_uiInvokeCounter == 0 )
          {
            startSrvIdleTimeout();
          }
        }
      }
      m_oOrb.Debug.WriteLine(5, "decInvokeCounter - " + m_uiInvokeCounter);
    }

    protected void workupMsg()
    {
      // check on fragmention
      if (PDUTool.getMsgType(this.m_MsgStream) == (byte) MsgType_1_1.Request && PDUTool.isFragmentation(m_MsgStream))
      {
        incInvokeCounter();
        addRequest(this.m_MsgStream);
        return;
      }
      if (PDUTool.getMsgType(m_MsgStream) == (byte)MsgType_1_1.Fragment )
      {
        addFragment(this.m_MsgStream);
        return;
      }

      incInvokeCounter();
      // Only request messages leave the code-set event unsignalled here; every other type releases
      // a waiter at once.
      if (PDUTool.getMsgType(m_MsgStream) != (byte)MsgType_1_1.Request)
      {
        this.m_waitCodeSetCheck.Set();
      }
      if (!m_bTimedOut) m_oSrvThdPool.AddMsg(m_MsgStream, this);
    }
    protected void addRequest(byte[] a_oMsg)
    {
      if (PDUTool.getGIOPMinor(a_oMsg) != 2)
        m_oOrb.Debug.WriteLine(1,"Error. Support for fragmentation only in GIOP 1.2 ");
      // The id is read from m_MsgStream, which workupMsg passes in as a_oMsg, so both refer to the
      // same bytes.
      int iReqId = PDUTool.getRequestIdGIOP_1_2(m_MsgStream);

      if (m_oFragments.ContainsKey(iReqId.ToString()))
        m_oFragments.Remove(iReqId.ToString());
      m_oFragments.Add(iReqId.ToString(),a_oMsg);
      m_oOrb.Debug.WriteLine(5,"Rec Request Fragment");
      m_oOrb.Debug.WriteLine(10,"<---",a_oMsg,(uint)PDUTool.EvaluateMsgLength(a_oMsg));
    }
    protected void addFragment(byte[]a_oMsg)
    {
      m_oOrb.Debug.WriteLine(5,"Rec Fragment");
      m_oOrb.Debug.WriteLine(10,"<---",a_oMsg,(uint)PDUTool.EvaluateMsgLength(a_oMsg));

      if (PDUTool.getGIOPMinor(a_oMsg) != 2)
      {
        m_oOrb.Debug.WriteLine(1,"Error. Support for fragmentation only in GIOP 1.2 ");
        return;
      }

      int iReqId = PDUTool.getRequestIdGIOP_1_2(m_MsgStream);

      if (!m_oFragments.ContainsKey(iReqId.ToString()))
      {
        m_oOrb.Debug.WriteLine(1,"Error. Received fragment unknown");
        return;
      }

      byte[] orgMsg = (byte[])m_oFragments[iReqId.ToString()];
      int i=0;
      int j=0;
      int orglen = orgMsg.Length;
      // Same layout as MsgDispatcher.Fragment: the fragment loses its header and 4-byte request id
      // before being appended, and the enlarged buffer replaces the table entry after every
      // fragment.
      byte[] newMsg = new byte[orglen + a_oMsg.Length - PDUTool.GIOPHeaderLen - 4];

      for (i=0;i<orglen;i++)
      {
        newMsg[i] = orgMsg[i];
      }

      orglen = a_oMsg.Length - PDUTool.GIOPHeaderLen - 4;

      for (j=0;j<orglen;j++)
      {
        newMsg[i+j] = a_oMsg[j+PDUTool.GIOPHeaderLen+4];
      }
      orgMsg = newMsg;
      m_oFragments[iReqId.ToString()] = orgMsg;
      m_oOrb.Debug.WriteLine(10,"New MessageLen " + orgMsg.Length);
      // A clear fragment flag marks the last fragment; an assembled Request is then removed from
      // the table and queued to the thread pool as one message.
      if (!PDUTool.isFragmentation(a_oMsg))
      {
        // last fragment
        byte iMsgType = orgMsg[IGIOPMessageHeader_1_1.IDX_OF_MSGTYPE];
        if ( iMsgType != (byte)MsgType_1_1.Request )
          return;
        m_oFragments.Remove(iReqId.ToString());
        m_oSrvThdPool.AddMsg(newMsg,this);
        m_oOrb.Debug.WriteLine(10,"AddMessage " + newMsg.Length);
      }
    }
  }
}
