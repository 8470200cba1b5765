using System.Runtime.InteropServices;


namespace Dralevik.CORBA {

[ComVisible(true)]
public interface PolicyOperations {
	uint		policy_type { get; }
	Policy		copy();
	void		destroy();
} // End of interface PolicyOperations
} // End of namespace Dralevik.CORBA
