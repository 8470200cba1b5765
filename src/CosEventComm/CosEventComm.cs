/*
 * Provides the client stubs, server skeletons, tie wrappers and marshalling helpers for the
 * push/pull event supplier and consumer interfaces and their Disconnected exception, plus the
 * naming structs, exceptions and helpers for names. On the client side, a helper's narrow turns a
 * generic object reference into a typed stub. Each stub call builds a request, marshals its
 * arguments, invokes it, unmarshals the reply and maps user exceptions back to typed exceptions.
 * On the server side, a POA skeleton's _invoke dispatches on the operation name, unmarshals the
 * arguments, calls the overridable operation and marshals the reply or a Disconnected exception
 * reply. Tie classes forward those operations to a separate implementation object. Each helper
 * caches its TypeCode in a static field that is filled on the first type() call and reused after
 * that.
 */
namespace Dralevik.CosEventComm
{
    /// <summary>
    /// Raised by event operations once the peer is disconnected; it carries no fields of its own,
    /// so its marshalled form is just its repository id.
    /// </summary>
    public class Disconnected : Dralevik.CORBA.UserException
    {
        public Disconnected() : base()
        {
        }
        public Disconnected(string _reason) : base(_reason)
        {
        }
    }
    /// <summary>
    /// Marshals Disconnected to and from streams and Anys, and builds its exception TypeCode.
    /// </summary>
    public class DisconnectedHelper
    {
        /// <summary>
        /// The same literal is compared against incoming exception ids in the stubs, so changing
        /// one without the other breaks exception mapping.
        /// </summary>
        private static string _id = "IDL:omg.org/CosEventComm/Disconnected:1.0";
        private static Dralevik.CORBA.TypeCode _typeCode = null;
        /// <summary>
        /// Set only while create_type is building the TypeCode, so a nested request for the same
        /// type can be recognised.
        /// </summary>
        private static bool _active = false;
        public static string id()
        {
            return _id;
        }
        public static Dralevik.CORBA.TypeCode type()
        {
            // Lazy cache: the first call builds the TypeCode through the ORB and later calls
            // return the stored instance.
            if (_typeCode == null)
            {
                {
                    _typeCode = create_type();
                }
            }
            return _typeCode;
        }
        public static Dralevik.CORBA.TypeCode create_type()
        {
            // A C# lock is reentrant for the thread that holds it, so a nested create_type on the
            // same thread passes the lock, sees _active set and gets a recursive placeholder
            // instead of recursing forever; other threads wait until construction finishes.
            lock (typeof(Dralevik.CosEventComm.DisconnectedHelper))
            {
                if (_active == true)
                    return Dralevik.CORBA._ORB.ORB().create_recursive_tc(_id);
                _active = true;
                // Builds an exception TypeCode with a null member list, matching an exception that
                // has no fields.
                Dralevik.CORBA.TypeCode _ret = Dralevik.CORBA._ORB.ORB().create_exception_tc(id(), "Disconnected", null);
                // Cleared after construction so a later direct call builds a real TypeCode rather
                // than a recursive placeholder.
                _active = false;
                return _ret;
            }
        }
        public static void insert(Dralevik.CORBA.Any a, Dralevik.CosEventComm.Disconnected s)
        {
            // The Any's type is set before writing so the Any records what its contents are.
            a.type(type());
            write(a.create_output_stream(), s);
        }
        public static Dralevik.CosEventComm.Disconnected extract(Dralevik.CORBA.Any a)
        {
            return read(a.create_input_stream());
        }
        /// <summary>
        /// Writes the repository id as the whole body; any reason string held by the exception is
        /// not written.
        /// </summary>
        public static void write(Dralevik.CORBA.portable.OutputStream outpStream, Dralevik.CosEventComm.Disconnected s)
        {
            if (s == null)
            {
                // A null exception cannot be marshalled and is reported as BAD_PARAM.
                throw new Dralevik.CORBA.BAD_PARAM();
            }
            outpStream.write_string(id());
        }
        public static Dralevik.CosEventComm.Disconnected read(Dralevik.CORBA.portable.InputStream inpStream)
        {
            // The id is read only to advance the stream, because the caller has already chosen
            // this helper by matching that id.
            System.String discard;
            discard = inpStream.read_string();
            // Built with the parameterless constructor, since nothing else was sent.
            return new Dralevik.CosEventComm.Disconnected();
        }
    }
    /// <summary>
    /// Marshals PushConsumer object references, builds their interface TypeCode and narrows generic
    /// references to this interface.
    /// </summary>
    public class PushConsumerHelper
    {
        private static string _id = "IDL:omg.org/CosEventComm/PushConsumer:1.0";
        private static Dralevik.CORBA.TypeCode _typeCode = null;
        public static string id()
        {
            return _id;
        }
        public static Dralevik.CORBA.TypeCode type()
        {
            if (_typeCode == null)
            {
                {
                    _typeCode = create_type();
                }
            }
            return _typeCode;
        }
        public static Dralevik.CORBA.TypeCode create_type()
        {
            // An interface TypeCode has no members, so unlike DisconnectedHelper no recursion
            // guard is needed here.
            return Dralevik.CORBA._ORB.ORB().create_interface_tc(id(), "PushConsumer");
        }
        public static void insert(Dralevik.CORBA.Any a, Dralevik.CosEventComm.PushConsumer s)
        {
            a.type(type());
            write(a.create_output_stream(), s);
        }
        public static Dralevik.CosEventComm.PushConsumer extract(Dralevik.CORBA.Any a)
        {
            return read(a.create_input_stream());
        }
        public static void write(Dralevik.CORBA.portable.OutputStream outpStream, Dralevik.CosEventComm.PushConsumer s)
        {
            // Writes the reference itself, not the object's state.
            outpStream.write_Object(s);
        }
        public static Dralevik.CosEventComm.PushConsumer read(Dralevik.CORBA.portable.InputStream inpStream)
        {
            // Reads a reference and narrows it, so a null reference on the wire comes back as
            // null.
            return narrow(inpStream.read_Object());
        }
        /// <summary>
        /// Tries the cheap checks first: null stays null, and a local object that already
        /// implements the interface is cast directly. Otherwise it asks the object (possibly
        /// remotely) whether it supports this id, and any other answer raises BAD_PARAM.
        /// </summary>
        public static Dralevik.CosEventComm.PushConsumer narrow(Dralevik.CORBA.Object obj)
        {
            if (obj == null)
                return null;
            else if (obj is Dralevik.CosEventComm.PushConsumer)
                return (Dralevik.CosEventComm.PushConsumer)obj;
            else if (obj._is_a(id()))
            {
                // The new stub shares the original reference's delegate, so calls through it use
                // the same target and connection; obj must be an ObjectImpl for the cast.
                Dralevik.CosEventComm._PushConsumerStub stub = new Dralevik.CosEventComm._PushConsumerStub();
                stub._set_delegate(((Dralevik.CORBA.portable.ObjectImpl)obj)._get_delegate());
                return stub;
            }
            throw new Dralevik.CORBA.BAD_PARAM("Narrow failed");
        }
    }
    /// <summary>
    /// Same pattern as PushConsumerHelper, for PushSupplier references.
    /// </summary>
    public class PushSupplierHelper
    {
        private static string _id = "IDL:omg.org/CosEventComm/PushSupplier:1.0";
        private static Dralevik.CORBA.TypeCode _typeCode = null;
        public static string id()
        {
            return _id;
        }
        public static Dralevik.CORBA.TypeCode type()
        {
            if (_typeCode == null)
            {
                {
                    _typeCode = create_type();
                }
            }
            return _typeCode;
        }
        public static Dralevik.CORBA.TypeCode create_type()
        {
            return Dralevik.CORBA._ORB.ORB().create_interface_tc(id(), "PushSupplier");
        }
        public static void insert(Dralevik.CORBA.Any a, Dralevik.CosEventComm.PushSupplier s)
        {
            a.type(type());
            write(a.create_output_stream(), s);
        }
        public static Dralevik.CosEventComm.PushSupplier extract(Dralevik.CORBA.Any a)
        {
            return read(a.create_input_stream());
        }
        public static void write(Dralevik.CORBA.portable.OutputStream outpStream, Dralevik.CosEventComm.PushSupplier s)
        {
            outpStream.write_Object(s);
        }
        public static Dralevik.CosEventComm.PushSupplier read(Dralevik.CORBA.portable.InputStream inpStream)
        {
            return narrow(inpStream.read_Object());
        }
        /// <summary>
        /// Null, local-implementation, _is_a and failure cases are handled exactly as in
        /// PushConsumerHelper.narrow.
        /// </summary>
        public static Dralevik.CosEventComm.PushSupplier narrow(Dralevik.CORBA.Object obj)
        {
            if (obj == null)
                return null;
            else if (obj is Dralevik.CosEventComm.PushSupplier)
                return (Dralevik.CosEventComm.PushSupplier)obj;
            else if (obj._is_a(id()))
            {
                // The stub reuses the delegate of the narrowed reference.
                Dralevik.CosEventComm._PushSupplierStub stub = new Dralevik.CosEventComm._PushSupplierStub();
                stub._set_delegate(((Dralevik.CORBA.portable.ObjectImpl)obj)._get_delegate());
                return stub;
            }
            throw new Dralevik.CORBA.BAD_PARAM("Narrow failed");
        }
    }
    /// <summary>
    /// Same pattern as PushConsumerHelper, for PullSupplier references.
    /// </summary>
    public class PullSupplierHelper
    {
        private static string _id = "IDL:omg.org/CosEventComm/PullSupplier:1.0";
        private static Dralevik.CORBA.TypeCode _typeCode = null;
        public static string id()
        {
            return _id;
        }
        public static Dralevik.CORBA.TypeCode type()
        {
            if (_typeCode == null)
            {
                {
                    _typeCode = create_type();
                }
            }
            return _typeCode;
        }
        public static Dralevik.CORBA.TypeCode create_type()
        {
            return Dralevik.CORBA._ORB.ORB().create_interface_tc(id(), "PullSupplier");
        }
        public static void insert(Dralevik.CORBA.Any a, Dralevik.CosEventComm.PullSupplier s)
        {
            a.type(type());
            write(a.create_output_stream(), s);
        }
        public static Dralevik.CosEventComm.PullSupplier extract(Dralevik.CORBA.Any a)
        {
            return read(a.create_input_stream());
        }
        public static void write(Dralevik.CORBA.portable.OutputStream outpStream, Dralevik.CosEventComm.PullSupplier s)
        {
            outpStream.write_Object(s);
        }
        public static Dralevik.CosEventComm.PullSupplier read(Dralevik.CORBA.portable.InputStream inpStream)
        {
            return narrow(inpStream.read_Object());
        }
        public static Dralevik.CosEventComm.PullSupplier narrow(Dralevik.CORBA.Object obj)
        {
            if (obj == null)
                return null;
            else if (obj is Dralevik.CosEventComm.PullSupplier)
                return (Dralevik.CosEventComm.PullSupplier)obj;
            else if (obj._is_a(id()))
            {
                // Wraps the existing delegate in a PullSupplier stub so pull and try_pull go to
                // the remote object.
                Dralevik.CosEventComm._PullSupplierStub stub = new Dralevik.CosEventComm._PullSupplierStub();
                stub._set_delegate(((Dralevik.CORBA.portable.ObjectImpl)obj)._get_delegate());
                return stub;
            }
            throw new Dralevik.CORBA.BAD_PARAM("Narrow failed");
        }
    }
    /// <summary>
    /// Same pattern as PushConsumerHelper, for PullConsumer references.
    /// </summary>
    public class PullConsumerHelper
    {
        private static string _id = "IDL:omg.org/CosEventComm/PullConsumer:1.0";
        private static Dralevik.CORBA.TypeCode _typeCode = null;
        public static string id()
        {
            return _id;
        }
        public static Dralevik.CORBA.TypeCode type()
        {
            if (_typeCode == null)
            {
                {
                    _typeCode = create_type();
                }
            }
            return _typeCode;
        }
        public static Dralevik.CORBA.TypeCode create_type()
        {
            return Dralevik.CORBA._ORB.ORB().create_interface_tc(id(), "PullConsumer");
        }
        public static void insert(Dralevik.CORBA.Any a, Dralevik.CosEventComm.PullConsumer s)
        {
            a.type(type());
            write(a.create_output_stream(), s);
        }
        public static Dralevik.CosEventComm.PullConsumer extract(Dralevik.CORBA.Any a)
        {
            return read(a.create_input_stream());
        }
        public static void write(Dralevik.CORBA.portable.OutputStream outpStream, Dralevik.CosEventComm.PullConsumer s)
        {
            outpStream.write_Object(s);
        }
        public static Dralevik.CosEventComm.PullConsumer read(Dralevik.CORBA.portable.InputStream inpStream)
        {
            return narrow(inpStream.read_Object());
        }
        public static Dralevik.CosEventComm.PullConsumer narrow(Dralevik.CORBA.Object obj)
        {
            if (obj == null)
                return null;
            else if (obj is Dralevik.CosEventComm.PullConsumer)
                return (Dralevik.CosEventComm.PullConsumer)obj;
            else if (obj._is_a(id()))
            {
                // Wraps the existing delegate in a PullConsumer stub.
                Dralevik.CosEventComm._PullConsumerStub stub = new Dralevik.CosEventComm._PullConsumerStub();
                stub._set_delegate(((Dralevik.CORBA.portable.ObjectImpl)obj)._get_delegate());
                return stub;
            }
            throw new Dralevik.CORBA.BAD_PARAM("Narrow failed");
        }
    }
    /// <summary>
    /// Client-side proxy that turns PushConsumer calls into remote requests through the delegate it
    /// receives in narrow.
    /// </summary>
    public class _PushConsumerStub : Dralevik.CORBA.portable.ObjectImpl, Dralevik.CosEventComm.PushConsumer
    {
        /// <summary>
        /// Repository ids this stub reports through _ids, used for type checks on the reference.
        /// </summary>
        private string[] ids = new string[] { "IDL:omg.org/CosEventComm/PushConsumer:1.0" };
        public override System.String[] _ids()
        {
            return ids;
        }
        /// <summary>
        /// Sends the event Any to the remote consumer and waits for its reply.
        /// </summary>
        public void push(Dralevik.CORBA.Any a_data)
        {
            Dralevik.CORBA.portable.InputStream _input = null;
            try
            {
                // The loop exists only for RemarshalException: the request is rebuilt and sent
                // again from scratch, and every other outcome leaves by return or throw.
                while (true)
                {
                    try
                    {
                        // The true flag asks for a reply, so _invoke blocks until the consumer
                        // answers or an exception arrives.
                        Dralevik.CORBA.portable.OutputStream _output = this._request("push", true);
                        _output.write_any(a_data);
                        // The reply stream is kept in _input so the finally block can release it.
                        _input = this._invoke(_output);
                        return;
                    }
                    catch (Dralevik.CORBA.portable.RemarshalException _rx)
                    {
                    }
                    catch (Dralevik.CORBA.portable.ApplicationException _ax)
                    {
                        // An ApplicationException carries the user exception's id and a stream
                        // positioned at its body.
                        System.String _id = _ax.getId();
                        // Only Disconnected is declared for push; it is rebuilt and rethrown as
                        // the typed exception, and any other id becomes MARSHAL with that id as
                        // its message.
                        if (_id.Equals("IDL:omg.org/CosEventComm/Disconnected:1.0"))
                            throw DisconnectedHelper.read(_ax.getInputStream());
                        else throw new Dralevik.CORBA.MARSHAL(_id);
                    }
                }
            }
            finally
            {
                // Runs on success and on every exception; _input is still null when the invoke
                // itself failed.
                this._releaseReply(_input);
            }
        }
        /// <summary>
        /// Asks the remote consumer to disconnect; there are no arguments and no result.
        /// </summary>
        public void disconnect_push_consumer()
        {
            Dralevik.CORBA.portable.InputStream _input = null;
            try
            {
                while (true)
                {
                    try
                    {
                        Dralevik.CORBA.portable.OutputStream _output = this._request("disconnect_push_consumer", true);
                        _input = this._invoke(_output);
                        return;
                    }
                    catch (Dralevik.CORBA.portable.RemarshalException _rx)
                    {
                    }
                    catch (Dralevik.CORBA.portable.ApplicationException _ax)
                    {
                        System.String _id = _ax.getId();
                        // This operation declares no user exceptions, so any exception id in the
                        // reply is turned into MARSHAL.
                        throw new Dralevik.CORBA.MARSHAL(_id);
                    }
                }
            }
            finally
            {
                this._releaseReply(_input);
            }
        }
    }
    /// <summary>
    /// Client-side proxy for PushSupplier, which offers only disconnect.
    /// </summary>
    public class _PushSupplierStub : Dralevik.CORBA.portable.ObjectImpl, Dralevik.CosEventComm.PushSupplier
    {
        private string[] ids = new string[] { "IDL:omg.org/CosEventComm/PushSupplier:1.0" };
        public override System.String[] _ids()
        {
            return ids;
        }
        /// <summary>
        /// Same request, retry and release pattern as the other no-argument calls.
        /// </summary>
        public void disconnect_push_supplier()
        {
            Dralevik.CORBA.portable.InputStream _input = null;
            try
            {
                while (true)
                {
                    try
                    {
                        Dralevik.CORBA.portable.OutputStream _output = this._request("disconnect_push_supplier", true);
                        _input = this._invoke(_output);
                        return;
                    }
                    catch (Dralevik.CORBA.portable.RemarshalException _rx)
                    {
                    }
                    catch (Dralevik.CORBA.portable.ApplicationException _ax)
                    {
                        System.String _id = _ax.getId();
                        // No user exceptions are expected, so any one that arrives becomes
                        // MARSHAL.
                        throw new Dralevik.CORBA.MARSHAL(_id);
                    }
                }
            }
            finally
            {
                this._releaseReply(_input);
            }
        }
    }
    /// <summary>
    /// Client-side proxy for PullSupplier: blocking pull, non-blocking try_pull, and disconnect.
    /// </summary>
    public class _PullSupplierStub : Dralevik.CORBA.portable.ObjectImpl, Dralevik.CosEventComm.PullSupplier
    {
        private string[] ids = new string[] { "IDL:omg.org/CosEventComm/PullSupplier:1.0" };
        public override System.String[] _ids()
        {
            return ids;
        }
        /// <summary>
        /// Requests one event and returns the Any read from the reply.
        /// </summary>
        public Dralevik.CORBA.Any pull()
        {
            Dralevik.CORBA.portable.InputStream _input = null;
            try
            {
                while (true)
                {
                    try
                    {
                        Dralevik.CORBA.portable.OutputStream _output = this._request("pull", true);
                        _input = this._invoke(_output);
                        // The value is read before the finally block releases the reply stream.
                        return _input.read_any();
                    }
                    catch (Dralevik.CORBA.portable.RemarshalException _rx)
                    {
                    }
                    catch (Dralevik.CORBA.portable.ApplicationException _ax)
                    {
                        System.String _id = _ax.getId();
                        // Disconnected is mapped to its typed exception; other ids become MARSHAL.
                        if (_id.Equals("IDL:omg.org/CosEventComm/Disconnected:1.0"))
                            throw DisconnectedHelper.read(_ax.getInputStream());
                        else throw new Dralevik.CORBA.MARSHAL(_id);
                    }
                }
            }
            finally
            {
                this._releaseReply(_input);
            }
        }
        /// <summary>
        /// Like pull, but the reply also carries a flag saying whether the returned Any holds a
        /// real event.
        /// </summary>
        public Dralevik.CORBA.Any try_pull(out System.Boolean a_has_event)
        {
            Dralevik.CORBA.portable.InputStream _input = null;
            try
            {
                while (true)
                {
                    try
                    {
                        Dralevik.CORBA.portable.OutputStream _output = this._request("try_pull", true);
                        _input = this._invoke(_output);
                        // The Any is read before the boolean because PullSupplierPOA._invoke
                        // writes them in that order; swapping either side misreads the reply.
                        Dralevik.CORBA.Any _ret = _input.read_any();
                        // The out parameter is set only on success; on a thrown exception the
                        // caller never sees it.
                        a_has_event = _input.read_boolean();
                        return _ret;
                    }
                    catch (Dralevik.CORBA.portable.RemarshalException _rx)
                    {
                    }
                    catch (Dralevik.CORBA.portable.ApplicationException _ax)
                    {
                        System.String _id = _ax.getId();
                        // Same Disconnected mapping as pull.
                        if (_id.Equals("IDL:omg.org/CosEventComm/Disconnected:1.0"))
                            throw DisconnectedHelper.read(_ax.getInputStream());
                        else throw new Dralevik.CORBA.MARSHAL(_id);
                    }
                }
            }
            finally
            {
                this._releaseReply(_input);
            }
        }
        /// <summary>
        /// Asks the remote supplier to disconnect.
        /// </summary>
        public void disconnect_pull_supplier()
        {
            Dralevik.CORBA.portable.InputStream _input = null;
            try
            {
                while (true)
                {
                    try
                    {
                        Dralevik.CORBA.portable.OutputStream _output = this._request("disconnect_pull_supplier", true);
                        _input = this._invoke(_output);
                        return;
                    }
                    catch (Dralevik.CORBA.portable.RemarshalException _rx)
                    {
                    }
                    catch (Dralevik.CORBA.portable.ApplicationException _ax)
                    {
                        System.String _id = _ax.getId();
                        // Any user exception id becomes MARSHAL.
                        throw new Dralevik.CORBA.MARSHAL(_id);
                    }
                }
            }
            finally
            {
                this._releaseReply(_input);
            }
        }
    }
    /// <summary>
    /// Client-side proxy for PullConsumer, which offers only disconnect.
    /// </summary>
    public class _PullConsumerStub : Dralevik.CORBA.portable.ObjectImpl, Dralevik.CosEventComm.PullConsumer
    {
        private string[] ids = new string[] { "IDL:omg.org/CosEventComm/PullConsumer:1.0" };
        public override System.String[] _ids()
        {
            return ids;
        }
        /// <summary>
        /// Same request, retry and release pattern as the other disconnect calls.
        /// </summary>
        public void disconnect_pull_consumer()
        {
            Dralevik.CORBA.portable.InputStream _input = null;
            try
            {
                while (true)
                {
                    try
                    {
                        Dralevik.CORBA.portable.OutputStream _output = this._request("disconnect_pull_consumer", true);
                        _input = this._invoke(_output);
                        return;
                    }
                    catch (Dralevik.CORBA.portable.RemarshalException _rx)
                    {
                    }
                    catch (Dralevik.CORBA.portable.ApplicationException _ax)
                    {
                        System.String _id = _ax.getId();
                        // Any user exception id becomes MARSHAL.
                        throw new Dralevik.CORBA.MARSHAL(_id);
                    }
                }
            }
            finally
            {
                this._releaseReply(_input);
            }
        }
    }
    /// <summary>
    /// Server-side skeleton: subclasses override the operations, and the ORB calls _invoke to
    /// dispatch each incoming request to them.
    /// </summary>
    public abstract class PushConsumerPOA : Dralevik.PortableServer.Servant, Dralevik.CORBA.portable.InvokeHandler, Dralevik.CosEventComm.PushConsumerOperations
    {
        /// <summary>
        /// Repository ids returned by _all_interfaces, which is how the servant states which
        /// interface it serves.
        /// </summary>
        private string[] ids = new string[] { "IDL:omg.org/CosEventComm/PushConsumer:1.0" };
        /// <summary>
        /// The same ids are returned for every POA and object id.
        /// </summary>
        public override System.String[] _all_interfaces(Dralevik.PortableServer.POA poa, System.Byte[] objectId)
        {
            return ids;
        }
        /// <summary>
        /// Gets the servant's object reference and narrows it; because this servant implements the
        /// interface, narrow usually takes its direct cast path.
        /// </summary>
        public Dralevik.CosEventComm.PushConsumer _this()
        {
            return Dralevik.CosEventComm.PushConsumerHelper.narrow(_this_object());
        }
        public Dralevik.CosEventComm.PushConsumer _this(Dralevik.CORBA.ORB orb)
        {
            return Dralevik.CosEventComm.PushConsumerHelper.narrow(_this_object(orb));
        }
        /// <summary>
        /// Default does nothing; subclasses or the tie override it to handle events.
        /// </summary>
        public virtual void push(Dralevik.CORBA.Any a_data)
        {
        }
        public virtual void disconnect_push_consumer()
        {
        }
        /// <summary>
        /// Dispatches on the operation name. Arguments are read from ins and the reply is built
        /// through resh, and an unknown name raises BAD_OPERATION.
        /// </summary>
        public Dralevik.CORBA.portable.OutputStream _invoke(System.String method, Dralevik.CORBA.portable.InputStream ins, Dralevik.CORBA.portable.ResponseHandler resh)
        {
            Dralevik.CORBA.portable.OutputStream _output = null;
            System.String _method = method;
            if (_method == "push")
            {
                try
                {
                    // The argument is unmarshalled before the call, so a malformed Any fails
                    // before push runs.
                    Dralevik.CORBA.Any a_data = ins.read_any();
                    push(a_data);
                    // The reply is created only after push returns, so a Disconnected thrown by
                    // push leaves no normal reply half-built.
                    _output = resh.createReply();
                }
                catch (Dralevik.CosEventComm.Disconnected _ex)
                {
                    // The exception reply carries Disconnected's repository id, which the stub
                    // matches and turns back into the typed exception.
                    _output = resh.createExceptionReply();
                    Dralevik.CosEventComm.DisconnectedHelper.write(_output, _ex);
                }
            }
            else if (_method == "disconnect_push_consumer")
            {
                // No arguments and no declared user exceptions, so any exception thrown here
                // leaves _invoke unhandled.
                disconnect_push_consumer();
                _output = resh.createReply();
            }
            else throw new Dralevik.CORBA.BAD_OPERATION();
            // Either a normal or an exception reply; this line is reached only for known operation
            // names.
            return _output;
        }
    }
    /// <summary>
    /// Server-side skeleton for PushSupplier; only disconnect is dispatched.
    /// </summary>
    public abstract class PushSupplierPOA : Dralevik.PortableServer.Servant, Dralevik.CORBA.portable.InvokeHandler, Dralevik.CosEventComm.PushSupplierOperations
    {
        private string[] ids = new string[] { "IDL:omg.org/CosEventComm/PushSupplier:1.0" };
        public override System.String[] _all_interfaces(Dralevik.PortableServer.POA poa, System.Byte[] objectId)
        {
            return ids;
        }
        public Dralevik.CosEventComm.PushSupplier _this()
        {
            return Dralevik.CosEventComm.PushSupplierHelper.narrow(_this_object());
        }
        public Dralevik.CosEventComm.PushSupplier _this(Dralevik.CORBA.ORB orb)
        {
            return Dralevik.CosEventComm.PushSupplierHelper.narrow(_this_object(orb));
        }
        public virtual void disconnect_push_supplier()
        {
        }
        /// <summary>
        /// Dispatches disconnect_push_supplier and rejects every other name with BAD_OPERATION.
        /// </summary>
        public Dralevik.CORBA.portable.OutputStream _invoke(System.String method, Dralevik.CORBA.portable.InputStream ins, Dralevik.CORBA.portable.ResponseHandler resh)
        {
            Dralevik.CORBA.portable.OutputStream _output = null;
            System.String _method = method;
            if (_method == "disconnect_push_supplier")
            {
                disconnect_push_supplier();
                _output = resh.createReply();
            }
            else throw new Dralevik.CORBA.BAD_OPERATION();
            return _output;
        }
    }
    /// <summary>
    /// Server-side skeleton for PullSupplier, which dispatches pull, try_pull and disconnect.
    /// </summary>
    public abstract class PullSupplierPOA : Dralevik.PortableServer.Servant, Dralevik.CORBA.portable.InvokeHandler, Dralevik.CosEventComm.PullSupplierOperations
    {
        private string[] ids = new string[] { "IDL:omg.org/CosEventComm/PullSupplier:1.0" };
        public override System.String[] _all_interfaces(Dralevik.PortableServer.POA poa, System.Byte[] objectId)
        {
            return ids;
        }
        public Dralevik.CosEventComm.PullSupplier _this()
        {
            return Dralevik.CosEventComm.PullSupplierHelper.narrow(_this_object());
        }
        public Dralevik.CosEventComm.PullSupplier _this(Dralevik.CORBA.ORB orb)
        {
            return Dralevik.CosEventComm.PullSupplierHelper.narrow(_this_object(orb));
        }
        /// <summary>
        /// Default returns null; subclasses should override it to hand out events.
        /// </summary>
        public virtual Dralevik.CORBA.Any pull()
        {
            return default;
        }
        /// <summary>
        /// Default reports no event (false) and returns null.
        /// </summary>
        public virtual Dralevik.CORBA.Any try_pull(out System.Boolean a_has_event)
        {
            a_has_event = default;
            return default;
        }
        public virtual void disconnect_pull_supplier()
        {
        }
        public Dralevik.CORBA.portable.OutputStream _invoke(System.String method, Dralevik.CORBA.portable.InputStream ins, Dralevik.CORBA.portable.ResponseHandler resh)
        {
            Dralevik.CORBA.portable.OutputStream _output = null;
            System.String _method = method;
            if (_method == "pull")
            {
                try
                {
                    // pull runs before the reply is created, so Disconnected can still switch to
                    // an exception reply.
                    Dralevik.CORBA.Any _ret = pull();
                    _output = resh.createReply();
                    // The result is marshalled with write_any, which PullSupplierStub.pull reads
                    // back with read_any.
                    _output.write_any(_ret);
                }
                catch (Dralevik.CosEventComm.Disconnected _ex)
                {
                    _output = resh.createExceptionReply();
                    Dralevik.CosEventComm.DisconnectedHelper.write(_output, _ex);
                }
            }
            else if (_method == "try_pull")
            {
                try
                {
                    // Initialised so the out argument has a value before the call.
                    System.Boolean _a_has_event = default;
                    Dralevik.CORBA.Any _ret = try_pull(out _a_has_event);
                    _output = resh.createReply();
                    // The Any is written first and the flag second, the order
                    // _PullSupplierStub.try_pull reads them in.
                    _output.write_any(_ret);
                    _output.write_boolean(_a_has_event);
                }
                catch (Dralevik.CosEventComm.Disconnected _ex)
                {
                    // Same Disconnected exception reply as pull.
                    _output = resh.createExceptionReply();
                    Dralevik.CosEventComm.DisconnectedHelper.write(_output, _ex);
                }
            }
            else if (_method == "disconnect_pull_supplier")
            {
                // Disconnect takes no arguments and returns an empty reply.
                disconnect_pull_supplier();
                _output = resh.createReply();
            }
            else throw new Dralevik.CORBA.BAD_OPERATION();
            return _output;
        }
    }
    /// <summary>
    /// Server-side skeleton for PullConsumer; only disconnect is dispatched.
    /// </summary>
    public abstract class PullConsumerPOA : Dralevik.PortableServer.Servant, Dralevik.CORBA.portable.InvokeHandler, Dralevik.CosEventComm.PullConsumerOperations
    {
        private string[] ids = new string[] { "IDL:omg.org/CosEventComm/PullConsumer:1.0" };
        public override System.String[] _all_interfaces(Dralevik.PortableServer.POA poa, System.Byte[] objectId)
        {
            return ids;
        }
        public Dralevik.CosEventComm.PullConsumer _this()
        {
            return Dralevik.CosEventComm.PullConsumerHelper.narrow(_this_object());
        }
        public Dralevik.CosEventComm.PullConsumer _this(Dralevik.CORBA.ORB orb)
        {
            return Dralevik.CosEventComm.PullConsumerHelper.narrow(_this_object(orb));
        }
        public virtual void disconnect_pull_consumer()
        {
        }
        /// <summary>
        /// Dispatches disconnect_pull_consumer and rejects every other name with BAD_OPERATION.
        /// </summary>
        public Dralevik.CORBA.portable.OutputStream _invoke(System.String method, Dralevik.CORBA.portable.InputStream ins, Dralevik.CORBA.portable.ResponseHandler resh)
        {
            Dralevik.CORBA.portable.OutputStream _output = null;
            System.String _method = method;
            if (_method == "disconnect_pull_consumer")
            {
                disconnect_pull_consumer();
                _output = resh.createReply();
            }
            else throw new Dralevik.CORBA.BAD_OPERATION();
            return _output;
        }
    }
    /// <summary>
    /// Lets an object that only implements PushConsumerOperations be served by forwarding each
    /// skeleton operation to it.
    /// </summary>
    public class PushConsumerPOATie : Dralevik.CosEventComm.PushConsumerPOA
    {
        /// <summary>
        /// Target of every forwarded call; if it is null, the forwarded calls throw
        /// NullReferenceException.
        /// </summary>
        private Dralevik.CosEventComm.PushConsumerOperations _impl = null;
        /// <summary>
        /// Optional POA that overrides the servant's default POA; null means the base default is
        /// used.
        /// </summary>
        private Dralevik.PortableServer.POA _poa_tie = null;
        // concrete constructor
        public PushConsumerPOATie(Dralevik.CosEventComm.PushConsumerOperations impl)
        {
            _impl = impl;
        }
        // concrete constructor
        public PushConsumerPOATie(Dralevik.CosEventComm.PushConsumerOperations impl, Dralevik.PortableServer.POA poa)
        {
            _impl = impl;
            _poa_tie = poa;
        }
        /// <summary>
        /// Allows the target to be swapped while the tie is in use; later requests go to the new
        /// target.
        /// </summary>
        public Dralevik.CosEventComm.PushConsumerOperations _delegate
        {
            get
            {
                return _impl;
            }
            set
            {
                _impl = value;
            }
        }
        /// <summary>
        /// Returns the POA given to the constructor when there is one, which decides where _this
        /// activates the servant.
        /// </summary>
        public override Dralevik.PortableServer.POA _default_POA()
        {
            if (_poa_tie != null)
            {
                return _poa_tie;
            }
            return base._default_POA();
        }
        /// <summary>
        /// Forwards directly, so a Disconnected thrown by the target reaches the skeleton's _invoke
        /// and becomes an exception reply.
        /// </summary>
        public override void push(Dralevik.CORBA.Any a_data)
        {
            _impl.push(a_data);
        }
        public override void disconnect_push_consumer()
        {
            _impl.disconnect_push_consumer();
        }
    }
    /// <summary>
    /// Tie for PushSupplier, forwarding disconnect to the target.
    /// </summary>
    public class PushSupplierPOATie : Dralevik.CosEventComm.PushSupplierPOA
    {
        private Dralevik.CosEventComm.PushSupplierOperations _impl = null;
        private Dralevik.PortableServer.POA _poa_tie = null;
        // concrete constructor
        public PushSupplierPOATie(Dralevik.CosEventComm.PushSupplierOperations impl)
        {
            _impl = impl;
        }
        // concrete constructor
        public PushSupplierPOATie(Dralevik.CosEventComm.PushSupplierOperations impl, Dralevik.PortableServer.POA poa)
        {
            _impl = impl;
            _poa_tie = poa;
        }
        public Dralevik.CosEventComm.PushSupplierOperations _delegate
        {
            get
            {
                return _impl;
            }
            set
            {
                _impl = value;
            }
        }
        /// <summary>
        /// Same POA choice as PushConsumerPOATie._default_POA.
        /// </summary>
        public override Dralevik.PortableServer.POA _default_POA()
        {
            if (_poa_tie != null)
            {
                return _poa_tie;
            }
            return base._default_POA();
        }
        public override void disconnect_push_supplier()
        {
            _impl.disconnect_push_supplier();
        }
    }
    /// <summary>
    /// Tie for PullSupplier, forwarding pull, try_pull and disconnect to the target.
    /// </summary>
    public class PullSupplierPOATie : Dralevik.CosEventComm.PullSupplierPOA
    {
        private Dralevik.CosEventComm.PullSupplierOperations _impl = null;
        private Dralevik.PortableServer.POA _poa_tie = null;
        // concrete constructor
        public PullSupplierPOATie(Dralevik.CosEventComm.PullSupplierOperations impl)
        {
            _impl = impl;
        }
        // concrete constructor
        public PullSupplierPOATie(Dralevik.CosEventComm.PullSupplierOperations impl, Dralevik.PortableServer.POA poa)
        {
            _impl = impl;
            _poa_tie = poa;
        }
        public Dralevik.CosEventComm.PullSupplierOperations _delegate
        {
            get
            {
                return _impl;
            }
            set
            {
                _impl = value;
            }
        }
        /// <summary>
        /// Uses the POA given to the constructor when set, otherwise the base default.
        /// </summary>
        public override Dralevik.PortableServer.POA _default_POA()
        {
            if (_poa_tie != null)
            {
                return _poa_tie;
            }
            return base._default_POA();
        }
        public override Dralevik.CORBA.Any pull()
        {
            return _impl.pull();
        }
        /// <summary>
        /// The out flag is passed straight through, so the target sets it for the skeleton.
        /// </summary>
        public override Dralevik.CORBA.Any try_pull(out System.Boolean a_has_event)
        {
            return _impl.try_pull(out a_has_event);
        }
        public override void disconnect_pull_supplier()
        {
            _impl.disconnect_pull_supplier();
        }
    }
    /// <summary>
    /// Tie for PullConsumer, forwarding disconnect to the target.
    /// </summary>
    public class PullConsumerPOATie : Dralevik.CosEventComm.PullConsumerPOA
    {
        private Dralevik.CosEventComm.PullConsumerOperations _impl = null;
        private Dralevik.PortableServer.POA _poa_tie = null;
        // concrete constructor
        public PullConsumerPOATie(Dralevik.CosEventComm.PullConsumerOperations impl)
        {
            _impl = impl;
        }
        // concrete constructor
        public PullConsumerPOATie(Dralevik.CosEventComm.PullConsumerOperations impl, Dralevik.PortableServer.POA poa)
        {
            _impl = impl;
            _poa_tie = poa;
        }
        public Dralevik.CosEventComm.PullConsumerOperations _delegate
        {
            get
            {
                return _impl;
            }
            set
            {
                _impl = value;
            }
        }
        /// <summary>
        /// Uses the POA given to the constructor when set, otherwise the base default.
        /// </summary>
        public override Dralevik.PortableServer.POA _default_POA()
        {
            if (_poa_tie != null)
            {
                return _poa_tie;
            }
            return base._default_POA();
        }
        public override void disconnect_pull_consumer()
        {
            _impl.disconnect_pull_consumer();
        }
    }
}
namespace Dralevik.CosNaming
{
    /// <summary>
    /// One part of a name: an id string plus a kind string. The pair is marshalled as id then kind.
    /// </summary>
    public struct NameComponent : Dralevik.CORBA.portable.IDLEntity
    {
        public System.String id;
        public System.String kind;

        public NameComponent(System.String id, System.String kind)
        {
            this.id = id;
            this.kind = kind;
        }
    }

    /// <summary>
    /// Pairs a full name, as a component array, with its binding type.
    /// </summary>
    public struct Binding : Dralevik.CORBA.portable.IDLEntity
    {
        public Dralevik.CosNaming.NameComponent[] binding_name;
        public Dralevik.CosNaming.BindingType binding_type;

        public Binding(Dralevik.CosNaming.NameComponent[] binding_name, Dralevik.CosNaming.BindingType binding_type)
        {
            this.binding_name = binding_name;
            this.binding_type = binding_type;
        }
    }

    namespace NamingContextPackage
    {
        /// <summary>
        /// Naming exception that carries a reason code and the part of the name that was not
        /// resolved.
        /// </summary>
        public class NotFound : Dralevik.CORBA.UserException
        {
            public Dralevik.CosNaming.NamingContextPackage.NotFoundReason why;
            public Dralevik.CosNaming.NameComponent[] rest_of_name;
            public NotFound() : base()
            {
            }
            /// <summary>
            /// Stores both fields; the base message is left at its default.
            /// </summary>
            public NotFound(Dralevik.CosNaming.NamingContextPackage.NotFoundReason why, Dralevik.CosNaming.NameComponent[] rest_of_name) : base()
            {
                this.why = why;
                this.rest_of_name = rest_of_name;
            }
            public NotFound(System.String _reason, Dralevik.CosNaming.NamingContextPackage.NotFoundReason why, Dralevik.CosNaming.NameComponent[] rest_of_name) : base()
            {
                this.why = why;
                this.rest_of_name = rest_of_name;
            }

        }
        /// <summary>
        /// Naming exception that carries the context where resolution stopped and the remaining
        /// name components.
        /// </summary>
        public class CannotProceed : Dralevik.CORBA.UserException
        {
            public Dralevik.CosNaming.NamingContext cxt;
            public Dralevik.CosNaming.NameComponent[] rest_of_name;
            public CannotProceed() : base()
            {
            }
            public CannotProceed(Dralevik.CosNaming.NamingContext cxt, Dralevik.CosNaming.NameComponent[] rest_of_name) : base()
            {
                this.cxt = cxt;
                this.rest_of_name = rest_of_name;
            }
            public CannotProceed(System.String _reason, Dralevik.CosNaming.NamingContext cxt, Dralevik.CosNaming.NameComponent[] rest_of_name) : base()
            {
                this.cxt = cxt;
                this.rest_of_name = rest_of_name;
            }

        }
        /// <summary>
        /// Naming exception with no fields beyond an optional reason passed to the base.
        /// </summary>
        public class InvalidName : Dralevik.CORBA.UserException
        {
            public InvalidName() : base()
            {
            }
            public InvalidName(System.String _reason) : base(_reason)
            {
            }
        }
        /// <summary>
        /// Naming exception with no fields beyond an optional reason passed to the base.
        /// </summary>
        public class AlreadyBound : Dralevik.CORBA.UserException
        {
            public AlreadyBound() : base()
            {
            }
            public AlreadyBound(System.String _reason) : base(_reason)
            {
            }
        }
        /// <summary>
        /// Naming exception with no fields beyond an optional reason passed to the base.
        /// </summary>
        public class NotEmpty : Dralevik.CORBA.UserException
        {
            public NotEmpty() : base()
            {
            }
            public NotEmpty(System.String _reason) : base(_reason)
            {
            }
        }
    }
    namespace NamingContextExtPackage
    {
        /// <summary>
        /// Naming exception with no fields beyond an optional reason passed to the base.
        /// </summary>
        public class InvalidAddress : Dralevik.CORBA.UserException
        {
            public InvalidAddress() : base()
            {
            }
            public InvalidAddress(System.String _reason) : base(_reason)
            {
            }
        }
    }
    /// <summary>
    /// Marshals Istring, an alias of string: values travel as plain strings, and only the TypeCode
    /// carries the alias name.
    /// </summary>
    public class IstringHelper
    {
        private static string _id = "IDL:omg.org/CosNaming/Istring:1.0";
        private static Dralevik.CORBA.TypeCode _typeCode = null;
        public static string id()
        {
            return _id;
        }
        public static Dralevik.CORBA.TypeCode type()
        {
            if (_typeCode == null)
            {
                {
                    _typeCode = create_type();
                }
            }
            return _typeCode;
        }
        public static Dralevik.CORBA.TypeCode create_type()
        {
            // A bound of 0 denotes an unbounded string TypeCode.
            Dralevik.CORBA.TypeCode _ret = Dralevik.CORBA._ORB.ORB().create_string_tc(0);
            // Wraps the string TypeCode in an alias so an Any built with it is typed as Istring
            // rather than string.
            _ret = Dralevik.CORBA._ORB.ORB().create_alias_tc(id(), "Istring", _ret);
            return _ret;
        }
        public static void insert(Dralevik.CORBA.Any a, System.String s)
        {
            a.type(type());
            write(a.create_output_stream(), s);
        }
        public static System.String extract(Dralevik.CORBA.Any a)
        {
            return read(a.create_input_stream());
        }
        public static void write(Dralevik.CORBA.portable.OutputStream outpStream, System.String s)
        {
            // Written as a plain string; NameComponentHelper calls this once for id and once for
            // kind.
            outpStream.write_string(s);
        }
        public static System.String read(Dralevik.CORBA.portable.InputStream inpStream)
        {
            System.String _ret;
            _ret = inpStream.read_string();
            return _ret;
        }
    }
    public partial class NameComponentHelper
    {
        /// <summary>
        /// Repository id of the NameComponent struct.
        /// </summary>
        private static string _id = "IDL:omg.org/CosNaming/NameComponent:1.0";
        private static Dralevik.CORBA.TypeCode _typeCode = null;

        /// <summary>
        /// Recursion guard flag in the same style as DisconnectedHelper.
        /// </summary>
        private static bool _active = false;
        public static string id()
        {
            return _id;
        }
        public static Dralevik.CORBA.TypeCode type()
        {
            // Lazily builds and caches the TypeCode on first use.
            if (_typeCode == null)
            {
                {
                    _typeCode = create_type();
                }
            }
            return _typeCode;
        }
        public static void insert(Dralevik.CORBA.Any a, Dralevik.CosNaming.NameComponent s)
        {
            a.type(type());
            write(a.create_output_stream(), s);
        }
        public static Dralevik.CosNaming.NameComponent extract(Dralevik.CORBA.Any a)
        {
            return read(a.create_input_stream());
        }
        /// <summary>
        /// Writes the two string fields back to back with no length prefix or tag, so the reader
        /// must consume them in the same order.
        /// </summary>
        public static void write(Dralevik.CORBA.portable.OutputStream outpStream, Dralevik.CosNaming.NameComponent s)
        {
            if ((object)s == null)
            {
                throw new Dralevik.CORBA.BAD_PARAM();
            }
            // id is written first, then kind; NameComponentHelper.read relies on that order.
            Dralevik.CosNaming.IstringHelper.write(outpStream, s.id);
            Dralevik.CosNaming.IstringHelper.write(outpStream, s.kind);
        }
        public static Dralevik.CosNaming.NameComponent read(Dralevik.CORBA.portable.InputStream inpStream)
        {
            // C# evaluates object initialisers in textual order, so id is read before kind,
            // matching write; reordering them would swap the fields.
            return new Dralevik.CosNaming.NameComponent(){id=Dralevik.CosNaming.IstringHelper.read(inpStream),kind=Dralevik.CosNaming.IstringHelper.read(inpStream)};
        }
    }
    /// <summary>
    /// Marshals a Name, which is a sequence of NameComponent values carried as a C# array.
    /// </summary>
    public class NameHelper
    {
        private static string _id = "IDL:omg.org/CosNaming/Name:1.0";
        private static Dralevik.CORBA.TypeCode _typeCode = null;
        public static string id()
        {
            return _id;
        }
        public static Dralevik.CORBA.TypeCode type()
        {
            if (_typeCode == null)
            {
                {
                    _typeCode = create_type();
                }
            }
            return _typeCode;
        }
        public static Dralevik.CORBA.TypeCode create_type()
        {
            Dralevik.CORBA.TypeCode _ret = Dralevik.CosNaming.NameComponentHelper.create_type();
            // A bound of 0 makes the sequence unbounded; the alias then gives it the Name
            // identity.
            _ret = Dralevik.CORBA._ORB.ORB().create_sequence_tc(0, _ret);
            _ret = Dralevik.CORBA._ORB.ORB().create_alias_tc(id(), "Name", _ret);
            return _ret;
        }
        public static void insert(Dralevik.CORBA.Any a, Dralevik.CosNaming.NameComponent[] s)
        {
            a.type(type());
            write(a.create_output_stream(), s);
        }
        public static Dralevik.CosNaming.NameComponent[] extract(Dralevik.CORBA.Any a)
        {
            return read(a.create_input_stream());
        }
        /// <summary>
        /// Writes a 32-bit element count followed by each component's id and kind. A two-part name
        /// writes 2, then id, kind, id, kind.
        /// </summary>
        public static void write(Dralevik.CORBA.portable.OutputStream outpStream, Dralevik.CosNaming.NameComponent[] s)
        {
            // Null is written as an empty sequence, so null and empty arrays both read back as a
            // zero-length array.
            if (s == null)
            {
                outpStream.write_long(0);
                return;
            }
            outpStream.write_long(s.Length);
            for (System.Int32 i = 0; i < s.Length; i++)
            {
                Dralevik.CosNaming.NameComponentHelper.write(outpStream, s[i]);
            }
        }
        public static Dralevik.CosNaming.NameComponent[] read(Dralevik.CORBA.portable.InputStream inpStream)
        {
            // Reads the count written by write before the components.
            System.Int32 _len = inpStream.read_long();
            // A negative count cannot be a valid sequence length and stops the read with MARSHAL
            // before any allocation.
            if (_len < 0)
            {
                throw new Dralevik.CORBA.MARSHAL("Invalid sequence length");
            }
            // Components are collected in a list and returned as an array, in the order they were
            // received.
            System.Collections.Generic.List<Dralevik.CosNaming.NameComponent> _items = new System.Collections.Generic.List<Dralevik.CosNaming.NameComponent>();
            for (System.Int32 i = 0; i < _len; i++)
            {
                _items.Add(Dralevik.CosNaming.NameComponentHelper.read(inpStream));
            }
            return _items.ToArray();
        }
    }
}
