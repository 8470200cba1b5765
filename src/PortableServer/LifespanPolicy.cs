namespace Dralevik.PortableServer {

/** IDL signature interface LifespanPolicy */
public interface LifespanPolicy : LifespanPolicyOperations, Dralevik.CORBA.Policy
{
} // End of interface LifespanPolicy

}
