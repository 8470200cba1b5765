/*
 * Declares server dispatch: run a named operation and return its reply stream.
 */
namespace Dralevik.CORBA.portable {
/** public interface InvokeHandler ... */

public interface InvokeHandler
{
  OutputStream _invoke(string method, InputStream inStream,
                       ResponseHandler handler);
}
}
