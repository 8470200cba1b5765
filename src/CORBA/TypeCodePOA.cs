/*
 * Server-side skeleton for the TypeCode interface. A request arrives at _invoke with an operation
 * name, an input stream and a response handler. The name is mapped to a case number through a
 * static table built on the first request. That case unmarshals any arguments, calls the matching
 * virtual operation, and writes either its result or a BadKind or Bounds user exception into a
 * reply obtained from the handler. The virtual operations here only return default values, so a
 * subclass such as TypeCodePOATie must override them to give real answers.
 */
using System;
using Dralevik.CORBA.TypeCodePackage;
using System.Collections;
namespace Dralevik.CORBA
{

  /// <summary>
  /// Summary description for TypeCodePOA.
  /// </summary>
    public abstract class TypeCodePOA : Dralevik.PortableServer.Servant,
    Dralevik.CORBA.portable.InvokeHandler, Dralevik.CORBA.TypeCodeOperations
    {
            /// <summary>
            /// Both overloads take the object reference that the base Servant produces for this
            /// servant and narrow it to TypeCode with TypeCodeHelper; the second overload passes
            /// the given ORB to the base call.
            /// </summary>
            public TypeCode _this() { return TypeCodeHelper.narrow(_this_object()); }
      /// <summary>
      /// Taking an ORB lets a caller obtain the reference through a specific ORB instead of the one
      /// the base class would choose.
      /// </summary>
      public TypeCode _this(ORB orb) { return TypeCodeHelper.narrow(_this_object(orb)); }

		/// <summary>
		/// _all_interfaces, need to override this so DSI things work.
		/// </summary>
		/// <param name="poa"></param>
		/// <param name="objectId"></param>
		/// <returns>list of repository ids</returns>
		public override String[] _all_interfaces (Dralevik.PortableServer.POA poa, byte[] objectId)
		{
			// The poa and objectId arguments are not consulted, so every instance reports the same
			// single repository id held in the static array below.
			return __ids;
		}
		// field __ids, type String[], repository ids
		private static string[] __ids = new String[] {"IDL:CORBA/TypeCode:1.0"};
		// operation name to case index
		private static Hashtable __methods = null;

    /// <summary>
    /// The base implementations return false, zero, the enum's zero value or null and raise no user
    /// exception; _invoke marshals whatever they return, so a subclass that leaves one unoverridden
    /// answers remote callers with these defaults.
    /// </summary>
    public virtual bool equal(TypeCode a_tc) { return default(bool); }

    public virtual Dralevik.CORBA.TCKind kind() { return default(Dralevik.CORBA.TCKind); }

    public virtual bool equivalent(TypeCode a_tc) { return default(bool); }

    public virtual TypeCode get_compact_typecode() { return null; }

    public virtual string id() { return null; }

    public virtual string name() { return null; }

    public virtual short type_modifier() { return default(short); }

    public virtual uint member_count() { return default(uint); }

    public virtual string member_name(uint a_index) { return null; }

    public virtual TypeCode member_type(uint a_index) { return null; }

    public virtual Dralevik.CORBA.Any member_label(uint a_index) { return null; }

    public virtual short member_visibility(uint a_index) { return default(short); }

    public virtual TypeCode discriminator_type() { return null; }

    public virtual int default_index() { return default(int); }

    public virtual uint length() { return default(uint); }

    public virtual TypeCode content_type() { return null; }

    public virtual TypeCode concrete_base_type() { return null; }

    public virtual short fixed_scale() { return default(short); }

    public virtual ushort fixed_digits() { return default(ushort); }

     public Dralevik.CORBA.portable.OutputStream _invoke(string method, Dralevik.CORBA.portable.InputStream ins, Dralevik.CORBA.portable.ResponseHandler rh)
    {
            // The dispatch table is built once, on the first request, under a lock on the type. It
            // is filled in a local variable and only then stored in __methods, so a reader that
            // finds the field set gets the finished table and not one still being filled.
            if (__methods == null)
                lock(typeof(TypeCodePOA))
                {
                    Hashtable m = new Hashtable(34, (float)0.5);
                    // Each operation name maps to a case number of the switch below; adding an
                    // operation needs both an entry here and a matching case.
                    m.Add("equal", 0);
                    m.Add("kind", 1);
                    m.Add("equivalent", 2);
                    m.Add("get_compact_typecode", 3);
                    m.Add("id", 4);
                    m.Add("name", 5);
                    m.Add("member_count", 6);
                    m.Add("member_name", 7);
                    m.Add("member_type", 8);
                    m.Add("member_label", 9);
                    m.Add("discriminator_type", 10);
                    m.Add("default_index", 11);
                    m.Add("length", 12);
                    m.Add("content_type", 13);
                    m.Add("fixed_scale", 14);
                    m.Add("fixed_digits", 15);
                    __methods = m;
                }
            Dralevik.CORBA.portable.OutputStream _out = null;
            // A null name skips the lookup, and a name absent from the table makes the Hashtable
            // indexer return null. Both end in BAD_OPERATION, so only the sixteen names listed
            // here are ever dispatched.
            object _index = (method == null) ? null : __methods[method];
            if (_index == null)
                throw new Dralevik.CORBA.BAD_OPERATION();
            // call the method 
		    switch ((int)_index)
		    {
		      // Arguments are read from ins in declaration order before the call. Here the single
		      // TypeCode argument is unmarshalled, passed to equal, and the bool result is written
		      // to the stream returned by createReply.
		      case  0 : // CORBA/TypeCode/equal 
				{
				  TypeCode a_tc = Dralevik.CORBA.TypeCodeHelper.read(ins);
				  bool _result = this.equal(a_tc);
				  _out = rh.createReply();
				  _out.write_boolean(_result);
				  break;
				} 

		      // Operations without user exceptions have no try block, so anything thrown by the
		      // override propagates out of _invoke instead of becoming a reply.
		      case  1 : // CORBA/TypeCode/kind 
				{
				  Dralevik.CORBA.TCKind _result = this.kind();
				  _out = rh.createReply();
				  Dralevik.CORBA.TCKindHelper.write(_out, _result);
				  break;
				} 

		      case  2 : // CORBA/TypeCode/equivalent 
				{
				  TypeCode a_tc = Dralevik.CORBA.TypeCodeHelper.read(ins);
				  bool _result = this.equivalent(a_tc);
				  _out = rh.createReply();
				  _out.write_boolean(_result);
				  break;
				} 

		      case  3 : // CORBA/TypeCode/get_compact_typecode 
				{
				  Dralevik.CORBA.TypeCode _result = this.get_compact_typecode();
				  _out = rh.createReply();
				  Dralevik.CORBA.TypeCodeHelper.write(_out, _result);
				  break;
				} 

		      case  4 : // CORBA/TypeCode/id 
				{
				  // From here on each operation may raise BadKind. The reply stream is created
				  // only after the operation returns, so when it throws no normal reply has been
				  // started. An exception reply is created instead, and BadKindHelper.write puts
				  // the BadKind repository id into it.
				  try {
				  string _result = this.id();
				  _out = rh.createReply();
				  Dralevik.CORBA.RepositoryIdHelper.write(_out, _result);
				  }
				  catch (Dralevik.CORBA.TypeCodePackage.BadKind _ex)
				  {
				    _out = rh.createExceptionReply();
				    Dralevik.CORBA.TypeCodePackage.BadKindHelper.write(_out, _ex);
				  }
				  break;
				} 

		      case  5 : // CORBA/TypeCode/name 
				{
				  try {
				  string _result = this.name();
				  _out = rh.createReply();
				  Dralevik.CORBA.IdentifierHelper.write(_out, _result);
				  }
				  catch (Dralevik.CORBA.TypeCodePackage.BadKind _ex)
				  {
				    _out = rh.createExceptionReply();
				    Dralevik.CORBA.TypeCodePackage.BadKindHelper.write(_out, _ex);
				  }
				  break;
				} 

		      case  6 : // CORBA/TypeCode/member_count 
				{
				  try {
				  uint _result = this.member_count();
				  _out = rh.createReply();
				  _out.write_ulong(_result);
				  }
				  catch (Dralevik.CORBA.TypeCodePackage.BadKind _ex)
				  {
				    _out = rh.createExceptionReply();
				    Dralevik.CORBA.TypeCodePackage.BadKindHelper.write(_out, _ex);
				  }
				  break;
				} 

		      case  7 : // CORBA/TypeCode/member_name 
				{
				  try {
				  // The index is read as a ulong and passed unchanged, for example 5 stays 5. If
				  // the override then throws Bounds, the second catch creates an exception reply
				  // carrying the Bounds repository id; a BadKind is handled by the first catch in
				  // the same way.
				  uint a_index = ins.read_ulong();
				  string _result = this.member_name(a_index);
				  _out = rh.createReply();
				  Dralevik.CORBA.IdentifierHelper.write(_out, _result);
				  }
				  catch (Dralevik.CORBA.TypeCodePackage.BadKind _ex)
				  {
				    _out = rh.createExceptionReply();
				    Dralevik.CORBA.TypeCodePackage.BadKindHelper.write(_out, _ex);
				  }
				  catch (Dralevik.CORBA.TypeCodePackage.Bounds _ex)
				  {
				    _out = rh.createExceptionReply();
				    Dralevik.CORBA.TypeCodePackage.BoundsHelper.write(_out, _ex);
				  }
				  break;
				} 

		      case  8 : // CORBA/TypeCode/member_type 
				{
				  try {
				  uint a_index = ins.read_ulong();
				  TypeCode _result = this.member_type(a_index);
				  _out = rh.createReply();
				  Dralevik.CORBA.TypeCodeHelper.write(_out, _result);
				  }
				  catch (Dralevik.CORBA.TypeCodePackage.BadKind _ex)
				  {
				    _out = rh.createExceptionReply();
				    Dralevik.CORBA.TypeCodePackage.BadKindHelper.write(_out, _ex);
				  }
				  catch (Dralevik.CORBA.TypeCodePackage.Bounds _ex)
				  {
				    _out = rh.createExceptionReply();
				    Dralevik.CORBA.TypeCodePackage.BoundsHelper.write(_out, _ex);
				  }
				  break;
				} 

		      case  9 : // CORBA/TypeCode/member_label 
				{
				  try {
				  uint a_index = ins.read_ulong();
				  Dralevik.CORBA.Any _result = this.member_label(a_index);
				  _out = rh.createReply();
				  // write_any writes the Any's own TypeCode together with its value, so the client
				  // can decode the label without knowing its type in advance.
				  _out.write_any(_result);
				  }
				  catch (Dralevik.CORBA.TypeCodePackage.BadKind _ex)
				  {
				    _out = rh.createExceptionReply();
				    Dralevik.CORBA.TypeCodePackage.BadKindHelper.write(_out, _ex);
				  }
				  catch (Dralevik.CORBA.TypeCodePackage.Bounds _ex)
				  {
				    _out = rh.createExceptionReply();
				    Dralevik.CORBA.TypeCodePackage.BoundsHelper.write(_out, _ex);
				  }
				  break;
				} 

		      case  10 : // CORBA/TypeCode/discriminator_type 
				{
				  try {
				  TypeCode _result = this.discriminator_type();
				  _out = rh.createReply();
				  Dralevik.CORBA.TypeCodeHelper.write(_out, _result);
				  }
				  catch (Dralevik.CORBA.TypeCodePackage.BadKind _ex)
				  {
				    _out = rh.createExceptionReply();
				    Dralevik.CORBA.TypeCodePackage.BadKindHelper.write(_out, _ex);
				  }
				  break;
				} 

		      case  11 : // CORBA/TypeCode/default_index 
				{
				  try {
				  int _result = this.default_index();
				  _out = rh.createReply();
				  // default_index is signed, so it is marshalled with write_long rather than
				  // write_ulong; the stub reads it back with read_long.
				  _out.write_long(_result);
				  }
				  catch (Dralevik.CORBA.TypeCodePackage.BadKind _ex)
				  {
				    _out = rh.createExceptionReply();
				    Dralevik.CORBA.TypeCodePackage.BadKindHelper.write(_out, _ex);
				  }
				  break;
				} 

		      case  12 : // CORBA/TypeCode/length 
				{
				  try {
				  uint _result = this.length();
				  _out = rh.createReply();
				  _out.write_ulong(_result);
				  }
				  catch (Dralevik.CORBA.TypeCodePackage.BadKind _ex)
				  {
				    _out = rh.createExceptionReply();
				    Dralevik.CORBA.TypeCodePackage.BadKindHelper.write(_out, _ex);
				  }
				  break;
				} 

		      case  13 : // CORBA/TypeCode/content_type 
				{
				  try {
				  TypeCode _result = this.content_type();
				  _out = rh.createReply();
				  Dralevik.CORBA.TypeCodeHelper.write(_out, _result);
				  }
				  catch (Dralevik.CORBA.TypeCodePackage.BadKind _ex)
				  {
				    _out = rh.createExceptionReply();
				    Dralevik.CORBA.TypeCodePackage.BadKindHelper.write(_out, _ex);
				  }
				  break;
				} 

		      case  14 : // CORBA/TypeCode/fixed_scale 
				{
				  try {
				  short _result = this.fixed_scale();
				  _out = rh.createReply();
				  // fixed_scale is written as a signed short and fixed_digits below as an unsigned
				  // short; the stub must read each with the same width and sign.
				  _out.write_short(_result);
				  }
				  catch (Dralevik.CORBA.TypeCodePackage.BadKind _ex)
				  {
				    _out = rh.createExceptionReply();
				    Dralevik.CORBA.TypeCodePackage.BadKindHelper.write(_out, _ex);
				  }
				  break;
				} 

		      case  15 : // CORBA/TypeCode/fixed_digits 
				{
				  try {
				  ushort _result = this.fixed_digits();
				  _out = rh.createReply();
				  _out.write_ushort(_result);
				  }
				  catch (Dralevik.CORBA.TypeCodePackage.BadKind _ex)
				  {
				    _out = rh.createExceptionReply();
				    Dralevik.CORBA.TypeCodePackage.BadKindHelper.write(_out, _ex);
				  }
				  break;
				} 

      // Names from the table always map to 0 through 15, each of which has a case, so this branch
      // only catches a table entry added without a matching case.
      default:
         throw new Dralevik.CORBA.BAD_OPERATION();
      } // switch

			// Every case that completes assigns _out to either a normal or an exception reply, so
			// the caller receives a filled stream or an exception, never null.
			return _out;
    } // _invoke

    } // class TypeCodePOA
}
