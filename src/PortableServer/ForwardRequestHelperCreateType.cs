using Dralevik.CORBA;
namespace Dralevik.PortableServer
{
	public partial class ForwardRequestHelper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(ForwardRequestHelper))
			{
				// A nested request for this type while it is being built gets a recursive type
				// code instead of looping.
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_exception_tc(id(), "ForwardRequest", new StructMember[] {
					new StructMember("forward_reference", _orb.create_interface_tc("IDL:omg.org/CORBA/Object:1.0", "Object"), null) });
				_active = false;
			}
			return _tc;
		}
	}
}
