/*
 * Adds a read-only IdUniquenessPolicyValue to the base policy operations.
 */
using Dralevik.CORBA;

namespace Dralevik.PortableServer {
	public interface IdUniquenessPolicyOperations : Dralevik.CORBA.PolicyOperations {
		IdUniquenessPolicyValue value { get; }
	}
}
