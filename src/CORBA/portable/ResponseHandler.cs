/*
 * Declares factories for normal, exception and location-forward reply streams.
 */
namespace Dralevik.CORBA.portable {


/** public interface ResponseHandler ... */
public interface ResponseHandler
{
	OutputStream createReply();
	OutputStream createExceptionReply();
	OutputStream createLocationForwardReply();
}
}
