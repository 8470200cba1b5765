/*
 * Marshals the IdentityToken union: the discriminator is written first as an IdentityTokenType,
 * then exactly one branch chosen by it. read reads the discriminator, switches on it and fills
 * only the matching field of a new IdentityToken. write and read list the same cases, so every
 * encoded branch decodes into the same field it came from.
 */
using Dralevik.CORBA;
using Dralevik.CORBA.portable;
using System;

namespace Dralevik.CSI
{

public partial class IdentityTokenHelper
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


	public static void insert(Any a, IdentityToken s)
	{
		a.type(type());
		write(a.create_output_stream(), s);
	}


	public static IdentityToken extract(Any a)
	{
		return read(a.create_input_stream());
	}

	public static void write(OutputStream outpStream, IdentityToken s)
	{
		// A null token raises BAD_PARAM before the discriminator is written.
		if (s == null)
		{
			throw new BAD_PARAM();
		}

		Dralevik.CSI.IdentityTokenTypeHelper.write(outpStream, s.discriminator);
		switch (s.discriminator)
		{
			// The absent and anonymous branches each carry a single boolean.
			case ITTAbsent.value:
			{
				outpStream.write_boolean(s.absent);
				break;
			}

			case ITTAnonymous.value:
			{
				outpStream.write_boolean(s.anonymous);
				break;
			}

			case ITTPrincipalName.value:
			{
				Dralevik.CSI.GSS_NT_ExportedNameHelper.write(outpStream, s.principal_name);
				break;
			}

			case ITTX509CertChain.value:
			{
				Dralevik.CSI.X509CertificateChainHelper.write(outpStream, s.certificate_chain);
				break;
			}

			case ITTDistinguishedName.value:
			{
				Dralevik.CSI.X501DistinguishedNameHelper.write(outpStream, s.dn);
				break;
			}

			// Any discriminator other than the five named kinds carries its payload as an
			// IdentityExtension octet sequence taken from s.id.
			default:
			{
				Dralevik.CSI.IdentityExtensionHelper.write(outpStream, s.id);
				break;
			}

		}
	}

	public static IdentityToken read(InputStream inpStream)
	{
		IdentityToken sResult = new IdentityToken();
		// The value read here only selects the branch; this method does not assign
		// sResult.discriminator itself.
		switch (Dralevik.CSI.IdentityTokenTypeHelper.read(inpStream))
		{
			case ITTAbsent.value:
			{
				sResult.absent = inpStream.read_boolean();
				break;
			}

			case ITTAnonymous.value:
			{
				sResult.anonymous = inpStream.read_boolean();
				break;
			}

			case ITTPrincipalName.value:
			{
				sResult.principal_name = Dralevik.CSI.GSS_NT_ExportedNameHelper.read(inpStream);
				break;
			}

			case ITTX509CertChain.value:
			{
				sResult.certificate_chain = Dralevik.CSI.X509CertificateChainHelper.read(inpStream);
				break;
			}

			case ITTDistinguishedName.value:
			{
				sResult.dn = Dralevik.CSI.X501DistinguishedNameHelper.read(inpStream);
				break;
			}

			// Unlisted discriminator values are still decoded, with the payload read into id as
			// raw octets.
			default:
			{
				sResult.id = Dralevik.CSI.IdentityExtensionHelper.read(inpStream);
				break;
			}

		}

		return sResult;
	}

	private static string _id = "IDL:omg.org/CSI/IdentityToken:1.0";

	private static TypeCode _typeCode = null;
	private static bool _active = false;
}
}
