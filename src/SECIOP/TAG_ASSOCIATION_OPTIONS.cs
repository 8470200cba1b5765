/*
 * Same name and value 13 as IOP's TAG_ASSOCIATION_OPTIONS, but a separate type.
 */
using System.Runtime.CompilerServices;
using Dralevik.CORBA;

namespace Dralevik.SECIOP {
	public struct TAG_ASSOCIATION_OPTIONS : Dralevik.CORBA.portable.IDLEntity {
		public const uint value = 13;
	}
}
