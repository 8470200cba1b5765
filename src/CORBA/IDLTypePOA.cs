/*
 * Skeleton base for IDLType servants. The ORB hands _invoke an operation name; _invoke calls the
 * matching member, writes its result into a reply created by the response handler and returns that
 * stream. Unknown names throw BAD_OPERATION. Until a subclass such as the tie overrides them, the
 * members return null or dk_none, or do nothing.
 */
using System;

using Dralevik.CORBA;
using Dralevik.CORBA.portable;

namespace Dralevik.CORBA
{
    public abstract class IDLTypePOA : Dralevik.PortableServer.Servant, Dralevik.CORBA.portable.InvokeHandler, Dralevik.CORBA.IDLTypeOperations
	{
		/// <summary>
		/// Returned by _all_interfaces whatever the POA and object id: IDLType first, then
		/// IRObject, the interface it extends.
		/// </summary>
		private String[] _ids = {"IDL:omg.org/CORBA/IDLType:1.0","IDL:omg.org/CORBA/IRObject:1.0"
		};

		public override string[] _all_interfaces(Dralevik.PortableServer.POA poa, byte[] objectId)
		{
			return _ids;
		}

		public Dralevik.CORBA.IDLType _this()
		{
			return Dralevik.CORBA.IDLTypeHelper.narrow(_this_object());
		}

		public Dralevik.CORBA.IDLType _this(Dralevik.CORBA.ORB orb)
		{
			return Dralevik.CORBA.IDLTypeHelper.narrow(_this_object(orb));
		}
		#region IDLTypeOperations Members

		public virtual   Dralevik.CORBA.TypeCode type
		{
			get { return null; }
		}


		#endregion
		
		#region IRObjectOperations Members

		public virtual Dralevik.CORBA.DefinitionKind def_kind
		{
			get { return DefinitionKind.dk_none; }
		}

		public virtual void destroy()
		{
		}

		#endregion

		public Dralevik.CORBA.portable.OutputStream _invoke(string method, Dralevik.CORBA.portable.InputStream ins, Dralevik.CORBA.portable.ResponseHandler resh)
		{
			Dralevik.CORBA.portable.OutputStream _output = null;
			// The body runs once; the loop only gives each branch a target for break once its
			// reply is built.
			while (true)
			{
				if (method == "_get_type")
				{
					Dralevik.CORBA.TypeCode __ret = type;
					_output = resh.createReply();
					Dralevik.CORBA.TypeCodeHelper.write(_output, __ret);
					break;
				}
				else if (method == "_get_def_kind")
				{
					Dralevik.CORBA.DefinitionKind __ret = def_kind;
					_output = resh.createReply();
					Dralevik.CORBA.DefinitionKindHelper.write(_output, __ret);
					break;
				}
				else if (method == "destroy")
				{
					destroy();
					// destroy has no result, so its reply carries no body.
					_output = resh.createReply();
					break;
				}
				throw new BAD_OPERATION();
			}
			return _output;
		}
	}
}
