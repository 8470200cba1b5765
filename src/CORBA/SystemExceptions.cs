/*
 * Defines CORBA system exception classes that differ only in the repository ID each one stores in
 * strID. It also defines two ORBPackage user exceptions and static marshaling helpers for several
 * IDL types. Each helper keeps its repository ID in a static field returned by id(). Its type()
 * builds the TypeCode through create_type on the first call and then returns the cached object.
 * insert stamps an Any with that TypeCode and writes the value into the Any's output stream, and
 * extract reads it back through read, so every read must consume fields in the order write emits
 * them.
 */
using Dralevik.CORBA;
using Dralevik.CORBA.portable;

namespace Dralevik.CORBA {
    /// <summary>
    /// Every constructor here first chains to a SystemException constructor and then sets strID in
    /// its body, so the repository ID assigned here replaces anything the base left in strID. The
    /// other system exception classes below copy this four-constructor shape and change only that
    /// ID string.
    /// </summary>
    public class UNKNOWN : SystemException {

        /// <summary>
        /// The parameterless form passes a null reason, minor code 0 and COMPLETED_MAYBE. A bare
        /// throw new UNKNOWN() therefore carries no message and says the request may or may not
        /// have completed.
        /// </summary>
        public UNKNOWN( ) : base( null, 0, CompletionStatus.COMPLETED_MAYBE )  {
            strID  =  "IDL:omg.org/CORBA/UNKNOWN:1.0" ;
        }
        /// <summary>
        /// The reason-only form forwards just the message text. The minor code and completion
        /// status are whatever that one-argument base overload sets.
        /// </summary>
        public UNKNOWN( string _reason ) : base( _reason )  {
            strID  =  "IDL:omg.org/CORBA/UNKNOWN:1.0" ;
        }

        /// <summary>
        /// Lets the thrower give a minor code and completion status with no reason text.
        /// </summary>
        public UNKNOWN( uint minor, CompletionStatus completed) : base(minor, completed)  {
            strID  =  "IDL:omg.org/CORBA/UNKNOWN:1.0" ;
        }

        /// <summary>
        /// The full form passes all three values straight through to the base before strID is set.
        /// </summary>
        public UNKNOWN( string _reason, uint minor, CompletionStatus completed ) : base( _reason, minor, completed )  {
            strID  =  "IDL:omg.org/CORBA/UNKNOWN:1.0" ;
        }
    }   //  public class UNKNOWN 

} //  namespace Dralevik
namespace Dralevik.CORBA {
    /// <summary>
    /// StringValueHelper.write_value and WStringValueHelper.write_value throw this for a null
    /// value, and TargetAssociationOptionsHelper.write throws it for a null struct. Those sites use
    /// the parameterless constructor, so they report minor 0 and COMPLETED_MAYBE.
    /// </summary>
    public class BAD_PARAM : SystemException {

        /// <summary>
        /// As with UNKNOWN, the parameterless form fixes the reason to null, the minor code to 0
        /// and the status to maybe.
        /// </summary>
        public BAD_PARAM( ) : base( null, 0, CompletionStatus.COMPLETED_MAYBE )  {
            strID  =  "IDL:omg.org/CORBA/BAD_PARAM:1.0" ;
        }
        public BAD_PARAM( string _reason ) : base( _reason )  {
            strID  =  "IDL:omg.org/CORBA/BAD_PARAM:1.0" ;
        }

        public BAD_PARAM( uint minor, CompletionStatus completed) : base(minor, completed)  {
            strID  =  "IDL:omg.org/CORBA/BAD_PARAM:1.0" ;
        }

        public BAD_PARAM( string _reason, uint minor, CompletionStatus completed ) : base( _reason, minor, completed )  {
            strID  =  "IDL:omg.org/CORBA/BAD_PARAM:1.0" ;
        }
    }   //  public class BAD_PARAM 

} //  namespace Dralevik
namespace Dralevik.CORBA {
    /// <summary>
    /// Same four constructors as UNKNOWN. strID holds the NO_MEMORY repository ID, following the
    /// IDL:omg.org/CORBA/&lt;name&gt;:1.0 pattern with the class name as &lt;name&gt;.
    /// </summary>
    public class NO_MEMORY : SystemException {

        public NO_MEMORY( ) : base( null, 0, CompletionStatus.COMPLETED_MAYBE )  {
            strID  =  "IDL:omg.org/CORBA/NO_MEMORY:1.0" ;
        }
        public NO_MEMORY( string _reason ) : base( _reason )  {
            strID  =  "IDL:omg.org/CORBA/NO_MEMORY:1.0" ;
        }

        public NO_MEMORY( uint minor, CompletionStatus completed) : base(minor, completed)  {
            strID  =  "IDL:omg.org/CORBA/NO_MEMORY:1.0" ;
        }

        public NO_MEMORY( string _reason, uint minor, CompletionStatus completed ) : base( _reason, minor, completed )  {
            strID  =  "IDL:omg.org/CORBA/NO_MEMORY:1.0" ;
        }
    }   //  public class NO_MEMORY 

} //  namespace Dralevik
namespace Dralevik.CORBA {
    /// <summary>
    /// Constructor set and chaining match UNKNOWN; only the IMP_LIMIT repository ID assigned after
    /// the base call differs.
    /// </summary>
    public class IMP_LIMIT : SystemException {

        public IMP_LIMIT( ) : base( null, 0, CompletionStatus.COMPLETED_MAYBE )  {
            strID  =  "IDL:omg.org/CORBA/IMP_LIMIT:1.0" ;
        }
        public IMP_LIMIT( string _reason ) : base( _reason )  {
            strID  =  "IDL:omg.org/CORBA/IMP_LIMIT:1.0" ;
        }

        public IMP_LIMIT( uint minor, CompletionStatus completed) : base(minor, completed)  {
            strID  =  "IDL:omg.org/CORBA/IMP_LIMIT:1.0" ;
        }

        public IMP_LIMIT( string _reason, uint minor, CompletionStatus completed ) : base( _reason, minor, completed )  {
            strID  =  "IDL:omg.org/CORBA/IMP_LIMIT:1.0" ;
        }
    }   //  public class IMP_LIMIT 

} //  namespace Dralevik
namespace Dralevik.CORBA {
    /// <summary>
    /// Built like the other system exceptions here. Each overload sets strID to the COMM_FAILURE ID
    /// once the base constructor has run.
    /// </summary>
    public class COMM_FAILURE : SystemException {

        public COMM_FAILURE( ) : base( null, 0, CompletionStatus.COMPLETED_MAYBE )  {
            strID  =  "IDL:omg.org/CORBA/COMM_FAILURE:1.0" ;
        }
        public COMM_FAILURE( string _reason ) : base( _reason )  {
            strID  =  "IDL:omg.org/CORBA/COMM_FAILURE:1.0" ;
        }

        public COMM_FAILURE( uint minor, CompletionStatus completed) : base(minor, completed)  {
            strID  =  "IDL:omg.org/CORBA/COMM_FAILURE:1.0" ;
        }

        public COMM_FAILURE( string _reason, uint minor, CompletionStatus completed ) : base( _reason, minor, completed )  {
            strID  =  "IDL:omg.org/CORBA/COMM_FAILURE:1.0" ;
        }
    }   //  public class COMM_FAILURE 

} //  namespace Dralevik
namespace Dralevik.CORBA {
    /// <summary>
    /// Same shape as UNKNOWN. The repository ID string must stay identical in all four
    /// constructors, or the same exception type would report different IDs depending on which
    /// overload built it.
    /// </summary>
    public class INV_OBJREF : SystemException {

        public INV_OBJREF( ) : base( null, 0, CompletionStatus.COMPLETED_MAYBE )  {
            strID  =  "IDL:omg.org/CORBA/INV_OBJREF:1.0" ;
        }
        public INV_OBJREF( string _reason ) : base( _reason )  {
            strID  =  "IDL:omg.org/CORBA/INV_OBJREF:1.0" ;
        }

        public INV_OBJREF( uint minor, CompletionStatus completed) : base(minor, completed)  {
            strID  =  "IDL:omg.org/CORBA/INV_OBJREF:1.0" ;
        }

        public INV_OBJREF( string _reason, uint minor, CompletionStatus completed ) : base( _reason, minor, completed )  {
            strID  =  "IDL:omg.org/CORBA/INV_OBJREF:1.0" ;
        }
    }   //  public class INV_OBJREF 

} //  namespace Dralevik
namespace Dralevik.CORBA {
    /// <summary>
    /// Four constructors chaining to SystemException, each then storing the NO_PERMISSION
    /// repository ID in strID.
    /// </summary>
    public class NO_PERMISSION : SystemException {

        public NO_PERMISSION( ) : base( null, 0, CompletionStatus.COMPLETED_MAYBE )  {
            strID  =  "IDL:omg.org/CORBA/NO_PERMISSION:1.0" ;
        }
        public NO_PERMISSION( string _reason ) : base( _reason )  {
            strID  =  "IDL:omg.org/CORBA/NO_PERMISSION:1.0" ;
        }

        public NO_PERMISSION( uint minor, CompletionStatus completed) : base(minor, completed)  {
            strID  =  "IDL:omg.org/CORBA/NO_PERMISSION:1.0" ;
        }

        public NO_PERMISSION( string _reason, uint minor, CompletionStatus completed ) : base( _reason, minor, completed )  {
            strID  =  "IDL:omg.org/CORBA/NO_PERMISSION:1.0" ;
        }
    }   //  public class NO_PERMISSION 

} //  namespace Dralevik
namespace Dralevik.CORBA {
    /// <summary>
    /// Same pattern as UNKNOWN, with the INTERNAL repository ID.
    /// </summary>
    public class INTERNAL : SystemException {

        public INTERNAL( ) : base( null, 0, CompletionStatus.COMPLETED_MAYBE )  {
            strID  =  "IDL:omg.org/CORBA/INTERNAL:1.0" ;
        }
        public INTERNAL( string _reason ) : base( _reason )  {
            strID  =  "IDL:omg.org/CORBA/INTERNAL:1.0" ;
        }

        public INTERNAL( uint minor, CompletionStatus completed) : base(minor, completed)  {
            strID  =  "IDL:omg.org/CORBA/INTERNAL:1.0" ;
        }

        public INTERNAL( string _reason, uint minor, CompletionStatus completed ) : base( _reason, minor, completed )  {
            strID  =  "IDL:omg.org/CORBA/INTERNAL:1.0" ;
        }
    }   //  public class INTERNAL 

} //  namespace Dralevik
namespace Dralevik.CORBA {
    /// <summary>
    /// The two string-box helpers throw this from write_value when the object is not a string.
    /// OpaqueHelper.read throws it when the sequence length prefix is negative. In each case the
    /// parameterless constructor is used.
    /// </summary>
    public class MARSHAL : SystemException {

        public MARSHAL( ) : base( null, 0, CompletionStatus.COMPLETED_MAYBE )  {
            strID  =  "IDL:omg.org/CORBA/MARSHAL:1.0" ;
        }
        public MARSHAL( string _reason ) : base( _reason )  {
            strID  =  "IDL:omg.org/CORBA/MARSHAL:1.0" ;
        }

        public MARSHAL( uint minor, CompletionStatus completed) : base(minor, completed)  {
            strID  =  "IDL:omg.org/CORBA/MARSHAL:1.0" ;
        }

        public MARSHAL( string _reason, uint minor, CompletionStatus completed ) : base( _reason, minor, completed )  {
            strID  =  "IDL:omg.org/CORBA/MARSHAL:1.0" ;
        }
    }   //  public class MARSHAL 

} //  namespace Dralevik
namespace Dralevik.CORBA {
    /// <summary>
    /// Same four-constructor layout as UNKNOWN; only the repository ID in strID is specific to this
    /// class.
    /// </summary>
    public class INITIALIZE : SystemException {

        public INITIALIZE( ) : base( null, 0, CompletionStatus.COMPLETED_MAYBE )  {
            strID  =  "IDL:omg.org/CORBA/INITIALIZE:1.0" ;
        }
        public INITIALIZE( string _reason ) : base( _reason )  {
            strID  =  "IDL:omg.org/CORBA/INITIALIZE:1.0" ;
        }

        public INITIALIZE( uint minor, CompletionStatus completed) : base(minor, completed)  {
            strID  =  "IDL:omg.org/CORBA/INITIALIZE:1.0" ;
        }

        public INITIALIZE( string _reason, uint minor, CompletionStatus completed ) : base( _reason, minor, completed )  {
            strID  =  "IDL:omg.org/CORBA/INITIALIZE:1.0" ;
        }
    }   //  public class INITIALIZE 

} //  namespace Dralevik
namespace Dralevik.CORBA {
    /// <summary>
    /// Chains to the same SystemException overloads as UNKNOWN, then stores the NO_IMPLEMENT ID.
    /// </summary>
    public class NO_IMPLEMENT : SystemException {

        public NO_IMPLEMENT( ) : base( null, 0, CompletionStatus.COMPLETED_MAYBE )  {
            strID  =  "IDL:omg.org/CORBA/NO_IMPLEMENT:1.0" ;
        }
        public NO_IMPLEMENT( string _reason ) : base( _reason )  {
            strID  =  "IDL:omg.org/CORBA/NO_IMPLEMENT:1.0" ;
        }

        public NO_IMPLEMENT( uint minor, CompletionStatus completed) : base(minor, completed)  {
            strID  =  "IDL:omg.org/CORBA/NO_IMPLEMENT:1.0" ;
        }

        public NO_IMPLEMENT( string _reason, uint minor, CompletionStatus completed ) : base( _reason, minor, completed )  {
            strID  =  "IDL:omg.org/CORBA/NO_IMPLEMENT:1.0" ;
        }
    }   //  public class NO_IMPLEMENT 

} //  namespace Dralevik
namespace Dralevik.CORBA {
    /// <summary>
    /// Same construction as the classes above, with strID set to the BAD_TYPECODE repository ID.
    /// </summary>
    public class BAD_TYPECODE : SystemException {

        public BAD_TYPECODE( ) : base( null, 0, CompletionStatus.COMPLETED_MAYBE )  {
            strID  =  "IDL:omg.org/CORBA/BAD_TYPECODE:1.0" ;
        }
        public BAD_TYPECODE( string _reason ) : base( _reason )  {
            strID  =  "IDL:omg.org/CORBA/BAD_TYPECODE:1.0" ;
        }

        public BAD_TYPECODE( uint minor, CompletionStatus completed) : base(minor, completed)  {
            strID  =  "IDL:omg.org/CORBA/BAD_TYPECODE:1.0" ;
        }

        public BAD_TYPECODE( string _reason, uint minor, CompletionStatus completed ) : base( _reason, minor, completed )  {
            strID  =  "IDL:omg.org/CORBA/BAD_TYPECODE:1.0" ;
        }
    }   //  public class BAD_TYPECODE 

} //  namespace Dralevik
namespace Dralevik.CORBA {
    /// <summary>
    /// Same layout as UNKNOWN. The BAD_OPERATION ID is assigned in each constructor body after the
    /// base call.
    /// </summary>
    public class BAD_OPERATION : SystemException {

        public BAD_OPERATION( ) : base( null, 0, CompletionStatus.COMPLETED_MAYBE )  {
            strID  =  "IDL:omg.org/CORBA/BAD_OPERATION:1.0" ;
        }
        public BAD_OPERATION( string _reason ) : base( _reason )  {
            strID  =  "IDL:omg.org/CORBA/BAD_OPERATION:1.0" ;
        }

        public BAD_OPERATION( uint minor, CompletionStatus completed) : base(minor, completed)  {
            strID  =  "IDL:omg.org/CORBA/BAD_OPERATION:1.0" ;
        }

        public BAD_OPERATION( string _reason, uint minor, CompletionStatus completed ) : base( _reason, minor, completed )  {
            strID  =  "IDL:omg.org/CORBA/BAD_OPERATION:1.0" ;
        }
    }   //  public class BAD_OPERATION 

} //  namespace Dralevik
namespace Dralevik.CORBA {
    /// <summary>
    /// Matches UNKNOWN in every constructor; strID holds the NO_RESOURCES ID.
    /// </summary>
    public class NO_RESOURCES : SystemException {

        public NO_RESOURCES( ) : base( null, 0, CompletionStatus.COMPLETED_MAYBE )  {
            strID  =  "IDL:omg.org/CORBA/NO_RESOURCES:1.0" ;
        }
        public NO_RESOURCES( string _reason ) : base( _reason )  {
            strID  =  "IDL:omg.org/CORBA/NO_RESOURCES:1.0" ;
        }

        public NO_RESOURCES( uint minor, CompletionStatus completed) : base(minor, completed)  {
            strID  =  "IDL:omg.org/CORBA/NO_RESOURCES:1.0" ;
        }

        public NO_RESOURCES( string _reason, uint minor, CompletionStatus completed ) : base( _reason, minor, completed )  {
            strID  =  "IDL:omg.org/CORBA/NO_RESOURCES:1.0" ;
        }
    }   //  public class NO_RESOURCES 

} //  namespace Dralevik
namespace Dralevik.CORBA {
    /// <summary>
    /// Same as UNKNOWN apart from the NO_RESPONSE repository ID.
    /// </summary>
    public class NO_RESPONSE : SystemException {

        public NO_RESPONSE( ) : base( null, 0, CompletionStatus.COMPLETED_MAYBE )  {
            strID  =  "IDL:omg.org/CORBA/NO_RESPONSE:1.0" ;
        }
        public NO_RESPONSE( string _reason ) : base( _reason )  {
            strID  =  "IDL:omg.org/CORBA/NO_RESPONSE:1.0" ;
        }

        public NO_RESPONSE( uint minor, CompletionStatus completed) : base(minor, completed)  {
            strID  =  "IDL:omg.org/CORBA/NO_RESPONSE:1.0" ;
        }

        public NO_RESPONSE( string _reason, uint minor, CompletionStatus completed ) : base( _reason, minor, completed )  {
            strID  =  "IDL:omg.org/CORBA/NO_RESPONSE:1.0" ;
        }
    }   //  public class NO_RESPONSE 

} //  namespace Dralevik
namespace Dralevik.CORBA {
    /// <summary>
    /// Four constructors in the usual pattern, each setting the PERSIST_STORE repository ID.
    /// </summary>
    public class PERSIST_STORE : SystemException {

        public PERSIST_STORE( ) : base( null, 0, CompletionStatus.COMPLETED_MAYBE )  {
            strID  =  "IDL:omg.org/CORBA/PERSIST_STORE:1.0" ;
        }
        public PERSIST_STORE( string _reason ) : base( _reason )  {
            strID  =  "IDL:omg.org/CORBA/PERSIST_STORE:1.0" ;
        }

        public PERSIST_STORE( uint minor, CompletionStatus completed) : base(minor, completed)  {
            strID  =  "IDL:omg.org/CORBA/PERSIST_STORE:1.0" ;
        }

        public PERSIST_STORE( string _reason, uint minor, CompletionStatus completed ) : base( _reason, minor, completed )  {
            strID  =  "IDL:omg.org/CORBA/PERSIST_STORE:1.0" ;
        }
    }   //  public class PERSIST_STORE 

} //  namespace Dralevik
namespace Dralevik.CORBA {
    /// <summary>
    /// Same shape as UNKNOWN, with the BAD_INV_ORDER ID stored in strID.
    /// </summary>
    public class BAD_INV_ORDER : SystemException {

        public BAD_INV_ORDER( ) : base( null, 0, CompletionStatus.COMPLETED_MAYBE )  {
            strID  =  "IDL:omg.org/CORBA/BAD_INV_ORDER:1.0" ;
        }
        public BAD_INV_ORDER( string _reason ) : base( _reason )  {
            strID  =  "IDL:omg.org/CORBA/BAD_INV_ORDER:1.0" ;
        }

        public BAD_INV_ORDER( uint minor, CompletionStatus completed) : base(minor, completed)  {
            strID  =  "IDL:omg.org/CORBA/BAD_INV_ORDER:1.0" ;
        }

        public BAD_INV_ORDER( string _reason, uint minor, CompletionStatus completed ) : base( _reason, minor, completed )  {
            strID  =  "IDL:omg.org/CORBA/BAD_INV_ORDER:1.0" ;
        }
    }   //  public class BAD_INV_ORDER 

} //  namespace Dralevik
namespace Dralevik.CORBA {
    /// <summary>
    /// Constructors chain to SystemException exactly as in UNKNOWN, then record the TRANSIENT
    /// repository ID.
    /// </summary>
    public class TRANSIENT : SystemException {

        public TRANSIENT( ) : base( null, 0, CompletionStatus.COMPLETED_MAYBE )  {
            strID  =  "IDL:omg.org/CORBA/TRANSIENT:1.0" ;
        }
        public TRANSIENT( string _reason ) : base( _reason )  {
            strID  =  "IDL:omg.org/CORBA/TRANSIENT:1.0" ;
        }

        public TRANSIENT( uint minor, CompletionStatus completed) : base(minor, completed)  {
            strID  =  "IDL:omg.org/CORBA/TRANSIENT:1.0" ;
        }

        public TRANSIENT( string _reason, uint minor, CompletionStatus completed ) : base( _reason, minor, completed )  {
            strID  =  "IDL:omg.org/CORBA/TRANSIENT:1.0" ;
        }
    }   //  public class TRANSIENT 

} //  namespace Dralevik
namespace Dralevik.CORBA {
    /// <summary>
    /// Same four overloads as UNKNOWN; strID is the FREE_MEM ID.
    /// </summary>
    public class FREE_MEM : SystemException {

        public FREE_MEM( ) : base( null, 0, CompletionStatus.COMPLETED_MAYBE )  {
            strID  =  "IDL:omg.org/CORBA/FREE_MEM:1.0" ;
        }
        public FREE_MEM( string _reason ) : base( _reason )  {
            strID  =  "IDL:omg.org/CORBA/FREE_MEM:1.0" ;
        }

        public FREE_MEM( uint minor, CompletionStatus completed) : base(minor, completed)  {
            strID  =  "IDL:omg.org/CORBA/FREE_MEM:1.0" ;
        }

        public FREE_MEM( string _reason, uint minor, CompletionStatus completed ) : base( _reason, minor, completed )  {
            strID  =  "IDL:omg.org/CORBA/FREE_MEM:1.0" ;
        }
    }   //  public class FREE_MEM 

} //  namespace Dralevik
namespace Dralevik.CORBA {
    /// <summary>
    /// Usual constructor pattern, with strID set to the INV_IDENT repository ID.
    /// </summary>
    public class INV_IDENT : SystemException {

        public INV_IDENT( ) : base( null, 0, CompletionStatus.COMPLETED_MAYBE )  {
            strID  =  "IDL:omg.org/CORBA/INV_IDENT:1.0" ;
        }
        public INV_IDENT( string _reason ) : base( _reason )  {
            strID  =  "IDL:omg.org/CORBA/INV_IDENT:1.0" ;
        }

        public INV_IDENT( uint minor, CompletionStatus completed) : base(minor, completed)  {
            strID  =  "IDL:omg.org/CORBA/INV_IDENT:1.0" ;
        }

        public INV_IDENT( string _reason, uint minor, CompletionStatus completed ) : base( _reason, minor, completed )  {
            strID  =  "IDL:omg.org/CORBA/INV_IDENT:1.0" ;
        }
    }   //  public class INV_IDENT 

} //  namespace Dralevik
namespace Dralevik.CORBA {
    /// <summary>
    /// Same as UNKNOWN except for the INV_FLAG ID.
    /// </summary>
    public class INV_FLAG : SystemException {

        public INV_FLAG( ) : base( null, 0, CompletionStatus.COMPLETED_MAYBE )  {
            strID  =  "IDL:omg.org/CORBA/INV_FLAG:1.0" ;
        }
        public INV_FLAG( string _reason ) : base( _reason )  {
            strID  =  "IDL:omg.org/CORBA/INV_FLAG:1.0" ;
        }

        public INV_FLAG( uint minor, CompletionStatus completed) : base(minor, completed)  {
            strID  =  "IDL:omg.org/CORBA/INV_FLAG:1.0" ;
        }

        public INV_FLAG( string _reason, uint minor, CompletionStatus completed ) : base( _reason, minor, completed )  {
            strID  =  "IDL:omg.org/CORBA/INV_FLAG:1.0" ;
        }
    }   //  public class INV_FLAG 

} //  namespace Dralevik
namespace Dralevik.CORBA {
    /// <summary>
    /// Follows the UNKNOWN layout and stores the INTF_REPOS repository ID.
    /// </summary>
    public class INTF_REPOS : SystemException {

        public INTF_REPOS( ) : base( null, 0, CompletionStatus.COMPLETED_MAYBE )  {
            strID  =  "IDL:omg.org/CORBA/INTF_REPOS:1.0" ;
        }
        public INTF_REPOS( string _reason ) : base( _reason )  {
            strID  =  "IDL:omg.org/CORBA/INTF_REPOS:1.0" ;
        }

        public INTF_REPOS( uint minor, CompletionStatus completed) : base(minor, completed)  {
            strID  =  "IDL:omg.org/CORBA/INTF_REPOS:1.0" ;
        }

        public INTF_REPOS( string _reason, uint minor, CompletionStatus completed ) : base( _reason, minor, completed )  {
            strID  =  "IDL:omg.org/CORBA/INTF_REPOS:1.0" ;
        }
    }   //  public class INTF_REPOS 

} //  namespace Dralevik
namespace Dralevik.CORBA {
    /// <summary>
    /// Same constructors as UNKNOWN, with strID holding the BAD_CONTEXT ID.
    /// </summary>
    public class BAD_CONTEXT : SystemException {

        public BAD_CONTEXT( ) : base( null, 0, CompletionStatus.COMPLETED_MAYBE )  {
            strID  =  "IDL:omg.org/CORBA/BAD_CONTEXT:1.0" ;
        }
        public BAD_CONTEXT( string _reason ) : base( _reason )  {
            strID  =  "IDL:omg.org/CORBA/BAD_CONTEXT:1.0" ;
        }

        public BAD_CONTEXT( uint minor, CompletionStatus completed) : base(minor, completed)  {
            strID  =  "IDL:omg.org/CORBA/BAD_CONTEXT:1.0" ;
        }

        public BAD_CONTEXT( string _reason, uint minor, CompletionStatus completed ) : base( _reason, minor, completed )  {
            strID  =  "IDL:omg.org/CORBA/BAD_CONTEXT:1.0" ;
        }
    }   //  public class BAD_CONTEXT 

} //  namespace Dralevik
namespace Dralevik.CORBA {
    /// <summary>
    /// Chains like UNKNOWN and sets strID to the OBJ_ADAPTER repository ID.
    /// </summary>
    public class OBJ_ADAPTER : SystemException {

        public OBJ_ADAPTER( ) : base( null, 0, CompletionStatus.COMPLETED_MAYBE )  {
            strID  =  "IDL:omg.org/CORBA/OBJ_ADAPTER:1.0" ;
        }
        public OBJ_ADAPTER( string _reason ) : base( _reason )  {
            strID  =  "IDL:omg.org/CORBA/OBJ_ADAPTER:1.0" ;
        }

        public OBJ_ADAPTER( uint minor, CompletionStatus completed) : base(minor, completed)  {
            strID  =  "IDL:omg.org/CORBA/OBJ_ADAPTER:1.0" ;
        }

        public OBJ_ADAPTER( string _reason, uint minor, CompletionStatus completed ) : base( _reason, minor, completed )  {
            strID  =  "IDL:omg.org/CORBA/OBJ_ADAPTER:1.0" ;
        }
    }   //  public class OBJ_ADAPTER 

} //  namespace Dralevik
namespace Dralevik.CORBA {
    /// <summary>
    /// Same four-constructor shape, with the DATA_CONVERSION ID.
    /// </summary>
    public class DATA_CONVERSION : SystemException {

        public DATA_CONVERSION( ) : base( null, 0, CompletionStatus.COMPLETED_MAYBE )  {
            strID  =  "IDL:omg.org/CORBA/DATA_CONVERSION:1.0" ;
        }
        public DATA_CONVERSION( string _reason ) : base( _reason )  {
            strID  =  "IDL:omg.org/CORBA/DATA_CONVERSION:1.0" ;
        }

        public DATA_CONVERSION( uint minor, CompletionStatus completed) : base(minor, completed)  {
            strID  =  "IDL:omg.org/CORBA/DATA_CONVERSION:1.0" ;
        }

        public DATA_CONVERSION( string _reason, uint minor, CompletionStatus completed ) : base( _reason, minor, completed )  {
            strID  =  "IDL:omg.org/CORBA/DATA_CONVERSION:1.0" ;
        }
    }   //  public class DATA_CONVERSION 

} //  namespace Dralevik
namespace Dralevik.CORBA {
    /// <summary>
    /// Same as UNKNOWN; each overload stores the OBJECT_NOT_EXIST repository ID after the base
    /// constructor runs.
    /// </summary>
    public class OBJECT_NOT_EXIST : SystemException {

        public OBJECT_NOT_EXIST( ) : base( null, 0, CompletionStatus.COMPLETED_MAYBE )  {
            strID  =  "IDL:omg.org/CORBA/OBJECT_NOT_EXIST:1.0" ;
        }
        public OBJECT_NOT_EXIST( string _reason ) : base( _reason )  {
            strID  =  "IDL:omg.org/CORBA/OBJECT_NOT_EXIST:1.0" ;
        }

        public OBJECT_NOT_EXIST( uint minor, CompletionStatus completed) : base(minor, completed)  {
            strID  =  "IDL:omg.org/CORBA/OBJECT_NOT_EXIST:1.0" ;
        }

        public OBJECT_NOT_EXIST( string _reason, uint minor, CompletionStatus completed ) : base( _reason, minor, completed )  {
            strID  =  "IDL:omg.org/CORBA/OBJECT_NOT_EXIST:1.0" ;
        }
    }   //  public class OBJECT_NOT_EXIST 

} //  namespace Dralevik

namespace Dralevik.CORBA.ORBPackage {

    // Generated from IDL type "InvalidName"
    public class InvalidName : UserException {

        /// <summary>
        /// Uses UserException's parameterless constructor, so no message text is set here.
        /// </summary>
        public InvalidName( )  {}

        /// <summary>
        /// Passes the caller's reason unchanged to the base.
        /// </summary>
        public InvalidName( string reason ) : base( reason ) { }
    }

} // namespace Dralevik:CORBA:ORBPackage

namespace Dralevik.CORBA.ORBPackage {

    // Generated from IDL type "InconsistentTypeCode"
    public class InconsistentTypeCode : UserException {

        /// <summary>
        /// Passes the repository ID itself to the base as the message.
        /// </summary>
        public InconsistentTypeCode() : base(_ID) {}

        /// <summary>
        /// The message is the ID, a space, then the reason. A reason of "bad kind" gives
        /// "IDL:omg.org/DynamicAny/DynAnyFactory/InconsistentTypeCode:1.0 bad kind". A null reason
        /// concatenates as empty, which leaves only a trailing space after the ID.
        /// </summary>
        public InconsistentTypeCode( string reason_str ) : base( _ID + " " + reason_str ) { }

        /// <summary>
        /// As a const it is implicitly static, which is what allows the base(...) initializers
        /// above to use it; instance members are not accessible there.
        /// </summary>
        private const string _ID = "IDL:omg.org/DynamicAny/DynAnyFactory/InconsistentTypeCode:1.0";

    }

} // namespace Dralevik:CORBA:ORBPackage

namespace Dralevik.SSLIOP {

    /// <summary>
    /// A value type, so new SSL() starts with all three fields at zero. SSLHelper.read relies on
    /// that default and then overwrites each field from the stream.
    /// </summary>
    public struct SSL : Dralevik.CORBA.portable.IDLEntity {
        /// <summary>
        /// Marshaled through AssociationOptionsHelper, which writes it as an IDL unsigned short.
        /// </summary>
        public ushort target_supports;
        public ushort target_requires;
        /// <summary>
        /// An IDL unsigned short, so the port range is 0 to 65535.
        /// </summary>
        public ushort port;

        /// <summary>
        /// The parameters shadow the fields, hence the this. prefixes.
        /// </summary>
        public SSL(ushort target_supports,ushort target_requires,ushort port) {
            this.target_supports=target_supports;
            this.target_requires=target_requires;
            this.port=port;
        }
    }

    // Generated from IDL struct "SSL"
    public partial class SSLHelper {

        /// <summary>
        /// Returns the repository ID that insert and type() associate with SSL values.
        /// </summary>
        public static string id() {
            return _id;
        }

        /// <summary>
        /// Builds the TypeCode on the first call and returns the same cached object on later calls.
        /// </summary>
        public static Dralevik.CORBA.TypeCode type() {
            if ( _typeCode == null ) {
                _typeCode = create_type();
            }
            return _typeCode;
        }
 
        private static bool _active = false;

        /// <summary>
        /// The TypeCode is set before the fields are written so the Any carries both. The Any
        /// passed in is modified in place.
        /// </summary>
        public static void insert(Dralevik.CORBA.Any a, SSL s ) {
            a.type(type());
            write(a.create_output_stream(), s);
        }

        /// <summary>
        /// Decodes from a new input stream over the Any. No TypeCode check is made here, so the
        /// caller must already know the Any holds an SSL.
        /// </summary>
        public static SSL extract(Dralevik.CORBA.Any a) {
            return read(a.create_input_stream());
        }

        private static string _id = "IDL:omg.org/SSLIOP/SSL:1.0";
        /// <summary>
        /// Null until type() first calls create_type.
        /// </summary>
        private static Dralevik.CORBA.TypeCode _typeCode = null;

        /// <summary>
        /// Emits target_supports, target_requires and then port. For example, SSL(1, 2, 443) puts
        /// the unsigned shorts 1, 2 and 443 on the stream in that order.
        /// </summary>
        public static void write(Dralevik.CORBA.portable.OutputStream outpStream, SSL s) {

            Dralevik.Security.AssociationOptionsHelper.write(outpStream,s.target_supports);
            Dralevik.Security.AssociationOptionsHelper.write(outpStream,s.target_requires);
            outpStream.write_ushort(s.port);
        }
        /// <summary>
        /// Must read in exactly write's order. All three fields are ushort, so a reordering would
        /// swap values silently instead of failing.
        /// </summary>
        public static SSL read(Dralevik.CORBA.portable.InputStream inpStream) {

            SSL s= new SSL();

            s.target_supports=Dralevik.Security.AssociationOptionsHelper.read(inpStream);
            s.target_requires=Dralevik.Security.AssociationOptionsHelper.read(inpStream);
            s.port=inpStream.read_ushort();

            return s;
        }
    }

} // namespace Dralevik:SSLIOP

namespace Dralevik.CORBA {

    /// <summary>
    /// Marshals a string as the boxed value type StringValue. The static members are the entry
    /// points for callers. The instance members write_value, read_value and get_id are what the
    /// stream receives through the shared _factory instance.
    /// </summary>
    public class StringValueHelper : BoxedValueHelper {
        public StringValueHelper() { }

        public static string id() {
            return _id;
        }

        /// <summary>
        /// Lazy and cached like the other helpers: create_type runs once and later calls return the
        /// stored TypeCode.
        /// </summary>
        public static TypeCode type() {
            if ( _typeCode == null ) {
                _typeCode = create_type();
            }
            return _typeCode;
        }

        /// <summary>
        /// Wraps a string TypeCode with bound 0, which CORBA uses for unbounded, in a value box
        /// TypeCode named StringValue carrying this type's ID. Both steps go through the ORB
        /// returned by _ORB.ORB().
        /// </summary>
        public static TypeCode create_type() {
            // Create the non-boxed TypeCode
            TypeCode _base = _ORB.ORB().create_string_tc(0);

            return _ORB.ORB().create_value_box_tc(id(), "StringValue", _base);
        }

        /// <summary>
        /// Sets the Any's type to the value box TypeCode, then writes the string through the boxed
        /// path in write.
        /// </summary>
        public static void insert(Any a, string s ) {
            a.type(type());
            write(a.create_output_stream(),s);
        }

        /// <summary>
        /// Reads through the static read, so the result goes through the same cast to string.
        /// </summary>
        public static string extract(Any a) {
            return read(a.create_input_stream());
        }

        /// <summary>
        /// Passes the string together with the _factory helper to the stream's write_value instead
        /// of calling write_string directly, so the string is handled as a boxed value.
        /// </summary>
        public static void write(OutputStream outpStream,string s) {
            outpStream.write_value(s,_factory);
        }

        /// <summary>
        /// Encodes the box body. Null is rejected with BAD_PARAM and any non-string object with
        /// MARSHAL, both built with parameterless constructors. A string is written as a plain IDL
        /// string.
        /// </summary>
        public void write_value(OutputStream outpStream,object obj) {
            if(obj==null)
                throw new  BAD_PARAM();
            if(!(obj is string))
                throw new  MARSHAL();

            string s=(string)obj;
            outpStream.write_string(s);
        }

        /// <summary>
        /// The C# cast throws InvalidCastException if read_value yields a non-string object, and
        /// passes a null result through as null.
        /// </summary>
        public static string read(InputStream inpStream) {
            return (string)inpStream.read_value(_factory);
        }

        /// <summary>
        /// Reads the box contents as a plain IDL string, the counterpart of write_value's
        /// write_string.
        /// </summary>
        public object read_value(InputStream inpStream) {
            return inpStream.read_string();
        }

        /// <summary>
        /// Returns the same ID as the static id(), exposed through the instance handed to the
        /// stream.
        /// </summary>
        public string get_id() {
            return _id;
        }

        /// <summary>
        /// Created once when the class is initialized. It has no instance fields, so every read and
        /// write call uses the same object.
        /// </summary>
        private static StringValueHelper _factory = new StringValueHelper();

        private static string _id = "IDL:omg.org/CORBA/StringValue:1.0";
        /// <summary>
        /// Null until the first type() call.
        /// </summary>
        private static TypeCode _typeCode = null;

    }

} // namespace Dralevik:CORBA

namespace Dralevik.CORBA {

    /// <summary>
    /// Mirrors StringValueHelper for wide strings. The TypeCode base is a wstring, and the body
    /// goes through write_wstring and read_wstring instead of the narrow string calls.
    /// </summary>
    public class WStringValueHelper : BoxedValueHelper {
        public WStringValueHelper() { }

        public static string id() {
            return _id;
        }

        /// <summary>
        /// Builds the TypeCode once through create_type and then returns the cached one.
        /// </summary>
        public static TypeCode type() {
            if ( _typeCode == null ) {
                _typeCode = create_type();
            }
            return _typeCode;
        }

        /// <summary>
        /// Boxes an unbounded wstring TypeCode (bound 0) under the name WStringValue and this
        /// type's repository ID.
        /// </summary>
        public static TypeCode create_type() {
            // Create the non-boxed TypeCode
            TypeCode _base = _ORB.ORB().create_wstring_tc(0);

            return _ORB.ORB().create_value_box_tc(id(), "WStringValue", _base);
        }

        /// <summary>
        /// Stamps the Any with the WStringValue TypeCode before writing, just as the narrow-string
        /// helper does.
        /// </summary>
        public static void insert(Any a, string s ) {
            a.type(type());
            write(a.create_output_stream(),s);
        }

        public static string extract(Any a) {
            return read(a.create_input_stream());
        }

        /// <summary>
        /// Hands the stream the shared _factory so the wide string is written as a boxed value.
        /// </summary>
        public static void write(OutputStream outpStream,string s) {
            outpStream.write_value(s,_factory);
        }

        /// <summary>
        /// Same checks as the narrow version: null gives BAD_PARAM and a non-string gives MARSHAL.
        /// The accepted string is then encoded as an IDL wide string.
        /// </summary>
        public void write_value(OutputStream outpStream,object obj) {
            if(obj==null)
                throw new  BAD_PARAM();
            if(!(obj is string))
                throw new  MARSHAL();

            string s=(string)obj;
            outpStream.write_wstring(s);
        }

        /// <summary>
        /// The cast to string fails on a non-string result and passes null through.
        /// </summary>
        public static string read(InputStream inpStream) {
            return (string)inpStream.read_value(_factory);
        }

        /// <summary>
        /// Decodes the box contents as an IDL wide string.
        /// </summary>
        public object read_value(InputStream inpStream) {
            return inpStream.read_wstring();
        }

        public string get_id() {
            return _id;
        }

        /// <summary>
        /// A single shared instance with no instance fields, passed to every read_value and
        /// write_value call.
        /// </summary>
        private static WStringValueHelper _factory = new WStringValueHelper();

        private static string _id = "IDL:omg.org/CORBA/WStringValue:1.0";
        private static TypeCode _typeCode = null;

    }

} // namespace Dralevik:CORBA

namespace Dralevik.SECIOP {

    public partial class TargetAssociationOptionsHelper {
        private static bool _active = false;

        /// <summary>
        /// Sets the Any's TypeCode first, then writes the two option fields into the Any's output
        /// stream.
        /// </summary>
        public static void insert(Any a, TargetAssociationOptions s ) {
            a.type(type());
            write(a.create_output_stream(), s);
        }

        /// <summary>
        /// Decodes from the Any's input stream without checking its TypeCode.
        /// </summary>
        public static TargetAssociationOptions extract(Any a) {
            return read(a.create_input_stream());
        }

        private static string _id = "IDL:omg.org/SECIOP/TargetAssociationOptions:1.0";
        private static TypeCode _typeCode = null;

        /// <summary>
        /// The (object) cast makes the null test a reference comparison, so any == operator the
        /// type defines is bypassed. A null struct raises BAD_PARAM. Otherwise the two ushort
        /// options are written, supports first.
        /// </summary>
        public static void write(OutputStream outpStream, TargetAssociationOptions s) {

            if ((object)s == null) throw new BAD_PARAM();

            Dralevik.Security.AssociationOptionsHelper.write(outpStream,s.target_supports);
            Dralevik.Security.AssociationOptionsHelper.write(outpStream,s.target_requires);
        }
        /// <summary>
        /// Fills a new instance in write's order, target_supports and then target_requires. Unlike
        /// SSL, there is no port field.
        /// </summary>
        public static TargetAssociationOptions read(InputStream inpStream) {

            TargetAssociationOptions s= new TargetAssociationOptions();

            s.target_supports=Dralevik.Security.AssociationOptionsHelper.read(inpStream);
            s.target_requires=Dralevik.Security.AssociationOptionsHelper.read(inpStream);

            return s;
        }
        /// <summary>
        /// Returns the SECIOP repository ID held in _id.
        /// </summary>
        public static string id() {
            return _id;
        }

        /// <summary>
        /// Lazily builds the TypeCode through create_type and caches it in _typeCode.
        /// </summary>
        public static TypeCode type() {
            if ( _typeCode == null ) {
                _typeCode = create_type();
            }
            return _typeCode;
        }
    }

} // namespace Dralevik:SECIOP

namespace Dralevik.Security {

    // Generated from IDL type "SecurityName"
    public class SecurityNameHelper {

        /// <summary>
        /// Returns the repository ID used for the SecurityName alias TypeCode.
        /// </summary>
        public static string id() {
            return _id;
        }

        /// <summary>
        /// Calls create_type only on the first use and keeps the result.
        /// </summary>
        public static Dralevik.CORBA.TypeCode type() {
            if ( _typeCode == null ) {
                _typeCode = create_type();
            }
            return _typeCode;
        }

        /// <summary>
        /// Builds an alias named SecurityName over an unbounded string TypeCode (bound 0). The
        /// alias affects only the TypeCode that insert records, not how the string is encoded.
        /// </summary>
        public static Dralevik.CORBA.TypeCode create_type() {
            // Create the non-boxed TypeCode
            Dralevik.CORBA.TypeCode _base =
		Dralevik.CORBA._ORB.ORB().create_string_tc(0);

            _base = Dralevik.CORBA._ORB.ORB().create_alias_tc(id(), "SecurityName", _base);

            return _base;
        }

        /// <summary>
        /// Records the alias TypeCode in the Any, then writes the string.
        /// </summary>
        public static void insert(Dralevik.CORBA.Any a, string s ) {
            a.type(type());
            write(a.create_output_stream(), s);
        }

        /// <summary>
        /// Reads a plain string back from the Any's input stream.
        /// </summary>
        public static string extract(Dralevik.CORBA.Any a) {
            return read(a.create_input_stream());
        }

        private static string _id = "IDL:omg.org/Security/SecurityName:1.0";
        private static Dralevik.CORBA.TypeCode _typeCode = null;

        /// <summary>
        /// Written as an ordinary IDL string, the same as an unaliased string.
        /// </summary>
        public static void write(Dralevik.CORBA.portable.OutputStream outpStream, string s) {
            outpStream.write_string(s);
        }
        /// <summary>
        /// The counterpart of write: a single IDL string read.
        /// </summary>
        public static string read(Dralevik.CORBA.portable.InputStream inpStream) {
            return inpStream.read_string();
        }
    }

} // namespace Dralevik:Security

namespace Dralevik.Security {

    // Generated from IDL type "Opaque"
    public class OpaqueHelper {

        /// <summary>
        /// Returns the repository ID of the Opaque alias.
        /// </summary>
        public static string id() {
            return _id;
        }

        /// <summary>
        /// Creates the TypeCode on the first call and returns the cached one afterwards.
        /// </summary>
        public static Dralevik.CORBA.TypeCode type() {
            if ( _typeCode == null ) {
                _typeCode = create_type();
            }
            return _typeCode;
        }

        /// <summary>
        /// Starts from the primitive octet TypeCode, wraps it in a sequence with bound 0
        /// (unbounded), and then wraps that in an alias named Opaque.
        /// </summary>
        public static Dralevik.CORBA.TypeCode create_type() {
            // Create the non-boxed TypeCode
            Dralevik.CORBA.TypeCode _base =
		Dralevik.CORBA._ORB.ORB().get_primitive_tc(TCKind.tk_octet);
            _base = _ORB.ORB().create_sequence_tc(0, _base);

            _base = Dralevik.CORBA._ORB.ORB().create_alias_tc(id(), "Opaque", _base);

            return _base;
        }

        /// <summary>
        /// Tags the Any with the Opaque TypeCode, then writes the byte array as an octet sequence.
        /// </summary>
        public static void insert(Dralevik.CORBA.Any a, byte[] s ) {
            a.type(type());
            write(a.create_output_stream(), s);
        }

        /// <summary>
        /// Decodes the byte array through read, which also checks the length.
        /// </summary>
        public static byte[] extract(Dralevik.CORBA.Any a) {
            return read(a.create_input_stream());
        }

        private static string _id = "IDL:omg.org/Security/Opaque:1.0";
        private static Dralevik.CORBA.TypeCode _typeCode = null;

        /// <summary>
        /// Encodes a long length followed by one octet per byte, so {0x0A, 0x0B} becomes length 2
        /// and then the two octets. A null array is sent as length 0, which means it reads back as
        /// an empty array rather than null.
        /// </summary>
        public static void write(Dralevik.CORBA.portable.OutputStream outpStream, byte[] s) {
            if (s == null) {
                outpStream.write_long(0);
                return;
            }
            outpStream.write_long(s.Length);
            for ( int i = 0; i < s.Length ; i++ ) {
                outpStream.write_octet(s[i]);
            }
        }
        /// <summary>
        /// A negative length raises MARSHAL before any octets are consumed. A length of 0 returns
        /// an empty array.
        /// </summary>
        public static byte[] read(Dralevik.CORBA.portable.InputStream inpStream) {
            int _len0 = inpStream.read_long();
            if (_len0 < 0) {
                throw new Dralevik.CORBA.MARSHAL();
            }
            // The bytes are collected in a list and copied out with ToArray, so the result holds
            // exactly _len0 elements in stream order.
            System.Collections.Generic.List<byte> _buf = new System.Collections.Generic.List<byte>();
            for ( int i = 0; i < _len0; i++ ) {
                _buf.Add(inpStream.read_octet());
            }
            return _buf.ToArray();
        }
    }

} // namespace Dralevik:Security

namespace Dralevik.Security {

    // Generated from IDL type "AssociationOptions"
    public class AssociationOptionsHelper {

        /// <summary>
        /// Returns the repository ID of the AssociationOptions alias.
        /// </summary>
        public static string id() {
            return _id;
        }

        /// <summary>
        /// Lazily creates the TypeCode and caches it in _typeCode.
        /// </summary>
        public static Dralevik.CORBA.TypeCode type() {
            if ( _typeCode == null ) {
                _typeCode = create_type();
            }
            return _typeCode;
        }

        /// <summary>
        /// Aliases the primitive unsigned short TypeCode under the name AssociationOptions.
        /// </summary>
        public static Dralevik.CORBA.TypeCode create_type() {
            // Create the non-boxed TypeCode
            Dralevik.CORBA.TypeCode _base =
		Dralevik.CORBA._ORB.ORB().get_primitive_tc(TCKind.tk_ushort);

            _base = Dralevik.CORBA._ORB.ORB().create_alias_tc(id(), "AssociationOptions", _base);

            return _base;
        }

        /// <summary>
        /// Stamps the Any with the alias TypeCode and then writes the value as an unsigned short.
        /// </summary>
        public static void insert(Dralevik.CORBA.Any a, ushort s ) {
            a.type(type());
            write(a.create_output_stream(), s);
        }

        /// <summary>
        /// Reads one unsigned short back from the Any.
        /// </summary>
        public static ushort extract(Dralevik.CORBA.Any a) {
            return read(a.create_input_stream());
        }

        private static string _id = "IDL:omg.org/Security/AssociationOptions:1.0";
        private static Dralevik.CORBA.TypeCode _typeCode = null;

        /// <summary>
        /// A plain ushort encoding. SSLHelper and TargetAssociationOptionsHelper call this for each
        /// option field, so changing it changes both of their wire layouts.
        /// </summary>
        public static void write(Dralevik.CORBA.portable.OutputStream outpStream, ushort s) {
            outpStream.write_ushort(s);
        }
        /// <summary>
        /// Reads exactly one unsigned short, matching write.
        /// </summary>
        public static ushort read(Dralevik.CORBA.portable.InputStream inpStream) {
            return inpStream.read_ushort();
        }
    }

} // namespace Dralevik:Security
