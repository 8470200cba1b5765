/*
 * Writes timestamped, thread-tagged debug lines, optionally followed by a hex and ASCII dump of a
 * byte range, to a TextWriter that is either supplied by the caller or opened as a log file named
 * from the ORB's properties. Output passes through the WriteLine overloads, which filter by the
 * level in m_oOrb.prop.m_iDebugLevel and lock this instance before calling writeLog. deinit takes
 * the same lock to flush and close the writer. Any change of writer goes through deinit, which
 * clears m_bDbgEnable, so setDebugLevel has to be called after startup for output to appear.
 */
using System;
using System.IO;
using Dralevik.CORBA.Impl;
using Dralevik.MCSystem.Threading;

namespace Dralevik.CORBA.Impl
{
	/// <summary>
	/// Error logging
	/// </summary>
	internal class MCDebug
	{


		public bool m_bDbgEnable=false; 

		// Default Log File
		private TextWriter  m_streamWriter;

		private ORBImpl m_oOrb;

		/// <summary>
		/// Flushes and closes the current writer under the same lock as the WriteLine overloads. It
		/// turns logging off even when no writer was open, and it discards errors from Flush or
		/// Close.
		/// </summary>
		public void deinit()
		{
			if(m_streamWriter!=null)
			{
				lock(this)
				{
					try
					{
						if( m_bDbgEnable ) 
							WriteLine(1,"Close Logfile");

						m_streamWriter.Flush();
						m_streamWriter.Close();

						// Cleared so that a later parameterless startup opens a new file instead
						// of returning early.
						m_streamWriter = null;
					}
					catch( Exception e)
					{ 
						e = null;
						// do nothing
							
					}
				}

			}
			m_bDbgEnable = false;
		}
		// new line for every OS
		String NewLine = Environment.NewLine;

		public MCDebug(ORBImpl a_oOrb)
		{
			m_oOrb = a_oOrb;
		}
		/// 
		/// Sets the writer used for the log.
		/// 
		public void startup(TextWriter a_streamWriter)
		{
			if(a_streamWriter==null)
				return;

			// Replacing the writer closes the old one and, through deinit, disables logging.
			// Passing the same writer again keeps it open and leaves the enable flag as it was.
			if(m_streamWriter!=a_streamWriter)
			{
				deinit();
			}

			m_streamWriter = a_streamWriter;
		} 

		public void startup()
		{
			// Does nothing once any writer is set, so a file name set in the properties afterwards
			// has no effect until deinit runs.
			if(m_streamWriter!=null)
				return;

			TextWriter oWriter=null;


			try
			{
				// With no configured name, the file is named from the process name and the ORB
				// identifier, for example app_X.log, and the generated name is written back into
				// the properties.
				if(m_oOrb.prop.m_strDebugFilename.Length==0)
					m_oOrb.prop.m_strDebugFilename  = System.Diagnostics.Process.GetCurrentProcess().ProcessName + "_" + m_oOrb.prop.m_strOrbIdentifier + ".log";

	
				//default write mode: create new logfile append to logfile
				FileMode modeFile = FileMode.Create;
				if(m_oOrb.prop.m_bAppend)
					modeFile = FileMode.Append;

				oWriter = new StreamWriter(File.Open(m_oOrb.prop.m_strDebugFilename,modeFile,FileAccess.Write,FileShare.Read));
				oWriter.NewLine = NewLine;

				// In append mode a banner marks where this run's output begins in the existing
				// file.
				if(m_oOrb.prop.m_bAppend)
					oWriter.WriteLine(NewLine + NewLine + "/************************************************************************************************************************/" + NewLine);

				if(oWriter==null)
					throw new Exception();

			}
			catch(Exception e )
			{
				// If the file cannot be opened, a second attempt creates a new file whose name has
				// the current time appended, such as foo.log_14_5_9_250. An exception from this
				// second open is not caught here.
				e = null;
				// add date and time for next try
				m_oOrb.prop.m_strDebugFilename = m_oOrb.prop.m_strDebugFilename + "_" + DateTime.Now.Hour + "_" + DateTime.Now.Minute + "_" + DateTime.Now.Second+ "_" + DateTime.Now.Millisecond;
				oWriter = new StreamWriter(File.Open(m_oOrb.prop.m_strDebugFilename,FileMode.Create,FileAccess.Write,FileShare.Read));
				oWriter.NewLine = NewLine;
			}

			startup(oWriter);

		}


		///
		////////////////////////////////////////////////////////////////////////////////////////////////////
		///
		public void writeLog(String a_strMsg, String a_strSubMsg,Byte[] a_stream , uint a_uiStreamStartPos, uint a_uiStreamLen)
		{
			try
			{
				// time display
				String strTime =  DateTime.Now.ToLongTimeString();
				String msecs = DateTime.Now.Millisecond.ToString();
				

				uint streamlen = a_uiStreamLen;


				// The thread tag is the thread's name, or NN for an unnamed thread, followed by a
				// bar and a hash code.
				String strThread = "NN";
				if(Dralevik.MCSystem.Threading.Thread.CurrentThread.Name!=null && Dralevik.MCSystem.Threading.Thread.CurrentThread.Name.Length > 0)
				{
					strThread = Dralevik.MCSystem.Threading.Thread.CurrentThread.Name + "|" + System.Threading.Thread.CurrentThread.GetHashCode();
				}
				else
				{
					strThread = strThread + "|" + Dralevik.MCSystem.Threading.Thread.CurrentThread.GetHashCode();
				}

				if(a_strSubMsg==null || a_strSubMsg.Length == 0)
					m_streamWriter.WriteLine("{0}-{1} [{2:6}] {3}  ", strTime , msecs, strThread, a_strMsg );
				else
					m_streamWriter.WriteLine("{0}-{1} [{2:6}] {3} \t[{4}] ", strTime , msecs, strThread, a_strMsg, a_strSubMsg );


				if(streamlen>0)
				{
					uint strrowlen;
					uint rowpos;
					uint colpos;
					Char c;

					String rowcol;

					// rowlen is the group size after which an extra gap is printed, and colwidth
					// is the number of bytes per dump row.
					uint rowlen = m_oOrb.prop.ulDebugStreamSeparateCnt;
					uint colwidth = m_oOrb.prop.ulDebugBytesPerLine;

					rowpos=0;
					colpos=0;


					m_streamWriter.WriteLine("\tStreamlen:{0} Bytes" , streamlen);

					// Each full row prints colwidth bytes as two-digit hex, then the same bytes as
					// characters, with anything outside 32..126 shown as '.'. For 20 bytes and a
					// colwidth of 16, this loop writes one row and leaves rowpos at 1.
					for(rowpos=0;rowpos<streamlen/colwidth;rowpos++)
					{
						rowcol = "\t|";
						for(colpos=0;colpos<colwidth;colpos++)
						{
							rowcol = rowcol + a_stream[a_uiStreamStartPos + colpos + rowpos*colwidth].ToString("X2") + "|";
							
							// With rowlen 8, the gap follows columns 7 and 15.
							if(colpos  > 0  && ((colpos + 1) % rowlen) == 0)
								rowcol+="  ";
						}
					
						rowcol+="\t\t";
						
						for(colpos=0;colpos<colwidth;colpos++)
						{
							c = (char)a_stream[a_uiStreamStartPos + colpos + rowpos*colwidth];
							if(c>=32 && c<=126)
								c = (char)a_stream[a_uiStreamStartPos + colpos + rowpos*colwidth];
							else
								c = '.';

							rowcol = rowcol + c +" ";

							if(colpos  > 0  && ((colpos + 1) % rowlen) == 0)
								rowcol+="  ";
						}

						m_streamWriter.WriteLine("{0}", rowcol);
					} // for

						rowcol = "\t|";
						// In the partial last row, 20 bytes at width 16 give strrowlen 4, so four
						// hex cells are filled and twelve are padded to keep the character column
						// aligned. When the length divides evenly, this row is padding only.
						strrowlen = streamlen%colwidth;
						for(colpos=0;colpos<colwidth;colpos++)
						{
							if(colpos < strrowlen)
								rowcol = rowcol + a_stream[a_uiStreamStartPos + colpos + rowpos*colwidth].ToString("X2") + "|";
							else
								rowcol = rowcol + "  |";

							if(colpos  > 0  && ((colpos + 1) % rowlen) == 0)
								rowcol+="  ";
						}
					
						rowcol+="\t\t";

						for(colpos=0;colpos<strrowlen;colpos++)
						{
							c = (char)a_stream[a_uiStreamStartPos + colpos + rowpos*colwidth];
							if(c>=32 && c<=126)
								c = (char)a_stream[a_uiStreamStartPos + colpos + rowpos*colwidth];
							else
								c = '.';


							rowcol = rowcol + c +"|";

							if(colpos  > 0  && ((colpos + 1) % rowlen) == 0)
								rowcol+="  ";
						}

						m_streamWriter.WriteLine("{0}", rowcol);
				} // if(streamlen>0)

				// Flushed after each entry. Any exception in this body, including one from a null
				// writer, is swallowed, so logging never fails its caller.
				m_streamWriter.Flush();
			}
			catch
			{
			}
		
		}
		
		public void setDebugLevel(int a_iLevel)
		{
			m_oOrb.prop.m_iDebugLevel = a_iLevel;
			// Any positive level enables output. A line is written when its level is at most this
			// value, so higher numbers give more output.
			m_bDbgEnable = a_iLevel>0;
		}
		
		public void WriteLine(int a_iLevel, String a_strMsg)
		{
			if(m_bDbgEnable && a_iLevel <= m_oOrb.prop.m_iDebugLevel)
			{
				lock(this)
				{
					writeLog(a_strMsg,"",null,0,0);
				}
			}
		}

		public void WriteLine(int a_iLevel, String a_strMsg, String a_strSubMsg)
		{
			if(m_bDbgEnable && a_iLevel <= m_oOrb.prop.m_iDebugLevel)
			{
			    lock(this)
				{
					writeLog(a_strMsg,a_strSubMsg,null,0,0);
				}
			}
		}

		public void WriteLine(int a_iLevel, String a_strMsg, Byte[] a_stream, uint uiStreamLen)
		{
			if(m_bDbgEnable && a_iLevel <= m_oOrb.prop.m_iDebugLevel)
			{
			    lock(this)
				{
					if(uiStreamLen>0)
						writeLog(a_strMsg, "", a_stream, 0, uiStreamLen);
					else
						writeLog(a_strMsg, "", null  , 0, 0 );
				}
			}
		}

		public void WriteLine(int a_iLevel, String a_strMsg, Byte[] a_stream, uint uiStreamStartPos, uint uiStreamLen)
		{
			if(m_bDbgEnable && a_iLevel <= m_oOrb.prop.m_iDebugLevel)
			{
			    lock(this)
				{
					if(uiStreamLen>0)
						writeLog(a_strMsg, "", a_stream, uiStreamStartPos, uiStreamLen);
					else
						writeLog(a_strMsg, "", null  , 0, 0 );
				}
			}
		}


	}
}
