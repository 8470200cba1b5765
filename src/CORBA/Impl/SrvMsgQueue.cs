/*
 * A first-in, first-out server message queue. The three AddMsg overloads wrap their input in the
 * matching kind of SrvMsg and enqueue it under m_oSync, and getMsg dequeues under the same lock.
 */
using  System.Collections;
using  Dralevik.GIOP;

namespace Dralevik.CORBA.Impl
{
  /// <summary>
  /// Nachrichten Queue auf der Serverseite.
  /// </summary>
  internal  class  SrvMsgQueue : ISrvMsgQueue
  {
    Queue       m_oQueue;
    ORBImpl     m_oOrb;
    object      m_oSync;

    public SrvMsgQueue(ORBImpl a_oOrb)
    {
      m_oOrb = a_oOrb;
      m_oSync = new object();
      m_oQueue = new Queue();
    }
    public void AddMsg(byte[] a_MsgStream,SrvCon a_oSrvCon)
    {
      m_oOrb.Debug.WriteLine(5,"SrvMsgQueue.AddMsg (extern)");
      lock(m_oSync)
      {
        m_oQueue.Enqueue(new SrvMsg(a_MsgStream,a_oSrvCon));
      }
    }

    public void AddMsg(byte[] a_MsgStream,int a_iInterORBHdl)
    {
      m_oOrb.Debug.WriteLine(5,"SrvMsgQueue.AddMsg (intern)");
      lock(m_oSync)
      {
        m_oQueue.Enqueue(new SrvMsg(a_MsgStream,a_iInterORBHdl));
      }
    }

    public void AddMsg(ServerRequestImpl a_SrvReq)
    {
      m_oOrb.Debug.WriteLine(5,"SrvMsgQueue.AddMsg (POA Request)");
      lock(m_oSync)
      {
        m_oQueue.Enqueue(new SrvMsg(a_SrvReq));
      }
    }

    public int count 
    {
	    get 
	    { 
        // Read without taking m_oSync, so the value may already be stale when it is used.
        return m_oQueue.Count;
      }
    }

    public SrvMsg getMsg()
    {
      SrvMsg m = null;
      lock(m_oSync)
      {
        // Returns null instead of blocking when the queue is empty.
        if (m_oQueue.Count > 0)
        {
          m = (SrvMsg)m_oQueue.Dequeue();
        }
      }
  	  return m;
    }
  }
}
