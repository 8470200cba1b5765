/*
 * Keeps a POA's active object map, which links object ids to servants in a synchronized Hashtable.
 * Each id byte array becomes a string key by casting every byte to a char, so ids with equal bytes
 * find the same entry, and getKey reverses the cast. add throws AdapterAlreadyExists for an id
 * that is already mapped. The lookups take a key or a servant and answer from the same table.
 */
namespace Dralevik.CORBA.Impl.PortableServer
{
	using System;
	using System.Collections;

	using Dralevik.PortableServer;
	using Dralevik.PortableServer.POAPackage;

	internal class ActiveObjMap
	{
		/// <summary>
		/// String keys built from object ids, mapped to Servant values.
		/// </summary>
		private Hashtable m_hstOidSrv;

		public ActiveObjMap()
		{
			this.m_hstOidSrv = Hashtable.Synchronized(new Hashtable());
		}

		public void add(byte[] a_arKey, Servant a_oServant)
		{
			//create a string from key
			string strKey = "";
			// For example, bytes {0x41, 0x42} give "AB"; a null array and an empty array both give
			// the empty key.
			for (int j=0; a_arKey != null && j<a_arKey.Length; j++)
			{
				strKey = strKey + (char) a_arKey[j];	
			}

			// sync add with remove
			lock(this)
			{
				// The check and the add run under one lock, so two calls to add with the same id
				// cannot both pass the check.
				if (this.m_hstOidSrv.ContainsKey(strKey))
				{
					throw new AdapterAlreadyExists();
				}
				this.m_hstOidSrv.Add(strKey, a_oServant);	
			}
		}

		public void remove(byte[] a_arKey)
		{
			//create a string from key
			string strKey = "";
			for (int j=0; a_arKey != null && j<a_arKey.Length; j++)
			{
				strKey = strKey + (char) a_arKey[j];	
			}

			// Removing an id that is not mapped leaves the table unchanged.
			this.m_hstOidSrv.Remove(strKey);
		}

		public void printMap()
		{
			lock(this.m_hstOidSrv.SyncRoot)
			{
				IDictionaryEnumerator oEnum = this.m_hstOidSrv.GetEnumerator();
				while (oEnum.MoveNext())
				{
					Console.WriteLine("Key:'{0}'  Servant:'{1}'",oEnum.Key,oEnum.Value.ToString());
				}
			}
		}

		public Servant getServant(byte[] a_arKey)
		{
			//create a string from key
			string strKey = "";
			for (int j=0; a_arKey != null && j<a_arKey.Length; j++)
			{
				strKey = strKey + (char) a_arKey[j];	
			}

			// Returns null when the id is not mapped.
			return (Servant) this.m_hstOidSrv[strKey];
		}

		public bool containsServant(Servant a_oServant)
		{
			// Compares every entry with Equals, so the cost grows with the size of the map.
			return this.m_hstOidSrv.ContainsValue(a_oServant);
		}

		public bool containsKey(byte[] a_arKey)
		{
			//create a string from key
			string strKey = "";
			for (int j=0; a_arKey != null && j<a_arKey.Length; j++)
			{
				strKey = strKey + (char) a_arKey[j];	
			}

			return this.m_hstOidSrv.ContainsKey(strKey);
		}

		public byte[] getKey(Servant a_oServant)
		{
			// enumerate under the table's lock, which its adds and removes take too
			lock(this.m_hstOidSrv.SyncRoot)
			{
				if (this.m_hstOidSrv.ContainsValue(a_oServant))
				{
					IDictionaryEnumerator oEnum = this.m_hstOidSrv.GetEnumerator();
					while (oEnum.MoveNext())
					{
						// The first entry holding this same servant instance supplies the key, so
						// a servant mapped under several ids returns one of them in table order.
						if (oEnum.Value == a_oServant)
						{
							string strKey = (string) oEnum.Key;
							int iSize = strKey.Length;
							byte[] arBytes = null;
							if (iSize > 0)
							{
								char[] arChars = new char[iSize];
								arBytes = new byte[iSize];
								strKey.CopyTo(0, arChars, 0, iSize);
								for (int j=0; j<iSize; j++)
								{
									// Each char came from one byte in add, so casting it back
									// restores the original id bytes.
									arBytes[j] = (byte) arChars[j];
								}
								return arBytes;
							}
						}
					}
				}
			}
			// Returns null when the servant is not mapped.
			return null;
		}
	}
}
