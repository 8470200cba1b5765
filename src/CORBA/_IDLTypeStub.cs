/*
 * Client proxy for a remote IDLType. Each member builds a request named after the operation on the
 * ObjectImpl base, invokes it and decodes the reply with the matching helper. A RemarshalException
 * makes the member resend. A user exception reply becomes MARSHAL carrying its id, and other
 * system exceptions reach the caller unchanged.
 */
using System;
using Dralevik.CORBA.portable;

#pragma warning disable 1591

namespace Dralevik.CORBA
{
    public class _IDLTypeStub : Dralevik.CORBA.portable.ObjectImpl, Dralevik.CORBA.IDLType
	{
		/// <summary>
		/// Lists IDLType and its base IRObject, the same ids the skeleton reports.
		/// </summary>
		public override string[] _ids()
		{
			return __ids;
		}
		#region IDLType Members
	
		public TypeCode type 
		{
			get
			{
				Dralevik.CORBA.portable.InputStream _input = null;
				try
				{
					// Repeats only after a RemarshalException; success returns and other failures
					// throw.
					while (true)
					{
						Dralevik.CORBA.portable.OutputStream _output = null;
						try
						{
							// true asks for a response, which the result is then read from.
							_output = this._request("_get_type", true);
							
							_input = this._invoke(_output);
			
							return TypeCodeHelper.read(_input);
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
							// Runs after each attempt, retries included, to release the reply
							// stream. _input is still null if _invoke threw before returning one.
							this._releaseReply(_input);
						}
					}
				}
				catch (SystemException _ex)
				{		
					 // RemarshalException is also a SystemException, but the inner handler catches
					 // it first, so only other system exceptions arrive here.
					 throw;
				} //catch
			}// get
		}
	
		
		public DefinitionKind def_kind 
		{
			get
			{
				Dralevik.CORBA.portable.InputStream _input = null;
				try
				{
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
				"IDL:omg.org/CORBA/IDLType:1.0", "IDL:omg.org/CORBA/IRObject:1.0"};

    } // class _IDLTypeStub
}

#pragma warning restore 1591
