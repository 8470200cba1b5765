/*
 * Tie servant that forwards def_kind and destroy to an IRObjectOperations object held in _impl,
 * which _delegate can replace. A POA given at construction becomes the default POA.
 */
using Dralevik.CORBA;
using Dralevik.CORBA.portable;

namespace Dralevik.CORBA
{
   public class IRObjectPOATie : IRObjectPOA
	{
		// implements the IRObjectOperations
		private IRObjectOperations _impl = null;

		private Dralevik.PortableServer.POA _poa_tie = null;

		/// <summary>
		/// Leaves _poa_tie null, so _default_POA falls back to the base implementation.
		/// </summary>
		public IRObjectPOATie(IRObjectOperations impl)
		{
			_impl = impl;
		}

		public IRObjectPOATie(IRObjectOperations impl, Dralevik.PortableServer.POA poa)
		{
			_impl = impl;
			_poa_tie = poa;
		}

		public IRObjectOperations _delegate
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

		public override Dralevik.PortableServer.POA _default_POA()
		{
			if (_poa_tie != null)
			{
				return _poa_tie;
			}
			return base._default_POA();
		}

		#region IRObjectOperations Members

		public override Dralevik.CORBA.DefinitionKind def_kind
		{
			get { return _impl.def_kind ; }
		}

		public override void destroy()
		{
			 _impl.destroy();
		}
		#endregion

    }
}
