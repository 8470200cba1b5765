/*
 * Parses ORB command-line options and writes their values into the ORB's property set. readOptions
 * joins the arguments with '\0' and cuts the result into one group per argument that starts with
 * '-'. It then splits each group back into an option name plus its parameters and calls the
 * handler that initOptionLst registered under that exact, case-sensitive name. Each handler
 * records its arguments in m_arOptionsForPrint before applying them, because the log file may open
 * only during parsing; printOptions writes these records out afterwards. Unknown options and
 * malformed values are skipped, while an ApplicationException stops parsing.
 */
using System;
using System.Collections;


namespace Dralevik.CORBA.Impl
{

	/// <summary>
	/// Summary description for OrbCmdParser.
	/// </summary>
	internal class OrbCmdParser
	{
		ORBImpl m_oOrb;
		
		/// <summary>
		/// Delegate for an option
		/// </summary>
		/// <param name="strSubPar">
		/// Parameters passed with the participating Option
		/// </param>
		public delegate void delegateOption(string[] strSubPar);

		/// <summary>
		/// Maps each option name, including its leading '-', to the handler that consumes its
		/// group.
		/// </summary>
		Hashtable m_oOptionLst;

		//necessary for printing in beginning of logfile ( options coming before logfile is opened)
		ArrayList   m_arOptionsForPrint;
		///
		/// Constructor
		/// 
		public OrbCmdParser(ORBImpl a_oOrb)
		{
			m_oOrb = a_oOrb;
			m_oOptionLst = new Hashtable();
			m_arOptionsForPrint = new ArrayList();
			initOptionLst();
		}

		private void initOptionLst()
		{
			m_oOptionLst.Add("-CltSndTimeout",new delegateOption(CltSndTimeout));
			m_oOptionLst.Add("-CltRecTimeout",new delegateOption(CltRecTimeout));
			m_oOptionLst.Add("-InBuf",new delegateOption(InBuf));
			m_oOptionLst.Add("-OutBuf",new delegateOption(OutBuf));
			m_oOptionLst.Add("-LocalParam",new delegateOption(LocalParam));
			m_oOptionLst.Add("-IIOPVers",new delegateOption(IIOPVers));
			m_oOptionLst.Add("-BigEndi",new delegateOption(BigEndi));
			m_oOptionLst.Add("-HoldForwardCon",new delegateOption(HoldForwardCon));
			m_oOptionLst.Add("-SuppressCodeset",new delegateOption(SuppressCodeset));
			m_oOptionLst.Add("-KeyUsage",new delegateOption(KeyUsage));
			m_oOptionLst.Add("-LocReq",new delegateOption(LocReq));
			m_oOptionLst.Add("-ConType",new delegateOption(ConType));
			m_oOptionLst.Add("-KeyStore",new delegateOption(KeyStore));
			m_oOptionLst.Add("-MutAuth",new delegateOption(MutAuth));
			m_oOptionLst.Add("-ClientHello",new delegateOption(ClientHello));
			m_oOptionLst.Add("-TP",new delegateOption(TP));
			m_oOptionLst.Add("-ORBId",new delegateOption(ORBId));
			m_oOptionLst.Add("-ORBEndpoint",new delegateOption(ORBEndpoint));
			m_oOptionLst.Add("-ORBDebug",new delegateOption(ORBDebug));
			m_oOptionLst.Add("-ORBPort",new delegateOption(ORBPort));
			m_oOptionLst.Add("-ORBInitRef",new delegateOption(ORBInitRef));
			m_oOptionLst.Add("-ORBDefaultInitRef",new delegateOption(ORBDefaultInitRef));
			m_oOptionLst.Add("-CltConnection",new delegateOption(CltConnection));
			m_oOptionLst.Add("-ORBKeyAlias",new delegateOption(ORBKeyAlias));
			m_oOptionLst.Add("-DefaultPOA",new delegateOption(DefaultPOA));
			m_oOptionLst.Add("-AddAssembly",new delegateOption(AddAssembly));

			m_oOptionLst.Add("-SrvIdleTimeout",new delegateOption(SrvIdleTimeout));
			m_oOptionLst.Add("-ConnectRetries",new delegateOption(ConnectRetries));
			
			m_oOptionLst.Add("-EmbeddedNameService",new delegateOption(EmbeddedNameService));

			m_oOptionLst.Add("-MonoSecurity",new delegateOption(MonoSecurity));


			m_oOptionLst.Add("-P12Filename",new delegateOption(P12Filename));
			m_oOptionLst.Add("-P12Password",new delegateOption(P12Password));


		}

		
		void P12Password(String[] strSubPar)
		{
			// Only the option name is kept for printing, so printOptions logs this option without
			// its value.
			m_arOptionsForPrint.Add(new String[]{strSubPar[0]});
			if(strSubPar.Length>=2)
				m_oOrb.prop.m_strP12Password = strSubPar[1];
		}

		void P12Filename(String[] strSubPar)
		{
			m_arOptionsForPrint.Add(strSubPar);
			if(strSubPar.Length>=2)
				m_oOrb.prop.m_strP12Filename = strSubPar[1];
		}

		void MonoSecurity(String[] strSubPar)
		{
			m_arOptionsForPrint.Add(strSubPar);
			// Boolean options accept TRUE or FALSE in any letter case. Any other value leaves the
			// property unchanged.
			if(strSubPar.Length>= 2)
			{
				// bool flag
				switch(strSubPar[1].ToUpper())
				{
					case "TRUE":
						m_oOrb.prop.m_bMonoSecurity =  true;
						break;
					case "FALSE":
						m_oOrb.prop.m_bMonoSecurity =  false;
						break;
					default:// missing 		
						break;
				}				

			}
		}

		void EmbeddedNameService(String[] strSubPar)
		{
			m_arOptionsForPrint.Add(strSubPar);
			if(strSubPar.Length>= 2)
			{
				// bool flag
				switch(strSubPar[1].ToUpper())
				{
					case "TRUE":
						m_oOrb.prop.m_bEmbeddedNameService =  true;
						break;
					case "FALSE":
						m_oOrb.prop.m_bEmbeddedNameService =  false;
						break;
					default:// missing 		
						break;
				}				

			}
		}

		void ConnectRetries(String[] strSubPar)
		{
			m_arOptionsForPrint.Add(strSubPar);
			// Only the form retries:interval is handled. For example, 5:1000 sets 5 retries and an
			// interval of 1000, and a value without a colon sets only the retries. A non-numeric
			// part throws, and readOptions discards the exception.
			if(strSubPar.Length == 2) // format -ConnectRetries retries:interval
			{
				String[] strRetry=strSubPar[1].Split(':');
				m_oOrb.prop.m_iConnectRetries = Convert.ToInt32(strRetry[0]);

				if(strRetry.Length>=2)
					m_oOrb.prop.m_iConnectRetriesInterval = Convert.ToInt32(strRetry[1]);
 
			}
		}

		
		void SrvIdleTimeout(String[] strSubPar)
		{
			m_arOptionsForPrint.Add(strSubPar);
			if(strSubPar.Length>= 2)
			{
				m_oOrb.prop.m_iSrvIdleTimeout = Convert.ToInt32(strSubPar[1]); 
			}
		}

		void AddAssembly(String[] strSubPar)
		{
			m_arOptionsForPrint.Add(strSubPar);
			if(strSubPar.Length == 2)
			{
				// The value is a comma-separated list. For example, "A, B" registers assemblies A
				// and B after trimming spaces.
				string[] ar = strSubPar[1].Split(',');
				foreach(string s in ar)
				{
					string strAssemblyName=s.Trim();	
					ValueTypeMng.register_assembly(strAssemblyName);
				}
			}

		}

		void DefaultPOA(String[] strSubPar)
		{
			m_arOptionsForPrint.Add(strSubPar);
			// The value is read without a length check. With no value, the
			// IndexOutOfRangeException is discarded by readOptions after the option has already
			// been recorded for printing.
			m_oOrb.prop.m_strDefaultPOA = strSubPar[1];
		}

		void ORBKeyAlias(String[] strSubPar)
		{
			m_arOptionsForPrint.Add(strSubPar);
			// Needs exactly an alias and an object key. Hashtable.Add throws on a repeated alias,
			// so the first mapping stays and readOptions discards the exception.
			if(strSubPar.Length == 3)
			{
				m_oOrb.prop.m_hashObjKeyAlias.Add( strSubPar[1], strSubPar[2]);
			}

		}

		void CltConnection(String[] strSubPar)
		{
			m_arOptionsForPrint.Add(strSubPar);
			if(strSubPar.Length>=2)
			{
				m_oOrb.prop.CltConnection = strSubPar[1].ToUpper();
			}
		}

		void CltSndTimeout(String[] strSubPar)
		{
			m_arOptionsForPrint.Add(strSubPar);
			if(strSubPar.Length>=2)
			{
				m_oOrb.prop.m_iCltSndTimeOut = Convert.ToInt32(strSubPar[1]); 
			}
		}

		void CltRecTimeout(String[] strSubPar)
		{
			m_arOptionsForPrint.Add(strSubPar);
			if(strSubPar.Length>=2)
			{
				m_oOrb.prop.m_iCltRecTimeOut = Convert.ToInt32(strSubPar[1]);
			}
		}

		void InBuf(String[] strSubPar)
		{
			m_arOptionsForPrint.Add(strSubPar);
			if(strSubPar.Length>=2)
			{
				// Convert.ToInt16 caps the size at 32767. Larger or non-numeric values throw and
				// leave the property unchanged.
				m_oOrb.prop.m_iBufferSizeInStream = Convert.ToInt16(strSubPar[1]); 
			}
		}

		void OutBuf(String[] strSubPar)
		{
			m_arOptionsForPrint.Add(strSubPar);
			if(strSubPar.Length>=2)
			{
				m_oOrb.prop.m_iBufferSizeOutStream = Convert.ToInt16(strSubPar[1]); 
			}
		}

		void LocalParam(String[] strSubPar)
		{
			m_arOptionsForPrint.Add(strSubPar);
			if(strSubPar.Length>=2)
			{
				// The parameter is stored as a key with the value "1", so the table acts as a set.
				// A repeated name throws in Add and is discarded.
				m_oOrb.prop.m_hashLocalParam.Add(strSubPar[1],"1");
			}
		}

		void IIOPVers(String[] strSubPar)
		{
			m_arOptionsForPrint.Add(strSubPar);
			// Accepts 1.0, 1.1 or 1.2 and stores only the minor number. Any other string keeps the
			// current setting.
			if(strSubPar.Length>=2)
			{
				// IIOP Versions
				switch(strSubPar[1])
				{
					case "1.0":
						m_oOrb.prop.m_uiGIOPMinor = 0;
						break;
					case "1.1":
						m_oOrb.prop.m_uiGIOPMinor = 1;
						break;
					case "1.2":
						m_oOrb.prop.m_uiGIOPMinor = 2;
						break;
					default:// illegal 
						// nothing
						break;
				}		
			}
		}

		void BigEndi(String[] strSubPar)
		{
			m_arOptionsForPrint.Add(strSubPar);
			if(strSubPar.Length>= 2)
			{
				//  Endian
				switch(strSubPar[1].ToUpper())
				{
					case "TRUE":
						m_oOrb.prop.m_bRunBigEndianess = true;
						break;
					case "FALSE":
						m_oOrb.prop.m_bRunBigEndianess = false;
						break;
					default:// missing 		
						break;
				}				

			}
		}

		void HoldForwardCon(String[] strSubPar)
		{
			m_arOptionsForPrint.Add(strSubPar);
			if(strSubPar.Length>=2)
			{
				// Forwarding 
				switch(strSubPar[1].ToUpper())
				{
					case "TRUE":
						m_oOrb.prop.m_bHoldForwardCon = true;
						break;
					case "FALSE":
						m_oOrb.prop.m_bHoldForwardCon = false;
						break;
					default:// missing 		
						break;
				}				
			}
		}

		void SuppressCodeset(String[] strSubPar)
		{
			m_arOptionsForPrint.Add(strSubPar);
			if(strSubPar.Length>=2)
			{
				switch(strSubPar[1].ToUpper())
				{
					case "TRUE":
						m_oOrb.prop.m_bSuppressCodeset = true;
						break;
					case "FALSE":
						m_oOrb.prop.m_bSuppressCodeset = false;
						break;
					default:	// missing 	
						break;
				}	
																	
			}
		}

		void KeyUsage(String[] strSubPar)
		{
			m_arOptionsForPrint.Add(strSubPar);
			// As in DefaultPOA, a missing value ends this handler with an exception that
			// readOptions discards.
			m_oOrb.prop.m_strKeyUsage = strSubPar[1];
		}

		void LocReq(String[] strSubPar)
		{
			m_arOptionsForPrint.Add(strSubPar);
			if(strSubPar.Length>=2)
			{
				// Locate Requests
				switch(strSubPar[1].ToUpper())
				{
					case "TRUE":
						m_oOrb.prop.m_bLocateRequest = true;
						break;
					case "FALSE":
						m_oOrb.prop.m_bLocateRequest = false;
						break;
					default:	// missing 	
						break;
				}	
																	
			}
		}

		void ConType(String[] strSubPar)
		{
			m_arOptionsForPrint.Add(strSubPar);
			// SSL or TLS throws an ApplicationException, the one exception type readOptions lets
			// through, so parsing stops there. Only TCP is stored.
			if(strSubPar.Length>= 2)
			{
				// Connection Type
				switch(strSubPar[1].ToUpper())
				{
					case "SSL":
					case "TLS":
						throw new ApplicationException("SSL is not supported in this version. Please, contact www.orbvendor.example for further information.");
					case "TCP":
						m_oOrb.prop.m_strConnectionType = strSubPar[1].ToUpper();
						break;
					default:	// illegal 
						// do nothing
						break;
				}		
			
			}
		}

		void KeyStore(String[] strSubPar)
		{
			m_arOptionsForPrint.Add(strSubPar);
			if(strSubPar.Length>=2)
				m_oOrb.prop.m_strKeyStore = strSubPar[1].ToUpper();
		}

		void MutAuth(String[] strSubPar)
		{
			m_arOptionsForPrint.Add(strSubPar);
			if(strSubPar.Length>=2)
			{
				switch(strSubPar[1].ToUpper())
				{
					case "TRUE":
						m_oOrb.prop.m_bMutAuth = true;
						break;
					case "FALSE":
						m_oOrb.prop.m_bMutAuth = false;
						break;
					default:// missing 		
						break;
				}	
			}
		}

		void ClientHello(String[] strSubPar)
		{
			m_arOptionsForPrint.Add(strSubPar);
			if(strSubPar.Length>=2)
				m_oOrb.prop.m_strClientHello = strSubPar[1].ToUpper();
		}

		void TP(String[] strSubPar)
		{
			m_arOptionsForPrint.Add(strSubPar);
			if(strSubPar.Length>=2)
			{
				m_oOrb.prop.m_iAnzSrvThreads = Convert.ToInt32(strSubPar[1]); 
			}
		}

		void ORBId(String[] strSubPar)
		{
			m_arOptionsForPrint.Add(strSubPar);
			if(strSubPar.Length>=2)
				m_oOrb.prop.m_strOrbIdentifier = strSubPar[1];

		}

		///
		/// HOST:2345 no portspan
		/// 
		/// HOST       default port defined
		/// 
		/// :2345      default host defined
		/// 
		/// :2345:portspan:15      default host defined
		/// 
		/// HOST:port:15    
		/// 
		/// Default Parameters: HOST=Hostname  Port=1234  Portspan=20000
		/// 
		///
		void ORBEndpoint(String[] strSubPar)
		{
			m_arOptionsForPrint.Add(strSubPar);
			if(strSubPar[1].StartsWith("iiop://"))
			{
				String[] strMachineArgs = strSubPar[1].Substring(7).Split(new char[]{':','/','='});
				if( strMachineArgs.Length>=1 && strMachineArgs[0]!="")
				{
					m_oOrb.prop.m_strHost     =  strMachineArgs[0];
				}
				else
				{
					m_oOrb.prop.m_strHost    = System.Net.Dns.GetHostName();
				}

				if( strMachineArgs.Length>=2 && strMachineArgs[1]!="")
				{
					m_oOrb.prop.m_strPort     = strMachineArgs[1];
					// An explicit port sets the span to 0 unless a portspan part follows. Without
					// a port, the values 1234 and 20000 apply.
					m_oOrb.prop.m_strPortSpan = "0";
				}
				else
				{  
					m_oOrb.prop.m_strPort     = "1234";
					m_oOrb.prop.m_strPortSpan = "20000";
				}

				if(strMachineArgs.Length>=4 && strMachineArgs[2]!="" && strMachineArgs[3]!="" &&  strMachineArgs[2].StartsWith("portspan") )
				{
					m_oOrb.prop.m_strPortSpan = strMachineArgs[3];
				}	
				else if(strMachineArgs.Length==3 && strMachineArgs[2].StartsWith("portspan") && strSubPar.Length>2 )
				{
					m_oOrb.prop.m_strPortSpan = strSubPar[2];
				}
				 	
			}	

		}

		///
		/// Format: ORBDebug OUT filename LEVEL 1
		/// 
		/// -ORBDebug LEVEL 10
		/// 
		void ORBDebug(String[] strSubPar)
		{
			m_arOptionsForPrint.Add(strSubPar);
			String strName="";
			// Level 10 applies when no LEVEL pair is given.
			String strLvl="10";
			int iLvl;

			// Parameters come as up to two keyword/value pairs at positions 1-2 and 3-4. For
			// example, out foo.log level 3 sets a new file foo.log at level 3. An unknown keyword
			// is ignored.
			if(strSubPar.Length>2)
			{
				switch(strSubPar[1].ToUpper().Trim())
				{
					case "OUT":
						m_oOrb.prop.m_bAppend = false;
						strName = strSubPar[2];
						break;
					case "APPEND":
						m_oOrb.prop.m_bAppend = true;
						strName = strSubPar[2];
						break;
					case "LEVEL":
						strLvl = strSubPar[2];
						break;
				}
			}

			if(strSubPar.Length>4)
			{
				switch(strSubPar[3].ToUpper().Trim())
				{
					case "OUT":
						m_oOrb.prop.m_bAppend = false;
						strName = strSubPar[4];
						break;
					case "APPEND":
						m_oOrb.prop.m_bAppend = true;
						strName = strSubPar[4];
						break;
					case "LEVEL":
						strLvl = strSubPar[4];
						break;
				}
			}

			// An empty name makes MCDebug.startup generate its own file name.
			m_oOrb.prop.m_strDebugFilename = strName;
			

			iLvl = Convert.ToInt32(strLvl);

			// Levels below 1 leave the log closed, but the file name and append flag are already
			// stored.
			if(iLvl<1) // no debug output.
				return;

			// startup must come first, because installing a new writer clears the enable flag that
			// setDebugLevel then sets.
			m_oOrb.m_oMCDebug.startup();
			m_oOrb.m_oMCDebug.setDebugLevel(iLvl);
		}

		void ORBPort(String[] strSubPar)
		{
			m_arOptionsForPrint.Add(strSubPar);
			// As in DefaultPOA, a missing value is discarded by readOptions.
			m_oOrb.prop.m_strPort = strSubPar[1];
		}

		void ORBInitRef(String[] strSubPar)
		{
			// -ORBInitRef ObjectId=ObjectURL (or ObjectId ObjectURL); the URL keeps any '=' of its own
			strSubPar = String.Join("=", strSubPar).Split(new char[]{'='}, 3);
			// The space-separated form gives the same result: the group -ORBInitRef, NameService,
			// X is joined into -ORBInitRef=NameService=X and split into the same three parts. Only
			// NameService is stored and recorded, and other ids are dropped.
			switch(strSubPar[1])
			{
				case "NameService":
					m_arOptionsForPrint.Add(strSubPar);
					m_oOrb.prop.m_strNameServiceRef = strSubPar[2];
					break;
				default:
					break;

			}
		}

		void ORBDefaultInitRef(String[] strSubPar)
		{
			m_arOptionsForPrint.Add(strSubPar);
			// As in DefaultPOA, a missing value is discarded by readOptions.
			m_oOrb.prop.m_strDefaultInitRef = strSubPar[1];
		}
		///************** Helper Methods ************///
		
		public void printOptions()
		{
			foreach(String[] strArg in m_arOptionsForPrint)
			{
				// An option with parameters logs them as a sub-message. For example, -ORBDebug out
				// foo.log logs "Read Option -ORBDebug" with "Parameter: out,foo.log", and every
				// entry uses level 2.
				if(strArg.Length>1)
				{
					String strTmp = "Parameter: " + strArg[1];
					for(int i=2;i<strArg.Length;i++)
					{
						strTmp = strTmp + "," +strArg[i];
					}
					m_oOrb.Debug.WriteLine(2,"Read Option " + strArg[0],strTmp);
				}
				else
				{
					m_oOrb.Debug.WriteLine(2,"Read Option " + strArg[0]);
				}
			}
		}
		
		private String createString(String[] a_Args)
		{
			String strTmp="";
			foreach ( String strArg in a_Args)
			{
				// Each argument gets a '\0' prefix, so {-ORBPort, 1223} becomes \0-ORBPort\01223
				// and each option start can be found as \0-.
				strTmp = strTmp  + "\0" + strArg;
			}
			return strTmp;
		}
		
		
		private String[] createCmdArray(String a_strCmd)
		{
			int iOldPos=0;
			int iPos=0;
		
			ArrayList arlst = new ArrayList();

			// Each group runs from just after one \0- marker up to the next, so
			// \0-ORBPort\01223\0-TP\04 gives -ORBPort\01223 and -TP\04. Arguments before the first
			// option are dropped, and a parameter that itself begins with '-' starts a new group.
			iPos    = a_strCmd.IndexOf("\0-",iPos,StringComparison.Ordinal);

			while( iPos >=0 )
			{
				iOldPos = iPos;

				iPos = a_strCmd.IndexOf("\0-",iPos+1,StringComparison.Ordinal);

				if(iPos>=0)
				{
					arlst.Add(a_strCmd.Substring( iOldPos + 1  , iPos - iOldPos - 1 ));				
				}
				else
				{
					arlst.Add(a_strCmd.Substring( iOldPos + 1  , a_strCmd.Length - iOldPos - 1 ));				
				}
			}

			String[] strArgs = new String[arlst.Count];
				
			for(int i=0;i<arlst.Count;i++)
			{
				strArgs[i] = arlst[i].ToString();
			}

			return strArgs;
		}

		private String[] prepareCmdList(String[] a_Args )
		{
			// A null argument array yields no options.
			if(a_Args==null)
				return new String[0];

			return createCmdArray( createString(a_Args));
		}


		///
		/// e.g. -ORBPort 1223 -ORBDebug out foo.log level 10
		/// 
		/// delegate method is invoked for each parameter
		/// 
		/// params: 
		/// number of params for option ( begins with "-")
		/// following param ( BUT first param)
		/// 
		///
		public void readOptions(String[] a_args)
		{	
			String[] strArgs = prepareCmdList(a_args);
			foreach(String strCmd in strArgs)
			{
				if(strCmd==null || strCmd.Length==0)
					continue;

				String    strInput    = strCmd.Trim();
				// Splitting on '\0' restores the original arguments, with the option name first.
				String[]  strSubParam = strInput.Split(new char[]{'\0'});
				// An unregistered name finds no entry, so invoking the null delegate throws and
				// the group is skipped.
				try
				{
					((delegateOption)m_oOptionLst[strSubParam[0]])(strSubParam); 
				}
				catch(ApplicationException e )
				{
					// An ApplicationException, as raised by ConType, propagates and ends parsing.
					// Every other exception only skips the current option.
					throw e;
				}
				catch(Exception e)
				{
					e=null;
				}
			}
		}
	}
}
