/*
 * Declares one method that renders a policy value as a string.
 */
namespace Dralevik.CORBA.Impl.PortableServer {
interface PolicyDbgHlp
{
	string valueToString();
}
}
