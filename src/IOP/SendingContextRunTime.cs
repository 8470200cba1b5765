/*
 * Exposes SendingContextRunTime as a uint constant inside an IDLEntity struct.
 */
using System.Runtime.CompilerServices;
using Dralevik.CORBA;

namespace Dralevik.IOP {
	public struct SendingContextRunTime : Dralevik.CORBA.portable.IDLEntity {
		public const uint value = 6;
	}
}
