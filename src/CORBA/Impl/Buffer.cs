using System;

namespace Dralevik.CORBA.Impl
{
	/**
	* A buffer for the stream implementation. In this it will be hold all data.
	* In addition the methods to read and to write will be implemented in this
	* class.
	*/
	internal class Buffer
	{
		/// <summary>
		/// The write and read cursors are separate indexes into m_oStream. m_iLen is the content
		/// length and m_iMaxBufferSize is the array capacity.
		/// </summary>
		int m_iWrCur;
		int m_iRdCur;
		bool m_BigEndianess;
		int m_iMaxBufferSize;
		int m_iLen;
		byte[] m_oStream = null;

		/// <summary>
		/// Positive while inside a chunk whose end is known. At -1 or 0, reads do no chunk check.
		/// </summary>
		private int m_iChunkEndPos = 0;
		private int m_iChunkedValueEndTag = 0;
		/// <summary>
		/// Goes one lower for each chunked value started and one higher when it ends, so it is
		/// negative while values are open, like the end tags it is compared with.
		/// </summary>
		private int m_iChunkedValueNestingDepth = 0;

		/***********************************************************
		 * Constructors
		 **********************************************************/

		/**
		* Creates a new Buffer.
		* @param a_bEndianess Indication if it is big endian.
		* @param a_oStream The stream, which should be part of the buffer.
		*/
		public Buffer( bool a_bEndianess, byte[] a_oStream )
		{
			// setStream makes the whole array the content, so Length starts equal to the array
			// length.
			setStream( a_oStream );
			m_iWrCur = 0;
			m_iRdCur = 0;
      		m_BigEndianess = a_bEndianess;
		}

		/**
		* Creates a new Buffer.
		* @param a_bEndianess Indication if it is big endian
		*/
		public Buffer(bool a_bEndianess)
		{
			// The default capacity is 1024 bytes with a content Length of 0; the array grows on
			// demand.
			CreateStream(1024);
			m_iWrCur = 0;
			m_iRdCur = 0;
			m_BigEndianess = a_bEndianess;
		}

		/**
		* Creates a new Buffer.
		* @param a_bEndianess Indication if it is big endian
		*/
		public Buffer(bool a_bEndianess, int a_iLen)
		{
			CreateStream(a_iLen);
			m_iWrCur = 0;
			m_iRdCur = 0;
			m_BigEndianess = a_bEndianess;
		}

  		/**
		* Creates a new stream.
		* @param a_iCap Max Size of the new stream
		*/
		public void CreateStream (int a_iCap)
		{
			m_oStream = new byte[a_iCap];
			m_iMaxBufferSize = a_iCap;
			m_iLen = 0;
		}

		/**
		* Aligns the write cursor position to the boundaries.
		*
		* @param align Value for the alignment.
		*/
		public void alignWr(int a_iMult)
		{
		    // Alignment counts from index 0 of this array, so an encapsulation needs its own
		    // Buffer to align from its own start. Example: cursor 5 with a_iMult 4 moves to 8,
		    // while 0 and 8 stay. An a_iMult of 0 throws DivideByZeroException.
		    if (m_iWrCur > 0)
			{
		      if ((m_iWrCur % a_iMult) > 0)
			  {
		        m_iWrCur += (a_iMult - ((m_iWrCur % a_iMult) % a_iMult));
			  }
		    }
		}

		/**
		* Aligns the read cursor position to the boundaries.
		*
		* @param a_iAlign Value for the alignment.
		*/
		public void alignRd (int a_iMult)
		{
		    if (m_iRdCur > 0)
			{
		      if ((m_iRdCur % a_iMult) > 0)
			  {
		        m_iRdCur += (a_iMult -((m_iRdCur % a_iMult) % a_iMult));
			  }
		    }
		}

		/**
		* Adds data for the stream.
		*
		* <code>a_iLen</code> bytes from the data will be hold only.
		*
		* @param data Data for the stream
		* @param a_iLen Length of <code>data</code>
		*/
		public void writeEndi(byte[] a_byteArray, int a_iLen)
		{
			// Raising Length first grows the array before any byte is stored.
			if (m_iWrCur + a_iLen > Length){
				Length = m_iWrCur + a_iLen;
			}
			// Big-endian data is stored reversed, so bytes given least significant first, as
			// BitConverter gives them on a little-endian host, reach the stream most significant
			// first.
			if (!m_BigEndianess)
			{
				for( int i=0; i<a_iLen; i++) { m_oStream[m_iWrCur++] = a_byteArray[i]; }
			}
			else
			{
				for( int i=a_iLen-1; i>=0; i-- ) { m_oStream[m_iWrCur++] = a_byteArray[i]; }
			}
		}



		/**
		* Adds data to the stream.
		*
		* All bytes of the <code>data</code> will be hold.
		*
		* @param data Data for the stream.
		* @param a_iLen Length of <code>data</code>.
		*/
		public void write (byte[] a_byteArray, int a_iLen)
		{
			if (m_iWrCur + a_iLen > Length){
				Length = m_iWrCur + a_iLen;
			}

			// Both branches store the same bytes and advance the cursor by a_iLen.
			if (a_iLen < 20)
			{
				for( int i=0; i<a_iLen; i++) { m_oStream[m_iWrCur++] = a_byteArray[i]; }
			} else {
				Array.Copy( a_byteArray, 0, m_oStream, m_iWrCur, a_iLen );
				m_iWrCur += a_iLen;
			}
		}

		public void write(byte a_b)
		{
			if (m_iWrCur + 1 > Length){
				Length = m_iWrCur + 1 ;
			}

			m_oStream[m_iWrCur++] = a_b;
		}


    	/**
		* Reads a endian sequence of the stream.
		*
		* It returns <code>a_iLen</code> of the current position.
		*
		* @param a_iLen Number of bytes to be read.
		* @return Return value of the read data with <code>a_iLen</code> bytes.
		*/
		public byte[] readEndi( int a_iLen ) {

			checkReadLength( a_iLen );
			byte[] l_byData = new byte[a_iLen];
			int j, k, d;
		    // Reversing big-endian data hands BitConverter its least significant byte first.
		    if (!m_BigEndianess) {
				for (j=0;j<a_iLen;j++) {
					l_byData[j] = m_oStream[m_iRdCur++];
				}
		    } else {
				for ( k=a_iLen-1; k>=0; k-- ){
					l_byData[k] = m_oStream[m_iRdCur++];
				}
		    }

			// When the read ran past the end of the current chunk, the returned bytes are all
			// zero. Ending exactly on the chunk end keeps the data and moves on to the next chunk
			// header.
			if (m_iChunkEndPos>0 && ChunkLimitExceeded())
			{
				for(d=0;a_iLen>0;a_iLen--)
				{
					l_byData[d++] = 0;
				}
			}

			return l_byData;
		}

		/**
		* Reads a sequence of the stream.
		*
		* It returns <code>a_iLen</code> of the current position.
		*
		* @param a_iLen Number of bytes to be read.
		* @return Return value of the read data with <code>a_iLen</code> bytes.
		*/
		public byte[] read( int a_iLen ) {
			checkReadLength( a_iLen );
			byte[] l_byData = new byte[a_iLen];

			int j;
			if (a_iLen < 20) {
				for (j=0;j<a_iLen;j++) {
					l_byData[j] = m_oStream[m_iRdCur++];
				}
			} else {
				Array.Copy( m_oStream, m_iRdCur, l_byData, 0, a_iLen );
				m_iRdCur += a_iLen;
			}

			if (m_iChunkEndPos>0 && ChunkLimitExceeded())
			{
				for(j=0;a_iLen>0;a_iLen--)
				{
					l_byData[j++] = 0;
				}
			}
			return l_byData;
		}

		private void checkReadLength( int a_iLen )
		{
			// The limit is the array capacity m_oStream.Length, not the content Length.
			if ( a_iLen < 0 || m_iRdCur < 0 || a_iLen > m_oStream.Length - m_iRdCur )
			{
				throw new IndexOutOfRangeException( "Read of " + a_iLen + " bytes at position " + m_iRdCur + " exceeds the buffer" );
			}
		}

		public byte read()
		{
			byte ret = m_oStream[m_iRdCur++];
			if (m_iChunkEndPos>0 && ChunkLimitExceeded())
			{
				return 0;
			}
			return ret;
		}

		/**
		* Gets the write cursor position of the buffer.
		* @return the current write cursor position
		*/
		public int WriteCursorPos
		{
			get { return m_iWrCur; }
			set { m_iWrCur = value;}
		}

		/**
		* Gets the read cursor position of the buffer.
		* @return the current read cursor position
		*/
		public int ReadCursorPos
		{
			get { return m_iRdCur; }
			set { m_iRdCur = value;}
		}

		/**
		* Sets the length of the buffer content.
		*
		* If the length is greater than the length of the stream, the stream will be
		* enlargened.
		* @param a_iLen new length of the buffer
		*/
		public int Length
		{
			get { return m_iLen; }
			set
			{
				// Only growth beyond capacity reallocates. A smaller Length keeps the array and
				// its bytes.
				if (value > m_iMaxBufferSize)
				{
					reSize (value);
				}
				m_iLen = value;
			}
		}


	  /**
		* Returns the complete buffer.
		*
		* @return the buffer
		*/
		public byte[] getStream()
		{
				return (m_oStream);
		}

		/**
		* Sets the buffer.
		* @param a_oStream the buffer to set
		*/
		public void setStream(byte[] a_oStream)
		{
			m_oStream = a_oStream;
			m_iMaxBufferSize = m_oStream.Length;
			m_iLen = m_iMaxBufferSize;
		}

	  /**
	  * Returns the buffer from a_iOffset to the last current index.
	  *
	  * @param a_iOffset
	  * @return
	  */
		public byte[]getStream(int a_iOffset)
		{
			// Copies from a_iOffset up to Length. An offset above Length gives a negative size and
			// throws.
			byte[] l_oStream = new byte[(m_iLen - a_iOffset)];
			Array.Copy( m_oStream, a_iOffset, l_oStream, 0, l_oStream.Length );
			return l_oStream;
		}


		public byte[] getStream(int a_iOffset, int a_iCnt)
		{
			// The count is clipped so the copy ends at Length.
			if ((a_iOffset+a_iCnt) > Length)
			{
				a_iCnt = Length - a_iOffset;
			}
			byte[] stream = new byte[a_iCnt];
			Array.Copy( m_oStream, a_iOffset, stream, 0, stream.Length );
			return stream;
		}



		public bool BigEndianess
		{
			get { return m_BigEndianess; }
			set { m_BigEndianess = value; }
		}

		public void addStream(byte[] a_oStream, int a_iPos)
		{
	  		// Length becomes the end of the added bytes, even when that is less than before.
	  		Length = a_iPos + a_oStream.Length;
			Array.Copy( a_oStream, 0, m_oStream, a_iPos, a_oStream.Length );
		}

		private void reSize(int iLen)
		{
			if (iLen <= m_iMaxBufferSize)
				return;

			byte[] tmp = m_oStream;
			// The new capacity is the old capacity plus the requested length. Example: 1024 and a
			// request for 1030 give 2054.
			m_iMaxBufferSize = m_iMaxBufferSize + iLen;
			m_oStream = new byte[m_iMaxBufferSize];
			tmp.CopyTo(m_oStream,0);
		}

		/// <summary>
		/// Reads the size long of the first chunk after a value tag with the chunked flag.
		/// </summary>
		public void StartChunking()
		{
			//
			// Start at end of chunk to read chunk length.
			//
			m_iChunkEndPos = -1;

			//
			// By definition, the first following end tag
			// is at least 0.
			//
			m_iChunkedValueEndTag = 0;

			m_iChunkedValueNestingDepth--;

			alignRd(4);
			// A size counts only from 1 to below Int32.MaxValue - 255, which is 0x7FFFFF00. A long
			// from 0x7FFFFF00 up is the value tag of a nested value, and 0 or a negative long is
			// no size, so the cursor steps back 4 and that long is read as data.
			int lb = BitConverter.ToInt32(readEndi(4),0);

			//
			// there are 2 ways to indicate "max size chunk".
			// an explicit size of Int32.MaxValue or a size of 0.
			//
			// Apparently some JVMs set these values as follows:
			//
			//   value = Int32.MaxValue - 7
			//   Int32.MaxValue - 6
			//   Int32.MaxValue - 5
			//   Int32.MaxValue - 4
			//
			// Seems they don't quite get the idea.
			//
			if (lb>0 && lb <(Int32.MaxValue-255))
			{
				m_iChunkEndPos = m_iRdCur+lb;
			}
			else
			{
				//
				// Rewind if there was no chunked value size given
				//
				m_iRdCur -= 4;
			}
		}

		/// <summary>
		/// Returns true only when the cursor went past the chunk end. At or past the end it also
		/// reads the next chunk header, which moves the read cursor.
		/// </summary>
		private bool ChunkLimitExceeded()
		{
			bool result = false;

			if (m_iRdCur > m_iChunkEndPos)
			{
				result = true;
			}

			if (m_iRdCur >= m_iChunkEndPos)
			{
				NextChunk();
			}

			return result;
		}

		private void NextChunk()
		{
			// Going back to the chunk end drops whatever part of a read lay beyond it.
			m_iRdCur = m_iChunkEndPos;
			m_iChunkEndPos = -1;

			m_iChunkedValueEndTag = 0;

			alignRd(4);
			int l = BitConverter.ToInt32(readEndi(4),0);

			if (l > 0 && l < (Int32.MaxValue - 255))
			{
				m_iChunkEndPos = m_iRdCur+l;
			}
			else
			{
				//
				// Rewind if there was no chunk size given
				//
				m_iRdCur -= 4;
			}

			// A negative long is an end tag. NextChunk rewound over it, so ReadChunkedValueEndTag
			// reads it again.
			if (l < 0)
			{
				ReadChunkedValueEndTag();
			}
		}

		/// <summary>
		/// Reads consecutive end tags while they are below -1. m_iChunkedValueEndTag keeps the last
		/// of these, is set to -1 when a -1 tag ends the run, and a following non-negative long is
		/// taken as the next chunk size or is rewound.
		/// </summary>
		private void ReadChunkedValueEndTag()
		{
			int nesting = 0;

			do
			{
				m_iChunkedValueEndTag = nesting;
				alignRd(4);

				try
				{
					// A read past the buffer end counts as 0, which ends the loop.
					nesting = BitConverter.ToInt32(readEndi(4),0);
				}
				catch
				{
					nesting = 0;
				}

			} while ( nesting < -1 );
			//
			// Ensure avoiding of integer overflows
			//
			// since nesting values are in the range of Integer.MIN_VALUE .. -1
			// we check Integer.MIN_VALUE < nesting < -1 inverted to avoid int underflow
			//

			if (nesting > -1)
			{
				if (nesting>0 && nesting <(Int32.MaxValue-255))
				{
					m_iChunkEndPos = m_iRdCur+nesting;
				}
				else
				{
					//
					// Rewind if there was no chunked value end tag.
					//
					m_iRdCur -= 4;
				}
			}
			else
			{
				//
				// mark end of chunked value sequence
				//
				m_iChunkedValueEndTag = -1;
			}
		}

		/**
		* Informs the CDRCodec that the execution of a chunked value
		* is complete. Restore the original state.
		*/
		public void EndChunkedValue()
		{
			// If no end tag was seen, or the last one is still deeper than this value, the cursor
			// moves on past the current chunk.
			if (m_iChunkedValueEndTag == 0 || m_iChunkedValueEndTag < m_iChunkedValueNestingDepth)
			{
				if (m_iChunkEndPos > 0)
				{
					NextChunk();
				}
			}
			m_iChunkedValueNestingDepth++;
		}

		/**
		* Checks if a limit inside a chunk is reached.
		*/
		public void CheckChunking()
		{
			// Called before a value tag and after leaving an encapsulation, so a cursor standing
			// on a chunk end passes the next chunk header.
			if (m_iChunkEndPos > 0)
				ChunkLimitExceeded();
		}

	} // class Buffer
} // namespace Dralevik.CORBA.Impl
