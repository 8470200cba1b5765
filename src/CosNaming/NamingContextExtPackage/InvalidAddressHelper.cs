/*
 * Marshals the InvalidAddress exception, which has no members. On the wire it is only its
 * repository id string: write emits it, and read consumes and discards it before returning a new
 * instance.
 */
namespace Dralevik.CosNaming.NamingContextExtPackage{
  // Generated from IDL exception "InvalidAddress"

  public class InvalidAddressHelper 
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
  
    public static  Dralevik.CORBA.TypeCode create_type() {
      Dralevik.CORBA.TypeCode _tc;
      // The lock serializes TypeCode creation across threads. Because C# locks are reentrant, a
      // nested call on the same thread still gets in and sees _active set.
      lock(typeof(InvalidAddressHelper)) {
        if (_active) {
          // During a nested request this returns the recursive TypeCode that refers to this id,
          // instead of building the TypeCode again.
          return Dralevik.CORBA._ORB.ORB().create_recursive_tc(_id);
        }
        _active = true;
        _tc = Dralevik.CORBA._ORB.ORB().create_exception_tc(Dralevik.CosNaming.NamingContextExtPackage.InvalidAddressHelper.id(),"InvalidAddress",null);
        _active = false;
      }
      return _tc;
    }
  
    public static  void insert(Dralevik.CORBA.Any a, InvalidAddress s) {
      a.type(type());
      write(a.create_output_stream(), s);
    }

    public static  InvalidAddress extract(Dralevik.CORBA.Any a) {
      return  read(a.create_input_stream());
    }

    public static  void write(Dralevik.CORBA.portable.OutputStream outpStream, InvalidAddress s) {
      if (s == null)
        throw new Dralevik.CORBA.BAD_PARAM();

      outpStream.write_string(id());
    }

    // Read Exception value
    public static  InvalidAddress read(Dralevik.CORBA.portable.InputStream inpStream) {
      inpStream.read_string();
      return new InvalidAddress();
    }

    private static string _id = "IDL:omg.org/CosNaming/NamingContextExt/InvalidAddress:1.0";
    private static Dralevik.CORBA.TypeCode _typeCode = null;
    private static bool _active = false;
  }


}
