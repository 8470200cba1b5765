/*
 * Adds a read-only LifespanPolicyValue to the base policy operations.
 */
using Dralevik.CORBA;

namespace Dralevik.PortableServer {
	public interface LifespanPolicyOperations : Dralevik.CORBA.PolicyOperations {
		LifespanPolicyValue value { get; }
	}
}
