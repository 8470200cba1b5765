/*
 * Carries the same four fields as ProfileBody_1_0 plus an array of TaggedComponent values, in a
 * value type whose constructor assigns every argument directly without copying the arrays.
 */
using System;
using Dralevik.CORBA.portable;
namespace Dralevik.IIOP
{
  public struct ProfileBody_1_1 : Dralevik.CORBA.portable.IDLEntity 
  {
    public Version iiop_version;
    public String host;
    public ushort port;
    public byte[] object_key;
    public Dralevik.IOP.TaggedComponent[] components;
    public ProfileBody_1_1(Version iiop_version, String host, ushort port, byte[] object_key, Dralevik.IOP.TaggedComponent[] components)
    {
      this.iiop_version = iiop_version;
      this.host = host;
      this.port = port;
      this.object_key = object_key;
      this.components = components;
    }
  };
}
