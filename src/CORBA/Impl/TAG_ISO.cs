namespace Dralevik.CORBA.Impl
{
	/// <summary>
	/// Profile and component tags of IOP, SSLIOP and CSIIOP used to build and read IORs.
	/// </summary>
	internal enum TAG_ISO : uint
	{
		TAG_INTERNET_IOP			= 0,
		TAG_MULTIPLE_COMPONENTS		= 1,
		/// <summary>
		/// Profile tags and component tags are separate numbering spaces, so sharing the value 1 is
		/// allowed.
		/// </summary>
		TAG_CODE_SETS				= 1,
		TAG_SSL_SEC_TRANS			= 20,
		TAG_CSI_SEC_MECH_LIST		= 33,
		TAG_TLS_SEC_TRANS			= 36
	}
}
