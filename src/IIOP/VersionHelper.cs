using System;
using Dralevik.CORBA;
namespace Dralevik.IIOP
{
 public partial class VersionHelper
 {
 private static bool _active=false;
 /**
  * Internal type id declaration
  */
 private static String _id = "IDL:omg.org/IIOP/Version:1.0";

 private static TypeCode _typeCode = null;

 /**
  * Return the Dralevik.IIOP.Version repository id
  */
 public static String id()
 {
  return _id;
 }
 /// <summary>
 /// The TypeCode is created lazily and cached for later calls.
 /// </summary>
 public static TypeCode type()
 {
  if (_typeCode == null) {
   _typeCode = create_type();
  }
  return _typeCode;
 }
 /**
  * Insert Dralevik.IIOP.Version into an Any
  */
 public static void insert(Any a, Version s)
 {
  a.type(type());
  write(a.create_output_stream(), s);
 }
 /**
  * Extract Dralevik.IIOP.Version from an Any
  */
 public static Version extract(Any a) {
  return read(a.create_input_stream());
 }

 /**
  * Write Dralevik.IIOP.Version to an output stream
  */
 public static void write(CORBA.portable.OutputStream outpStream, Version s) {
  if ((object)s == null) {
  throw new Dralevik.CORBA.BAD_PARAM();
  }
  // Writes two octets, major then minor, and read takes them back in that order.
  outpStream.write_octet(s.major);
  outpStream.write_octet(s.minor);
 }
 /**
  * Read Dralevik.IIOP.Version from an input stream
  */
 public static Version read(CORBA.portable.InputStream inpStream)
 {
  // Starts from a zeroed struct and fills both bytes. The result is returned by value.
  Version _s = new Version();
  _s.major = inpStream.read_octet();
  _s.minor = inpStream.read_octet();
  return _s;
 }
 }
}
