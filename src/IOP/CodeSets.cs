/*
 * Exposes CodeSets as a uint; TAG_CODE_SETS and TAG_MULTIPLE_COMPONENTS also equal 1.
 */
using System.Runtime.CompilerServices;
using Dralevik.CORBA;

namespace Dralevik.IOP {
	public struct CodeSets : Dralevik.CORBA.portable.IDLEntity {
		public const uint value = 1;
	}
}
