// Stand-in for the maker's MCnsCore.dll (embedded name service), which cannot be had.
using Dralevik.CORBA.portable;
using Dralevik.CosNaming.NamingContextPackage;
using Dralevik.CosNaming.NamingContextExtPackage;

namespace Dralevik.CosNaming
{
	/// <summary>
	/// Skeleton of CosNaming::NamingContextExt: unmarshals the requests and marshals results and naming exceptions.
	/// </summary>
	public abstract class NamingContextExtPOA : Dralevik.PortableServer.Servant, NamingContextExtOperations, InvokeHandler
	{
		private string[] ids = { "IDL:omg.org/CosNaming/NamingContextExt:1.0", "IDL:omg.org/CosNaming/NamingContext:1.0" };

		public override string[] _all_interfaces(Dralevik.PortableServer.POA poa, byte[] objectId)
		{
			return ids;
		}

		public NamingContextExt _this()
		{
			return NamingContextExtHelper.narrow(_this_object());
		}

		public NamingContextExt _this(Dralevik.CORBA.ORB orb)
		{
			return NamingContextExtHelper.narrow(_this_object(orb));
		}

		public abstract void bind(NameComponent[] a_n, Dralevik.CORBA.Object a_obj);
		public abstract void rebind(NameComponent[] a_n, Dralevik.CORBA.Object a_obj);
		public abstract void bind_context(NameComponent[] a_n, NamingContext a_nc);
		public abstract void rebind_context(NameComponent[] a_n, NamingContext a_nc);
		public abstract Dralevik.CORBA.Object resolve(NameComponent[] a_n);
		public abstract void unbind(NameComponent[] a_n);
		public abstract NamingContext new_context();
		public abstract NamingContext bind_new_context(NameComponent[] a_n);
		public abstract void destroy();
		public abstract void list(uint a_how_many, out Binding[] a_bl, out BindingIterator a_bi);
		public abstract string to_string(NameComponent[] a_n);
		public abstract NameComponent[] to_name(string a_sn);
		public abstract string to_url(string a_addr, string a_sn);
		public abstract Dralevik.CORBA.Object resolve_str(string a_n);

		public OutputStream _invoke(string method, InputStream ins, ResponseHandler resh)
		{
			OutputStream _out = null;
			try
			{
				switch (method)
				{
					case "bind":
						bind(NameHelper.read(ins), ins.read_Object());
						_out = resh.createReply();
						break;
					case "rebind":
						rebind(NameHelper.read(ins), ins.read_Object());
						_out = resh.createReply();
						break;
					case "bind_context":
						bind_context(NameHelper.read(ins), NamingContextHelper.read(ins));
						_out = resh.createReply();
						break;
					case "rebind_context":
						rebind_context(NameHelper.read(ins), NamingContextHelper.read(ins));
						_out = resh.createReply();
						break;
					case "resolve":
					{
						Dralevik.CORBA.Object _result = resolve(NameHelper.read(ins));
						_out = resh.createReply();
						_out.write_Object(_result);
						break;
					}
					case "unbind":
						unbind(NameHelper.read(ins));
						_out = resh.createReply();
						break;
					case "new_context":
					{
						NamingContext _result = new_context();
						_out = resh.createReply();
						NamingContextHelper.write(_out, _result);
						break;
					}
					case "bind_new_context":
					{
						NamingContext _result = bind_new_context(NameHelper.read(ins));
						_out = resh.createReply();
						NamingContextHelper.write(_out, _result);
						break;
					}
					case "destroy":
						destroy();
						_out = resh.createReply();
						break;
					case "list":
					{
						Binding[] _bl;
						BindingIterator _bi;
						list(ins.read_ulong(), out _bl, out _bi);
						_out = resh.createReply();
						BindingListHelper.write(_out, _bl);
						BindingIteratorHelper.write(_out, _bi);
						break;
					}
					case "to_string":
					{
						string _result = to_string(NameHelper.read(ins));
						_out = resh.createReply();
						StringNameHelper.write(_out, _result);
						break;
					}
					case "to_name":
					{
						NameComponent[] _result = to_name(StringNameHelper.read(ins));
						_out = resh.createReply();
						NameHelper.write(_out, _result);
						break;
					}
					case "to_url":
					{
						string _result = to_url(AddressHelper.read(ins), StringNameHelper.read(ins));
						_out = resh.createReply();
						URLStringHelper.write(_out, _result);
						break;
					}
					case "resolve_str":
					{
						Dralevik.CORBA.Object _result = resolve_str(StringNameHelper.read(ins));
						_out = resh.createReply();
						_out.write_Object(_result);
						break;
					}
					default:
						throw new Dralevik.CORBA.BAD_OPERATION();
				}
			}
			catch (NotFound _ex)
			{
				_out = resh.createExceptionReply();
				NotFoundHelper.write(_out, _ex);
			}
			catch (CannotProceed _ex)
			{
				_out = resh.createExceptionReply();
				CannotProceedHelper.write(_out, _ex);
			}
			catch (InvalidName _ex)
			{
				_out = resh.createExceptionReply();
				InvalidNameHelper.write(_out, _ex);
			}
			catch (AlreadyBound _ex)
			{
				_out = resh.createExceptionReply();
				AlreadyBoundHelper.write(_out, _ex);
			}
			catch (NotEmpty _ex)
			{
				_out = resh.createExceptionReply();
				NotEmptyHelper.write(_out, _ex);
			}
			catch (InvalidAddress _ex)
			{
				_out = resh.createExceptionReply();
				InvalidAddressHelper.write(_out, _ex);
			}
			return _out;
		} // _invoke
	} // class NamingContextExtPOA
}
