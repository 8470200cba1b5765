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
			if (_discriminator != 0u) throw new Dralevik.CORBA.BAD_OPERATION();
			return m_absent;
		}
		set
		{
			_uninitialized = false;
			_discriminator = 0u;
			m_absent = value;
		}
	}

	public bool anonymous
	{
		get
		{
			if (_uninitialized) throw new Dralevik.CORBA.BAD_OPERATION();
			if (_discriminator != 1u) throw new Dralevik.CORBA.BAD_OPERATION();
			return m_anonymous;
		}
		set
		{
			_uninitialized = false;
			_discriminator = 1u;
			m_anonymous = value;
		}
	}

	public byte[] principal_name
	{
		get
		{
			if (_uninitialized) throw new Dralevik.CORBA.BAD_OPERATION();
			if (_discriminator != 2u) throw new Dralevik.CORBA.BAD_OPERATION();
			return m_principal_name;
		}
		set
		{
			_uninitialized = false;
			_discriminator = 2u;
			m_principal_name = value;
		}
	}

	public byte[] certificate_chain
	{
		get
		{
			if (_uninitialized) throw new Dralevik.CORBA.BAD_OPERATION();
			if (_discriminator != 4u) throw new Dralevik.CORBA.BAD_OPERATION();
			return m_certificate_chain;
		}
		set
		{
			_uninitialized = false;
			_discriminator = 4u;
			m_certificate_chain = value;
		}
	}

	public byte[] dn
	{
		get
		{
			if (_uninitialized) throw new Dralevik.CORBA.BAD_OPERATION();
			if (_discriminator != 8u) throw new Dralevik.CORBA.BAD_OPERATION();
			return m_dn;
		}
		set
		{
			_uninitialized = false;
			_discriminator = 8u;
			m_dn = value;
		}
	}

	public byte[] id
	{
		get
		{
			if (_uninitialized) throw new Dralevik.CORBA.BAD_OPERATION();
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
