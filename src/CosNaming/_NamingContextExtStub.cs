/*
 * Gives a client a typed proxy for a remote naming context: each operation opens a request named
 * after its IDL operation, marshals the arguments into the request stream, invokes it and
 * unmarshals the reply. Every operation runs the same loop. A RemarshalException thrown inside the
 * loop body sends control back to build and send the request again. An ApplicationException is
 * turned into a typed user exception by comparing its repository id with the ids that operation
 * declares, and any other id becomes MARSHAL. A finally block passes the reply stream to
 * _releaseReply, so results must be read, in IDL order, before the method returns.
 */
namespace Dralevik.CosNaming {
	using System;
	
	/// <summary>
	/// _request, _invoke and _releaseReply come from the ObjectImpl base. Implementing
	/// NamingContextExt lets this proxy stand wherever that interface is expected.
	/// </summary>
	public class _NamingContextExtStub: Dralevik.CORBA.portable.ObjectImpl, NamingContextExt {
		
		public override String[] _ids() {
			// The extended interface's id comes first and the base NamingContext id second, so the
			// stub reports both. The field itself is returned, not a copy, so writing into the
			// result changes what later calls return.
			return ids;
		}
		
		//	IDL operations
		public String to_string (NameComponent[] a_n)
		{
			// Starts as null so the finally block can run even when no reply was received. In that
			// case _releaseReply is handed null.
			Dralevik.CORBA.portable.InputStream   m_inputStream  = null;
			try
			{
				// The loop repeats only after a RemarshalException, whose catch block is empty.
				// Every other path either returns or throws out of the loop.
				while(true)
				{
					try
					{
						// The operation name must be the exact IDL operation name. The second
						// argument, true, asks for a reply, which _invoke then waits for.
						Dralevik.CORBA.portable.OutputStream m_outputStream=_request("to_string", true);
						// The whole NameComponent sequence is written through NameHelper, keeping
						// the order of its components.
						NameHelper.write(m_outputStream,a_n);
						m_inputStream = _invoke(m_outputStream);
                        // The reply is decoded as a StringName and returned. The finally block
                        // then releases the stream, so nothing may read from m_inputStream after
                        // this line.
                        return Dralevik.CosNaming.NamingContextExtPackage.StringNameHelper.read(m_inputStream);
                    }
					catch(Dralevik.CORBA.portable.RemarshalException)
					{
					}
					catch(Dralevik.CORBA.portable.ApplicationException m_appException)
					{
                        // getId gives the repository id of the user exception the server raised.
                        // This id alone selects which helper decodes the exception body.
                        String m_id = m_appException.getId();
                        // to_string declares only InvalidName, so only that id is decoded. The
                        // comparison is exact and case-sensitive.
                        if(m_id.Equals("IDL:omg.org/CosNaming/NamingContext/InvalidName:1.0"))
                        {
                            // The helper reads the exception's fields from the application
                            // exception's own stream, and the rebuilt exception is thrown to the
                            // caller.
                            throw Dralevik.CosNaming.NamingContextPackage.InvalidNameHelper.read(m_appException.getInputStream());
                        }
                        else
                        {
                            // Any id this operation does not declare reaches the caller as a
                            // MARSHAL system exception whose message is that id.
                            throw new Dralevik.CORBA.MARSHAL(m_id);
                        }

					}
				}
			}
			finally
			{
				// Runs on return and on throw alike. After a user exception, m_inputStream is
				// still null because _invoke never returned a stream.
				_releaseReply(m_inputStream);
			}
		} // to_string 
	
		//	IDL operations
		public NameComponent[] to_name (String a_sn)
		{
			// This stays null unless _invoke returns, which decides what the finally block
			// releases.
			Dralevik.CORBA.portable.InputStream   m_inputStream  = null;
			try
			{
				while(true)
				{
					try
					{
						Dralevik.CORBA.portable.OutputStream m_outputStream=_request("to_name", true);
						// This runs the reverse direction of to_string. The string form goes out
						// through StringNameHelper, and the parsed sequence comes back through
						// NameHelper.
						Dralevik.CosNaming.NamingContextExtPackage.StringNameHelper.write(m_outputStream,a_sn);
						m_inputStream = _invoke(m_outputStream);
						// The sequence is returned exactly as NameHelper decodes it from the
						// reply.
						return NameHelper.read(m_inputStream);
                    }
					catch(Dralevik.CORBA.portable.RemarshalException)
					{
					}
					catch(Dralevik.CORBA.portable.ApplicationException m_appException)
					{
                        // to_name has the same single declared exception as to_string.
                        String m_id = m_appException.getId();
                        if(m_id.Equals("IDL:omg.org/CosNaming/NamingContext/InvalidName:1.0"))
                        {
                            throw Dralevik.CosNaming.NamingContextPackage.InvalidNameHelper.read(m_appException.getInputStream());
                        }
                        else
                        {
                            // An undeclared id ends the loop here rather than retrying.
                            throw new Dralevik.CORBA.MARSHAL(m_id);
                        }

					}
				}
			}
			finally
			{
				_releaseReply(m_inputStream);
			}
		} // to_name 
	
		//	IDL operations
		public String to_url (String a_addr, String a_sn)
		{
			Dralevik.CORBA.portable.InputStream   m_inputStream  = null;
			try
			{
				while(true)
				{
					try
					{
						// Both arguments must be written before _invoke, because _invoke sends the
						// request.
						Dralevik.CORBA.portable.OutputStream m_outputStream=_request("to_url", true);
						// The address goes first and the string name second. The servant reads
						// positionally, so swapping these writes would put each value in the
						// other's slot.
						Dralevik.CosNaming.NamingContextExtPackage.AddressHelper.write(m_outputStream,a_addr);
						Dralevik.CosNaming.NamingContextExtPackage.StringNameHelper.write(m_outputStream,a_sn);
						m_inputStream = _invoke(m_outputStream);
                        // The reply is read as a URLString through its own helper.
                        return Dralevik.CosNaming.NamingContextExtPackage.URLStringHelper.read(m_inputStream);
                    }
					catch(Dralevik.CORBA.portable.RemarshalException)
					{
					}
					catch(Dralevik.CORBA.portable.ApplicationException m_appException)
					{
                        String m_id = m_appException.getId();
                        // InvalidAddress is tested before InvalidName. The ids differ, so the
                        // order of the tests does not change which exception is thrown.
                        if(m_id.Equals("IDL:omg.org/CosNaming/NamingContextExt/InvalidAddress:1.0"))
                        {
                            throw Dralevik.CosNaming.NamingContextExtPackage.InvalidAddressHelper.read(m_appException.getInputStream());
                        }
                        else
                        if(m_id.Equals("IDL:omg.org/CosNaming/NamingContext/InvalidName:1.0"))
                        {
                            throw Dralevik.CosNaming.NamingContextPackage.InvalidNameHelper.read(m_appException.getInputStream());
                        }
                        else
                        {
                            throw new Dralevik.CORBA.MARSHAL(m_id);
                        }

					}
				}
			}
			finally
			{
				_releaseReply(m_inputStream);
			}
		} // to_url 
	
		//	IDL operations
		public Dralevik.CORBA.Object resolve_str (String a_n)
		{
			Dralevik.CORBA.portable.InputStream   m_inputStream  = null;
			try
			{
				while(true)
				{
					try
					{
						Dralevik.CORBA.portable.OutputStream m_outputStream=_request("resolve_str", true);
						Dralevik.CosNaming.NamingContextExtPackage.StringNameHelper.write(m_outputStream,a_n);
						m_inputStream = _invoke(m_outputStream);
						// resolve_str returns a plain object reference from read_Object. Callers
						// narrow it to the interface they expect.
						return m_inputStream.read_Object();
                    }
					catch(Dralevik.CORBA.portable.RemarshalException)
					{
					}
					catch(Dralevik.CORBA.portable.ApplicationException m_appException)
					{
                        String m_id = m_appException.getId();
                        // resolve_str declares NotFound, CannotProceed and InvalidName and decodes
                        // each. Any other id falls through to MARSHAL.
                        if(m_id.Equals("IDL:omg.org/CosNaming/NamingContext/NotFound:1.0"))
                        {
                            throw Dralevik.CosNaming.NamingContextPackage.NotFoundHelper.read(m_appException.getInputStream());
                        }
                        else
                        if(m_id.Equals("IDL:omg.org/CosNaming/NamingContext/CannotProceed:1.0"))
                        {
                            throw Dralevik.CosNaming.NamingContextPackage.CannotProceedHelper.read(m_appException.getInputStream());
                        }
                        else
                        if(m_id.Equals("IDL:omg.org/CosNaming/NamingContext/InvalidName:1.0"))
                        {
                            throw Dralevik.CosNaming.NamingContextPackage.InvalidNameHelper.read(m_appException.getInputStream());
                        }
                        else
                        {
                            throw new Dralevik.CORBA.MARSHAL(m_id);
                        }

					}
				}
			}
			finally
			{
				_releaseReply(m_inputStream);
			}
		} // resolve_str 
	
		// Methods from Dralevik.CosNaming.NamingContext

		/**
		 *	IDL operations
		 */
		public void bind(NameComponent[] a_n, Dralevik.CORBA.Object a_obj)
		{
			Dralevik.CORBA.portable.InputStream   m_inputStream  = null;
			try
			{
				// for(;;) behaves exactly like the while(true) loops in the other operations.
				for(;;)
				{
					try
					{
						Dralevik.CORBA.portable.OutputStream m_outputStream=_request("bind", true);
						NameHelper.write(m_outputStream,a_n);
						// The object reference is written after the name, matching the parameter
						// order of bind.
						m_outputStream.write_Object(a_obj);
						m_inputStream = _invoke(m_outputStream);
						// A void operation reads no result. m_inputStream is still assigned first,
						// so the finally block releases the actual reply.
						return;
					}
					catch(Dralevik.CORBA.portable.RemarshalException)
					{
					}
					catch(Dralevik.CORBA.portable.ApplicationException m_appException)
					{
						String m_id = m_appException.getId();
						if(m_id.Equals("IDL:omg.org/CosNaming/NamingContext/NotFound:1.0"))
						{
							throw Dralevik.CosNaming.NamingContextPackage.NotFoundHelper.read(m_appException.getInputStream());
						}
						else
							if(m_id.Equals("IDL:omg.org/CosNaming/NamingContext/CannotProceed:1.0"))
						{
							throw Dralevik.CosNaming.NamingContextPackage.CannotProceedHelper.read(m_appException.getInputStream());
						}
						else
							if(m_id.Equals("IDL:omg.org/CosNaming/NamingContext/InvalidName:1.0"))
						{
							throw Dralevik.CosNaming.NamingContextPackage.InvalidNameHelper.read(m_appException.getInputStream());
						}
						else
							if(m_id.Equals("IDL:omg.org/CosNaming/NamingContext/AlreadyBound:1.0"))
						{
							// Among these operations, only bind, bind_context and bind_new_context
							// decode AlreadyBound. For rebind and rebind_context that id would
							// surface as MARSHAL.
							throw Dralevik.CosNaming.NamingContextPackage.AlreadyBoundHelper.read(m_appException.getInputStream());
						}
						else
						{
							throw new Dralevik.CORBA.MARSHAL(m_id);
						}

					}
				}
			}
			finally
			{
				_releaseReply(m_inputStream);
			}
		} // bind 

		/**
		 *	IDL operations
		 */
		public void rebind(NameComponent[] a_n, Dralevik.CORBA.Object a_obj)
		{
			Dralevik.CORBA.portable.InputStream   m_inputStream  = null;
			try
			{
				for(;;)
				{
					try
					{
						// The wire layout is the same as bind: a name, then an object reference.
						// Only the operation name and the declared exceptions differ.
						Dralevik.CORBA.portable.OutputStream m_outputStream=_request("rebind", true);
						NameHelper.write(m_outputStream,a_n);
						m_outputStream.write_Object(a_obj);
						m_inputStream = _invoke(m_outputStream);
						return;
					}
					catch(Dralevik.CORBA.portable.RemarshalException)
					{
					}
					catch(Dralevik.CORBA.portable.ApplicationException m_appException)
					{
						// Here the declared exceptions are NotFound, CannotProceed and
						// InvalidName.
						String m_id = m_appException.getId();
						if(m_id.Equals("IDL:omg.org/CosNaming/NamingContext/NotFound:1.0"))
						{
							throw Dralevik.CosNaming.NamingContextPackage.NotFoundHelper.read(m_appException.getInputStream());
						}
						else
							if(m_id.Equals("IDL:omg.org/CosNaming/NamingContext/CannotProceed:1.0"))
						{
							throw Dralevik.CosNaming.NamingContextPackage.CannotProceedHelper.read(m_appException.getInputStream());
						}
						else
							if(m_id.Equals("IDL:omg.org/CosNaming/NamingContext/InvalidName:1.0"))
						{
							throw Dralevik.CosNaming.NamingContextPackage.InvalidNameHelper.read(m_appException.getInputStream());
						}
						else
						{
							throw new Dralevik.CORBA.MARSHAL(m_id);
						}

					}
				}
			}
			finally
			{
				_releaseReply(m_inputStream);
			}
		} // rebind 

		/**
		 *	IDL operations
		 */
		public void bind_context(NameComponent[] a_n, NamingContext a_nc)
		{
			Dralevik.CORBA.portable.InputStream   m_inputStream  = null;
			try
			{
				for(;;)
				{
					try
					{
						Dralevik.CORBA.portable.OutputStream m_outputStream=_request("bind_context", true);
						NameHelper.write(m_outputStream,a_n);
						// The context is marshalled through NamingContextHelper rather than
						// write_Object. Which kind of binding is made is decided by the operation
						// name.
						NamingContextHelper.write(m_outputStream,a_nc);
						m_inputStream = _invoke(m_outputStream);
						return;
					}
					catch(Dralevik.CORBA.portable.RemarshalException)
					{
					}
					catch(Dralevik.CORBA.portable.ApplicationException m_appException)
					{
						String m_id = m_appException.getId();
						if(m_id.Equals("IDL:omg.org/CosNaming/NamingContext/NotFound:1.0"))
						{
							throw Dralevik.CosNaming.NamingContextPackage.NotFoundHelper.read(m_appException.getInputStream());
						}
						else
							if(m_id.Equals("IDL:omg.org/CosNaming/NamingContext/CannotProceed:1.0"))
						{
							throw Dralevik.CosNaming.NamingContextPackage.CannotProceedHelper.read(m_appException.getInputStream());
						}
						else
							if(m_id.Equals("IDL:omg.org/CosNaming/NamingContext/InvalidName:1.0"))
						{
							throw Dralevik.CosNaming.NamingContextPackage.InvalidNameHelper.read(m_appException.getInputStream());
						}
						else
							if(m_id.Equals("IDL:omg.org/CosNaming/NamingContext/AlreadyBound:1.0"))
						{
							// AlreadyBound is tested last, after the three exceptions shared with
							// rebind_context.
							throw Dralevik.CosNaming.NamingContextPackage.AlreadyBoundHelper.read(m_appException.getInputStream());
						}
						else
						{
							throw new Dralevik.CORBA.MARSHAL(m_id);
						}

					}
				}
			}
			finally
			{
				_releaseReply(m_inputStream);
			}
		} // bind_context 

		/**
		 *	IDL operations
		 */
		public void rebind_context(NameComponent[] a_n, NamingContext a_nc)
		{
			Dralevik.CORBA.portable.InputStream   m_inputStream  = null;
			try
			{
				for(;;)
				{
					try
					{
						Dralevik.CORBA.portable.OutputStream m_outputStream=_request("rebind_context", true);
						NameHelper.write(m_outputStream,a_n);
						// Same argument order as bind_context: the name first, then the context.
						NamingContextHelper.write(m_outputStream,a_nc);
						m_inputStream = _invoke(m_outputStream);
						return;
					}
					catch(Dralevik.CORBA.portable.RemarshalException)
					{
					}
					catch(Dralevik.CORBA.portable.ApplicationException m_appException)
					{
						String m_id = m_appException.getId();
						if(m_id.Equals("IDL:omg.org/CosNaming/NamingContext/NotFound:1.0"))
						{
							throw Dralevik.CosNaming.NamingContextPackage.NotFoundHelper.read(m_appException.getInputStream());
						}
						else
							if(m_id.Equals("IDL:omg.org/CosNaming/NamingContext/CannotProceed:1.0"))
						{
							throw Dralevik.CosNaming.NamingContextPackage.CannotProceedHelper.read(m_appException.getInputStream());
						}
						else
							if(m_id.Equals("IDL:omg.org/CosNaming/NamingContext/InvalidName:1.0"))
						{
							throw Dralevik.CosNaming.NamingContextPackage.InvalidNameHelper.read(m_appException.getInputStream());
						}
						else
						{
							throw new Dralevik.CORBA.MARSHAL(m_id);
						}

					}
				}
			}
			finally
			{
				_releaseReply(m_inputStream);
			}
		} // rebind_context 

		/**
		 *	IDL operations
		 */
		public Dralevik.CORBA.Object resolve(NameComponent[] a_n)
		{
			Dralevik.CORBA.portable.InputStream   m_inputStream  = null;
			try
			{
				while(true)
				{
					try
					{
						Dralevik.CORBA.portable.OutputStream m_outputStream=_request("resolve", true);
						NameHelper.write(m_outputStream,a_n);
						m_inputStream = _invoke(m_outputStream);
						// Like resolve_str, resolve returns an untyped reference; the caller
						// narrows the result.
						return m_inputStream.read_Object();
					}
					catch(Dralevik.CORBA.portable.RemarshalException)
					{
					}
					catch(Dralevik.CORBA.portable.ApplicationException m_appException)
					{
						String m_id = m_appException.getId();
						if(m_id.Equals("IDL:omg.org/CosNaming/NamingContext/NotFound:1.0"))
						{
							throw Dralevik.CosNaming.NamingContextPackage.NotFoundHelper.read(m_appException.getInputStream());
						}
						else
							if(m_id.Equals("IDL:omg.org/CosNaming/NamingContext/CannotProceed:1.0"))
						{
							throw Dralevik.CosNaming.NamingContextPackage.CannotProceedHelper.read(m_appException.getInputStream());
						}
						else
							if(m_id.Equals("IDL:omg.org/CosNaming/NamingContext/InvalidName:1.0"))
						{
							throw Dralevik.CosNaming.NamingContextPackage.InvalidNameHelper.read(m_appException.getInputStream());
						}
						else
						{
							throw new Dralevik.CORBA.MARSHAL(m_id);
						}

					}
				}
			}
			finally
			{
				_releaseReply(m_inputStream);
			}
		} // resolve 

		/**
		 *	IDL operations
		 */
		public void unbind(NameComponent[] a_n)
		{
			Dralevik.CORBA.portable.InputStream   m_inputStream  = null;
			try
			{
				while(true)
				{
					try
					{
						Dralevik.CORBA.portable.OutputStream m_outputStream=_request("unbind", true);
						// Only the name is sent, and no result is read from the reply.
						NameHelper.write(m_outputStream,a_n);
						m_inputStream = _invoke(m_outputStream);
						return;
					}
					catch(Dralevik.CORBA.portable.RemarshalException)
					{
					}
					catch(Dralevik.CORBA.portable.ApplicationException m_appException)
					{
                        String m_id = m_appException.getId();
                        // unbind declares the same three exceptions as resolve.
                        if(m_id.Equals("IDL:omg.org/CosNaming/NamingContext/NotFound:1.0"))
                        {
                            throw Dralevik.CosNaming.NamingContextPackage.NotFoundHelper.read(m_appException.getInputStream());
                        }
                        else
                        if(m_id.Equals("IDL:omg.org/CosNaming/NamingContext/CannotProceed:1.0"))
                        {
                            throw Dralevik.CosNaming.NamingContextPackage.CannotProceedHelper.read(m_appException.getInputStream());
                        }
                        else
                        if(m_id.Equals("IDL:omg.org/CosNaming/NamingContext/InvalidName:1.0"))
                        {
                            throw Dralevik.CosNaming.NamingContextPackage.InvalidNameHelper.read(m_appException.getInputStream());
                        }
                        else
                        {
                            throw new Dralevik.CORBA.MARSHAL(m_id);
                        }

					}
				}
			}
			finally
			{
				_releaseReply(m_inputStream);
			}
		} // unbind 

		/**
		 *	IDL operations
		 */
		public NamingContext new_context()
		{
			Dralevik.CORBA.portable.InputStream   m_inputStream  = null;
			try
			{
				while(true)
				{
					try
					{
						Dralevik.CORBA.portable.OutputStream m_outputStream=_request("new_context", true);
						// new_context takes no arguments, so the request is invoked as soon as it
						// is opened.
						m_inputStream = _invoke(m_outputStream);
						// The reply is read through NamingContextHelper and returned as a
						// NamingContext, not as the plain reference that resolve gives.
						return NamingContextHelper.read(m_inputStream);
					}
					catch(Dralevik.CORBA.portable.RemarshalException)
					{
					}
					catch(Dralevik.CORBA.portable.ApplicationException m_appException)
					{
						String m_id = m_appException.getId();
                        // new_context declares no user exceptions, so every application exception
                        // becomes MARSHAL.
                        throw new Dralevik.CORBA.MARSHAL(m_id);
					}
				}
			}
			finally
			{
				_releaseReply(m_inputStream);
			}
		} // new_context 

		/**
		 *	IDL operations
		 */
		public NamingContext bind_new_context(NameComponent[] a_n)
		{
			Dralevik.CORBA.portable.InputStream   m_inputStream  = null;
			try
			{
				while(true)
				{
					try
					{
						Dralevik.CORBA.portable.OutputStream m_outputStream=_request("bind_new_context", true);
						// bind_new_context sends only the name. The new context is returned in the
						// reply instead of being passed in.
						NameHelper.write(m_outputStream,a_n);
						m_inputStream = _invoke(m_outputStream);
						return NamingContextHelper.read(m_inputStream);
					}
					catch(Dralevik.CORBA.portable.RemarshalException)
					{
					}
					catch(Dralevik.CORBA.portable.ApplicationException m_appException)
					{
                        String m_id = m_appException.getId();
                        // bind_new_context tests NotFound, AlreadyBound, CannotProceed and
                        // InvalidName in that order. The ids are distinct, so the order has no
                        // effect on the outcome.
                        if(m_id.Equals("IDL:omg.org/CosNaming/NamingContext/NotFound:1.0"))
                        {
                            throw Dralevik.CosNaming.NamingContextPackage.NotFoundHelper.read(m_appException.getInputStream());
                        }
                        else
                        if(m_id.Equals("IDL:omg.org/CosNaming/NamingContext/AlreadyBound:1.0"))
                        {
                            throw Dralevik.CosNaming.NamingContextPackage.AlreadyBoundHelper.read(m_appException.getInputStream());
                        }
                        else
                        if(m_id.Equals("IDL:omg.org/CosNaming/NamingContext/CannotProceed:1.0"))
                        {
                            throw Dralevik.CosNaming.NamingContextPackage.CannotProceedHelper.read(m_appException.getInputStream());
                        }
                        else
                        if(m_id.Equals("IDL:omg.org/CosNaming/NamingContext/InvalidName:1.0"))
                        {
                            throw Dralevik.CosNaming.NamingContextPackage.InvalidNameHelper.read(m_appException.getInputStream());
                        }
                        else
                        {
                            throw new Dralevik.CORBA.MARSHAL(m_id);
                        }

					}
				}
			}
			finally
			{
				_releaseReply(m_inputStream);
			}
		} // bind_new_context 

		/**
		 *	IDL operations
		 */
		public void destroy()
		{
			Dralevik.CORBA.portable.InputStream   m_inputStream  = null;
			try
			{
				while(true)
				{
					try
					{
						Dralevik.CORBA.portable.OutputStream m_outputStream=_request("destroy", true);
						// destroy sends no arguments and reads no result.
						m_inputStream = _invoke(m_outputStream);
						return;
					}
					catch(Dralevik.CORBA.portable.RemarshalException)
					{
					}
					catch(Dralevik.CORBA.portable.ApplicationException m_appException)
					{
						String m_id = m_appException.getId();
						// NotEmpty is the only user exception destroy declares.
						if(m_id.Equals("IDL:omg.org/CosNaming/NamingContext/NotEmpty:1.0"))
						{
							throw Dralevik.CosNaming.NamingContextPackage.NotEmptyHelper.read(m_appException.getInputStream());
						}
						else
						{
							throw new Dralevik.CORBA.MARSHAL(m_id);
						}

					}
				}
			}
			finally
			{
				_releaseReply(m_inputStream);
			}
		} // destroy 

		/**
		 *	IDL operations
		 */
		public void list(uint a_how_many, out Binding[] a_bl, out BindingIterator a_bi)
		{
			Dralevik.CORBA.portable.InputStream   m_inputStream  = null;
			try
			{
				while(true)
				{
					try
					{					
					// Each pass opens a new request, so a remarshal retry never reuses a partly
					// written stream.
					Dralevik.CORBA.portable.OutputStream m_outputStream=_request("list", true);
					// The uint is written as an IDL unsigned long. For example, a_how_many = 10
					// asks for at most ten bindings in a_bl, with any further bindings reachable
					// through a_bi.
					m_outputStream.write_ulong(a_how_many);
					m_inputStream = _invoke(m_outputStream);
					// The binding list is read before the iterator, matching the order of the out
					// parameters in the reply.
					a_bl = BindingListHelper.read(m_inputStream);
					// Both out parameters are assigned only on the success path; when an exception
					// leaves the method, they hold no value.
					a_bi = BindingIteratorHelper.read(m_inputStream);
					return;
					}
					catch(Dralevik.CORBA.portable.RemarshalException)
					{
					}
					catch(Dralevik.CORBA.portable.ApplicationException m_appException)
					{
						String m_id = m_appException.getId();
						// list declares no user exceptions, so any application exception becomes
						// MARSHAL.
						throw new Dralevik.CORBA.MARSHAL(m_id);
					}
				}
			}
			finally
			{
				// Releases the reply after both out values have been read, because they come from
				// the same stream.
				_releaseReply(m_inputStream);
			}

		} // list

		// Data fields
		private String[] ids = new String[] { "IDL:omg.org/CosNaming/NamingContextExt:1.0", "IDL:omg.org/CosNaming/NamingContext:1.0" };

		// Constructors
		public _NamingContextExtStub()
		{
		}
	} // Class _NamingContextExtStub
}
