/*
 * RETAIN is 0 and NON_RETAIN is 1, so the default is RETAIN.
 */
namespace Dralevik.PortableServer {
	public enum ServantRetentionPolicyValue {
		RETAIN,
		NON_RETAIN,
	}
}
