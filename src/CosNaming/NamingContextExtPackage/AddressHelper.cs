/*
 * Marshals Address, an alias for an unbounded string. The value travels as a plain string, and
 * only the TypeCode carries the alias name and repository id.
 */
namespace Dralevik.CosNaming.NamingContextExtPackage{
  // Generated from IDL alias "Address"

  public class AddressHelper
  {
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

    /// <summary>
    /// Bound 0 in create_string_tc makes the string unbounded, and the alias TypeCode then wraps it
    /// under this helper's id.
    /// </summary>
    public static  Dralevik.CORBA.TypeCode create_type() {
      Dralevik.CORBA.TypeCode _tc = Dralevik.CORBA._ORB.ORB().create_string_tc(0);
      _tc = Dralevik.CORBA._ORB.ORB().create_alias_tc(Dralevik.CosNaming.NamingContextExtPackage.AddressHelper.id(),"Address", _tc);
      return _tc;
    }

    public static  void insert(Dralevik.CORBA.Any a, string s) {
      // The Any's TypeCode is set to the alias before the string is written into its output
      // stream.
      a.type(type());
      write(a.create_output_stream(),s);
    }

    public static  string extract(Dralevik.CORBA.Any a) {
      return read(a.create_input_stream());
    }

    public static  void write(Dralevik.CORBA.portable.OutputStream outpStream, string s) {
      outpStream.write_string(s);
    }

    public static  string read(Dralevik.CORBA.portable.InputStream inpStream) {
      return inpStream.read_string();
    }

    private static string _id = "IDL:omg.org/CosNaming/NamingContextExt/Address:1.0";
    private static Dralevik.CORBA.TypeCode _typeCode = null;
  }


}
