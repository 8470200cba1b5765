/*
 * Static entry point for ORB setup. Each init overload first registers the calling assembly with
 * ValueTypeMng and then delegates to ORBExt. Most of the other helpers forward to ORBExt or
 * ValueTypeMng. Two helpers add their own steps: one writes a stringified reference to a file, and
 * one binds an object in the embedded name service.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using Dralevik.CosNaming;
using Dralevik.CORBA.portable;
using Dralevik.CORBA.Impl;

namespace Dralevik.CORBA {

public abstract class _ORB
{
	public static ORB init(string[] args, string strOrbIdentifier)
	{
		// GetCallingAssembly must be read inside init itself, so that the caller's assembly is
		// registered and not this library's.
		register_assembly(Assembly.GetCallingAssembly().Location);

		return ORBExt.init(args, strOrbIdentifier, null);
	}

	public static ORB init(string[] args, string strOrbIdentifier, TextWriter debugStream)
	{
		register_assembly(Assembly.GetCallingAssembly().Location);

		return ORBExt.init(args, strOrbIdentifier, debugStream);
	}

	public static ORB ORB()
	{
		return ORBExt.getORBImpl();
	}

	public static Hashtable getConfig(ORB a_oORB)
	{
		return ORBExt.getConfig(a_oORB);
	}

	/// <summary>
	/// Creates or truncates a_strFile and writes the string exactly as given, with no trailing
	/// newline.
	/// </summary>
	public static void wrIORtoFile(string a_strFile, string a_strIOR)
	{
		using FileStream oFileStream = new FileStream(a_strFile, FileMode.Create, FileAccess.Write);
		using StreamWriter oWriter = new StreamWriter(oFileStream);

		oWriter.Write(a_strIOR);

		oWriter.Close();
		oFileStream.Close();
	}

	public static void wrIORtoFile(String a_strFile, Object a_oObj)
	{
		// Stringifies through the ORB that ORB() returns, not through one passed in by the caller.
		string strIOR = _ORB.ORB().object_to_string(a_oObj);
		wrIORtoFile(a_strFile, strIOR);
	}

	public static void register_assembly(string a_strAssembly)
	{
		ValueTypeMng.register_assembly(a_strAssembly);
	}

	public static void setAlias(ORB a_oORB, string a_strAlias, string a_strObjKey)
	{
		ORBExt.setAlias(a_oORB, a_strAlias, a_strObjKey);
	}

	public static NamingContextExt getEmbeddedNameService(ORB a_oORB)
	{
		return ORBExt.getEmbeddedNameService(a_oORB);
	}

	public static void rebindEmbeddedNameService(ORB a_oORB, string a_strName, Object a_oObj)
	{
		NamingContextExt nc = ORBExt.getEmbeddedNameService(a_oORB);
		if (nc == null)
			throw new BAD_OPERATION("No embedded name service available.");
		// The elements are set without construction, so NameComponent is a value type here; the
		// result is a one-part name with an empty kind.
		NameComponent[] oName = new NameComponent[1];
		oName[0].id = a_strName;
		oName[0].kind = "";
		nc.rebind(oName, a_oObj);

	}

	public static Type getTypeFromValueTypeMng(string a_strTypeName)
	{
		return ValueTypeMng.GetType(a_strTypeName);
	}

	public static ValueCreator lookup_value_creator(ORB a_oORB, string a_strId)
	{
		return ORBExt.lookup_value_creator(a_oORB, a_strId);
	}
}

}
