/*
 * Exposes BI_DIR_IIOP as a uint const that callers compile in, so changing it means rebuilding
 * them.
 */
using System.Runtime.CompilerServices;
using Dralevik.CORBA;

namespace Dralevik.IOP {
	public struct BI_DIR_IIOP : Dralevik.CORBA.portable.IDLEntity {
		public const uint value = 5;
	}
}
