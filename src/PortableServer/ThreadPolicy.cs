namespace Dralevik.PortableServer {

/** IDL signature interface ThreadPolicy */
public interface ThreadPolicy : ThreadPolicyOperations, Dralevik.CORBA.Policy
{
} // End of interface ThreadPolicy

}
