/*
 * Exposes TAG_CODE_SETS as a uint; CodeSets and TAG_MULTIPLE_COMPONENTS also equal 1.
 */
using System.Runtime.CompilerServices;
using Dralevik.CORBA;

namespace Dralevik.IOP {
	public struct TAG_CODE_SETS : Dralevik.CORBA.portable.IDLEntity {
		public const uint value = 1;
	}
}
