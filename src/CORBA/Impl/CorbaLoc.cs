/*
 * Parses a corbaloc string into its object key, as text and as bytes, and a list of object
 * addresses. The constructor splits the string at its first ':' and first '/', turns the key text
 * into bytes with parseKey, and hands each comma-separated part of the body to parseObjectAddress.
 * parseObjectAddress fills a CorbaLocObjAddr whose defaults stand for any part the address leaves
 * out. parseKeyFromByte works the other way, escaping each byte outside legalChar as '%' plus two
 * uppercase hex digits.
 */
using System;

namespace Dralevik.CORBA.Impl {

/**
 * Parses a corbaloc URL.
 */
internal class CorbaLoc {

	/**
	 * String containing the key.
	 */
	public System.String m_strKey;

	/**
	 * Corresponding key in binary format.
	 */
	public byte[] m_arKey;

	/**
	 * Content.
	 */
	public System.String m_strBody;

	/**
	 * List of object address lists.
	 */
	public CorbaLocObjAddr[] m_oObjAdrLst;

	/**
	 * Constructor
	 */
	public CorbaLoc(System.String addr
		){
		System.String l_strBody;
		// Without a '/', the body is everything after the first ':' and the key bytes stay empty;
		// only a 'corbaloc:rir:' prefix sets the key text to NameService, and any other string
		// sets it to null.
		if(addr.IndexOf('/') == -1) {
			l_strBody = addr.Substring(addr.IndexOf(':')+1);
			if (addr.StartsWith("corbaloc:rir:")){
				m_strKey = "NameService";
			}else{
				m_strKey = null;
			}
			m_arKey = new byte[0];
		} else {
			// The body lies between the first ':' and the first '/', and the key is everything
			// after that '/'; for example 'corbaloc:iiop:1.2@host:2809/Key' gives the body
			// 'iiop:1.2@host:2809' and the key 'Key'.
			int l_iBodyLength = addr.IndexOf('/') - addr.IndexOf(':') - 1;
			l_strBody = addr.Substring(addr.IndexOf(':')+1, l_iBodyLength);
			m_strKey = addr.Substring(addr.IndexOf('/')+1);
			m_arKey = parseKey(m_strKey);
		}
		// A comma at index 0 is not taken as a separator, so such a body is parsed as one address;
		// an empty part from Split, as in 'iiop:a,,iiop:b', fails in parseObjectAddress because it
		// holds no ':'.
		if (l_strBody.IndexOf(',') > 0) {
			System.String[] l_oObjAddrLst = l_strBody.Split(new char[] {','});
			m_oObjAdrLst = new CorbaLocObjAddr[l_oObjAddrLst.Length];
			for(int i=0; i<l_oObjAddrLst.Length; i++) {
				m_oObjAdrLst[i] = parseObjectAddress(l_oObjAddrLst[i]);
			}
		} else {
			this.m_oObjAdrLst =
				new CorbaLocObjAddr[]{parseObjectAddress(l_strBody)};
		}
		m_strBody = l_strBody;
	}

	/**
	 * Returns a key String from a key array.
	 * @param key
	 * @return Key String
	 */
	public static System.String parseKeyFromByte(byte[] key) {
		System.String l_strKey = "";
		// A null key gives an empty string; each byte outside legalChar, which includes every byte
		// of 128 or more, is written as '%' plus two hex digits, so 0x20 becomes '%20'.
		for (int i=0;key != null && i<key.Length;i++) {
		  if(!legalChar((char)key[i])) {
		    l_strKey += '%';
		    l_strKey += hexDigit((byte)(key[i] >> 4));
		    l_strKey += hexDigit((byte)(key[i] & 15));
		  } else {
		    l_strKey += (char)key[i];
		  }
		}
		return l_strKey;
	}

	private static char hexDigit(byte b) {
	    // Only values 0 to 15 are accepted; for example 11 maps to 'B'.
	    if ((b & 0xF0) != 0) {
		  throw new System.Exception("Hex digit out of range " + b);
	    }
	    return (char) ((b < 10) ?  ('0' + b) : ('A' + (b - 10)));
	}

	/**
	 * Parses a string key to a byte array.
	 * @param s Key string
	 * @return byte key
	 */
	public byte[] parseKey(System.String s){
		// The first pass checks every character and counts the bytes, since each valid
		// three-character escape yields one byte: 'a%2Fb' has five characters and gives three
		// bytes. The extra i += 2, together with the loop's own increment, steps past the escape.
		int l_iBytes = s.Length;
		char[] ach = new char[l_iBytes];
		s.CopyTo(0, ach, 0, l_iBytes);
		int i;
		for (i=0;i<ach.Length;i++) {
		  if (!legalChar(ach[i])) {
		    if (ach[i] == '%') {
		      if (i + 2 < ach.Length && isHex(ach[i+1]) && isHex(ach[i+2])) {
		        l_iBytes -= 2; // Two more bytes than chars.
		        i += 2;        // Skip past the % sign.
		      } else {
		      throw new System.Exception("Using an ilegal escape in URL character");
		      }
		    } else {
		      throw new System.Exception("The URL character is out of the range: "+ ach[i]);
		    }
		  }
		}
		byte[] abKey = new byte[l_iBytes];
		int j = 0;
		// The second pass walks the bytes with i and the characters with j, and relies on the
		// first pass having already rejected every bad escape.
		for (i=0;i<l_iBytes;i++) {
		  if (legalChar(ach[j])) {
		    abKey[i] = (byte) ach[j++];
		  } else {
		    abKey[i] = (byte)((hexValue(ach[j+1]) << 4) | (hexValue(ach[j+2])));
		    j+=3;
		  }
		}
		return abKey;
	}

	private bool isHex(char c) {
		return (c >= '0' && c <= '9' ||
		        c >= 'a' && c <= 'f' ||
		        c >= 'A' && c <= 'F');
	}

	/// <summary>
	/// '%' is not in this set, so parseKey always reads it as the start of an escape and
	/// parseKeyFromByte always escapes it.
	/// </summary>
	private static bool legalChar(char c){
		return (c >= '0' && c <= '9' ||
		        c >= 'a' && c <= 'z' ||
		        c >= 'A' && c <= 'Z' ||
		        c == ';' ||
		        c == '/' ||
		        c == ':' ||
		        c == '?' ||
		        c == '@' ||
		        c == '&' ||
		        c == '=' ||
		        c == '+' ||
		        c == '$' ||
		        c == ',' ||
		        c == '_' ||
		        c == '.' ||
		        c == '!' ||
		        c == '~' ||
		        c == '*' ||
		        c == '\'' ||
		        c == '-' ||
		        c == '(' ||
		        c == ')');
	}

	/// <summary>
	/// Expects a character that has already passed isHex; 'a' to 'f' and 'A' to 'F' give 10 to 15,
	/// so 'F' gives 15.
	/// </summary>
	private byte hexValue(char c) {
	  return ((byte)((c)>='a'?10 + (c) - 'a' :
	                 ((c)>='A'?10 + (c) - 'A' :  (c) - '0')));
	}

	private CorbaLocObjAddr parseObjectAddress(System.String addr)
	{
	  if (addr.IndexOf(':') == -1) {
	    throw new System.Exception("Illegal object address format: " + addr);
	  }
	  CorbaLocObjAddr l_oCorbaLocObjAddr = new CorbaLocObjAddr();
	  // Only the exact text 'rir:' is taken as rir; every other field keeps its default.
	  if (addr.Equals("rir:")) {
	    l_oCorbaLocObjAddr.protocol_identifier = "rir";
	    return l_oCorbaLocObjAddr;
	  }
	  // An empty protocol before the first ':' keeps the default iiop, so ':myhost' gives iiop,
	  // version 1.0, host myhost and port 2809.
	  if (addr.IndexOf(':') == 0     ||
	      addr.StartsWith("iiop:")   ||
	      addr.StartsWith("ssliop:") ||
	      addr.StartsWith("tlsiop:") ||
	      addr.StartsWith("iiops:"))
	  {
	    if (addr.IndexOf(':') != 0) {
	      l_oCorbaLocObjAddr.protocol_identifier = addr.Substring(0,addr.IndexOf(':'));
	    }
	    System.String hostInfo = addr.Substring(addr.IndexOf(':')+1);
	    if (hostInfo == null || hostInfo.Length == 0) {
	      throw new System.Exception("Illegal IIOP protocol format in object address format: " + addr);
	    }
	    System.String remaining;
	    // The version is the text before '@': '1.2@' sets major 1 and minor 2, while version text
	    // without a '.' is dropped and the defaults stay.
	    if (hostInfo.IndexOf('@') != -1) { // Number is indicated
	       System.String version = hostInfo.Substring(0,hostInfo.IndexOf('@'));
	       if (version.IndexOf('.') != -1) {
	         try {
	           l_oCorbaLocObjAddr.m_iMajor = System.Convert.ToInt32(version.Substring(0,version.IndexOf('.')));
	           l_oCorbaLocObjAddr.m_iMinor = System.Convert.ToInt32(version.Substring(version.IndexOf('.')+1));
	         } catch(System.FormatException ){
	           throw new System.Exception("Illegal version format for IIOP protocol in object address format: " + addr);
	         }
	       }
	       remaining = hostInfo.Substring(hostInfo.IndexOf('@')+1);
	    } else {
	       remaining = hostInfo;
	    }
	    // Now we got a host:port combination probably
	    if (remaining.IndexOf(':') != -1) {
	      try {
	        l_oCorbaLocObjAddr.m_strHost = remaining.Substring(0,remaining.IndexOf(':'));
	        l_oCorbaLocObjAddr.m_iPort = System.Convert.ToInt32(remaining.Substring(remaining.IndexOf(':')+1));
	      } catch(System.FormatException ) {
	        throw new System.Exception("Illegal port number in IIOP object address format: " + addr);
	      }
	    } else {
	      l_oCorbaLocObjAddr.m_strHost = remaining;
	    }
	    return l_oCorbaLocObjAddr;
	  }
	  throw new System.Exception("Illegal protocol in object address format: " + addr);
	}

	/**
	 * One CORBALOC object address containing host and port if protocol is IIOP.
	 */
	public class CorbaLocObjAddr {
		/**
		 * protocol identifier. <code>iiop</code> by default.
		 */
		public System.String protocol_identifier = "iiop";

		/**
		 * Version of the iiop protocol. By default the version <code>1.0</code>.
		 */
		public int m_iMajor = 1;
		/// <summary>
		/// Together with m_iMajor this gives version 1.0, which parseObjectAddress replaces only
		/// when a '.' appears before '@'.
		/// </summary>
		public int m_iMinor = 0;
		/**
		 * Hostname or ip address. <code>127.0.0.1</code> by default.
		 */
		public System.String m_strHost = "127.0.0.1";
		/**
		 * port. <code>2809</code> by default.
		 */
		public int m_iPort = 2809;
	}
}

}
