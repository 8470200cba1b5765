using Dralevik.CORBA.portable;


namespace Dralevik.CORBA {

/** const */
public struct BAD_POLICY : IDLEntity {
	/// <summary>
	/// Policy error codes here span 0 to 4; keep each one distinct.
	/// </summary>
	public const short value = 0;	
}
} // End of namespace Dralevik.CORBA
