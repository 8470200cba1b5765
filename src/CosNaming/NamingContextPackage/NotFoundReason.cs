namespace Dralevik.CosNaming.NamingContextPackage {

public enum NotFoundReason
{
	/// <summary>
	/// Implicit values: missing_node 0, not_context 1, not_object 2.
	/// </summary>
	missing_node,
	not_context,
	not_object,
}
}
