using System;
using Dralevik.CORBA;
namespace Dralevik.GIOP
{
 /// <summary>
 /// AddressingDisposition is an IDL alias of short. Values travel as a plain short, and only the
 /// TypeCode carries the alias name.
 /// </summary>
 public class AddressingDispositionHelper
 {
 /**
  * Internal type id declaration
  */
 private static String _id = "IDL:omg.org/GIOP/AddressingDisposition:1.0";

 private static TypeCode _typeCode = null;

 /**
  * Return the Dralevik.GIOP.AddressingDisposition repository id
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
  // The alias TypeCode wraps tk_short, so an Any records both the alias id and the underlying
  // short.
  TypeCode _disTypeCode = _ORB.ORB().get_primitive_tc(TCKind.tk_short);
  return _ORB.ORB().create_alias_tc(id(), "AddressingDisposition", _disTypeCode);
 }

 /**
  * Insert Dralevik.GIOP.AddressingDisposition into an Any
  */
 public static void insert(Any a, short s)
 {
  // The type is set before writing, so extract reads the Any as this alias.
  a.type(type());
  write(a.create_output_stream(), s);
 }
 /**
  * Extract Dralevik.GIOP.AddressingDisposition from an Any
  */
 public static short extract(Any a) {
  return read(a.create_input_stream());
 }

 /**
  * Write Dralevik.GIOP.AddressingDisposition to an output stream
  */
 public static void write(CORBA.portable.OutputStream outpStream, short s) {
  outpStream.write_short( s);
 }
 /**
  * Read Dralevik.GIOP.AddressingDisposition from an input stream
  */
 public static short read(CORBA.portable.InputStream inpStream)
 {
  return inpStream.read_short();
 }
 }
}
