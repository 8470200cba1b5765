using System;
using System.Collections;


namespace Dralevik.CORBA.Impl
{
	/// <summary>
	/// The settings of one ORB: the defaults below, changed by the command-line options (OrbCmdParser).
	/// </summary>
	internal class ORBProperties
	{
		public string		m_strOrbIdentifier			= "";
		/// <summary>
		/// Resolved once per ORB. isMyOrbOwner compares IOR hosts with this text exactly.
		/// </summary>
		public string		m_strHost					= System.Net.Dns.GetHostName();
		/// <summary>
		/// Kept as text. It must parse as 0..65535 when a profile is built, and is compared as
		/// decimal text with IOR ports.
		/// </summary>
		public string		m_strPort					= "1234";
		public string		m_strPortSpan				= "20000";
		public string		m_strConnectionType			= "TCP";
		/// <summary>
		/// Below 1, profiles are built as 1.0 without components. This is also the highest profile
		/// minor accepted when reading IORs.
		/// </summary>
		public uint			m_uiGIOPMinor				= 2;
		public bool			m_bRunBigEndianess			= true;
		public bool			m_bSuppressCodeset			= false;
		public bool			m_bHoldForwardCon			= false;
		public bool			m_bMutAuth					= false;
		public bool			m_bLocateRequest			= false;
		public bool			m_bEmbeddedNameService		= false;
		public bool			m_bMonoSecurity				= false;
		public int			m_iAnzSrvThreads			= 5;
		public string		SrvThdPoolStra				= "Default";
		public string		SrvMsgQueueStra				= "Default";
		public int			m_iSrvIdleTimeout			= 0;
		public string		CltConnection				= "PERCLIENT";
		public int			m_iCltSndTimeOut			= 0;
		public int			m_iCltRecTimeOut			= 0;
		public int			m_iConnectRetries			= 1;
		public int			m_iConnectRetriesInterval	= 0;
		public int			m_iBufferSizeOutStream		= 1024;
		public int			m_iBufferSizeInStream		= 1024;
		/// <summary>
		/// Synchronized because request threads read these while the application may set aliases.
		/// </summary>
		public Hashtable	m_hashObjKeyAlias			= Hashtable.Synchronized(new Hashtable());
		public Hashtable	m_hashLocalParam			= Hashtable.Synchronized(new Hashtable());
		public string		m_strDefaultPOA				= null;
		public string		m_strNameServiceRef			= null;
		public string		m_strDefaultInitRef			= null;
		public string		m_strDebugFilename			= "";
		public bool			m_bAppend					= false;
		public int			m_iDebugLevel				= 0;
		public uint			ulDebugBytesPerLine			= 16;
		public uint			ulDebugStreamSeparateCnt	= 4;
		public string		m_strKeyUsage				= null;
		public string		m_strKeyStore				= null;
		public string		m_strClientHello			= null;
		public string		m_strP12Filename			= null;
		public string		m_strP12Password			= null;
	}
}
