/*
 * Extends custom marshalling with hooks around system fields and around custom prefix and suffix
 * data. It also has a flag that reports whether a default write is available.
 */
namespace Dralevik.CORBA.portable {

/** public interface SplitMarshalValue ... */
public interface SplitMarshalValue : CustomValue, ValueBase, IDLEntity,
	CustomMarshal
{
	bool has_default_write_object { get; }
	
	void reading_system_fields (InputStream i_stream);
	void reading_custom_prefix (InputStream i_stream);
	void reading_custom_suffix (InputStream i_stream);
	void writing_system_fields (OutputStream o_stream);
	void writing_custom_prefix (OutputStream o_stream);
	void writing_custom_suffix (OutputStream o_stream);
}
}
