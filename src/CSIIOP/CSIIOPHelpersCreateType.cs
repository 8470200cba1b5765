using Dralevik.CORBA;
namespace Dralevik.CSIIOP
{
	public partial class CompoundSecMechHelper
	{
		/// <summary>
		/// Builds the struct TypeCode under a lock on the helper type. The lock is reentrant, so a
		/// nested call from the same thread during construction sees _active and gets a recursive
		/// TypeCode for _id instead of recursing without end. Other threads wait.
		/// </summary>
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(CompoundSecMechHelper))
			{
				// Returning here leaves _active set for the outer call, which clears it once the
				// struct is built.
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				// Member order must match the order that write and read use.
				_tc = _orb.create_struct_tc(id(), "CompoundSecMech", new StructMember[] {
					new StructMember("target_requires", AssociationOptionsHelper.type(), null),
					new StructMember("transport_mech", Dralevik.IOP.TaggedComponentHelper.type(), null),
					new StructMember("as_context_mech", AS_ContextSecHelper.type(), null),
					new StructMember("sas_context_mech", SAS_ContextSecHelper.type(), null) });
				_active = false;
			}
			return _tc;
		}
	}

	public partial class CompoundSecMechListHelper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(CompoundSecMechListHelper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				// Resolving mechanism_list through CompoundSecMechanismsHelper.type() may build
				// the CompoundSecMech TypeCode on this thread.
				_tc = _orb.create_struct_tc(id(), "CompoundSecMechList", new StructMember[] {
					new StructMember("stateful", _orb.get_primitive_tc(TCKind.tk_boolean), null),
					new StructMember("mechanism_list", CompoundSecMechanismsHelper.type(), null) });
				_active = false;
			}
			return _tc;
		}
	}

	public partial class TransportAddressHelper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(TransportAddressHelper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_struct_tc(id(), "TransportAddress", new StructMember[] {
					new StructMember("host_name", _orb.create_string_tc(0), null),
					new StructMember("port", _orb.get_primitive_tc(TCKind.tk_ushort), null) });
				_active = false;
			}
			return _tc;
		}
	}

	public partial class SECIOP_SEC_TRANSHelper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(SECIOP_SEC_TRANSHelper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				// Members appear in the order SECIOP_SEC_TRANSHelper.write uses. Changing one
				// without the other makes the TypeCode and the encoding disagree.
				_tc = _orb.create_struct_tc(id(), "SECIOP_SEC_TRANS", new StructMember[] {
					new StructMember("target_supports", AssociationOptionsHelper.type(), null),
					new StructMember("target_requires", AssociationOptionsHelper.type(), null),
					new StructMember("mech_oid", Dralevik.CSI.OIDHelper.type(), null),
					new StructMember("target_name", Dralevik.CSI.GSS_NT_ExportedNameHelper.type(), null),
					new StructMember("addresses", TransportAddressListHelper.type(), null) });
				_active = false;
			}
			return _tc;
		}
	}

	public partial class TLS_SEC_TRANSHelper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(TLS_SEC_TRANSHelper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_struct_tc(id(), "TLS_SEC_TRANS", new StructMember[] {
					new StructMember("target_supports", AssociationOptionsHelper.type(), null),
					new StructMember("target_requires", AssociationOptionsHelper.type(), null),
					new StructMember("addresses", TransportAddressListHelper.type(), null) });
				_active = false;
			}
			return _tc;
		}
	}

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
				// Member order must match the order in which this struct is marshalled.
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
