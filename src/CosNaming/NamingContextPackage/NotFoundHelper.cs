/*
 * Marshals the NotFound exception as its repository id, then the why reason as a NotFoundReason
 * integer, then rest_of_name through NameHelper. read skips the id and fills a new NotFound in the
 * same order.
 */
namespace Dralevik.CosNaming.NamingContextPackage{
  // Generated from IDL exception "NotFound"

  public partial class NotFoundHelper 
  {
    public static string id() {
      return _id;
    }
    /// <summary>
    /// create_type is called only until a TypeCode has been cached.
    /// </summary>
    public static  Dralevik.CORBA.TypeCode type() {
      if (_typeCode == null)
      {
        _typeCode = create_type();
      }
      return _typeCode;
    }
  
    public static  void insert(Dralevik.CORBA.Any a, NotFound s) {
      a.type(type());
      write(a.create_output_stream(), s);
    }

    public static  NotFound extract(Dralevik.CORBA.Any a) {
      return  read(a.create_input_stream());
    }

    public static  void write(Dralevik.CORBA.portable.OutputStream outpStream, NotFound s) {
      if (s == null)
        throw new Dralevik.CORBA.BAD_PARAM();

      outpStream.write_string(id());
      // why and rest_of_name must keep this order to match read.
      Dralevik.CosNaming.NamingContextPackage.NotFoundReasonHelper.write(outpStream, s.why);
      Dralevik.CosNaming.NameHelper.write(outpStream, s.rest_of_name);
    }

    // Read Exception value
    public static  NotFound read(Dralevik.CORBA.portable.InputStream inpStream) {
      // The id is read and dropped, and it is not checked against this helper's id.
      inpStream.read_string();
      NotFound result = new NotFound();
      result.why = Dralevik.CosNaming.NamingContextPackage.NotFoundReasonHelper.read(inpStream);
      result.rest_of_name = Dralevik.CosNaming.NameHelper.read(inpStream);
      return result;
    }

    private static string _id = "IDL:omg.org/CosNaming/NamingContext/NotFound:1.0";
    private static Dralevik.CORBA.TypeCode _typeCode = null;
    private static bool _active = false;
  }


}
