/*
 * Declares client connections per object reference: connect, disconnect, send buffers, receive
 * replies by id.
 */
using System;

namespace Dralevik.CORBA.Impl {

interface ICltConMng
{
	void connect(ObjectReference a_oObjRef);
	void disconnect(ObjectReference a_oObjRef);
	void disconnectAll();

	void send(ObjectReference a_oObjRef, Buffer a_Buffer, bool bResponseExpected, bool bHasCodeSetInfo, bool bIsRequest, uint uiRequestId);
	Buffer recv(ObjectReference a_oObjRef, uint uiReplyId);
}
}
