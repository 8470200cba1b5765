/*
 * parseIORString takes an IOR string, and the getters expose its type id, host, port, GIOP
 * version, code set info, IOR, corbaloc and string forms; CodeSetToString renders a numeric code
 * set as text.
 */
using System;
using Dralevik.IOP;
using Dralevik.CONV_FRAME;

namespace Dralevik.Util {
	public interface IORDescription {
		void parseIORString(string	a_strIORString);
		string TypeId { get; }
		string HostName { get; }
		UInt16 Port { get; }
		int GIOPMajor { get; }
		int GIOPMinor { get; }
		CodeSetComponentInfo CodeSet { get; }
		string CodeSetToString(UInt32 a_iCodeSet);
		IOR IOR { get; }
		string CorbaLoc { get; }
		string IORString { get; }
	}
}
