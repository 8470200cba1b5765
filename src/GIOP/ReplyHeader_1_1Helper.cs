using System;
using Dralevik.CORBA;
using Dralevik.IOP;
namespace Dralevik.GIOP
{
 /// <summary>
 /// GIOP 1.1 reuses the 1.0 reply header. The TypeCode is an alias of ReplyHeader_1_0, and all
 /// reading and writing goes through ReplyHeader_1_0Helper.
 /// </summary>
 public class ReplyHeader_1_1Helper
 {
 /**
  * Internal type id declaration
  */
 private static String _id = "IDL:omg.org/GIOP/ReplyHeader_1_1:1.0";

 private static TypeCode _typeCode = null;

 /**
  * Return the Dralevik.GIOP.ReplyHeader_1_1 repository id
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
  * Create the TypeCode
  */
 public static TypeCode create_type()
 {
  // A fresh 1.0 TypeCode is built for the alias rather than taking the cached
  // ReplyHeader_1_0Helper.type().
  TypeCode _disTypeCode = ReplyHeader_1_0Helper.create_type();
  return _ORB.ORB().create_alias_tc(id(), "ReplyHeader_1_1", _disTypeCode);
 }

 /**
  * Insert Dralevik.GIOP.ReplyHeader_1_1 into an Any
  */
 public static void insert(Any a, ReplyHeader_1_0 s)
 {
  a.type(type());
  write(a.create_output_stream(), s);
 }
 /**
  * Extract Dralevik.GIOP.ReplyHeader_1_1 from an Any
  */
 public static ReplyHeader_1_0 extract(Any a) {
  return read(a.create_input_stream());
 }

 /**
  * Write Dralevik.GIOP.ReplyHeader_1_1 to an output stream
  */
 public static void write(CORBA.portable.OutputStream outpStream, ReplyHeader_1_0 s) {
  ReplyHeader_1_0Helper.write(outpStream, s);
 }
 /**
  * Read Dralevik.GIOP.ReplyHeader_1_1 from an input stream
  */
 public static ReplyHeader_1_0 read(CORBA.portable.InputStream inpStream)
 {
  return ReplyHeader_1_0Helper.read(inpStream);
 }
 }
}
