namespace Dralevik.PortableServer {

/** IDL signature interface IdUniquenessPolicy */
public interface IdUniquenessPolicy : IdUniquenessPolicyOperations, Dralevik.CORBA.Policy
{
} // End of interface IdUniquenessPolicy

}
