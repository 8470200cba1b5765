/*
 * Converts BindingIterator object references to and from CORBA streams and Any values. Reading a
 * reference always goes through narrow, which turns a generic reference into the typed interface.
 */
namespace Dralevik.CosNaming{
  // Generated from IDL interface "BindingIterator"

  // Helper class
  public class BindingIteratorHelper {
    public static string id() {
      return _id;
    }
    /// <summary>
    /// Builds the interface TypeCode on the first call and returns the cached one afterwards.
    /// </summary>
    public static  Dralevik.CORBA.TypeCode type() {
      if (_typeCode == null)
      {
        _typeCode = create_type();
      }
      return _typeCode;
    }

    public static  Dralevik.CORBA.TypeCode create_type() {
      return Dralevik.CORBA._ORB.ORB().create_interface_tc(id(),"BindingIterator");
    }
    public static  void insert(Dralevik.CORBA.Any a, BindingIterator s) {
      a.type(type());
      write(a.create_output_stream(), s);
    }

    public static  BindingIterator extract(Dralevik.CORBA.Any a)
    {
      return  read(a.create_input_stream());
    }

    public static  void write(Dralevik.CORBA.portable.OutputStream outpStream, BindingIterator s) {
      outpStream.write_Object(s);
    }

    public static  BindingIterator read(Dralevik.CORBA.portable.InputStream inpStream)
    {
      return narrow(inpStream.read_Object());
    }

    /// <summary>
    /// A null reference yields null, and a local BindingIterator is simply cast. Any other
    /// reference that passes the _is_a check for this repository id gets a new stub sharing its
    /// delegate, and anything else throws BAD_PARAM.
    /// </summary>
    public static  BindingIterator narrow(Dralevik.CORBA.Object obj) {
      if (obj == null)
        return null;
      else if (obj is BindingIterator)
        return (BindingIterator)obj;
      else if (obj._is_a(id()))
      {
        _BindingIteratorStub stub = new _BindingIteratorStub();
        stub._set_delegate(((Dralevik.CORBA.portable.ObjectImpl)obj)._get_delegate());
        return stub;
      }

      throw new Dralevik.CORBA.BAD_PARAM("Narrow failed");
    }

    private static string _id = "IDL:omg.org/CosNaming/BindingIterator:1.0";
    private static Dralevik.CORBA.TypeCode _typeCode = null;
  }


}
