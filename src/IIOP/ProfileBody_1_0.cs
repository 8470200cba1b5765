/*
 * Holds a profile's version, host, port and object key as public fields of a value type. The
 * constructor assigns each argument unchanged and keeps the key array reference.
 */
using System;
using Dralevik.CORBA.portable;
namespace Dralevik.IIOP
{
  public struct ProfileBody_1_0 : Dralevik.CORBA.portable.IDLEntity 
  {
    public Version iiop_version;
    public String host;
    public ushort port;
    public byte[] object_key;
    public ProfileBody_1_0(Version iiop_version, String host, ushort port, byte[] object_key)
    {
      this.iiop_version = iiop_version;
      this.host = host;
      this.port = port;
      this.object_key = object_key;
    }
  };
}
