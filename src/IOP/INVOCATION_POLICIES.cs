/*
 * Exposes INVOCATION_POLICIES as a uint constant inside an IDLEntity struct.
 */
using System.Runtime.CompilerServices;
using Dralevik.CORBA;

namespace Dralevik.IOP {
	public struct INVOCATION_POLICIES : Dralevik.CORBA.portable.IDLEntity {
		public const uint value = 7;
	}
}
