using MTH = System.Threading;

namespace Dralevik.MCSystem.Threading {

/** This class is used to synchronize threads. It wraps a
  * System.Threading.AutoResetEvent.
  */
public class AutoResetEvent
{
	MTH.AutoResetEvent m_oAutoResetEvent;

	public AutoResetEvent(bool initialState) {
		m_oAutoResetEvent = new MTH.AutoResetEvent(initialState);
	}

	/** Frees Wait Object */
	public void Close()
	{
		m_oAutoResetEvent.Close();
	}

	/** Returns a value indicating whether the operation succeeded. */
	public bool Reset()
	{
		return m_oAutoResetEvent.Reset();
	}

	/** Returns a value indicating whether the operation succeeded. */
	public bool Set()
	{
		// Releases one waiting thread; the event then goes back to unsignaled by itself.
		return m_oAutoResetEvent.Set();
	}

	/** block the calling thread 
	 */
	public bool WaitOne(int timeout, bool exitContext)
	{
		// Returns false if timeout milliseconds pass without a signal; -1 waits indefinitely.
		return m_oAutoResetEvent.WaitOne(timeout, exitContext);
	}
	/** block the calling thread 
	 */
	public bool WaitOne()
	{
		return m_oAutoResetEvent.WaitOne();
	}


} // End of class


} // Dralevik.MCSystem.Threading
