/*
 * Exposes TAG_SSL_SEC_TRANS as a uint constant inside an IDLEntity struct.
 */
using System.Runtime.CompilerServices;
using Dralevik.CORBA;

namespace Dralevik.SSLIOP {
	public struct TAG_SSL_SEC_TRANS : Dralevik.CORBA.portable.IDLEntity {
		public const uint value = 20;

	}
}
