/*
 * Marshals a TargetAddress union, which names a request target in one of three forms chosen by a
 * short discriminator. write sends the discriminator through AddressingDispositionHelper, then
 * only the member that matches it: a length-prefixed object key, a tagged profile, or IOR
 * addressing info. read branches on the discriminator it reads first and fills only the matching
 * field.
 */
using System;
using Dralevik.CORBA;
using Dralevik.IOP;
namespace Dralevik.GIOP
{
 public partial class TargetAddressHelper
 {
 private static bool _active=false;
 /**
  * Internal type id declaration
  */
 private static String _id = "IDL:omg.org/GIOP/TargetAddress:1.0";

 private static TypeCode _typeCode = null;

 /**
  * Return the Dralevik.GIOP.TargetAddress repository id
  */
 public static String id()
 {
  return _id;
 }
 public static TypeCode type()
 {
  if (_typeCode == null) {
   _typeCode = create_type();
  }
  return _typeCode;
 }
 /**
  * Insert Dralevik.GIOP.TargetAddress into an Any
  */
 public static void insert(Any a, TargetAddress s)
 {
  a.type(type());
  write(a.create_output_stream(), s);
 }
 /**
  * Extract Dralevik.GIOP.TargetAddress from an Any
  */
 public static TargetAddress extract(Any a) {
  return read(a.create_input_stream());
 }

 /**
  * Write Dralevik.GIOP.TargetAddress to an output stream
  */
 public static void write(CORBA.portable.OutputStream outpStream, TargetAddress s) {
  if (s == null) {
  throw new Dralevik.CORBA.BAD_PARAM();
  }
  AddressingDispositionHelper.write(outpStream, s.discriminator);
  // A discriminator that matches none of the three cases writes only the short, with no body after
  // it.
  switch (s.discriminator) {
   case KeyAddr.value:
    if (s.object_key == null) {
     outpStream.write_long(0);
    } else {
     outpStream.write_long(s.object_key.Length);
    for (int _i = 0; _i < s.object_key.Length; _i++) {
     outpStream.write_octet(s.object_key[_i]);
    }
    }
   break;
   case ProfileAddr.value:
    TaggedProfileHelper.write(outpStream, s.profile);
   break;
   case ReferenceAddr.value:
    IORAddressingInfoHelper.write(outpStream, s.ior);
   break;
  }
 }
 /**
  * Read Dralevik.GIOP.TargetAddress from an input stream
  */
 public static TargetAddress read(CORBA.portable.InputStream inpStream)
 {
  TargetAddress _s = new TargetAddress();
  Int32 _len = 0;
  switch (AddressingDispositionHelper.read(inpStream)) {
   case KeyAddr.value:
    _len = inpStream.read_long();
    if (_len < 0) {
    throw new Dralevik.CORBA.BAD_PARAM();
    }
    // As in the other key readers, length 0 gives a null key and a negative length throws
    // BAD_PARAM.
    if (_len == 0) {
    _s.object_key = null;
    } else {
    System.IO.MemoryStream _buf = new System.IO.MemoryStream();
    for (int _i = 0; _i < _len; _i++) {
     _buf.WriteByte(inpStream.read_octet());
    }
    _s.object_key = _buf.ToArray();
    }
   break;
   case ProfileAddr.value:
    _s.profile = TaggedProfileHelper.read(inpStream);
   break;
   case ReferenceAddr.value:
    _s.ior = IORAddressingInfoHelper.read(inpStream);
   break;
   default:
    // An unrecognised discriminator reads no further bytes and hands the union to _default().
    _s._default();
   break;
  }
  return _s;
 }
 }
}
