/*
 * Marshals CSIIOP compound security mechanism records and transport address lists to and from
 * CORBA streams and Any values. Each helper offers id, a TypeCode cached on first use, insert and
 * extract on an Any, and write and read that handle fields in one fixed order. Read must consume
 * exactly what write produced, in the same order. The list helpers frame a sequence as a long
 * element count followed by each element, which is passed through the element helper.
 * CompoundSecMechListHelper nests the mechanism sequence after a boolean, and each sequence
 * TypeCode is an unbounded sequence of the element TypeCode wrapped in an alias.
 */
using System.Collections.Generic;
using Dralevik.CORBA;
using Dralevik.CORBA.portable;

namespace Dralevik.CSIIOP
{
	public partial class CompoundSecMechHelper
	{
		private static string _id = "IDL:omg.org/CSIIOP/CompoundSecMech:1.0";
		/// <summary>
		/// Filled on the first type() call and reused by every later call.
		/// </summary>
		private static TypeCode _typeCode = null;
		private static bool _active = false;

		public CompoundSecMechHelper(){}
		public static string id()
		{
			return _id;
		}

		/// <summary>
		/// Calls create_type only while the cache is empty, so all later callers get the same
		/// TypeCode instance.
		/// </summary>
		public static TypeCode type()
		{
			if (_typeCode == null)
			{
				_typeCode = create_type();
			}
			return _typeCode;
		}

		/// <summary>
		/// Sets the Any's TypeCode before writing the value into its output stream, so the type
		/// describes the bytes that follow.
		/// </summary>
		public static void insert(Any a, CompoundSecMech s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}

		/// <summary>
		/// Decodes by reading the fields from the Any's input stream in the order write emits them.
		/// </summary>
		public static CompoundSecMech extract(Any a)
		{
			return read(a.create_input_stream());
		}

		/// <summary>
		/// Writes the four members in declaration order. A null record raises BAD_PARAM before
		/// anything reaches the stream.
		/// </summary>
		public static void write(OutputStream outpStream, CompoundSecMech s) 
		{
			if ((object)s == null) throw new BAD_PARAM();

			AssociationOptionsHelper.write(outpStream, s.target_requires);
			Dralevik.IOP.TaggedComponentHelper.write(outpStream, s.transport_mech);
			AS_ContextSecHelper.write(outpStream, s.as_context_mech);
			SAS_ContextSecHelper.write(outpStream, s.sas_context_mech);
		}

		/// <summary>
		/// Reads members in exactly the order write emits them; swapping any two calls would
		/// misalign every later field.
		/// </summary>
		public static CompoundSecMech read(InputStream inpStream) 
		{
			CompoundSecMech s = new CompoundSecMech();

			s.target_requires = AssociationOptionsHelper.read(inpStream);
			s.transport_mech = Dralevik.IOP.TaggedComponentHelper.read(inpStream);
			s.as_context_mech = AS_ContextSecHelper.read(inpStream);
			s.sas_context_mech = SAS_ContextSecHelper.read(inpStream);
			return s;
		}
	} // class CompoundSecMechHelper

	public class CompoundSecMechanismsHelper
	{
		private static string _id = "IDL:omg.org/CSIIOP/CompoundSecMechanisms:1.0";
		private static TypeCode _typeCode = null;

		public CompoundSecMechanismsHelper(){}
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

		public static TypeCode create_type()
		{
			// Bound 0 makes the sequence unbounded, and the alias gives it this helper's
			// repository id.
			TypeCode _int_typeCode = CompoundSecMechHelper.create_type();
			TypeCode _seq_typeCode = _ORB.ORB().create_sequence_tc(0, _int_typeCode);
			return _ORB.ORB().create_alias_tc(id(), "CompoundSecMechanisms", _seq_typeCode);
		}

		public static void insert(Any a, CompoundSecMech[] s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}

		public static CompoundSecMech[] extract(Any a)
		{
			return read(a.create_input_stream());
		}

		/// <summary>
		/// A null array is encoded like an empty one, as a count of 0, so reading it back yields an
		/// empty array rather than null. For two mechanisms the stream holds the long 2, then each
		/// mechanism's four members in turn.
		/// </summary>
		public static void write(OutputStream outpStream, CompoundSecMech[] s) 
		{
			if (s == null)
			{
				outpStream.write_long(0);
				return;
			}
			outpStream.write_long(s.Length);
			int i;
			for (i = 0; i < s.Length; i++)
			{
				// If an element is null, the element helper raises BAD_PARAM partway through,
				// after the count and the earlier elements are already in the stream.
				CompoundSecMechHelper.write(outpStream, s[i]);
			}
		}

		/// <summary>
		/// A negative count raises BAD_PARAM. A count of 0 returns an empty array; otherwise that
		/// many mechanisms are read in order.
		/// </summary>
		public static CompoundSecMech[] read(InputStream inpStream) 
		{
			int len = inpStream.read_long();
			if (len < 0) throw new BAD_PARAM();

			List<CompoundSecMech> _items = new List<CompoundSecMech>();
			for (int i = 0; i < len; i++)
			{
				_items.Add(CompoundSecMechHelper.read(inpStream));
			}
			return _items.ToArray();
		}
	} // class CompoundSecMechanismsHelper

	public partial class CompoundSecMechListHelper
	{
		private static string _id = "IDL:omg.org/CSIIOP/CompoundSecMechList:1.0";
		private static TypeCode _typeCode = null;
		private static bool _active = false;

		public CompoundSecMechListHelper(){}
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

		public static void insert(Any a, CompoundSecMechList s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}

		public static CompoundSecMechList extract(Any a)
		{
			return read(a.create_input_stream());
		}

		/// <summary>
		/// The stateful flag goes first, then the mechanism sequence with its own count prefix. A
		/// null record raises BAD_PARAM.
		/// </summary>
		public static void write(OutputStream outpStream, CompoundSecMechList s) 
		{
			if ((object)s == null) throw new BAD_PARAM();

			outpStream.write_boolean(s.stateful);
			CompoundSecMechanismsHelper.write(outpStream, s.mechanism_list);
		}

		/// <summary>
		/// Mirrors write: the boolean first, then the counted mechanism sequence.
		/// </summary>
		public static CompoundSecMechList read(InputStream inpStream) 
		{
			CompoundSecMechList s = new CompoundSecMechList();

			s.stateful = inpStream.read_boolean();
			s.mechanism_list = CompoundSecMechanismsHelper.read(inpStream);
			return s;
		}
	} // class CompoundSecMechListHelper

	public partial class TransportAddressHelper
	{
		private static string _id = "IDL:omg.org/CSIIOP/TransportAddress:1.0";
		private static TypeCode _typeCode = null;
		private static bool _active = false;

		public TransportAddressHelper(){}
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

		public static void insert(Any a, TransportAddress s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}

		public static TransportAddress extract(Any a)
		{
			return read(a.create_input_stream());
		}

		/// <summary>
		/// host_name is written as a CORBA string, then port as an unsigned short, which limits it
		/// to 0 through 65535. A null record raises BAD_PARAM.
		/// </summary>
		public static void write(OutputStream outpStream, TransportAddress s) 
		{
			if ((object)s == null) throw new BAD_PARAM();

			outpStream.write_string(s.host_name);
			outpStream.write_ushort(s.port);
		}

		public static TransportAddress read(InputStream inpStream) 
		{
			TransportAddress s = new TransportAddress();

			s.host_name = inpStream.read_string();
			s.port = inpStream.read_ushort();
			return s;
		}
	} // class TransportAddressHelper

	public class TransportAddressListHelper
	{
		private static string _id = "IDL:omg.org/CSIIOP/TransportAddressList:1.0";
		private static TypeCode _typeCode = null;

		public TransportAddressListHelper(){}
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

		public static TypeCode create_type()
		{
			// Wraps the TransportAddress TypeCode in an unbounded sequence, then aliases it under
			// this helper's id.
			TypeCode _int_typeCode = TransportAddressHelper.create_type();
			TypeCode _seq_typeCode = _ORB.ORB().create_sequence_tc(0, _int_typeCode);
			return _ORB.ORB().create_alias_tc(id(), "TransportAddressList", _seq_typeCode);
		}

		public static void insert(Any a, TransportAddress[] s)
		{
			a.type(type());
			write(a.create_output_stream(), s);
		}

		public static TransportAddress[] extract(Any a)
		{
			return read(a.create_input_stream());
		}

		/// <summary>
		/// A null array goes out as a count of 0 and comes back as an empty array. Otherwise the
		/// length is written, then each address through TransportAddressHelper.
		/// </summary>
		public static void write(OutputStream outpStream, TransportAddress[] s) 
		{
			if (s == null)
			{
				outpStream.write_long(0);
				return;
			}
			outpStream.write_long(s.Length);
			int i;
			for (i = 0; i < s.Length; i++)
			{
				TransportAddressHelper.write(outpStream, s[i]);
			}
		}

		/// <summary>
		/// A negative count raises BAD_PARAM; otherwise that many host and port pairs are read in
		/// order.
		/// </summary>
		public static TransportAddress[] read(InputStream inpStream) 
		{
			int len = inpStream.read_long();
			if (len < 0) throw new BAD_PARAM();

			List<TransportAddress> _items = new List<TransportAddress>();
			for (int i = 0; i < len; i++)
			{
				_items.Add(TransportAddressHelper.read(inpStream));
			}
			return _items.ToArray();
		}
	} // class TransportAddressListHelper
}
