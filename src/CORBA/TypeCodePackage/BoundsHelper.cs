using Dralevik.CORBA.portable;
// IDL:CORBA/TypeCode/Bounds
namespace Dralevik.CORBA.TypeCodePackage
{
    /// <summary>
    /// BoundsHelper allows an Any to be extracted safely resulting in an unambiguous usage of the type.
    /// </summary>
    public class BoundsHelper
    {

        /// <summary>
        /// Repository id that forms the whole wire form of Bounds; _TypeCodeStub matches this same
        /// string to recognise a Bounds reply.
        /// </summary>
        private static string _id = "IDL:CORBA/TypeCode/Bounds:1.0";
        public static string id() { return _id; }
        private static Dralevik.CORBA.TypeCode _typeCode = null;
        /// <summary>
        /// True only while create_type runs, so a reentrant call gets a recursive reference instead
        /// of recursing without end.
        /// </summary>
        private static bool _active = false;
        /// <summary>
        /// Obtain the TypeCode for the Dralevik.CORBA.TypeCodePackage.Bounds type.
        /// </summary>
        /// <returns>a TypeCode representing the Bounds type.</returns>
        public static Dralevik.CORBA.TypeCode type() { if (_typeCode == null) { _typeCode = create_type(); } return _typeCode; }

        /// <summary>
        /// Create the TypeCode for the Dralevik.CORBA.TypeCodePackage.Bounds type.
        /// </summary>
        /// <returns>a TypeCode representing the Bounds type.</returns>
        public static Dralevik.CORBA.TypeCode create_type()
        {
            if (_active)
            {
                // Reached only on reentry during creation; the returned TypeCode refers back to
                // this id.
                return _ORB.ORB().create_recursive_tc(_id);
            }
            _active = true;
            // No members are passed because Bounds carries no data fields.
            Dralevik.CORBA.TypeCode typecode = _ORB.ORB().create_exception_tc(BoundsHelper.id(), "Bounds", null);
            _active = false;
            return typecode;
        }


        /// <summary>
        /// Inserts the value of a Bounds into an Any.
        /// </summary>
        /// <param name="a">The Any to insert the value into.</param>
        /// <param name="s">The data to insert.</param>
        public static void insert(Dralevik.CORBA.Any a, Bounds s)
        {
            // The type is set before the value is written so the Any's TypeCode describes what
            // follows.
            a.type(type()); write(a.create_output_stream(), s);
        }

        /// <summary>
        /// Extracts the contents of the Dralevik.CORBA.TypeCodePackage.Bounds an Any.
        /// </summary>
        /// <param name="a">The Any to extract the value from.</param>
        /// <returns>the extracted value</returns>
        public static Bounds extract(Dralevik.CORBA.Any a)
        {
            return read(a.create_input_stream());
        }


        public static void write(OutputStream outpStream, Bounds s)
        {
            if (s == null) { throw new BAD_PARAM(); }
            // Bounds has no fields, so only the repository id goes on the wire.
            outpStream.write_string(id());
        }

        public static Bounds read(Dralevik.CORBA.portable.InputStream inpStream)
        {
            // The id is read only to advance the stream; the new exception carries no reason text.
            inpStream.read_string();
            return new Bounds();
        }
    }
}
