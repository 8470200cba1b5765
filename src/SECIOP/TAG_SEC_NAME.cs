/*
 * Exposes TAG_SEC_NAME as a uint; IOP's ExceptionDetailMessage also equals 14.
 */
using System.Runtime.CompilerServices;
using Dralevik.CORBA;

namespace Dralevik.SECIOP {
	public struct TAG_SEC_NAME : Dralevik.CORBA.portable.IDLEntity {
		public const uint value = 14;
	}
}
