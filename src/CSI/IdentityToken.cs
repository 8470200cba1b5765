/*
 * Represents a union whose active member is chosen by an unsigned discriminator. Each setter marks
 * the token initialized, sets the discriminator to its member's label and stores the value. Each
 * getter throws BAD_OPERATION when nothing has been set or when the discriminator names a
 * different member. Setting a new member leaves earlier backing fields in place, but they can no
 * longer be read because getters check the discriminator first.
 */
using Dralevik.CORBA.portable;

namespace Dralevik.CSI {
public class IdentityToken : Dralevik.CORBA.portable.IDLEntity
{
	private uint _discriminator;
	private bool m_absent;
	private bool m_anonymous;
	private byte[] m_principal_name;
	private byte[] m_certificate_chain;
	private byte[] m_dn;
	private byte[] m_id;
	/// <summary>
	/// Stays true until a setter runs, so a newly constructed token rejects every read, including
	/// discriminator.
	/// </summary>
	private bool _uninitialized = true;

	public IdentityToken()
	{
	}

	public uint discriminator
	{
		get
		{
			if (_uninitialized) throw new Dralevik.CORBA.BAD_OPERATION();
			return _discriminator;
		}
	}

	public bool absent
	{
		get
		{
			if (_uninitialized) throw new Dralevik.CORBA.BAD_OPERATION();
			if (_discriminator != ITTAbsent.value) throw new Dralevik.CORBA.BAD_OPERATION();
			return m_absent;
		}
		set
		{
			_uninitialized = false;
			_discriminator = ITTAbsent.value;
			m_absent = value;
		}
	}

	public bool anonymous
	{
		get
		{
			if (_uninitialized) throw new Dralevik.CORBA.BAD_OPERATION();
			if (_discriminator != ITTAnonymous.value) throw new Dralevik.CORBA.BAD_OPERATION();
			return m_anonymous;
		}
		set
		{
			_uninitialized = false;
			_discriminator = ITTAnonymous.value;
			m_anonymous = value;
		}
	}

	public byte[] principal_name
	{
		get
		{
			if (_uninitialized) throw new Dralevik.CORBA.BAD_OPERATION();
			if (_discriminator != ITTPrincipalName.value) throw new Dralevik.CORBA.BAD_OPERATION();
			return m_principal_name;
		}
		set
		{
			_uninitialized = false;
			_discriminator = ITTPrincipalName.value;
			m_principal_name = value;
		}
	}

	public byte[] certificate_chain
	{
		get
		{
			if (_uninitialized) throw new Dralevik.CORBA.BAD_OPERATION();
			if (_discriminator != ITTX509CertChain.value) throw new Dralevik.CORBA.BAD_OPERATION();
			return m_certificate_chain;
		}
		set
		{
			_uninitialized = false;
			_discriminator = ITTX509CertChain.value;
			m_certificate_chain = value;
		}
	}

	public byte[] dn
	{
		get
		{
			if (_uninitialized) throw new Dralevik.CORBA.BAD_OPERATION();
			if (_discriminator != ITTDistinguishedName.value) throw new Dralevik.CORBA.BAD_OPERATION();
			return m_dn;
		}
		set
		{
			_uninitialized = false;
			_discriminator = ITTDistinguishedName.value;
			m_dn = value;
		}
	}

	public byte[] id
	{
		get
		{
			if (_uninitialized) throw new Dralevik.CORBA.BAD_OPERATION();
			// This member uses the literal 3u as its label in both the getter check and the
			// setter, not a named constant.
			if (_discriminator != 3u) throw new Dralevik.CORBA.BAD_OPERATION();
			return m_id;
		}
		set
		{
			_uninitialized = false;
			_discriminator = 3u;
			m_id = value;
		}
	}
}
}
