/*
 * Holds a major and minor version number as two bytes in a value type.
 */
using System;
using Dralevik.CORBA.portable;
namespace Dralevik.IIOP
{
  public struct Version : Dralevik.CORBA.portable.IDLEntity 
  {
    public byte major;
    public byte minor;
    public Version(byte major, byte minor)
    {
      this.major = major;
      this.minor = minor;
    }
  };
}
