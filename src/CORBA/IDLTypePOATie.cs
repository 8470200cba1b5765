/*
 * Tie servant: the skeleton's dispatch reaches these overrides, which forward type, def_kind and
 * destroy to a separate IDLTypeOperations object, so the implementation need not derive from
 * IDLTypePOA.
 */
using System;
using Dralevik.CORBA;
using Dralevik.CORBA.portable;

namespace Dralevik.CORBA
{
 public class IDLTypePOATie : IDLTypePOA
 {
		// implements the IDLTypeOperations
     private IDLTypeOperations _impl = null;

     /// <summary>
     /// Set only by the two-argument constructor. When non-null, _default_POA returns it instead of
     /// the base default.
     /// </summary>
     private Dralevik.PortableServer.POA _poa_tie = null;

     public IDLTypePOATie(IDLTypeOperations impl)
     {
         _impl = impl;
     }

     public IDLTypePOATie(IDLTypeOperations impl, Dralevik.PortableServer.POA poa)
     {
         _impl = impl;
         _poa_tie = poa;
     }

     /// <summary>
     /// Replacing the target here redirects every later call. A null target makes the forwarding
     /// members throw.
     /// </summary>
     public IDLTypeOperations _delegate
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


     #region IDLTypeOperations Members

     public override   Dralevik.CORBA.TypeCode type
     {
         get { return _impl.type ; }
     }

     #endregion 		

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
