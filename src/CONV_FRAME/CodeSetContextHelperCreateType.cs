using Dralevik.CORBA;
namespace Dralevik.CONV_FRAME
{
	public partial class CodeSetContextHelper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(CodeSetContextHelper))
			{
				// Re-entry while building yields a recursive reference to this id rather than
				// endless recursion.
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_struct_tc(id(), "CodeSetContext", new StructMember[] {
					new StructMember("char_data", CodeSetIdHelper.type(), null),
					new StructMember("wchar_data", CodeSetIdHelper.type(), null) });
				_active = false;
			}
			return _tc;
		}
	}
}
