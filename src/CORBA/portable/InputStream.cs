namespace Dralevik.CORBA.portable {
    /// <summary>
    /// An IDL file is typically processed by a compiler, 
    /// which will automatically generate marshaling code 
    /// to read and write objects appropriate to the declared types. 
    /// For idlj, implementations of this abstract class are generated: 
    /// InputStreams for reading CORBA objects and OutputStreams for writing them.
    /// 
    /// If a compiler is not being used, these classes may be used directly 
    /// by the application
    /// </summary>
    public abstract class InputStream {

        // Primitives...
        // boolean, char, wchar, octet, short, wshort, long, ulong, longlong, 
        // ulonglong, float, double, longdouble, string, wstring

        public abstract bool      read_boolean();
        public abstract char      read_char();
        public abstract char      read_wchar();
        public abstract byte      read_octet();
        public abstract short     read_short();
        public abstract ushort    read_ushort();
        /// <summary>
        /// Names follow IDL, not C#: IDL long is a 32-bit int here and IDL long long a 64-bit long.
        /// </summary>
        public abstract int       read_long();
        public abstract uint      read_ulong();
        public abstract long      read_longlong();
        public abstract ulong     read_ulonglong();
        public abstract float     read_float();
        public abstract double    read_double();
        /// <summary>
        /// IDL long double has no wider C# type here, so it is returned as double.
        /// </summary>
        public abstract double    read_longdouble();
        public abstract string    read_string();
        public abstract string    read_wstring();

        // Arrays
        public abstract void      read_boolean_array(bool[] v, int offset, int length);
        /// <summary>
        /// Array reads fill v starting at offset for length elements. The caller supplies an array
        /// large enough for that range.
        /// </summary>
        public abstract void      read_char_array(char[] v, int offset, int length);
        public abstract void      read_wchar_array(char[] v, int offset, int length);
        public abstract void      read_octet_array(byte[] v, int offset, int length);
        public abstract void      read_short_array(short[] v, int offset, int length);
        public abstract void      read_ushort_array(ushort[] v, int offset, int length);
        public abstract void      read_long_array(int[] v, int offset, int length);
        public abstract void      read_ulong_array(uint[] v, int offset, int length);
        public abstract void      read_longlong_array(long[] v, int offset, int length);
        public abstract void      read_ulonglong_array(ulong[] v, int offset, int length);
        public abstract void      read_float_array(float[] v, int offset, int length);
        public abstract void      read_double_array(double[] v, int offset, int length);

        // Others
        public abstract Object    read_Object();
        public abstract TypeCode  read_TypeCode();
        public abstract Any       read_any();
        public abstract decimal   read_fixed();
        public abstract object    read_value();
        public abstract object    read_value(string rep_id);
        public abstract object    read_value(BoxedValueHelper factory);
        public abstract object    read_value(object value);
        public abstract object    read_abstract_interface();
        public abstract object    read_abstract_interface(object clz);

        /// <summary>
        /// A stream that does not override this throws NO_IMPLEMENT instead of returning its ORB.
        /// </summary>
        public virtual ORB orb() {
            throw new NO_IMPLEMENT();
        }

        /// <summary>
        /// Reads an object narrowed to the given derived class.
        /// Not implemented by this stream.
        /// </summary>
        /// <param name="clz">the derived class to which the object should be cast</param>
        public Object read_Object(object clz)
        {
            // Not virtual, so a call through an InputStream reference always throws NO_IMPLEMENT,
            // even if a subclass declares its own version.
            throw new NO_IMPLEMENT();
        }
    }
}
