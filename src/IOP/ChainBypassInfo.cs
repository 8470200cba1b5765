/*
 * Exposes ChainBypassInfo as a uint constant; TAG_ALTERNATIVE_IIOP_ADDRESS also equals 3.
 */
using System.Runtime.CompilerServices;
using Dralevik.CORBA;

namespace Dralevik.IOP {
	public struct ChainBypassInfo : Dralevik.CORBA.portable.IDLEntity {
		public const uint value = 3;
	}
}
