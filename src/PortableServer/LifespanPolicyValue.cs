/*
 * TRANSIENT is 0 and PERSISTENT is 1, so the default is TRANSIENT.
 */
namespace Dralevik.PortableServer {
	public enum LifespanPolicyValue {
		TRANSIENT,
		PERSISTENT,
	}
}
