/*
 * Marshals BindingList, an alias for an unbounded sequence of Binding structs. The stream form is
 * a 32-bit element count followed by each Binding as BindingHelper writes it, and read mirrors
 * that layout.
 */
namespace Dralevik.CosNaming{
  // Generated from IDL alias "BindingList"

  public class BindingListHelper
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
    /// Wraps a Binding TypeCode in a sequence TypeCode with bound 0, meaning unbounded, then in an
    /// alias carrying this helper's repository id.
    /// </summary>
    public static  Dralevik.CORBA.TypeCode create_type() {
      Dralevik.CORBA.TypeCode _tc = Dralevik.CosNaming.BindingHelper.create_type();
      _tc = Dralevik.CORBA._ORB.ORB().create_sequence_tc(0, _tc);
      _tc = Dralevik.CORBA._ORB.ORB().create_alias_tc(Dralevik.CosNaming.BindingListHelper.id(),"BindingList", _tc);
      return _tc;
    }

    public static  void insert(Dralevik.CORBA.Any a, Dralevik.CosNaming.Binding[] s) {
      a.type(type());
      write(a.create_output_stream(),s);
    }

    public static  Dralevik.CosNaming.Binding[] extract(Dralevik.CORBA.Any a) {
      return read(a.create_input_stream());
    }

    public static  void write(Dralevik.CORBA.portable.OutputStream outpStream, Dralevik.CosNaming.Binding[] s) {
      // A null array is sent as count 0, so the receiver gets an empty array rather than null.
      if (s == null)
        outpStream.write_long(0);
      else
      {
        // For two bindings this writes 2, then the name and type of the first, then those of the
        // second.
        outpStream.write_long(s.Length);
        for (int ctr0 = 0; ctr0 < s.Length; ctr0++) {
          Dralevik.CosNaming.BindingHelper.write(outpStream, s[ctr0]);
        }
      }
    }

    public static  Dralevik.CosNaming.Binding[] read(Dralevik.CORBA.portable.InputStream inpStream) {
      int len0 = inpStream.read_long();
      Dralevik.CosNaming.Binding[] result = new Dralevik.CosNaming.Binding[len0];
      for (int ctr0 = 0; ctr0 < len0; ctr0++) {
        result[ctr0] = Dralevik.CosNaming.BindingHelper.read(inpStream);
      }
      return result;
    }

    private static string _id = "IDL:omg.org/CosNaming/BindingList:1.0";
    private static Dralevik.CORBA.TypeCode _typeCode = null;
  }


}
