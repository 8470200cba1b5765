using Dralevik.CORBA;
namespace Dralevik.SSLIOP
{
	public partial class SSLHelper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(SSLHelper))
			{
				// While this type is being built, a nested request for it gets a recursive type
				// code rather than recursing forever.
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_struct_tc(id(), "SSL", new StructMember[] {
					new StructMember("target_supports", Dralevik.Security.AssociationOptionsHelper.type(), null),
					new StructMember("target_requires", Dralevik.Security.AssociationOptionsHelper.type(), null),
					new StructMember("port", _orb.get_primitive_tc(TCKind.tk_ushort), null) });
				_active = false;
			}
			return _tc;
		}
	}
}
