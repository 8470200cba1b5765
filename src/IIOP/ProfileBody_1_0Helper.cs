/*
 * Marshals an IIOP 1.0 profile body. The version goes out as two octets through VersionHelper,
 * then the host string, the port as an unsigned short, and the object key as a length-prefixed
 * octet run. read consumes these in the same order into a new struct. insert and extract route
 * through the Any's streams using the lazily built TypeCode.
 */
using System;
using Dralevik.CORBA;
using Dralevik.IOP;
namespace Dralevik.IIOP
{
 public partial class ProfileBody_1_0Helper
 {
 private static bool _active=false;
 /**
  * Internal type id declaration
  */
 private static String _id = "IDL:omg.org/IIOP/ProfileBody_1_0:1.0";

 private static TypeCode _typeCode = null;

 /**
  * Return the Dralevik.IIOP.ProfileBody_1_0 repository id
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
  * Insert Dralevik.IIOP.ProfileBody_1_0 into an Any
  */
 public static void insert(Any a, ProfileBody_1_0 s)
 {
  a.type(type());
  write(a.create_output_stream(), s);
 }
 /**
  * Extract Dralevik.IIOP.ProfileBody_1_0 from an Any
  */
 public static ProfileBody_1_0 extract(Any a) {
  return read(a.create_input_stream());
 }

 /**
  * Write Dralevik.IIOP.ProfileBody_1_0 to an output stream
  */
 public static void write(CORBA.portable.OutputStream outpStream, ProfileBody_1_0 s) {
  if ((object)s == null) {
  throw new Dralevik.CORBA.BAD_PARAM();
  }
  VersionHelper.write(outpStream, s.iiop_version);
  outpStream.write_string(s.host); 
  outpStream.write_ushort( s.port);
    // A null key and an empty key both produce length 0. For a two-byte key the stream gets the
    // long 2, then those two octets.
    if (s.object_key == null) {
     outpStream.write_long(0);
    } else {
     outpStream.write_long(s.object_key.Length);
    for (int _i = 0; _i < s.object_key.Length; _i++) {
     outpStream.write_octet(s.object_key[_i]);
    }
    }
 }
 /**
  * Read Dralevik.IIOP.ProfileBody_1_0 from an input stream
  */
 public static ProfileBody_1_0 read(CORBA.portable.InputStream inpStream)
 {
  ProfileBody_1_0 _s = new ProfileBody_1_0();
  _s.iiop_version = VersionHelper.read(inpStream);
  _s.host = inpStream.read_string();
  _s.port = inpStream.read_ushort();
  // Length 0 reads back as a null key; a negative length raises BAD_PARAM.
  Int32 _len = inpStream.read_long();
    if (_len < 0) {
    throw new Dralevik.CORBA.BAD_PARAM();
    }
    if (_len == 0) {
    _s.object_key = null;
    } else {
    System.IO.MemoryStream _buf = new System.IO.MemoryStream();
    for (int _i = 0; _i < _len; _i++) {
     _buf.WriteByte(inpStream.read_octet());
    }
    _s.object_key = _buf.ToArray();
    }
  return _s;
 }
 }
}
