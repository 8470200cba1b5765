/*
 * Exposes TAG_JAVA_CODEBASE as a uint const that is compiled into each caller.
 */
using System.Runtime.CompilerServices;
using Dralevik.CORBA;

namespace Dralevik.IOP {
	public struct TAG_JAVA_CODEBASE : Dralevik.CORBA.portable.IDLEntity {
		public const uint value = 25;
	}
}
