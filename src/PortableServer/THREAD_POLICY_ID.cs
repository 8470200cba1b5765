/*
 * Exposes THREAD_POLICY_ID as a uint, one below LIFESPAN_POLICY_ID (17).
 */
using System.Runtime.CompilerServices;
using Dralevik.CORBA;

namespace Dralevik.PortableServer {
	public struct THREAD_POLICY_ID : Dralevik.CORBA.portable.IDLEntity {
		public const uint value = 16;
	}
}
