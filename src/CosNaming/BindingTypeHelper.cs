/*
 * Marshals the BindingType enum as a 32-bit integer and builds its enum TypeCode, whose member
 * list gives nobject and ncontext in that order.
 */
namespace Dralevik.CosNaming{
  // Generated from IDL enum "BindingType"

  public class BindingTypeHelper {
    public static string id() {
      return _id;
    }
    public static  Dralevik.CORBA.TypeCode type() {
      if (_typeCode == null)
      {
        _typeCode = create_type();
      }
      return _typeCode;
    }

    public static  Dralevik.CORBA.TypeCode create_type() {
      return Dralevik.CORBA._ORB.ORB().create_enum_tc(id(), "BindingType",
        new string[] { "nobject", "ncontext" });
    }

    public static  void insert(Dralevik.CORBA.Any a, BindingType s) {
      a.type(type());
      write(a.create_output_stream(), s);
    }

    public static  BindingType extract(Dralevik.CORBA.Any a) {
      return  read(a.create_input_stream());
    }
    public static  void write(Dralevik.CORBA.portable.OutputStream outpStream, BindingType s) {
       // The enum's integer value is written directly, so the C# enum values have to match the
       // positions in the list that create_type passes.
       outpStream.write_long((int) s);
    }

    public static  BindingType read(Dralevik.CORBA.portable.InputStream inpStream) {
      // There is no range check, so an integer outside the list becomes an unnamed BindingType
      // value.
      return (BindingType) inpStream.read_long();
    }

    private static string _id = "IDL:omg.org/CosNaming/BindingType:1.0";
    private static Dralevik.CORBA.TypeCode _typeCode = null;
  }


}
