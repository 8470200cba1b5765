/*
 * Declares a leveled logging sink with four WriteLine overloads: message only, with a sub-message,
 * or with a byte buffer taken by length or by start and length.
 */
namespace Dralevik.Util {
	public interface Debug {
		 void WriteLine(int a_iLevel, string a_strMsg);
		 void WriteLine(int a_iLevel, string a_strMsg, string a_strSubMsg);
		 void WriteLine(int a_iLevel, string a_strMsg, byte[] a_stream, uint uiStreamLen);
		 void WriteLine(int a_iLevel, string a_strMsg, byte[] a_stream, uint uiStreamStartPos, uint uiStreamLen);
	}
}
