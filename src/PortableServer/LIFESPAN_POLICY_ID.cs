/*
 * Exposes LIFESPAN_POLICY_ID as a uint, between THREAD_POLICY_ID (16) and ID_UNIQUENESS_POLICY_ID
 * (18).
 */
using System.Runtime.CompilerServices;
using Dralevik.CORBA;

namespace Dralevik.PortableServer {
	public struct LIFESPAN_POLICY_ID : Dralevik.CORBA.portable.IDLEntity {
		public const uint value = 17;
	}
}
