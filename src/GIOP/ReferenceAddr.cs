/*
 * Exposes ReferenceAddr as a short constant, one above ProfileAddr's value.
 */
using System.Runtime.CompilerServices;
using Dralevik.CORBA;

namespace Dralevik.GIOP {
	public struct ReferenceAddr : Dralevik.CORBA.portable.IDLEntity {
		public const short value = 2;
	}
}
