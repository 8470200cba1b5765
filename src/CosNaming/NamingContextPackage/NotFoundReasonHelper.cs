/*
 * Marshals the NotFoundReason enum as a 32-bit integer and builds its enum TypeCode, which lists
 * missing_node, not_context and not_object in that order.
 */
namespace Dralevik.CosNaming.NamingContextPackage{
  // Generated from IDL enum "NotFoundReason"

  // Helper class
  public class NotFoundReasonHelper {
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
      // The order of these names fixes the position each member has in the TypeCode.
      return Dralevik.CORBA._ORB.ORB().create_enum_tc(id(), "NotFoundReason",
        new string[] { "missing_node", "not_context", "not_object" });
    }

    public static  void insert(Dralevik.CORBA.Any a, NotFoundReason s) {
      a.type(type());
      write(a.create_output_stream(), s);
    }

    public static  NotFoundReason extract(Dralevik.CORBA.Any a)
    {
      return  read(a.create_input_stream());
    }
    public static  void write(Dralevik.CORBA.portable.OutputStream outpStream, NotFoundReason s) {
       // Writes the C# enum's integer value, which has to equal that member's position in the
       // list.
       outpStream.write_long((int) s);
    }

    public static  NotFoundReason read(Dralevik.CORBA.portable.InputStream inpStream) {
      // The cast has no range check, so any integer yields a NotFoundReason.
      return (NotFoundReason) inpStream.read_long();
    }

    private static string _id = "IDL:omg.org/CosNaming/NamingContext/NotFoundReason:1.0";
    private static Dralevik.CORBA.TypeCode _typeCode = null;
  }


}
