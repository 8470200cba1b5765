using Dralevik.CORBA;
namespace Dralevik.SECIOP
{
	public partial class TargetAssociationOptionsHelper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(TargetAssociationOptionsHelper))
			{
				// A nested request for this type while it is being built gets a recursive type
				// code, which avoids endless recursion.
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_struct_tc(id(), "TargetAssociationOptions", new StructMember[] {
					new StructMember("target_supports", Dralevik.Security.AssociationOptionsHelper.type(), null),
					new StructMember("target_requires", Dralevik.Security.AssociationOptionsHelper.type(), null) });
				_active = false;
			}
			return _tc;
		}
	}
}
