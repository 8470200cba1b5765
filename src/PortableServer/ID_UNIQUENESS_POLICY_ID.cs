/*
 * Exposes ID_UNIQUENESS_POLICY_ID as a uint, between LIFESPAN_POLICY_ID (17) and
 * ID_ASSIGNMENT_POLICY_ID (19).
 */
using System.Runtime.CompilerServices;
using Dralevik.CORBA;

namespace Dralevik.PortableServer {
	public struct ID_UNIQUENESS_POLICY_ID : Dralevik.CORBA.portable.IDLEntity {
		public const uint value = 18;
	}
}
