/*
 * Three models numbered 0 to 2; the default is ORB_CTRL_MODEL.
 */
namespace Dralevik.PortableServer {
	public enum ThreadPolicyValue {
		ORB_CTRL_MODEL,
		SINGLE_THREAD_MODEL,
		MAIN_THREAD_MODEL,
	}
}
