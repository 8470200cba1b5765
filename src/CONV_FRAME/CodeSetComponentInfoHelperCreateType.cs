using Dralevik.CORBA;
namespace Dralevik.CONV_FRAME
{
	public partial class CodeSetComponentInfoHelper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(CodeSetComponentInfoHelper))
			{
				// If this helper is re-entered on the same thread mid-build, it returns a
				// recursive type code for this id.
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_struct_tc(id(), "CodeSetComponentInfo", new StructMember[] {
					new StructMember("ForCharData", CodeSetComponentHelper.type(), null),
					new StructMember("ForWcharData", CodeSetComponentHelper.type(), null) });
				_active = false;
			}
			return _tc;
		}
	}
}
