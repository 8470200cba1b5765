/*
 * Exposes KeyAddr as a short constant; ProfileAddr and ReferenceAddr follow it.
 */
using System.Runtime.CompilerServices;
using Dralevik.CORBA;

namespace Dralevik.GIOP {
	public struct KeyAddr : Dralevik.CORBA.portable.IDLEntity {
		public const short value = 0;
	}
}
