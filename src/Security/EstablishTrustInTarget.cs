/*
 * EstablishTrustInTarget is bit 32, one bit above DetectMisordering (16).
 */
using System.Runtime.CompilerServices;
using Dralevik.CORBA;

namespace Dralevik.Security {
	public struct EstablishTrustInTarget : Dralevik.CORBA.portable.IDLEntity {
		public const ushort value = 32;
	}
}
