namespace Dralevik.PortableServer {

/** IDL signature interface ImplicitActivationPolicy */
public interface ImplicitActivationPolicy : ImplicitActivationPolicyOperations, Dralevik.CORBA.Policy
{
} // End of interface ImplicitActivationPolicy

}
