/*
 * Exposes ChainBypassCheck as a uint constant; TAG_POLICIES also equals 2.
 */
using System.Runtime.CompilerServices;
using Dralevik.CORBA;

namespace Dralevik.IOP {
	public struct ChainBypassCheck : Dralevik.CORBA.portable.IDLEntity {
		public const uint value = 2;
	}
}
