using Dralevik.CORBA;
namespace Dralevik.CSI
{
	public partial class AuthorizationElementHelper
	{
		/// <summary>
		/// Builds the struct TypeCode while holding a lock on the helper type, so concurrent first
		/// calls run one at a time.
		/// </summary>
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(AuthorizationElementHelper))
			{
				// _active marks a build in progress. A lock is reentrant for the same thread, so
				// if a member type leads back here, a recursive TypeCode naming _id is returned
				// instead of recursing without end.
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_struct_tc(id(), "AuthorizationElement", new StructMember[] {
					new StructMember("the_type", AuthorizationElementTypeHelper.type(), null),
					new StructMember("the_element", AuthorizationElementContentsHelper.type(), null) });
				// Cleared so that later calls build a full TypeCode again.
				_active = false;
			}
			return _tc;
		}
	}

	public partial class CompleteEstablishContextHelper
	{
		/// <summary>
		/// Same guarded pattern as AuthorizationElementHelper. The members are a ContextId, a
		/// boolean and a GSSToken.
		/// </summary>
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(CompleteEstablishContextHelper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_struct_tc(id(), "CompleteEstablishContext", new StructMember[] {
					new StructMember("client_context_id", ContextIdHelper.type(), null),
					new StructMember("context_stateful", _orb.get_primitive_tc(TCKind.tk_boolean), null),
					new StructMember("final_context_token", GSSTokenHelper.type(), null) });
				_active = false;
			}
			return _tc;
		}
	}

	public partial class ContextErrorHelper
	{
		/// <summary>
		/// Same guarded pattern. major_status and minor_status are signed longs.
		/// </summary>
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(ContextErrorHelper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_struct_tc(id(), "ContextError", new StructMember[] {
					new StructMember("client_context_id", ContextIdHelper.type(), null),
					new StructMember("major_status", _orb.get_primitive_tc(TCKind.tk_long), null),
					new StructMember("minor_status", _orb.get_primitive_tc(TCKind.tk_long), null),
					new StructMember("error_token", GSSTokenHelper.type(), null) });
				_active = false;
			}
			return _tc;
		}
	}

	public partial class EstablishContextHelper
	{
		/// <summary>
		/// Same guarded pattern. The nested helpers' type() calls run while _active is set.
		/// </summary>
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(EstablishContextHelper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_struct_tc(id(), "EstablishContext", new StructMember[] {
					new StructMember("client_context_id", ContextIdHelper.type(), null),
					new StructMember("authorization_token", AuthorizationTokenHelper.type(), null),
					new StructMember("identity_token", IdentityTokenHelper.type(), null),
					new StructMember("client_authentication_token", GSSTokenHelper.type(), null) });
				_active = false;
			}
			return _tc;
		}
	}

	public partial class IdentityTokenHelper
	{
		/// <summary>
		/// Union over IdentityTokenType, an unsigned long. Each label Any carries the discriminator
		/// value that selects its member.
		/// </summary>
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(IdentityTokenHelper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				UnionMember[] _members = new UnionMember[6];
				Any _label0 = _orb.create_any();
				_label0.insert_ulong(ITTAbsent.value);
				_members[0] = new UnionMember("absent", _label0, _orb.get_primitive_tc(TCKind.tk_boolean), null);
				Any _label1 = _orb.create_any();
				_label1.insert_ulong(ITTAnonymous.value);
				_members[1] = new UnionMember("anonymous", _label1, _orb.get_primitive_tc(TCKind.tk_boolean), null);
				Any _label2 = _orb.create_any();
				_label2.insert_ulong(ITTPrincipalName.value);
				_members[2] = new UnionMember("principal_name", _label2, GSS_NT_ExportedNameHelper.type(), null);
				Any _label3 = _orb.create_any();
				_label3.insert_ulong(ITTX509CertChain.value);
				_members[3] = new UnionMember("certificate_chain", _label3, X509CertificateChainHelper.type(), null);
				Any _label4 = _orb.create_any();
				_label4.insert_ulong(ITTDistinguishedName.value);
				_members[4] = new UnionMember("dn", _label4, X501DistinguishedNameHelper.type(), null);
				Any _label5 = _orb.create_any();
				_label5.insert_octet(0);
				_members[5] = new UnionMember("id", _label5, IdentityExtensionHelper.type(), null);
				_tc = _orb.create_union_tc(id(), "IdentityToken", IdentityTokenTypeHelper.type(), _members);
				_active = false;
			}
			return _tc;
		}
	}

	public partial class MessageInContextHelper
	{
		/// <summary>
		/// Same guarded pattern, with a ContextId and a boolean.
		/// </summary>
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(MessageInContextHelper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				_tc = _orb.create_struct_tc(id(), "MessageInContext", new StructMember[] {
					new StructMember("client_context_id", ContextIdHelper.type(), null),
					new StructMember("discard_context", _orb.get_primitive_tc(TCKind.tk_boolean), null) });
				_active = false;
			}
			return _tc;
		}
	}

	public partial class SASContextBodyHelper
	{
		public static TypeCode create_type()
		{
			ORB _orb = Dralevik.CORBA._ORB.ORB();
			TypeCode _tc;
			lock(typeof(SASContextBodyHelper))
			{
				if (_active) return _orb.create_recursive_tc(_id);
				_active = true;
				// Union over MsgType, a short. Labels are inserted as shorts to match the
				// discriminator type.
				UnionMember[] _members = new UnionMember[4];
				Any _label0 = _orb.create_any();
				_label0.insert_short(MTEstablishContext.value);
				_members[0] = new UnionMember("establish_msg", _label0, EstablishContextHelper.type(), null);
				Any _label1 = _orb.create_any();
				_label1.insert_short(MTCompleteEstablishContext.value);
				_members[1] = new UnionMember("complete_msg", _label1, CompleteEstablishContextHelper.type(), null);
				Any _label2 = _orb.create_any();
				_label2.insert_short(MTContextError.value);
				_members[2] = new UnionMember("error_msg", _label2, ContextErrorHelper.type(), null);
				Any _label3 = _orb.create_any();
				_label3.insert_short(MTMessageInContext.value);
				_members[3] = new UnionMember("in_context_msg", _label3, MessageInContextHelper.type(), null);
				_tc = _orb.create_union_tc(id(), "SASContextBody", MsgTypeHelper.type(), _members);
				_active = false;
			}
			return _tc;
		}
	}
}
