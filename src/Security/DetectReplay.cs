/*
 * DetectReplay is bit 8, between Confidentiality (4) and DetectMisordering (16).
 */
using System.Runtime.CompilerServices;
using Dralevik.CORBA;

namespace Dralevik.Security {
	public struct DetectReplay : Dralevik.CORBA.portable.IDLEntity {
		public const ushort value = 8;
	}
}
