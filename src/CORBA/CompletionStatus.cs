namespace Dralevik.CORBA {

/** enum CompletionStatus */
public enum CompletionStatus
{
	/// <summary>
	/// Values are explicit, so reordering members does not renumber them.
	/// </summary>
	COMPLETED_YES		= 0,
	COMPLETED_NO		= 1,
	COMPLETED_MAYBE	= 2
}
} // End of namespace Dralevik.CORBA
