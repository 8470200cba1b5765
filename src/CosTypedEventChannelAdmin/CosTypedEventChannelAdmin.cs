namespace Dralevik.CosTypedEventChannelAdmin {
	using System;

	/// <summary>
	/// User exception with an optional reason text. Only the repository id is marshalled, so the
	/// reason stays local.
	/// </summary>
	public class InterfaceNotSupported: Dralevik.CORBA.UserException {
		public InterfaceNotSupported() {}
        public InterfaceNotSupported(String _reason) : base(_reason) {}
    }//class InterfaceNotSupported

	/// <summary>
	/// Same shape as InterfaceNotSupported: the optional reason text is never marshalled.
	/// </summary>
	public class NoSuchImplementation: Dralevik.CORBA.UserException {
  		public NoSuchImplementation() {}
        public NoSuchImplementation(String _reason) : base(_reason) {}
  	} //class NoSuchImplementation


    /// <summary>
    /// Static marshalling and TypeCode helpers for InterfaceNotSupported.
    /// </summary>
    public class InterfaceNotSupportedHelper
    {
	  private static String _id = "IDL:omg.org/CosTypedEventChannelAdmin/InterfaceNotSupported:1.0";

  	  public static String id()
  	  {
	    return _id;
  	  } // id

	  /// <summary>
	  /// Cache filled by type() on first use.
	  /// </summary>
	  private static Dralevik.CORBA.TypeCode _typeCode = null;
	  /// <summary>
	  /// True while create_type is building the TypeCode; it is used to detect reentry.
	  /// </summary>
	  private static bool _active = false;

	  // It is useful to have a helper method that can create the TypeCode because
	  // we do not always want to call ORB.init to get the ORB and then the TypeCode
	  // to pass into narrow() if we can avoid it.
	  public static Dralevik.CORBA.TypeCode type ()
	  {
		// Built on the first call and reused afterwards.
		if (_typeCode == null)
		  _typeCode = create_type();
		return _typeCode;
	  } // type
    
	  public static Dralevik.CORBA.TypeCode create_type(){
		System.Type _monitor = typeof(InterfaceNotSupportedHelper);
		lock( _monitor )
		{
		  // C# lock is reentrant on the same thread. A nested call while building therefore
		  // reaches this check and gets a recursive TypeCode by id instead of recursing without
		  // end.
		  if (_active)
			return Dralevik.CORBA._ORB.ORB().create_recursive_tc ( _id );
		  _active = true;
	   
		  Dralevik.CORBA.TypeCode _ttc;
		  // The null member list gives an exception TypeCode with no fields, matching write, which
		  // sends only the id.
		  _ttc = Dralevik.CORBA._ORB.ORB().create_exception_tc(id(),"InterfaceNotSupported", null);

		  _active = false;
		  return _ttc;
		}
	  } // create_type
      
	  public static void insert (Dralevik.CORBA.Any a, InterfaceNotSupported s)
	  {
		// The type is set before the value is written, so the Any describes what it holds.
		a.type(type());
		write(a.create_output_stream(), s);
	  } // insert

	  public static InterfaceNotSupported extract(Dralevik.CORBA.Any a)
	  {
		return read(a.create_input_stream());
	  } // extract


	  /// <summary>
	  /// Writes only the repository id. A null exception is rejected with BAD_PARAM rather than
	  /// written.
	  /// </summary>
	  public static void write(Dralevik.CORBA.portable.OutputStream outpStream,InterfaceNotSupported s)
	  {
		if (s == null)
		  throw new Dralevik.CORBA.BAD_PARAM();
		outpStream.write_string(id());
	  } // write


	  public static InterfaceNotSupported read(Dralevik.CORBA.portable.InputStream inpStream)
	  {
		// The leading id is read to move past it. The result is always a new instance with no
		// reason text.
		System.String _id =inpStream.read_string();
		return new InterfaceNotSupported(); 
	  } // read
    } // class InterfaceNotSupportedHelper

    /// <summary>
    /// Same helper pattern as InterfaceNotSupportedHelper, for NoSuchImplementation.
    /// </summary>
    public class NoSuchImplementationHelper
    {
      private static String _id = "IDL:omg.org/CosTypedEventChannelAdmin/NoSuchImplementation:1.0";

	  public static String id()
	  {
		return _id;
	  } // id

      private static Dralevik.CORBA.TypeCode _typeCode = null;
      private static bool _active = false;

      // It is useful to have a helper method that can create the TypeCode because
      // we do not always want to call ORB.init to get the ORB and then the TypeCode
      // to pass into narrow() if we can avoid it.
      public static Dralevik.CORBA.TypeCode type ()
      {
        if (_typeCode == null)
          _typeCode = create_type();
        return _typeCode;
      } // type

      public static Dralevik.CORBA.TypeCode create_type(){
		System.Type _monitor = typeof(NoSuchImplementationHelper);
		lock( _monitor )
		{
		  // Returns a recursive TypeCode when entered again during its own construction.
		  if (_active)
			return Dralevik.CORBA._ORB.ORB().create_recursive_tc ( _id );
		  _active = true;

		  Dralevik.CORBA.TypeCode _ttc;
		  _ttc = Dralevik.CORBA._ORB.ORB().create_exception_tc(id(),"NoSuchImplementation", null);

		  _active = false;
		  return _ttc;
		}
	  } // create_type

	  public static void insert (Dralevik.CORBA.Any a, NoSuchImplementation s)
	  {
		a.type(type());
		write(a.create_output_stream(), s);
	  } // insert

	  public static NoSuchImplementation extract (Dralevik.CORBA.Any a)
	  {
		return read(a.create_input_stream());
	  } // extract


	  public static void write(Dralevik.CORBA.portable.OutputStream outpStream, NoSuchImplementation s)
	  {
		if (s == null)
		  throw new Dralevik.CORBA.BAD_PARAM(); // null not allowed

		outpStream.write_string(id());
	  } // write

	  public static NoSuchImplementation read(Dralevik.CORBA.portable.InputStream inpStream)
	  {
		// The id only advances the stream; a new exception without a reason is returned.
		System.String _id =inpStream.read_string();
		return new NoSuchImplementation(); 
	  } // read

	} // class NoSuchImplementationHelper


    /// <summary>
    /// Helpers for Key, an alias of string.
    /// </summary>
    public class KeyHelper
    {
      private static String _id = "IDL:omg.org/CosTypedEventChannelAdmin/Key:1.0";

      public static String id()
      {
        return _id;
      } // id

      private static Dralevik.CORBA.TypeCode _typeCode = null;

      // It is useful to have a helper method that can create the TypeCode because
      // we do not always want to call ORB.init to get the ORB and then the TypeCode
      // to pass into narrow() if we can avoid it.
      public static Dralevik.CORBA.TypeCode type ()
      {
        if (_typeCode == null)
          _typeCode = create_type();
        return _typeCode;
      } // type

      public static Dralevik.CORBA.TypeCode create_type(){
		// A bound of 0 makes the string TypeCode unbounded.
		Dralevik.CORBA.TypeCode _ttc = Dralevik.CORBA._ORB.ORB().create_string_tc(0);
		// The alias wraps the string TypeCode under Key's id and name.
		_ttc = Dralevik.CORBA._ORB.ORB().create_alias_tc(KeyHelper.id(), "Key", _ttc);
		return _ttc;
	  } // create_type

      public static void insert (Dralevik.CORBA.Any a,String s)
      {
		a.type(type());
		write(a.create_output_stream(), s);
      } // insert

      public static System.String extract (Dralevik.CORBA.Any a)
      {
		return read(a.create_input_stream());
      } // extract


      public static void write(Dralevik.CORBA.portable.OutputStream outpStream,System.String  s)
      {
		// The alias adds nothing on the wire; a Key is written exactly like a string.
		outpStream.write_string(s);
      } // write


      public static System.String read (Dralevik.CORBA.portable.InputStream inpStream)
      {
		return inpStream.read_string(); 
      } // read

    } // class KeyHelper


    /// <summary>
    /// Object-reference helpers for TypedProxyPushConsumer.
    /// </summary>
    public class TypedProxyPushConsumerHelper
    {
	  private static String _id = "IDL:omg.org/CosTypedEventChannelAdmin/TypedProxyPushConsumer:1.0";

      public static String id()
      {
        return _id;
      } // id

      private static Dralevik.CORBA.TypeCode _typeCode = null;

      // It is useful to have a helper method that can create the TypeCode because
      // we do not always want to call ORB.init to get the ORB and then the TypeCode
      // to pass into narrow() if we can avoid it.
      public static Dralevik.CORBA.TypeCode type ()
      {
        if (_typeCode == null)
          _typeCode = create_type();
        return _typeCode;
      } // type

      public static Dralevik.CORBA.TypeCode create_type(){
		return Dralevik.CORBA._ORB.ORB().create_interface_tc (id(), "TypedProxyPushConsumer");
	  } // create_type


      public static void insert (Dralevik.CORBA.Any a, TypedProxyPushConsumer s)
      {
		a.type(type());
		write(a.create_output_stream(), s);
      } // insert

      public static TypedProxyPushConsumer extract (Dralevik.CORBA.Any a)
      {
		return read(a.create_input_stream());
      } // extract


      public static void write(Dralevik.CORBA.portable.OutputStream outpStream, TypedProxyPushConsumer s)
      {
		outpStream.write_Object(s);
      } // write

      public static TypedProxyPushConsumer read (Dralevik.CORBA.portable.InputStream inpStream)
      {
		// Reading goes through narrow, so a reference of the wrong interface fails with BAD_PARAM.
		return narrow(inpStream.read_Object());
      } // read

      /// <summary>
      /// A null reference gives null, and a local implementation is returned as is. A reference
      /// that passes _is_a is wrapped in a new stub sharing its delegate; anything else throws
      /// BAD_PARAM.
      /// </summary>
      public static TypedProxyPushConsumer narrow (Dralevik.CORBA.Object obj)
      {
		if (obj == null)
		  return null;
		else
		  if (obj is TypedProxyPushConsumer)
			return (TypedProxyPushConsumer)obj;
		else if (obj._is_a(id()))
		{
		  _TypedProxyPushConsumerStub stub = new _TypedProxyPushConsumerStub();
		  // obj must derive from ObjectImpl here, or the cast throws InvalidCastException.
		  stub._set_delegate(((Dralevik.CORBA.portable.ObjectImpl)obj)._get_delegate());
		  return stub;
	    }

		throw new Dralevik.CORBA.BAD_PARAM("Narrow failed");
      } // narrow

    } // class TypedProxyPushConsumerHelper


    /// <summary>
    /// Same helper pattern, for TypedProxyPullSupplier.
    /// </summary>
    public class TypedProxyPullSupplierHelper
    {
      private static String _id = "IDL:omg.org/CosTypedEventChannelAdmin/TypedProxyPullSupplier:1.0";

      public static String id()
      {
        return _id;
      } // id

      private static Dralevik.CORBA.TypeCode _typeCode = null;

      // It is useful to have a helper method that can create the TypeCode because
      // we do not always want to call ORB.init to get the ORB and then the TypeCode
      // to pass into narrow() if we can avoid it.
      public static Dralevik.CORBA.TypeCode type ()
      {
        if (_typeCode == null)
          _typeCode = create_type();
        return _typeCode;
      } // type

      public static Dralevik.CORBA.TypeCode create_type(){
		return Dralevik.CORBA._ORB.ORB().create_interface_tc (id(), "TypedProxyPullSupplier");
      } // create_type


      public static void insert (Dralevik.CORBA.Any a, TypedProxyPullSupplier s)
      {
		a.type(type());
		write(a.create_output_stream(), s);
      } // insert

      public static TypedProxyPullSupplier extract (Dralevik.CORBA.Any a)
      {
		return read(a.create_input_stream());
      } // extract


      public static void write(Dralevik.CORBA.portable.OutputStream outpStream,TypedProxyPullSupplier s)
      {
		outpStream.write_Object(s);
      } // write


      public static TypedProxyPullSupplier read (Dralevik.CORBA.portable.InputStream inpStream)
      {
		return narrow(inpStream.read_Object());
      } // read

      /// <summary>
      /// Same narrowing rules as TypedProxyPushConsumerHelper.narrow.
      /// </summary>
      public static TypedProxyPullSupplier narrow (Dralevik.CORBA.Object obj)
      {
		if (obj == null)
		  return null;
		else
		  if (obj is TypedProxyPullSupplier)
			return (TypedProxyPullSupplier)obj;
		else if (obj._is_a(id()))
		{
		  _TypedProxyPullSupplierStub stub = new _TypedProxyPullSupplierStub();
		  stub._set_delegate(((Dralevik.CORBA.portable.ObjectImpl)obj)._get_delegate());
		  return stub;
		}

		throw new Dralevik.CORBA.BAD_PARAM("Narrow failed");
      } // narrow

    } // class TypedProxyPullSupplierHelper

    

    /// <summary>
    /// Same helper pattern, for TypedSupplierAdmin.
    /// </summary>
    public class TypedSupplierAdminHelper
    {
      private static String _id = "IDL:omg.org/CosTypedEventChannelAdmin/TypedSupplierAdmin:1.0";

      public static String id()
      {
        return _id;
      } // id

      private static Dralevik.CORBA.TypeCode _typeCode = null;

      // It is useful to have a helper method that can create the TypeCode because
      // we do not always want to call ORB.init to get the ORB and then the TypeCode
      // to pass into narrow() if we can avoid it.
      public static Dralevik.CORBA.TypeCode type ()
      {
        if (_typeCode == null)
          _typeCode = create_type();
        return _typeCode;
      } // type

      public static Dralevik.CORBA.TypeCode create_type(){
		return Dralevik.CORBA._ORB.ORB().create_interface_tc (id(), "TypedSupplierAdmin");
      } // create_type


      public static void insert (Dralevik.CORBA.Any a, TypedSupplierAdmin s)
      {
		a.type(type());
		write(a.create_output_stream(), s);
      } // insert


      public static TypedSupplierAdmin extract (Dralevik.CORBA.Any a)
      {
		return read(a.create_input_stream());
      } // extract


      public static void write(Dralevik.CORBA.portable.OutputStream outpStream,TypedSupplierAdmin s)
      {
        outpStream.write_Object(s);
      } // write


      public static TypedSupplierAdmin read (Dralevik.CORBA.portable.InputStream inpStream)
      {
		return narrow(inpStream.read_Object());
      } // read

      public static TypedSupplierAdmin narrow (Dralevik.CORBA.Object obj)
      {
		if (obj == null)
		  return null;
		else
		  if (obj is TypedSupplierAdmin)
			return (TypedSupplierAdmin)obj;
		else if (obj._is_a(id()))
		{
		  _TypedSupplierAdminStub stub = new _TypedSupplierAdminStub();
		  stub._set_delegate(((Dralevik.CORBA.portable.ObjectImpl)obj)._get_delegate());
		  return stub;
		}

		throw new Dralevik.CORBA.BAD_PARAM("Narrow failed");
      } // narrow

    } // class TypedSupplierAdminHelper

    
    /// <summary>
    /// Same helper pattern, for TypedConsumerAdmin.
    /// </summary>
    public class TypedConsumerAdminHelper
    {
      private static String _id = "IDL:omg.org/CosTypedEventChannelAdmin/TypedConsumerAdmin:1.0";

      public static String id()
      {
        return _id;
      } // id

      private static Dralevik.CORBA.TypeCode _typeCode = null;

      // It is useful to have a helper method that can create the TypeCode because
      // we do not always want to call ORB.init to get the ORB and then the TypeCode
      // to pass into narrow() if we can avoid it.
      public static Dralevik.CORBA.TypeCode type ()
      {
        if (_typeCode == null)
          _typeCode = create_type();
        return _typeCode;
      } // type

      public static Dralevik.CORBA.TypeCode create_type(){
		return Dralevik.CORBA._ORB.ORB().create_interface_tc (id(), "TypedConsumerAdmin");
      } // create_type


      public static void insert (Dralevik.CORBA.Any a, TypedConsumerAdmin s)
      {
		a.type(type());
		write(a.create_output_stream(), s);
      } // insert


      public static TypedConsumerAdmin extract (Dralevik.CORBA.Any a)
      {
		return read(a.create_input_stream());
      } // extract


      public static void write(Dralevik.CORBA.portable.OutputStream outpStream,TypedConsumerAdmin s)
      {
		outpStream.write_Object(s);
      } // write

      public static TypedConsumerAdmin read (Dralevik.CORBA.portable.InputStream inpStream)
      {
		return narrow(inpStream.read_Object());
      } // read

      public static TypedConsumerAdmin narrow (Dralevik.CORBA.Object obj)
      {
		if (obj == null)
		  return null;
		else
		  if (obj is TypedConsumerAdmin)
			return (TypedConsumerAdmin)obj;
		else if (obj._is_a(id()))
		{
		  _TypedConsumerAdminStub stub = new _TypedConsumerAdminStub();
		  stub._set_delegate(((Dralevik.CORBA.portable.ObjectImpl)obj)._get_delegate());
		  return stub;
		}

		throw new Dralevik.CORBA.BAD_PARAM("Narrow failed");
      } // narrow

    } // class TypedConsumerAdminHelper
	} // package CosTypedEventChannelAdmin
