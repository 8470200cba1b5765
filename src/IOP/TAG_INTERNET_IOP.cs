/*
 * Exposes TAG_INTERNET_IOP as a uint; TAG_ORB_TYPE and TransactionService also equal 0.
 */
using System.Runtime.CompilerServices;
using Dralevik.CORBA;

namespace Dralevik.IOP {
	public struct TAG_INTERNET_IOP : Dralevik.CORBA.portable.IDLEntity {
		public const uint value = 0;
	}
}
