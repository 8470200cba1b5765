/*
 * Holds one chosen code set id for char data and one for wchar data, both as plain unsigned
 * values.
 */
using Dralevik.CORBA.portable;
using Dralevik.CORBA;

//
// IDL:omg.org/CONV_FRAME/CodeSetContext:1.0
//

namespace Dralevik.CONV_FRAME
{
	public struct CodeSetContext:IDLEntity
	{
		/**
		* <code>public uint char_data</code>
		*/
		public uint char_data;

		/**
		* <code>public uint wchar_data</code>
		*/
		public uint wchar_data;

		public CodeSetContext( uint char_data, 
					  uint wchar_data)
		{
			this.char_data = char_data;
			this.wchar_data = wchar_data;
		}
	}
}
