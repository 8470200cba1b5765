using System;
using System.Collections;
using Dralevik.MCSystem.Threading;

namespace Dralevik.CORBA.Impl {
  /// <summary>
  /// Starts with m_iAnzSrvThreads workers. It adds one whenever a message arrives and no worker is
  /// waiting, and it never shrinks.
  /// </summary>
  internal class SrvThdPool : ISrvThdPool {

    public ArrayList m_arThreadPool;
    private ORBImpl m_oOrb;

    public ISrvMsgQueue m_oMsgQueue;

    public SrvThdPool(ORBImpl a_oOrb, ISrvMsgQueue a_oSrvMsgQueue) {
      m_oOrb = a_oOrb;
      m_oMsgQueue = a_oSrvMsgQueue;
      m_arThreadPool = new ArrayList();

      for (int i = 0; i < m_oOrb.prop.m_iAnzSrvThreads; i++) {
        addWorkerThread();
      }
    } //constructor

    public void addWorkerThread() {
      int iThdCount = m_arThreadPool.Count;
      // Workers are named by position: OrbThd-0, OrbThd-1, and so on.
      m_arThreadPool.Add(new SrvThd(m_oOrb, m_oMsgQueue, "OrbThd-" + iThdCount));
    }

    public int count {
      get {
        return m_arThreadPool.Count;
      }
    }

    public void shutdownAll() {
      for (int i = 0; i < m_arThreadPool.Count; i++) {
        ((SrvThd)m_arThreadPool[i]).shutdown();
      }
    }

    /// Waits until every worker, told to stop by shutdownAll, has finished its request (and sent its reply).
    public void joinAll() {
      for (int i = 0; i < m_arThreadPool.Count; i++) {
        ((SrvThd)m_arThreadPool[i]).join();
      }
    }

    public void activateThd() {
      // Wakes the first waiting worker. If none is waiting, a new worker is added and woken, so
      // the thread count follows peak concurrency.
      for (int i = 0; i < m_oOrb.SrvThdPool.count; i++) {
        SrvThd t = (SrvThd)m_arThreadPool[i];
		    if (t.waiting) {
			    t.cont();
			    m_oOrb.Debug.WriteLine(5, "Thread " + t.Name + " was activated");
          return;
        } //if
      } //for
      m_oOrb.SrvThdPool.addWorkerThread();
      ((SrvThd)m_arThreadPool[m_arThreadPool.Count - 1]).cont();
    } //activateThd

    public void AddMsg(byte[] a_MsgStream, SrvCon a_oSrvCon) {
      m_oOrb.Debug.WriteLine(5, "SrvThdPool.AddMsg (extern)");
		  // When the ORB is not running, the message is dropped and a GIOP CloseConnection is sent
		  // instead.
		  if (m_oOrb.running) {
        m_oMsgQueue.AddMsg(a_MsgStream, a_oSrvCon);
        activateThd();

        //--- wait until the code set response got sent        
        if (a_oSrvCon.CheckCodeSet) {
          // Blocks the connection's reading thread until the code set check completes or is
          // switched off.
          a_oSrvCon.WaitCodeSetCheck.WaitOne();
        } //if
		  } else { //if
        a_oSrvCon.sendCloseConnection();
      } //else
    } //method
    
    public void AddMsg(byte[] a_MsgStream, int a_iInterORBHdl) {
      m_oOrb.Debug.WriteLine(5, "SrvThdPool.AddMsg (intern)");
      // Internal messages skip the running check and the code set wait.
      m_oMsgQueue.AddMsg(a_MsgStream, a_iInterORBHdl);
      activateThd();
    } //method
    

    /// <summary>
    /// Sends the request directly to the local POA request queue
    /// </summary>
    /// <param name="a_SrvReq">The request to send</param>
    public void AddMsg(ServerRequestImpl a_SrvReq) {
      m_oOrb.Debug.WriteLine(5, "SrvThdPool.AddMsg (POA request)");
      m_oMsgQueue.AddMsg(a_SrvReq);
      activateThd();
    } //method

  } //class

  
  /// <summary>
  /// One worker thread with its own MsgDispatcher. It takes messages from the shared queue until
  /// shut down.
  /// </summary>
  internal class SrvThd {
    private string m_strThdNam;
    private Thread m_oThread;
    private AutoResetEvent m_oWaitingEvent;

    private ORBImpl m_oOrb;
    public ISrvMsgQueue m_oMsgQueue;
    private MsgDispatcher m_oMsgDispatcher;

    //--- flags for thread management
    private bool m_bRun = true;
    private bool m_bWaiting = false;
    private System.Threading.Thread m_oSysThread;
    private System.Threading.ManualResetEvent m_oDone = new System.Threading.ManualResetEvent(false);

    public SrvThd(ORBImpl a_oOrb, ISrvMsgQueue a_oMsgQueue, string a_strName) {
        m_strThdNam = a_strName;
        m_oOrb = a_oOrb;
        m_oMsgQueue = a_oMsgQueue;
      
        m_oMsgDispatcher = new MsgDispatcher(m_oOrb);
      
        m_oWaitingEvent = new AutoResetEvent(false);

        startThd();
    } //constructor

    private void startThd() {
      m_oThread = new Thread(new System.Threading.ThreadStart(WorkingLoop));
      m_oThread.Name = m_strThdNam;
      m_oThread.IsBackground = true;
      m_oThread.Start();
    } //method

    public bool waiting {
      get {
        lock (this) { 
          return m_bWaiting;
        } //lock
      } //get
    } //property 

    public string Name {
      get {
        return m_oThread.Name.ToString();
      }
    } //property

    public void cont() {
      lock(this) {
        // Waiting is cleared under the lock before the event is set, so a second activateThd does
        // not pick this worker again.
        m_bWaiting = false;
        m_oWaitingEvent.Set();
      } //lock
    } //cont   

    public void shutdown() {
      // Wakes a waiting worker so it sees m_bRun false. A busy worker first finishes its current
      // message.
      m_bRun = false;
      cont();      
    } //shutdown

    /// Waits until this worker, once told to stop, has left its loop; the worker itself does not wait for itself.
    public void join() {
      // Waits only after shutdown and returns at once otherwise. A worker does not wait on its own
      // done event, which would never be set.
      if (!m_bRun && System.Threading.Thread.CurrentThread != m_oSysThread) {
        m_oDone.WaitOne();
      } //if
    } //join

    public void dispatchMsg() {
      // Get the message from the queue, means the first message
      SrvMsg aSrvMsg = m_oMsgQueue.getMsg();
      // getMsg may yield null, for example when another worker already took the message or on a
      // shutdown wake-up.
      if (aSrvMsg != null) {           
        m_oMsgDispatcher.dispatch(aSrvMsg);
        if (aSrvMsg.SrvCon != null) {
          // Balances the incInvokeCounter from workupMsg, and may restart the connection's idle
          // timer.
          aSrvMsg.SrvCon.decInvokeCounter();
        } //if
      } //if
    } //disatchMsg

    public void WorkingLoop() {
		  m_oSysThread = System.Threading.Thread.CurrentThread;
		  try {
		    Thread oThread = Thread.CurrentThread;

		    m_oOrb.Debug.WriteLine(5,"New server working thread");
		    while (m_bRun) {
		      // mark ourselves as waiting, if we have an empty request queue           
          lock(this) {
            // The waiting state is decided under the lock, so a worker with queued messages does
            // not block.
            m_bWaiting = (m_oMsgQueue.count == 0);
		      } //lock
  			
          if (m_bWaiting) {
            m_oOrb.Debug.WriteLine(5,"Waiting ...");
            m_oWaitingEvent.WaitOne();
          } //if	
       
          dispatchMsg();          
        } //while

        m_oOrb.Debug.WriteLine(1,"Shutdown ...");

		    Thread.FreeDataSlot();
		  } catch(Exception e) {
        m_oOrb.Debug.WriteLine(1, "Exception:" + e.Message, e.ToString());
		  } //catch
      // Set even after an exception, so join does not hang on a worker that failed.
      m_oDone.Set();
    } //method

  } //class
  
} //namespace
