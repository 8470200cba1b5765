/*
 * Exposes TAG_ALTERNATIVE_IIOP_ADDRESS as a uint; ChainBypassInfo also equals 3.
 */
using System.Runtime.CompilerServices;
using Dralevik.CORBA;

namespace Dralevik.IOP {
	public struct TAG_ALTERNATIVE_IIOP_ADDRESS : Dralevik.CORBA.portable.IDLEntity {
		public const uint value = 3;
	}
}
