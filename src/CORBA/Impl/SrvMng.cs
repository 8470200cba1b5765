/*
 * Listens for TCP connections on the first free port in the configured range, and on a background
 * thread accepts sockets and wraps each one in a SrvConTCP, which starts reading on its own.
 * shutdown clears the run flag and stops the listener, which ends the blocking accept with an
 * exception that run then leaves unlogged.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using Dralevik.MCSystem.Threading;

namespace Dralevik.CORBA.Impl
{
  /// <summary>
  /// Accepts incoming connections and opens SrvConTCP objects.
  /// </summary>
  internal class SrvMng : ISrvMng
  {
    /// <summary>
    /// Statement for an interruptable running.
    /// </summary>
    private bool m_bRun = true;
    public Dralevik.MCSystem.Threading.Thread m_oThread;

    /// <summary>
    /// The socket listening to the incoming connections.
    /// </summary>
    private TcpListener m_oTcpListener;

    /// <summary>
    /// A brige between the ORB and the ORB.Srv.
    /// </summary>
    private ORBImpl m_oOrb;
    ISrvThdPool m_oSrvThdPool;

    public SrvMng(ORBImpl a_oOrb)
    {
      m_oOrb = a_oOrb;
      // The range runs inclusively from m_strPort to m_strPort plus m_strPortSpan, so 5000 with
      // span 10 tries 5000 to 5010; the port found is written back to the properties so the rest
      // of the ORB sees the port actually used.
      a_oOrb.prop.m_strPort = (this.searchFreePort( Convert.ToInt32(a_oOrb.prop.m_strPort),(Convert.ToInt32(a_oOrb.prop.m_strPort)+Convert.ToInt32(a_oOrb.prop.m_strPortSpan)))).ToString();
      this.m_oSrvThdPool = a_oOrb.SrvThdPool;
      m_oTcpListener = new TcpListener(Convert.ToInt32(m_oOrb.prop.m_strPort));
      m_oTcpListener.Start();
      startThd();
    }

    public void startThd()
    {
      m_oThread = new Dralevik.MCSystem.Threading.Thread(new System.Threading.ThreadStart(this.run));
      m_oThread.IsBackground=true;
      m_oThread.Name  = "SrvMng";
      m_oThread.Start();
    }
    public void shutdown()
    {
      try
      {
        m_bRun = false;
        if (m_oTcpListener != null)
        m_oTcpListener.Stop();
      }
      catch(Exception e)
      {
        m_oOrb.Debug.WriteLine(1,e.ToString());
      }
      System.Threading.Thread.Sleep(100);
      m_oOrb.Debug.WriteLine(2,"SrvMng shutdown");
    }

    public void run()
    {
      Dralevik.MCSystem.Threading.Thread me = Dralevik.MCSystem.Threading.Thread.CurrentThread;
      m_oOrb.Debug.WriteLine(1,"Start SrvMng");

      while (m_bRun)
      {
        try
        {
          Socket  soc = m_oTcpListener.AcceptSocket();
          System.GC.Collect();

          if (soc.Connected)
          {
            createSrvCon(m_oOrb.prop.m_strConnectionType,soc);
          }
        }
        catch(Exception e)
        {
          // Errors after m_bRun is cleared come from shutdown stopping the listener and are not
          // logged.
          if (m_bRun)
            m_oOrb.Debug.WriteLine(1,"SrvMng: cannot accept a connection",e.ToString());
        }
      }
      m_oOrb.Debug.WriteLine(1,"SrvMng stopped");
      Dralevik.MCSystem.Threading.Thread.FreeDataSlot();
    }


    /// <summary>
    /// Every connection-type string yields a SrvConTCP. run drops the returned object, and the
    /// connection carries on through the read it started in its constructor.
    /// </summary>
    private SrvCon createSrvCon(string a_strConType,Socket  a_soc)
    {
      switch (a_strConType)
      {
        case "TCP":
          return (new SrvConTCP(m_oOrb,a_soc,ConType.TCP,m_oOrb.SrvThdPool));
      }
      return (new SrvConTCP(m_oOrb,a_soc,ConType.TCP,m_oOrb.SrvThdPool));
    }
    private  int searchFreePort(int a_iStart,int a_iEnd)
    {
      TcpListener oTcpListener=null;
      // Each port is probed by starting and stopping a listener; a failure moves on to the next
      // port, and an exhausted range throws.
      for (int i=a_iStart;i<=a_iEnd;i++)
      {
      	try
	      {
          //try to open a TCP/IP connection
          oTcpListener = new  TcpListener(i);
          oTcpListener.Start();
          oTcpListener.Stop();
          m_oOrb.Debug.WriteLine(1,"Search free port","Start:" + a_iStart.ToString() + " End:" + a_iEnd.ToString() + " Found:" + i.ToString());
          return i;
        }
        catch (Exception )
        {
          //im Falle einer Fehlermeldung wird der naechste Port getestet
          oTcpListener.Stop();
          continue;
        }
      }
      throw (new SystemException("Can not find a free TCP/IP Port. Search range"  + a_iStart.ToString() + "-" + a_iEnd.ToString() ));
    }
  }
}
