namespace Dralevik.CORBA {


/// <summary>
/// unmarshal must read back exactly what marshal wrote, in the same order.
/// </summary>
public interface CustomMarshal {
	void marshal (DataOutputStream os);
	void unmarshal (DataInputStream ins);
}
} // End of namespace Dralevik.CORBA
