using Dralevik.CORBA;
namespace Dralevik.CSIIOP
{
	public partial class AS_ContextSecHelper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(AS_ContextSecHelper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_struct_tc(id(), "AS_ContextSec", new StructMember[] {
					new StructMember("target_supports", AssociationOptionsHelper.type(), null),
					new StructMember("target_requires", AssociationOptionsHelper.type(), null),
					new StructMember("client_authentication_mech", Dralevik.CSI.OIDHelper.type(), null),
					new StructMember("target_name", Dralevik.CSI.GSS_NT_ExportedNameHelper.type(), null) });
				_active = false;
			}
			return _tc;
		}
	}

	public partial class SAS_ContextSecHelper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(SAS_ContextSecHelper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_struct_tc(id(), "SAS_ContextSec", new StructMember[] {
					new StructMember("target_supports", AssociationOptionsHelper.type(), null),
					new StructMember("target_requires", AssociationOptionsHelper.type(), null),
					new StructMember("privilege_authorities", ServiceConfigurationListHelper.type(), null),
					new StructMember("supported_naming_mechanisms", Dralevik.CSI.OIDListHelper.type(), null),
					new StructMember("supported_identity_types", Dralevik.CSI.IdentityTokenTypeHelper.type(), null) });
				_active = false;
			}
			return _tc;
		}
	}

	public partial class ServiceConfigurationHelper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(ServiceConfigurationHelper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_struct_tc(id(), "ServiceConfiguration", new StructMember[] {
					new StructMember("syntax", ServiceConfigurationSyntaxHelper.type(), null),
					new StructMember("name", ServiceSpecificNameHelper.type(), null) });
				_active = false;
			}
			return _tc;
		}
	}
}
