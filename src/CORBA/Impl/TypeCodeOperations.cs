namespace Dralevik.CORBA.Impl {

/** The TypeCode operations of the ORB's own TypeCodeImpl */
internal interface TypeCodeOperations : Dralevik.CORBA.TypeCodeOperations
{
	/// <summary>
	/// True for a placeholder built from an id alone; id() then answers for any kind.
	/// </summary>
	bool is_recursive();
} // End of interface TypeCodeOperations

}
