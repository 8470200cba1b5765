/*
 * Holds one host name and port pair as a value type with public fields.
 */
using System;
using Dralevik.CORBA.portable;
namespace Dralevik.IIOP
{
  public struct ListenPoint : Dralevik.CORBA.portable.IDLEntity 
  {
    public String host;
    public ushort port;
    public ListenPoint(String host, ushort port)
    {
      this.host = host;
      this.port = port;
    }
  };
}
