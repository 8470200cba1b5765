/*
 * Exposes TAG_GENERIC_SEC_MECH as a uint const that is compiled into each caller.
 */
using System.Runtime.CompilerServices;
using Dralevik.CORBA;

namespace Dralevik.SECIOP {
	public struct TAG_GENERIC_SEC_MECH : Dralevik.CORBA.portable.IDLEntity {
		public const uint value = 22;
	}
}
