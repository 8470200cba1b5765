/*
 * Static helpers for the TypedPullSupplier interface. They provide its repository id and a
 * TypeCode built on first use, marshal references to and from streams and Any values, and narrow a
 * generic object reference. read relies on narrow, and insert and extract go through write and
 * read.
 */
using System;
using Dralevik.CORBA;
using Dralevik.CORBA.portable;
using Dralevik.CosEventComm;
namespace Dralevik.CosTypedEventComm
{
  public class TypedPullSupplierHelper
  {
    public static string id()
    {
      return _id;
    }

    /// <summary>
    /// Builds the TypeCode on the first call and returns the cached instance on every later call.
    /// </summary>
    public static Dralevik.CORBA.TypeCode type()
    {
      if (_typeCode == null) {
        _typeCode = create_type();
      }
      return _typeCode;
    }

    public static Dralevik.CORBA.TypeCode create_type()
    {
      Dralevik.CORBA.TypeCode _result;

      // The TypeCode is an interface TypeCode made from the repository id and the simple name,
      // obtained from the ORB that _ORB.ORB() returns.
      _result = Dralevik.CORBA._ORB.ORB().create_interface_tc(id(), "TypedPullSupplier");
      return _result;
    }

    public static void insert(Dralevik.CORBA.Any a, TypedPullSupplier s)
    {
      // The Any's type is set before the reference is written to its stream.
      a.type(type());
      write (a.create_output_stream(), s);
    }

    public static TypedPullSupplier extract(Dralevik.CORBA.Any a)
    {
      return read(a.create_input_stream());
    }

    public static void write(Dralevik.CORBA.portable.OutputStream outpStream, TypedPullSupplier s)
    {
      outpStream.write_Object(s);
    }

    public static TypedPullSupplier read(Dralevik.CORBA.portable.InputStream inpStream)
    {
      return narrow(inpStream.read_Object());
    }

    public static TypedPullSupplier narrow(Dralevik.CORBA.Object obj)
    {
      // Narrowing tries the cheapest case first: null stays null, and an object already
      // implementing the interface is cast. Otherwise _is_a asks the object whether it supports
      // this id; if it does, a new stub is returned, and if not, BAD_PARAM is thrown.
      if (obj == null) {
        return null;
      } else if (obj is TypedPullSupplier) {
        return (TypedPullSupplier)obj;
      } else if (obj._is_a(id())) {
        _TypedPullSupplierStub stub;
        stub = new _TypedPullSupplierStub();
        // The new stub is given the original reference's delegate, so both references reach the
        // same target object.
        stub._set_delegate(((Dralevik.CORBA.portable.ObjectImpl) obj)._get_delegate());
        return stub;
      } else {
        throw new Dralevik.CORBA.BAD_PARAM("Narrow failed");
      }
    }

    private static string _id = "IDL:omg.org/CosTypedEventComm/TypedPullSupplier:1.0";
    /// <summary>
    /// Cache filled by type(); null until the first call.
    /// </summary>
    private static Dralevik.CORBA.TypeCode _typeCode = null;
  }  // class TypedPullSupplierHelper
} // namespace Dralevik.CosTypedEventComm
