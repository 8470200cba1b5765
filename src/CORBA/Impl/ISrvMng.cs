/*
 * Declares a server manager whose only operation is shutdown.
 */
namespace Dralevik.CORBA.Impl {
interface ISrvMng
{
	void shutdown();
}
}
