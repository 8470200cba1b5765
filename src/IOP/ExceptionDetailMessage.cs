/*
 * Exposes ExceptionDetailMessage as a uint const that is compiled into every caller.
 */
using System.Runtime.CompilerServices;
using Dralevik.CORBA;

namespace Dralevik.IOP {
	public struct ExceptionDetailMessage : Dralevik.CORBA.portable.IDLEntity {
		public const uint value = 14;
	}
}
