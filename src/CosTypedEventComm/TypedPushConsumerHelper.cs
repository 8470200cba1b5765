/*
 * Static helpers for the TypedPushConsumer interface. They provide its repository id and a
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
  public class TypedPushConsumerHelper
  {
    public static string id()
    {
      return _id;
    }

    /// <summary>
    /// Builds the TypeCode on the first call and returns the cached instance afterwards.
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

      _result = Dralevik.CORBA._ORB.ORB().create_interface_tc(id(), "TypedPushConsumer");
      return _result;
    }

    public static void insert(Dralevik.CORBA.Any a, TypedPushConsumer s)
    {
      // The Any's type is set before the reference is written to its stream.
      a.type(type());
      write (a.create_output_stream(), s);
    }

    public static TypedPushConsumer extract(Dralevik.CORBA.Any a)
    {
      // extract reads from the Any's input stream and narrows, so an Any holding a reference to
      // another interface fails in narrow with BAD_PARAM.
      return read(a.create_input_stream());
    }

    public static void write(Dralevik.CORBA.portable.OutputStream outpStream, TypedPushConsumer s)
    {
      outpStream.write_Object(s);
    }

    public static TypedPushConsumer read(Dralevik.CORBA.portable.InputStream inpStream)
    {
      return narrow(inpStream.read_Object());
    }

    public static TypedPushConsumer narrow(Dralevik.CORBA.Object obj)
    {
      // Null stays null, and an object already implementing the interface is cast. Otherwise _is_a
      // decides: on success a stub is built, and on failure BAD_PARAM is thrown.
      if (obj == null) {
        return null;
      } else if (obj is TypedPushConsumer) {
        return (TypedPushConsumer)obj;
      } else if (obj._is_a(id())) {
        _TypedPushConsumerStub stub;
        stub = new _TypedPushConsumerStub();
        // The stub shares the original reference's delegate, so calls through it reach the same
        // target object.
        stub._set_delegate(((Dralevik.CORBA.portable.ObjectImpl) obj)._get_delegate());
        return stub;
      } else {
        throw new Dralevik.CORBA.BAD_PARAM("Narrow failed");
      }
    }

    private static string _id = "IDL:omg.org/CosTypedEventComm/TypedPushConsumer:1.0";
    /// <summary>
    /// Cache filled by type(); null until the first call.
    /// </summary>
    private static Dralevik.CORBA.TypeCode _typeCode = null;
  }  // class TypedPushConsumerHelper
} // namespace Dralevik.CosTypedEventComm
