/*
 * Numbers the four connection kinds, InterORB, TCP, SSL and TLS, 0 to 3.
 */
namespace Dralevik.CORBA.Impl {
enum ConType
{
	InterORB		= 0,
	TCP				= 1,
	SSL				= 2,
	TLS				= 3
}
}
