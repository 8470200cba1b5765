/*
 * Converts DefinitionKind values to and from CORBA streams and Any containers, and supplies their
 * enum TypeCode. insert first tags the Any with type() and then writes the value through write,
 * while extract and read reverse that path. On the wire the value is a single 32-bit long holding
 * the enum's integer value.
 */
using System;
using Dralevik.CORBA.portable;

namespace Dralevik.CORBA {
  public class DefinitionKindHelper {
    private static string _id = "IDL:omg.org/CORBA/DefinitionKind:1.0";
    /// <summary>
    /// Built on the first type() call and reused afterwards; null means it has not been built yet.
    /// </summary>
    private static TypeCode _typeCode = null;
    public static string id() {
      return _id;
    }
    
    public static TypeCode type() {
      if (_typeCode == null) {
        _typeCode = create_type();
      }
      return _typeCode;
    }
    
    public static TypeCode create_type() {
      // The labels are listed in order, so the TypeCode's member at position 2 is dk_Attribute; a
      // receiver maps the long that write sends to the label at that position.
      return _ORB.ORB().create_enum_tc(id(), "DefinitionKind",  new String [] {"dk_none", "dk_all", "dk_Attribute", "dk_Constant", "dk_Exception", "dk_Interface", "dk_Module", "dk_Operation", "dk_Typedef", "dk_Alias", "dk_Struct", "dk_Union", "dk_Enum", "dk_Primitive", "dk_String", "dk_Sequence", "dk_Array", "dk_Repository", "dk_Wstring", "dk_Fixed", "dk_Value", "dk_ValueBox", "dk_ValueMember", "dk_Native", "dk_AbstractInterface", "dk_LocalInterface"});
    }
    
    public static void insert(Dralevik.CORBA.Any a, DefinitionKind s) {
      a.type(type());
      write(a.create_output_stream(), s);
    }
    
    public static DefinitionKind extract(Dralevik.CORBA.Any a) {
      return read(a.create_input_stream());
    }
    
    public static void write(Dralevik.CORBA.portable.OutputStream outpStream, DefinitionKind s) {
      outpStream.write_long((int) s);
    }
    
    public static DefinitionKind read(Dralevik.CORBA.portable.InputStream inpStream) {
      // Casting an int to a C# enum does not check the range, so a long outside the defined values
      // comes back as an unnamed DefinitionKind rather than raising an error.
      return (DefinitionKind) inpStream.read_long();
    }
  }
}
