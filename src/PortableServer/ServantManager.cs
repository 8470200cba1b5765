namespace Dralevik.PortableServer {

/** IDL signature interface ServantManager */
public interface ServantManager : Dralevik.CORBA.Object
{
} // End of interface ServantManager

}
