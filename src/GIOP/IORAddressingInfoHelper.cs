using System;
using Dralevik.CORBA;
using Dralevik.IOP;
namespace Dralevik.GIOP
{
 public partial class IORAddressingInfoHelper
 {
 private static bool _active=false;
 /**
  * Internal type id declaration
  */
 private static String _id = "IDL:omg.org/GIOP/IORAddressingInfo:1.0";

 private static TypeCode _typeCode = null;

 /**
  * Return the Dralevik.GIOP.IORAddressingInfo repository id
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
  * Insert Dralevik.GIOP.IORAddressingInfo into an Any
  */
 public static void insert(Any a, IORAddressingInfo s)
 {
  // The Any is given this struct's TypeCode before the value is encoded into it.
  a.type(type());
  write(a.create_output_stream(), s);
 }
 /**
  * Extract Dralevik.GIOP.IORAddressingInfo from an Any
  */
 public static IORAddressingInfo extract(Any a) {
  return read(a.create_input_stream());
 }

 /**
  * Write Dralevik.GIOP.IORAddressingInfo to an output stream
  */
 public static void write(CORBA.portable.OutputStream outpStream, IORAddressingInfo s) {
  if ((object)s == null) {
  throw new Dralevik.CORBA.BAD_PARAM();
  }
  // selected_profile_index goes before the IOR, and read depends on this order.
  outpStream.write_ulong( s.selected_profile_index);
  IORHelper.write(outpStream, s.ior);
 }
 /**
  * Read Dralevik.GIOP.IORAddressingInfo from an input stream
  */
 public static IORAddressingInfo read(CORBA.portable.InputStream inpStream)
 {
  // Reads in write order: the ulong index first, then the nested IOR through IORHelper.
  IORAddressingInfo _s = new IORAddressingInfo();
  _s.selected_profile_index = inpStream.read_ulong();
_s.ior = IORHelper.read(inpStream);
  return _s;
 }
 }
}
