namespace Dralevik.CORBA.portable {

/** Public interface IDLEntity */
public interface IDLEntity {
}
}
