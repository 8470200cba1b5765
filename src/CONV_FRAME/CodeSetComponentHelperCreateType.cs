using Dralevik.CORBA;
namespace Dralevik.CONV_FRAME
{
	public partial class CodeSetComponentHelper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(CodeSetComponentHelper))
			{
				// If this is re-entered on the same thread while building, it returns a recursive
				// reference to this id instead of looping.
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_struct_tc(id(), "CodeSetComponent", new StructMember[] {
					new StructMember("native_code_set", CodeSetIdHelper.type(), null),
					new StructMember("conversion_code_sets", _orb.create_sequence_tc(0, CodeSetIdHelper.type()), null) });
				_active = false;
			}
			return _tc;
		}
	}
}
