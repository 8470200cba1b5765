namespace Dralevik.PortableServer {

/** IDL signature interface RequestProcessingPolicy */
public interface RequestProcessingPolicy : RequestProcessingPolicyOperations, Dralevik.CORBA.Policy
{
} // End of interface RequestProcessingPolicy

}
