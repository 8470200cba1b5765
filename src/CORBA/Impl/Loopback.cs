using System.Threading;
using System.Collections;

namespace Dralevik.CORBA.Impl
{
	/// <exclude />
	internal class LoopbackFac
	{
		static public ILoopback create(ORBImpl a_oOrb)
		{

			return new Loopback(a_oOrb);


		}
	}
	/// <exclude />
	internal class Loopback : ILoopback
	{
		/// <exclude />
		private Hashtable m_oLstInterORB;
		/// <exclude />
		ORBImpl m_oOrb;

		/// <exclude />
		public Loopback(ORBImpl a_oOrb)
		{
			m_oOrb = a_oOrb;
			// The table is synchronized and every access is also under lock(this).
			m_oLstInterORB = Hashtable.Synchronized(new Hashtable());
		}
		
		public void sendInterORBMsgToSrv(byte[] a_oMsgStream)
		{
			lock (this)
			{
				m_oOrb.Debug.WriteLine(5, "sendInterORBMsgToSrv Hdl.:" + Dralevik.MCSystem.Threading.Thread.CurrentThread.GetHashCode());
				// The handle is the sending thread's hash code. The reply is stored under that
				// handle, so the same thread must call recInterORBMsg.
				m_oOrb.SrvThdPool.AddMsg(a_oMsgStream, Dralevik.MCSystem.Threading.Thread.CurrentThread.GetHashCode());
			}
		}
		public void sendInterORBMsgToClt(byte[] a_oMsgStream, int a_iInterORBHdl)
		{
			lock (this)
			{
				m_oOrb.Debug.WriteLine(5, "sendInterORBMsgToClt Hdl.:" + a_iInterORBHdl);
				// Removing first replaces an unread reply for this handle; Add alone throws on an
				// existing key.
				m_oLstInterORB.Remove(a_iInterORBHdl.ToString());
				m_oLstInterORB.Add(a_iInterORBHdl.ToString(), a_oMsgStream);
			}
		}

		public byte[] recInterORBMsg(int a_iInterORBHdl)
		{
			byte[] Ret=null;
			lock (this)
			{
				if (m_oLstInterORB.ContainsKey(a_iInterORBHdl.ToString()))
				{
					Ret = (byte[])m_oLstInterORB[a_iInterORBHdl.ToString()];
					m_oLstInterORB.Remove(a_iInterORBHdl.ToString());
					m_oOrb.Debug.WriteLine(5, "recInterORBMsg Hdl.:" + a_iInterORBHdl);
				}
			}
			// When nothing is waiting this returns null after an 8 ms sleep, which paces callers
			// that poll.
			if (Ret == null)
			{
				Thread.Sleep(8);
			}
			return Ret;
		}
	}
}
