/*
 * Pairs two code set entries, one for char data and one for wchar data. ObjRefHdl.CodeSet reads
 * this pair from an IOR's code-set component, or falls back to ISO8859_1 and UTF_16 with no
 * conversion sets.
 */
using Dralevik.CORBA.portable;
using Dralevik.CORBA;

//
// IDL:omg.org/CONV_FRAME/CodeSetComponentInfo:1.0
//

namespace Dralevik.CONV_FRAME
{
	public struct CodeSetComponentInfo:IDLEntity
	{
		/**
		* <code>public Dralevik.CONV_FRAME.CodeSetComponent ForCharData</code>
		*/
		public CodeSetComponent ForCharData;

		/**
		* <code>public Dralevik.CONV_FRAME.CodeSetComponent ForWcharData</code>
		*/
		public CodeSetComponent ForWcharData;

		public CodeSetComponentInfo( CodeSetComponent ForCharData, CodeSetComponent ForWcharData)
		{
			this.ForCharData = ForCharData;
			this.ForWcharData = ForWcharData;
		}
	}
}
