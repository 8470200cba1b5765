/*
 * Represents a union of four context message structs, selected by a short discriminator. Each
 * setter marks the body initialized, sets the discriminator to that message's constant and stores
 * a copy of the struct. Each getter throws BAD_OPERATION if nothing was set or if the
 * discriminator names another message. _default marks the body initialized with discriminator 2
 * and stores no message.
 */
using Dralevik.CORBA.portable;

namespace Dralevik.CSI {
public class SASContextBody : Dralevik.CORBA.portable.IDLEntity
{
	private short _discriminator;
	private EstablishContext m_establish_msg;
	private CompleteEstablishContext m_complete_msg;
	private ContextError m_error_msg;
	private MessageInContext m_in_context_msg;
	/// <summary>
	/// Until a setter or _default runs, even reading discriminator throws.
	/// </summary>
	private bool _uninitialized = true;

	public SASContextBody()
	{
	}

	public short discriminator
	{
		get
		{
			if (_uninitialized) throw new Dralevik.CORBA.BAD_OPERATION();
			return _discriminator;
		}
	}

	public EstablishContext establish_msg
	{
		get
		{
			if (_uninitialized) throw new Dralevik.CORBA.BAD_OPERATION();
			if (_discriminator != MTEstablishContext.value) throw new Dralevik.CORBA.BAD_OPERATION();
			return m_establish_msg;
		}
		set
		{
			_uninitialized = false;
			_discriminator = MTEstablishContext.value;
			m_establish_msg = value;
		}
	}

	public CompleteEstablishContext complete_msg
	{
		get
		{
			if (_uninitialized) throw new Dralevik.CORBA.BAD_OPERATION();
			if (_discriminator != MTCompleteEstablishContext.value) throw new Dralevik.CORBA.BAD_OPERATION();
			return m_complete_msg;
		}
		set
		{
			_uninitialized = false;
			_discriminator = MTCompleteEstablishContext.value;
			m_complete_msg = value;
		}
	}

	public ContextError error_msg
	{
		get
		{
			if (_uninitialized) throw new Dralevik.CORBA.BAD_OPERATION();
			if (_discriminator != MTContextError.value) throw new Dralevik.CORBA.BAD_OPERATION();
			return m_error_msg;
		}
		set
		{
			_uninitialized = false;
			_discriminator = MTContextError.value;
			m_error_msg = value;
		}
	}

	public MessageInContext in_context_msg
	{
		get
		{
			if (_uninitialized) throw new Dralevik.CORBA.BAD_OPERATION();
			if (_discriminator != MTMessageInContext.value) throw new Dralevik.CORBA.BAD_OPERATION();
			return m_in_context_msg;
		}
		set
		{
			_uninitialized = false;
			_discriminator = MTMessageInContext.value;
			m_in_context_msg = value;
		}
	}

	/// <summary>
	/// After this call discriminator returns 2. A message getter still throws unless its constant
	/// equals 2, and the stored message fields are left as they were.
	/// </summary>
	public void _default()
	{
		_discriminator = 2;
		_uninitialized = false;
	}
}
}
