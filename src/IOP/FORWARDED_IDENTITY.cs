/*
 * Exposes FORWARDED_IDENTITY as a uint constant inside an IDLEntity struct.
 */
using System.Runtime.CompilerServices;
using Dralevik.CORBA;

namespace Dralevik.IOP {
	public struct FORWARDED_IDENTITY : Dralevik.CORBA.portable.IDLEntity {
		public const uint value = 8;
	}
}
