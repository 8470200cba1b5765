/*
 * Exposes TAG_ORB_TYPE as a uint; TAG_INTERNET_IOP and TransactionService also equal 0.
 */
using System.Runtime.CompilerServices;
using Dralevik.CORBA;

namespace Dralevik.IOP {
	public struct TAG_ORB_TYPE : Dralevik.CORBA.portable.IDLEntity {
		public const uint value = 0;
	}
}
