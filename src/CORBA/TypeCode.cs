using System.Runtime.InteropServices;


namespace Dralevik.CORBA {

/// <summary>
/// This is the operations half of TypeCode. TypeCodePOA implements it directly, and TypeCode adds
/// the Object and IDLEntity parts. Kind-specific members raise BadKind on other kinds, and indexed
/// members raise Bounds for an index out of range.
/// </summary>
[ComVisible(true)]
public interface TypeCodeOperations
{
	bool		equal(TypeCode a_tc);
	/// <summary>
	/// This decides which of the kind-specific operations below are valid. It travels as the TCKind
	/// enum value written as a long.
	/// </summary>
	TCKind		kind();
	bool		equivalent(TypeCode a_tc);		// exception unknown
	TypeCode		get_compact_typecode();			// exception unknon

	/*----------------------------------------------------------------------*/
	/* the following operations are valid for kind = TkObjectRef, TkStruct, */
	/* TkUnion,TkEnum, TkAlias, TkValue, TkValueBox, or TkExcept,   and      */
	/* TkNative                                                             */

	string		id();								// exception BadKind
	/// <summary>
	/// The dispatcher sends name() as an Identifier and id() as a RepositoryId; both are strings on
	/// the wire.
	/// </summary>
	string		name();								// exception BadKind

	/*----------------------------------------------------------------------*/
	/* the following operations are valid for kind=TkValue                  */
	short		type_modifier();					// exception BadKind


	/* get count of members works for kind = TkStruct,TkUnion,TkEnum	    */
	/* TkValue or TkExcept                                               */
	uint			member_count();						// exception BadKind

	/* get the name of a member works for kind = TkStruct,TkUnion,TkEnum,   */
	/* TkValue or TkExcept                                                  */
	string			member_name(uint a_index);			// exception BadKind, Bounds

	/* get the TypeCode of a member works for kind = TkStruct,TkUnion, 	    */
	/* TkValue or TkExcept                                                  */
	TypeCode		member_type(uint a_index);			// exception BadKind, Bounds



	/* get the Any Value of the label of a union member   works for kind =  */
	/* TkUnion                                                              */
	Any		member_label(uint a_index);					// exception BadKind, Bounds

	/* get the Any Value of the visibility of a value member   works for    */
	/* kind = TkValue                                                       */
	short		member_visibility(uint a_index);		// exception BadKind, Bounds

	/* get the typecode of the discriminator of a union works for kind =    */
	/* TkUnion                                                              */
	TypeCode		discriminator_type();				// exception BadKind

	/* get the index of the default memebr   works for kind = TkUnion       */
	int			default_index();					// exception BadKind

	/*----------------------------------------------------------------------*/
	/* the following operations are valid for kind = TkString or TkWstring  */
	/* get the bound of te string (number of chars) works for kind =        */
	/* TkString or TkWString                                                */
	uint		length();						// exception BadKind

	/*----------------------------------------------------------------------*/
	/* the following operations are valid for kind = TkSequance or TkArray  */
	/* gets the type of the elements                                        */
	TypeCode		content_type();					// exception BadKind


	/*----------------------------------------------------------------------*/
	/* the following operations are valid for kind = TkValue                */
	TypeCode		concrete_base_type();					// exception BadKind

	/*----------------------------------------------------------------------*/
	/* the following operations are valid for kind = TkFixed                */
	short		fixed_scale();					// exception BadKind
	/// <summary>
	/// Digits are unsigned and the scale is signed, and the dispatcher writes them as ushort and
	/// short respectively.
	/// </summary>
	ushort		fixed_digits();					// exception BadKind
}


/** IDL signature interface TypeCode */
public interface TypeCode : TypeCodeOperations, Object, portable.IDLEntity
{
}

} // End of namespace Dralevik.CORBA
