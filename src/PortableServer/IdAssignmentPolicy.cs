namespace Dralevik.PortableServer {

/** IDL signature interface IdAssignmentPolicy */
public interface IdAssignmentPolicy : IdAssignmentPolicyOperations, Dralevik.CORBA.Policy
{
} // End of interface IdAssignmentPolicy

}
