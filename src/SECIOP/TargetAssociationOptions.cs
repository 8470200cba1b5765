/*
 * IDLEntity struct pairing two ushort option sets, one that the target supports and one that it
 * requires; the constructor sets both.
 */
using Dralevik.CORBA.portable;
using Dralevik.CORBA;
using _ORB = Dralevik.CORBA.ORB;

namespace Dralevik.SECIOP
{
	public struct TargetAssociationOptions : IDLEntity
	{
		public ushort target_supports;
		public ushort target_requires;

		public TargetAssociationOptions( ushort target_supports, ushort target_requires )
		{
			this.target_supports = target_supports;
			this.target_requires = target_requires;
		}
	}
}
