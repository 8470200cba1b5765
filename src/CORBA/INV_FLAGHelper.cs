/*
 * Marshals INV_FLAG exceptions between CORBA streams and Any values. insert and extract send write
 * and read through the Any's own streams, and type() builds the TypeCode once through create_type
 * and caches it in _typeCode.
 */
using Dralevik.CORBA;
using System;
namespace Dralevik.CORBA
{
	public partial class INV_FLAGHelper
	{
		static string _id = "IDL:omg.org/CORBA/INV_FLAG:1.0";
		static TypeCode _typeCode = null;
		static bool _active = false;
		public static string id()
		{
			return _id;
		}
		public static TypeCode type()
		{
			if (_typeCode == null)
			{
				_typeCode = create_type();
			}
			return _typeCode;
		}
		public static void insert(Any a, INV_FLAG s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}
		public static INV_FLAG extract(Any a)
		{
			return read(a.create_input_stream());
		}
		public static void write(Dralevik.CORBA.portable.OutputStream outpStream, INV_FLAG s)
		{
			if (s == null)
			{
				// A null exception is written as a single long 0, with no id or fields.
				outpStream.write_long(0);
				return;
			}
			outpStream.write_string(id());
			outpStream.write_ulong(s.minor);
			CompletionStatusHelper.write(outpStream, s.completed);
		}
		public static INV_FLAG read(Dralevik.CORBA.portable.InputStream inpStream)
		{
			INV_FLAG _s = new INV_FLAG();
			// Skips the id string that write puts first; minor and completion status follow in
			// write's order.
			inpStream.read_string();
			_s.minor = inpStream.read_ulong();
			_s.completed = CompletionStatusHelper.read(inpStream);
			return _s;
		}
	}
}
