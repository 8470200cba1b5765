/*
 * Exposes ID_ASSIGNMENT_POLICY_ID as a uint, between ID_UNIQUENESS_POLICY_ID (18) and
 * IMPLICIT_ACTIVATION_POLICY_ID (20).
 */
using System.Runtime.CompilerServices;
using Dralevik.CORBA;

namespace Dralevik.PortableServer {
	public struct ID_ASSIGNMENT_POLICY_ID : Dralevik.CORBA.portable.IDLEntity {
		public const uint value = 19;
	}
}
