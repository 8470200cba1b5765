using System.Collections;
using MTH = System.Threading;

namespace Dralevik.MCSystem.Threading {

/** This class is a wrapper for the .NET System.Threading.Thread class. It caches
  * the Dralevik.MCSystem.Threading.Thread objects of all threads and not only the
  * current one (see CurrentThread property).
  */
class Thread
{
	// main thread creates the thread object; so we add it to a master hashtable;
	// the thread object itself removes the object from the hashtable and adds it
	// to a thread local storage slot
	private static Hashtable m_oMasterDataSlot = Hashtable.Synchronized(new Hashtable());

	private MTH.Thread m_oSystemThread = null;

	public Thread(MTH.Thread a_oSystemThread)
	{
		m_oSystemThread = a_oSystemThread;
	}

	public Thread(MTH.ThreadStart a_oStart)
	{
		m_oSystemThread = new MTH.Thread(a_oStart);
		// Registered under the system thread's hash code, so the new thread's first CurrentThread
		// call finds this same wrapper.
		m_oMasterDataSlot[m_oSystemThread.GetHashCode()] = this;
	}

	public bool IsBackground
	{
		get { return m_oSystemThread.IsBackground; }
		set { m_oSystemThread.IsBackground = value; }
	}

	public string Name
	{
		get { return m_oSystemThread.Name; }
		set { m_oSystemThread.Name = value; }
	}

	public void Start()
	{
		m_oSystemThread.Start();
	}

	public static void FreeDataSlot()
	{
		// Same slot name CurrentThread uses; after freeing it, the next CurrentThread call builds
		// a fresh wrapper.
		MTH.Thread.FreeNamedDataSlot(MTH.Thread.CurrentThread.GetHashCode().ToString());
	}

	// returns the current thread object (provided by the system thread)
	// we always save the thread object to a thread local storage slot
	public static Thread CurrentThread
	{
		get {
			Thread oMCSThread = null;

			try {
				// The slot is named by the hash code as text, e.g. hash 42 gives "42"; the named
				// slot is created on first request.
				System.LocalDataStoreSlot oSlot = MTH.Thread.GetNamedDataSlot(MTH.Thread.CurrentThread.GetHashCode().ToString());
				// thread object created by our constructor; move it to the thread local storage slot
				if (m_oMasterDataSlot.ContainsKey(MTH.Thread.CurrentThread.GetHashCode())) {
					// Move the wrapper from the master table into the slot; later calls read the
					// slot only.
					oMCSThread = (Thread) m_oMasterDataSlot[MTH.Thread.CurrentThread.GetHashCode()];
					MTH.Thread.SetData(oSlot, oMCSThread);
					m_oMasterDataSlot.Remove(MTH.Thread.CurrentThread.GetHashCode());
				}
				else {
					// retrieve the thread for this thread
					oMCSThread = (Thread) MTH.Thread.GetData(oSlot);
				}
				// Covers threads not created through the ThreadStart constructor.
				if (oMCSThread == null) {			 // first time call to Thread.CurrentThread; not from our constructor
					oMCSThread = new Thread(MTH.Thread.CurrentThread);
					MTH.Thread.SetData(oSlot, oMCSThread);
				}
				return oMCSThread;
			}
			// don't raise an exception for a simple call to Thread.CurrentThread
			catch {
				// This fallback wrapper is not stored, so each failing call returns a new object.
				return new Thread(MTH.Thread.CurrentThread);
			}
		}
	}
}

} // End of namespace 
