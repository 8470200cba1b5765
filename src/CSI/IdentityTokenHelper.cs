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
		if (s == null)
		{
			throw new BAD_PARAM();
		}

		Dralevik.CSI.IdentityTokenTypeHelper.write(outpStream, s.discriminator);
		switch (s.discriminator)
		{
			case 0:
			{
				outpStream.write_boolean(s.absent);
				break;
			}

			case 1:
			{
				outpStream.write_boolean(s.anonymous);
				break;
			}

			case 2:
			{
				Dralevik.CSI.GSS_NT_ExportedNameHelper.write(outpStream, s.principal_name);
				break;
			}

			case 4:
			{
				Dralevik.CSI.X509CertificateChainHelper.write(outpStream, s.certificate_chain);
				break;
			}

			case 8:
			{
				Dralevik.CSI.X501DistinguishedNameHelper.write(outpStream, s.dn);
				break;
			}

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
		switch (Dralevik.CSI.IdentityTokenTypeHelper.read(inpStream))
		{
			case 0:
			{
				sResult.absent = inpStream.read_boolean();
				break;
			}

			case 1:
			{
				sResult.anonymous = inpStream.read_boolean();
				break;
			}

			case 2:
			{
				sResult.principal_name = Dralevik.CSI.GSS_NT_ExportedNameHelper.read(inpStream);
				break;
			}

			case 4:
			{
				sResult.certificate_chain = Dralevik.CSI.X509CertificateChainHelper.read(inpStream);
				break;
			}

			case 8:
			{
				sResult.dn = Dralevik.CSI.X501DistinguishedNameHelper.read(inpStream);
				break;
			}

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
