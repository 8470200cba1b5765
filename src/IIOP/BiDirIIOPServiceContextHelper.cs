/*
 * Converts BiDirIIOPServiceContext values to and from CORBA streams and Any containers. Its only
 * encoded field, listen_points, is handed to ListenPointListHelper, so the encoding is a count
 * followed by each host and port.
 */
using Dralevik.CORBA;
using Dralevik.CORBA.portable;

namespace Dralevik.IIOP {
  public partial class BiDirIIOPServiceContextHelper {
    private static string _id = "IDL:omg.org/IIOP/BiDirIIOPServiceContext:1.0";
    private static TypeCode _typeCode = null;
    private static bool _active = false;
    public static string id() {
      return _id;
    }
    
    public static TypeCode type() {
      if (_typeCode == null) {
        _typeCode = create_type();
      }
      return _typeCode;
    }
    
    public static void insert(Dralevik.CORBA.Any a, BiDirIIOPServiceContext s) {
      a.type(type());
      write(a.create_output_stream(), s);
    }
    
    public static BiDirIIOPServiceContext extract(Dralevik.CORBA.Any a) {
      return read(a.create_input_stream());
    }
    
    public static void write(Dralevik.CORBA.portable.OutputStream outpStream, BiDirIIOPServiceContext s) {
      // The check runs before any output, so a rejected value leaves the stream untouched.
      if ((object)s == null) {
        throw new Dralevik.CORBA.BAD_PARAM();
      }
      Dralevik.IIOP.ListenPointListHelper.write(outpStream, s.listen_points);
    }
    
    public static BiDirIIOPServiceContext read(Dralevik.CORBA.portable.InputStream inpStream) {
      BiDirIIOPServiceContext value = new BiDirIIOPServiceContext();
      
      // A null list and an empty one are both written as count 0, and reading count 0 gives back
      // an empty array, not null.
      value.listen_points = Dralevik.IIOP.ListenPointListHelper.read(inpStream);
      
      return value;
    }
  }
}
