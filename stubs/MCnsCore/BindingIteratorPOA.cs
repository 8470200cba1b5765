// Stand-in for the maker's MCnsCore.dll (embedded name service), which cannot be had.
using Dralevik.CORBA.portable;

namespace Dralevik.CosNaming
{
	/// <summary>
	/// Skeleton of CosNaming::BindingIterator.
	/// </summary>
	public abstract class BindingIteratorPOA : Dralevik.PortableServer.Servant, BindingIteratorOperations, InvokeHandler
	{
		private string[] ids = { "IDL:omg.org/CosNaming/BindingIterator:1.0" };

		public override string[] _all_interfaces(Dralevik.PortableServer.POA poa, byte[] objectId)
		{
			return ids;
		}

		public BindingIterator _this()
		{
			return BindingIteratorHelper.narrow(_this_object());
		}

		public BindingIterator _this(Dralevik.CORBA.ORB orb)
		{
			return BindingIteratorHelper.narrow(_this_object(orb));
		}

		public abstract bool next_one(out Binding a_b);
		public abstract bool next_n(uint a_how_many, out Binding[] a_bl);
		public abstract void destroy();

		public OutputStream _invoke(string method, InputStream ins, ResponseHandler resh)
		{
			OutputStream _out = null;
			switch (method)
			{
				case "next_one":
				{
					Binding _b;
					bool _result = next_one(out _b);
					_out = resh.createReply();
					_out.write_boolean(_result);
					BindingHelper.write(_out, _b);
					break;
				}
				case "next_n":
				{
					Binding[] _bl;
					bool _result = next_n(ins.read_ulong(), out _bl);
					_out = resh.createReply();
					_out.write_boolean(_result);
					BindingListHelper.write(_out, _bl);
					break;
				}
				case "destroy":
					destroy();
					_out = resh.createReply();
					break;
				default:
					throw new Dralevik.CORBA.BAD_OPERATION();
			}
			return _out;
		} // _invoke
	} // class BindingIteratorPOA
}
