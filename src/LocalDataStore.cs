/*
 * Holds two static Hashtables that are visible across the assembly and shared by all threads.
 */
using System.Collections;

class LocalDataStore {
	static internal Hashtable threadTable;
	static internal Hashtable globalTable;
}
