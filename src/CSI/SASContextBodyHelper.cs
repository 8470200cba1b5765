/*
 * Marshals the SASContextBody union: a MsgType discriminator followed by one of four message
 * structures, each handled by its own helper. read reads the discriminator and decodes only the
 * matching message, leaving the others unset. Unlisted discriminators carry no body in either
 * direction, so write and read stay in step for them too.
 */
using Dralevik.CORBA;
using Dralevik.CORBA.portable;
using System;

namespace Dralevik.CSI
{

public partial class SASContextBodyHelper
{

	public static string id()
	{
		return _id;
	}


	public static TypeCode type()
	{
		if (_typeCode == null)
		{
			_typeCode = create_type();
		}

		return _typeCode;
	}


	public static void insert(Any a, SASContextBody s)
	{
		a.type(type());
		write(a.create_output_stream(), s);
	}


	public static SASContextBody extract(Any a)
	{
		return read(a.create_input_stream());
	}

	public static void write(OutputStream outpStream, SASContextBody s)
	{
		// A null body raises BAD_PARAM before anything is written.
		if (s == null)
		{
			throw new BAD_PARAM();
		}

		Dralevik.CSI.MsgTypeHelper.write(outpStream, s.discriminator);
		switch (s.discriminator)
		{
			case MTEstablishContext.value:
			{
				Dralevik.CSI.EstablishContextHelper.write(outpStream, s.establish_msg);
				break;
			}

			case MTCompleteEstablishContext.value:
			{
				Dralevik.CSI.CompleteEstablishContextHelper.write(outpStream, s.complete_msg);
				break;
			}

			case MTContextError.value:
			{
				Dralevik.CSI.ContextErrorHelper.write(outpStream, s.error_msg);
				break;
			}

			case MTMessageInContext.value:
			{
				Dralevik.CSI.MessageInContextHelper.write(outpStream, s.in_context_msg);
				break;
			}

			// For an unlisted discriminator only the discriminator itself is written, and nothing
			// follows it.
			default:
			{
				break;
			}

		}
	}

	public static SASContextBody read(InputStream inpStream)
	{
		SASContextBody sResult = new SASContextBody();
		// The discriminator read here is used only to choose a branch; this method does not assign
		// it to sResult.
		switch (Dralevik.CSI.MsgTypeHelper.read(inpStream))
		{
			case MTEstablishContext.value:
			{
				sResult.establish_msg = Dralevik.CSI.EstablishContextHelper.read(inpStream);
				break;
			}

			case MTCompleteEstablishContext.value:
			{
				sResult.complete_msg = Dralevik.CSI.CompleteEstablishContextHelper.read(inpStream);
				break;
			}

			case MTContextError.value:
			{
				sResult.error_msg = Dralevik.CSI.ContextErrorHelper.read(inpStream);
				break;
			}

			case MTMessageInContext.value:
			{
				sResult.in_context_msg = Dralevik.CSI.MessageInContextHelper.read(inpStream);
				break;
			}

			// An unlisted discriminator consumes no further bytes and calls _default on the
			// result.
			default:
			{
				sResult._default();
				break;
			}

		}

		return sResult;
	}

	private static string _id = "IDL:omg.org/CSI/SASContextBody:1.0";

	private static TypeCode _typeCode = null;
	private static bool _active = false;
}
}
