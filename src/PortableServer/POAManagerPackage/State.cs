/*
 * HOLDING is 0, so a defaulted State reads as HOLDING.
 */
namespace Dralevik.PortableServer.POAManagerPackage {
	public enum State {
		HOLDING,
		ACTIVE,
		DISCARDING,
		INACTIVE,
	}
}
