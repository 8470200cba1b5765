/*
 * Numbers a binding as an object (0) or a context (1).
 */
namespace Dralevik.CosNaming {


public enum BindingType
{
	nobject,
	ncontext
}
}
