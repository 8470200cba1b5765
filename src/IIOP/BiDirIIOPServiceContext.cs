/*
 * Wraps an array of ListenPoint entries in a value type; the constructor stores the array
 * reference as given.
 */
using Dralevik.CORBA.portable;
namespace Dralevik.IIOP
{
  public struct BiDirIIOPServiceContext : Dralevik.CORBA.portable.IDLEntity 
  {
    public Dralevik.IIOP.ListenPoint[] listen_points;
    public BiDirIIOPServiceContext(Dralevik.IIOP.ListenPoint[] listen_points)
    {
      this.listen_points = listen_points;
    }
  };
}
