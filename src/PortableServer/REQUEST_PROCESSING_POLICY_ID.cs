/*
 * Exposes REQUEST_PROCESSING_POLICY_ID as a uint, one above SERVANT_RETENTION_POLICY_ID (21).
 */
using System.Runtime.CompilerServices;
using Dralevik.CORBA;

namespace Dralevik.PortableServer {
	public struct REQUEST_PROCESSING_POLICY_ID : Dralevik.CORBA.portable.IDLEntity {
		public const uint value = 22;
	}
}
