/*
 * Exposes IMPLICIT_ACTIVATION_POLICY_ID as a uint, between 19 and SERVANT_RETENTION_POLICY_ID
 * (21).
 */
using System.Runtime.CompilerServices;
using Dralevik.CORBA;

namespace Dralevik.PortableServer {
	public struct IMPLICIT_ACTIVATION_POLICY_ID : Dralevik.CORBA.portable.IDLEntity {
		public const uint value = 20;
	}
}
