using Dralevik.CORBA;
namespace Dralevik.CosNaming.NamingContextPackage
{
	public partial class CannotProceedHelper
	{
		/// <summary>
		/// Member TypeCodes come from NamingContextHelper and NameHelper. A re-entrant call for
		/// this type while it is being built returns a recursive TypeCode for _id.
		/// </summary>
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(CannotProceedHelper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				// The member order, cxt then rest_of_name, fixes the field order of the exception
				// TypeCode.
				_tc = _orb.create_exception_tc(id(), "CannotProceed", new StructMember[] {
					new StructMember("cxt", NamingContextHelper.type(), null),
					new StructMember("rest_of_name", NameHelper.type(), null) });
				_active = false;
			}
			return _tc;
		}
	}

	public partial class NotFoundHelper
	{
		/// <summary>
		/// Same re-entrancy guard as CannotProceed. The members are the reason, then the remaining
		/// name.
		/// </summary>
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(NotFoundHelper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_exception_tc(id(), "NotFound", new StructMember[] {
					new StructMember("why", NotFoundReasonHelper.type(), null),
					new StructMember("rest_of_name", NameHelper.type(), null) });
				_active = false;
			}
			return _tc;
		}
	}
}
