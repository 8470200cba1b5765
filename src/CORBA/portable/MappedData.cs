namespace Dralevik.CORBA.portable {

/** public interface MappedData ... */
public interface MappedData
{
	/// <summary>
	/// Untyped object; readers must cast to whatever the writer stored.
	/// </summary>
	object Mapped_Data { get; set; }
}
}
