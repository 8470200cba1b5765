namespace Dralevik.PortableServer {

/** IDL signature interface ServantRetentionPolicy */
public interface ServantRetentionPolicy : ServantRetentionPolicyOperations, Dralevik.CORBA.Policy
{
} // End of interface ServantRetentionPolicy

}
