/*
 * Client proxy for a remote IRObject. def_kind and destroy each send a request named after the
 * operation, read the reply with the matching helper and release it. A RemarshalException resends
 * the request, and a user exception reply becomes MARSHAL with its id.
 */
using System;
using Dralevik.CORBA.portable;

#pragma warning disable 1591

namespace Dralevik.CORBA
{
    public class _IRObjectStub : Dralevik.CORBA.portable.ObjectImpl, Dralevik.CORBA.IRObject
	{
		public override string[] _ids()
		{
			return __ids;
		}
		#region IRObject Members
	
		public DefinitionKind def_kind 
		{
			get
			{
				Dralevik.CORBA.portable.InputStream _input = null;
				try
				{
					// Repeats only when the ORB raises RemarshalException to have the request sent
					// again.
					while (true)
					{
						Dralevik.CORBA.portable.OutputStream _output = null;
						try
						{
							_output = this._request("_get_def_kind", true);
							
							_input = this._invoke(_output);
			
							return DefinitionKindHelper.read(_input);
						}
						catch (Dralevik.CORBA.portable.ApplicationException _ex)
						{
							String _id = _ex.getId();
							throw new MARSHAL(_id);
						}
						catch (RemarshalException _rx)
						{
						}
						finally
						{
							// Releases the reply on every exit from an attempt, a retry included.
							this._releaseReply(_input);
						}
					}
				}
				catch (SystemException _ex)
				{		
					 throw;
				} //catch
			}// get
		}
		
		public void destroy()
		{
			Dralevik.CORBA.portable.InputStream _input = null;
			try
			{
				while (true)
				{
					Dralevik.CORBA.portable.OutputStream _output = null;
					try
					{
						// destroy still waits for a reply, so a failure on the server reaches the
						// caller as an exception.
						_output = this._request("destroy", true);
						
						_input = this._invoke(_output);
						
						return ;
					}
					catch (Dralevik.CORBA.portable.ApplicationException _ex)
					{
						String _id = _ex.getId();
						throw new MARSHAL(_id);
					}
					catch (RemarshalException _rx)
					{
					}
					finally
					{
						this._releaseReply(_input);
					}
				}
			}
			catch (SystemException _ex)
			{		
				 throw;
			} //catch
		}	
		#endregion

		private String[] __ids = new String[] {
				"IDL:omg.org/CORBA/IRObject:1.0"};

    } // class _IRObjectStub
}

#pragma warning restore 1591
