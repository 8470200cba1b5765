/*
 * Marshals the CosNaming Binding struct. write emits the name through NameHelper and then the
 * binding type through BindingTypeHelper, and read restores the fields in that same order, so the
 * two methods must stay in step. insert and extract route the same calls through an Any, with
 * type() supplying the TypeCode.
 */
namespace Dralevik.CosNaming{
  // Generated from IDL struct "Binding"

  public partial class BindingHelper 
  {
    public static string id() {
      return _id;
    }
    /// <summary>
    /// create_type is called only while the cache is null, so every later call returns the same
    /// TypeCode object.
    /// </summary>
    public static  Dralevik.CORBA.TypeCode type() {
      if (_typeCode == null)
      {
        _typeCode = create_type();
      }
      return _typeCode;
    }

    public static  void insert(Dralevik.CORBA.Any a, Binding s) {
      a.type(type());
      write(a.create_output_stream(), s);
    }

    public static  Binding extract(Dralevik.CORBA.Any a) {
      return  read(a.create_input_stream());
    }
    public static  void write(Dralevik.CORBA.portable.OutputStream outpStream, Binding s) {
      if ((object)s == null)
        throw new Dralevik.CORBA.BAD_PARAM();
      Dralevik.CosNaming.NameHelper.write(outpStream, s.binding_name);
      Dralevik.CosNaming.BindingTypeHelper.write(outpStream, s.binding_type);
    }

    public static  Binding read(Dralevik.CORBA.portable.InputStream inpStream) {
      Binding a = new Binding();
      a.binding_name = Dralevik.CosNaming.NameHelper.read(inpStream);
      a.binding_type = Dralevik.CosNaming.BindingTypeHelper.read(inpStream);
      return a;
    }

    private static string _id = "IDL:omg.org/CosNaming/Binding:1.0";
    private static Dralevik.CORBA.TypeCode _typeCode = null;
    private static bool _active = false;
  }


}
