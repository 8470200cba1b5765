/*
 * Client-side proxy for a remote TypeCode. Each operation opens a request named after itself,
 * marshals its arguments, sends the request through _invoke and reads the result from the reply
 * stream. A RemarshalException re-runs the whole call. An ApplicationException becomes BadKind or
 * Bounds when its repository id matches one the operation declares, and MARSHAL otherwise. The
 * finally block hands the reply stream back with _releaseReply. The TypeCode, TCKind,
 * RepositoryId, Identifier, BadKind and Bounds helper classes define how each value is encoded on
 * the wire.
 */
using System;
using Dralevik.CORBA.TypeCodePackage;
using Dralevik.CORBA.portable;
// IDL:CORBA/TypeCode:1.0
namespace Dralevik.CORBA
{

  /// <summary>
  /// Summary description for _TypeCodeStub.
  /// </summary>
  public class _TypeCodeStub : Dralevik.CORBA.portable.ObjectImpl, Dralevik.CORBA.TypeCode
    {
		/// <summary>
		/// ids method override from ObjectImpl, object type of _TypeCodeStub.
		/// </summary>
		/// <returns>ids array of object types</returns>
		public override String[] _ids () 
		{
			// Reports the one interface this proxy supports; here the array is an instance field,
			// not the static one used by the skeleton.
			return __ids;
		}
		// field __ids, type String[], repository ids
		private string[] __ids = new String[] {"IDL:CORBA/TypeCode:1.0"};

    public bool equal(Dralevik.CORBA.TypeCode a_tc)
    {
      
      // _input starts null so that the finally block can run even when _request or _invoke throws
      // before any reply exists; in that case _releaseReply receives null.
      Dralevik.CORBA.portable.InputStream _input = null;
      try {
        // The name string must equal the key the server's dispatcher looks up; with a TypeCodePOA
        // server, an unknown name is answered with BAD_OPERATION.
        Dralevik.CORBA.portable.OutputStream _output =  _request("equal", true);
        Dralevik.CORBA.TypeCodeHelper.write(_output, a_tc);
        // _invoke sends what has been written so far and returns the reply stream; results are
        // read back in the same order the server wrote them.
        _input = this._invoke(_output);
        return _input.read_boolean();
      } catch (Dralevik.CORBA.portable.RemarshalException _rx) {
        // A RemarshalException means the request has to be built again, so the method calls itself
        // with the same argument and marshals everything afresh. The outer call's finally still
        // runs after the retry returns.
        return equal(  a_tc  );
      } catch (Dralevik.CORBA.portable.ApplicationException _ax) {
        string _rep_id = _ax.getId();
        // equal declares no user exceptions, so any application exception reply is reported as
        // MARSHAL carrying the received repository id.
        throw new MARSHAL(_rep_id);
      } finally {
        _releaseReply(_input);
      }
      
    } // equal

    public Dralevik.CORBA.TCKind kind()
    {
      
      Dralevik.CORBA.portable.InputStream _input = null;
      try {
        Dralevik.CORBA.portable.OutputStream _output =  _request("kind", true);

        _input = this._invoke(_output);
        // TCKindHelper.read decodes the enum value that the server wrote with TCKindHelper.write.
        return Dralevik.CORBA.TCKindHelper.read(_input);
      } catch (Dralevik.CORBA.portable.RemarshalException _rx) {
        return kind(  );
      } catch (Dralevik.CORBA.portable.ApplicationException _ax) {
        string _rep_id = _ax.getId();
        throw new MARSHAL(_rep_id);
      } finally {
        _releaseReply(_input);
      }
      
    } // kind

    public bool equivalent(Dralevik.CORBA.TypeCode a_tc)
    {
      
      Dralevik.CORBA.portable.InputStream _input = null;
      try {
        Dralevik.CORBA.portable.OutputStream _output =  _request("equivalent", true);
        // Same shape as equal: one TypeCode argument out, one boolean back, and no user exception
        // to recognise.
        Dralevik.CORBA.TypeCodeHelper.write(_output, a_tc);
        _input = this._invoke(_output);
        return _input.read_boolean();
      } catch (Dralevik.CORBA.portable.RemarshalException _rx) {
        return equivalent(  a_tc  );
      } catch (Dralevik.CORBA.portable.ApplicationException _ax) {
        string _rep_id = _ax.getId();
        throw new MARSHAL(_rep_id);
      } finally {
        _releaseReply(_input);
      }
      
    } // equivalent

    public Dralevik.CORBA.TypeCode get_compact_typecode()
    {
      
      Dralevik.CORBA.portable.InputStream _input = null;
      try {
        Dralevik.CORBA.portable.OutputStream _output =  _request("get_compact_typecode", true);

        _input = this._invoke(_output);
        // The returned TypeCode is decoded by TypeCodeHelper.read, the counterpart of the write
        // used in the skeleton's case 3.
        return Dralevik.CORBA.TypeCodeHelper.read(_input);
      } catch (Dralevik.CORBA.portable.RemarshalException _rx) {
        return get_compact_typecode(  );
      } catch (Dralevik.CORBA.portable.ApplicationException _ax) {
        string _rep_id = _ax.getId();
        throw new MARSHAL(_rep_id);
      } finally {
        _releaseReply(_input);
      }
      
    } // get_compact_typecode

    public string id()
    {
      
      Dralevik.CORBA.portable.InputStream _input = null;
      try {
        Dralevik.CORBA.portable.OutputStream _output =  _request("id", true);

        _input = this._invoke(_output);
        // The id travels as a repository-id string and is decoded by RepositoryIdHelper, which
        // pairs with the server's RepositoryIdHelper.write.
        return Dralevik.CORBA.RepositoryIdHelper.read(_input);
      } catch (Dralevik.CORBA.portable.RemarshalException _rx) {
        return id(  );
      } catch (Dralevik.CORBA.portable.ApplicationException _ax) {
        string _rep_id = _ax.getId();
        // The reply's repository id is compared as a string with BadKind's. On a match,
        // BadKindHelper.read consumes the id string from the exception stream and the new BadKind
        // is thrown to the caller as if it were raised locally. Any other id becomes MARSHAL.
        if (_rep_id == "IDL:CORBA/TypeCode/BadKind:1.0")
          throw Dralevik.CORBA.TypeCodePackage.BadKindHelper.read(_ax.getInputStream());
        else
          throw new MARSHAL(_rep_id);
      } finally {
        _releaseReply(_input);
      }
      
    } // id

    public string name()
    {
      
      Dralevik.CORBA.portable.InputStream _input = null;
      try {
        Dralevik.CORBA.portable.OutputStream _output =  _request("name", true);

        _input = this._invoke(_output);
        // name uses IdentifierHelper on both sides, whereas id above uses RepositoryIdHelper.
        return Dralevik.CORBA.IdentifierHelper.read(_input);
      } catch (Dralevik.CORBA.portable.RemarshalException _rx) {
        return name(  );
      } catch (Dralevik.CORBA.portable.ApplicationException _ax) {
        string _rep_id = _ax.getId();
        if (_rep_id == "IDL:CORBA/TypeCode/BadKind:1.0")
          throw Dralevik.CORBA.TypeCodePackage.BadKindHelper.read(_ax.getInputStream());
        else
          throw new MARSHAL(_rep_id);
      } finally {
        _releaseReply(_input);
      }
      
    } // name

    public short type_modifier()
    {
      
      Dralevik.CORBA.portable.InputStream _input = null;
      try {
        Dralevik.CORBA.portable.OutputStream _output =  _request("type_modifier", true);

        _input = this._invoke(_output);
        // The result is read as a signed short; a server must write it with write_short for the
        // value to decode correctly.
        return _input.read_short();
      } catch (Dralevik.CORBA.portable.RemarshalException _rx) {
        return type_modifier(  );
      } catch (Dralevik.CORBA.portable.ApplicationException _ax) {
        string _rep_id = _ax.getId();
        if (_rep_id == "IDL:CORBA/TypeCode/BadKind:1.0")
          throw Dralevik.CORBA.TypeCodePackage.BadKindHelper.read(_ax.getInputStream());
        else
          throw new MARSHAL(_rep_id);
      } finally {
        _releaseReply(_input);
      }
      
    } // type_modifier

    public uint member_count()
    {
      
      Dralevik.CORBA.portable.InputStream _input = null;
      try {
        Dralevik.CORBA.portable.OutputStream _output =  _request("member_count", true);

        _input = this._invoke(_output);
        // member_count is unsigned, matching the server's write_ulong.
        return _input.read_ulong();
      } catch (Dralevik.CORBA.portable.RemarshalException _rx) {
        return member_count(  );
      } catch (Dralevik.CORBA.portable.ApplicationException _ax) {
        string _rep_id = _ax.getId();
        if (_rep_id == "IDL:CORBA/TypeCode/BadKind:1.0")
          throw Dralevik.CORBA.TypeCodePackage.BadKindHelper.read(_ax.getInputStream());
        else
          throw new MARSHAL(_rep_id);
      } finally {
        _releaseReply(_input);
      }
      
    } // member_count

    public string member_name(uint a_index)
    {
      
      Dralevik.CORBA.portable.InputStream _input = null;
      try {
        Dralevik.CORBA.portable.OutputStream _output =  _request("member_name", true);
        // The index is sent as an unsigned 32-bit value; the server reads it with read_ulong
        // before calling member_name, so both sides agree on its width.
        _output.write_ulong(a_index);
        _input = this._invoke(_output);
        return Dralevik.CORBA.IdentifierHelper.read(_input);
      } catch (Dralevik.CORBA.portable.RemarshalException _rx) {
        return member_name(  a_index  );
      } catch (Dralevik.CORBA.portable.ApplicationException _ax) {
        string _rep_id = _ax.getId();
        // member_name can raise two user exceptions, and the ids are tested in turn. For example,
        // a reply id of Bounds fails the BadKind comparison and matches the second one, so a
        // Bounds exception is thrown.
        if (_rep_id == "IDL:CORBA/TypeCode/BadKind:1.0")
          throw Dralevik.CORBA.TypeCodePackage.BadKindHelper.read(_ax.getInputStream());
        else if (_rep_id == "IDL:CORBA/TypeCode/Bounds:1.0")
          throw Dralevik.CORBA.TypeCodePackage.BoundsHelper.read(_ax.getInputStream());
        else
          throw new MARSHAL(_rep_id);
      } finally {
        _releaseReply(_input);
      }
      
    } // member_name

    public Dralevik.CORBA.TypeCode member_type(uint a_index)
    {
      
      Dralevik.CORBA.portable.InputStream _input = null;
      try {
        Dralevik.CORBA.portable.OutputStream _output =  _request("member_type", true);
        // The index is marshalled before _invoke so that it travels in the same request as the
        // operation name.
        _output.write_ulong(a_index);
        _input = this._invoke(_output);
        return Dralevik.CORBA.TypeCodeHelper.read(_input);
      } catch (Dralevik.CORBA.portable.RemarshalException _rx) {
        return member_type(  a_index  );
      } catch (Dralevik.CORBA.portable.ApplicationException _ax) {
        string _rep_id = _ax.getId();
        if (_rep_id == "IDL:CORBA/TypeCode/BadKind:1.0")
          throw Dralevik.CORBA.TypeCodePackage.BadKindHelper.read(_ax.getInputStream());
        else if (_rep_id == "IDL:CORBA/TypeCode/Bounds:1.0")
          throw Dralevik.CORBA.TypeCodePackage.BoundsHelper.read(_ax.getInputStream());
        else
          throw new MARSHAL(_rep_id);
      } finally {
        _releaseReply(_input);
      }
      
    } // member_type

    public Dralevik.CORBA.Any member_label(uint a_index)
    {
      
      Dralevik.CORBA.portable.InputStream _input = null;
      try {
        Dralevik.CORBA.portable.OutputStream _output =  _request("member_label", true);
        _output.write_ulong(a_index);
        _input = this._invoke(_output);
        // read_any reads the TypeCode and value that the server wrote with write_any, so the
        // returned label describes its own type.
        return _input.read_any();
      } catch (Dralevik.CORBA.portable.RemarshalException _rx) {
        return member_label(  a_index  );
      } catch (Dralevik.CORBA.portable.ApplicationException _ax) {
        string _rep_id = _ax.getId();
        if (_rep_id == "IDL:CORBA/TypeCode/BadKind:1.0")
          throw Dralevik.CORBA.TypeCodePackage.BadKindHelper.read(_ax.getInputStream());
        else if (_rep_id == "IDL:CORBA/TypeCode/Bounds:1.0")
          throw Dralevik.CORBA.TypeCodePackage.BoundsHelper.read(_ax.getInputStream());
        else
          throw new MARSHAL(_rep_id);
      } finally {
        _releaseReply(_input);
      }
      
    } // member_label

    public short member_visibility(uint a_index)
    {
      
      Dralevik.CORBA.portable.InputStream _input = null;
      try {
        Dralevik.CORBA.portable.OutputStream _output =  _request("member_visibility", true);
        // Like the other indexed operations, member_visibility sends one ulong and accepts both
        // BadKind and Bounds in the reply.
        _output.write_ulong(a_index);
        _input = this._invoke(_output);
        return _input.read_short();
      } catch (Dralevik.CORBA.portable.RemarshalException _rx) {
        return member_visibility(  a_index  );
      } catch (Dralevik.CORBA.portable.ApplicationException _ax) {
        string _rep_id = _ax.getId();
        if (_rep_id == "IDL:CORBA/TypeCode/BadKind:1.0")
          throw Dralevik.CORBA.TypeCodePackage.BadKindHelper.read(_ax.getInputStream());
        else if (_rep_id == "IDL:CORBA/TypeCode/Bounds:1.0")
          throw Dralevik.CORBA.TypeCodePackage.BoundsHelper.read(_ax.getInputStream());
        else
          throw new MARSHAL(_rep_id);
      } finally {
        _releaseReply(_input);
      }
      
    } // member_visibility

    public Dralevik.CORBA.TypeCode discriminator_type()
    {
      
      Dralevik.CORBA.portable.InputStream _input = null;
      try {
        Dralevik.CORBA.portable.OutputStream _output =  _request("discriminator_type", true);

        _input = this._invoke(_output);
        // Unlike the indexed operations, discriminator_type takes no argument and recognises only
        // BadKind.
        return Dralevik.CORBA.TypeCodeHelper.read(_input);
      } catch (Dralevik.CORBA.portable.RemarshalException _rx) {
        return discriminator_type(  );
      } catch (Dralevik.CORBA.portable.ApplicationException _ax) {
        string _rep_id = _ax.getId();
        if (_rep_id == "IDL:CORBA/TypeCode/BadKind:1.0")
          throw Dralevik.CORBA.TypeCodePackage.BadKindHelper.read(_ax.getInputStream());
        else
          throw new MARSHAL(_rep_id);
      } finally {
        _releaseReply(_input);
      }
      
    } // discriminator_type

    public Dralevik.CORBA.TypeCode concrete_base_type()
    {
      
      Dralevik.CORBA.portable.InputStream _input = null;
      try {
        Dralevik.CORBA.portable.OutputStream _output =  _request("concrete_base_type", true);

        _input = this._invoke(_output);
        // concrete_base_type follows the same shape, reading a TypeCode and mapping only BadKind.
        return Dralevik.CORBA.TypeCodeHelper.read(_input);
      } catch (Dralevik.CORBA.portable.RemarshalException _rx) {
        return concrete_base_type(  );
      } catch (Dralevik.CORBA.portable.ApplicationException _ax) {
        string _rep_id = _ax.getId();
        if (_rep_id == "IDL:CORBA/TypeCode/BadKind:1.0")
          throw Dralevik.CORBA.TypeCodePackage.BadKindHelper.read(_ax.getInputStream());
        else
          throw new MARSHAL(_rep_id);
      } finally {
        _releaseReply(_input);
      }
      
    } // concrete_base_type

    public int default_index()
    {
      
      Dralevik.CORBA.portable.InputStream _input = null;
      try {
        Dralevik.CORBA.portable.OutputStream _output =  _request("default_index", true);

        _input = this._invoke(_output);
        // default_index comes back as a signed long, matching write_long on the server.
        return _input.read_long();
      } catch (Dralevik.CORBA.portable.RemarshalException _rx) {
        return default_index(  );
      } catch (Dralevik.CORBA.portable.ApplicationException _ax) {
        string _rep_id = _ax.getId();
        if (_rep_id == "IDL:CORBA/TypeCode/BadKind:1.0")
          throw Dralevik.CORBA.TypeCodePackage.BadKindHelper.read(_ax.getInputStream());
        else
          throw new MARSHAL(_rep_id);
      } finally {
        _releaseReply(_input);
      }
      
    } // default_index

    public uint length()
    {
      
      Dralevik.CORBA.portable.InputStream _input = null;
      try {
        Dralevik.CORBA.portable.OutputStream _output =  _request("length", true);

        _input = this._invoke(_output);
        // length is read as an unsigned long, matching write_ulong in the skeleton's case 12.
        return _input.read_ulong();
      } catch (Dralevik.CORBA.portable.RemarshalException _rx) {
        return length(  );
      } catch (Dralevik.CORBA.portable.ApplicationException _ax) {
        string _rep_id = _ax.getId();
        if (_rep_id == "IDL:CORBA/TypeCode/BadKind:1.0")
          throw Dralevik.CORBA.TypeCodePackage.BadKindHelper.read(_ax.getInputStream());
        else
          throw new MARSHAL(_rep_id);
      } finally {
        _releaseReply(_input);
      }
      
    } // length

    public Dralevik.CORBA.TypeCode content_type()
    {
      
      Dralevik.CORBA.portable.InputStream _input = null;
      try {
        Dralevik.CORBA.portable.OutputStream _output =  _request("content_type", true);

        _input = this._invoke(_output);
        // content_type returns a TypeCode decoded with TypeCodeHelper.read; only BadKind is
        // recognised.
        return Dralevik.CORBA.TypeCodeHelper.read(_input);
      } catch (Dralevik.CORBA.portable.RemarshalException _rx) {
        return content_type(  );
      } catch (Dralevik.CORBA.portable.ApplicationException _ax) {
        string _rep_id = _ax.getId();
        if (_rep_id == "IDL:CORBA/TypeCode/BadKind:1.0")
          throw Dralevik.CORBA.TypeCodePackage.BadKindHelper.read(_ax.getInputStream());
        else
          throw new MARSHAL(_rep_id);
      } finally {
        _releaseReply(_input);
      }
      
    } // content_type

    public short fixed_scale()
    {
      
      Dralevik.CORBA.portable.InputStream _input = null;
      try {
        Dralevik.CORBA.portable.OutputStream _output =  _request("fixed_scale", true);

        _input = this._invoke(_output);
        // fixed_scale is signed and fixed_digits below is unsigned; each read must match the width
        // and sign the server wrote.
        return _input.read_short();
      } catch (Dralevik.CORBA.portable.RemarshalException _rx) {
        return fixed_scale(  );
      } catch (Dralevik.CORBA.portable.ApplicationException _ax) {
        string _rep_id = _ax.getId();
        if (_rep_id == "IDL:CORBA/TypeCode/BadKind:1.0")
          throw Dralevik.CORBA.TypeCodePackage.BadKindHelper.read(_ax.getInputStream());
        else
          throw new MARSHAL(_rep_id);
      } finally {
        _releaseReply(_input);
      }
      
    } // fixed_scale

    public ushort fixed_digits()
    {
      
      Dralevik.CORBA.portable.InputStream _input = null;
      try {
        Dralevik.CORBA.portable.OutputStream _output =  _request("fixed_digits", true);

        _input = this._invoke(_output);
        // read_ushort pairs with the server's write_ushort for fixed_digits.
        return _input.read_ushort();
      } catch (Dralevik.CORBA.portable.RemarshalException _rx) {
        return fixed_digits(  );
      } catch (Dralevik.CORBA.portable.ApplicationException _ax) {
        string _rep_id = _ax.getId();
        if (_rep_id == "IDL:CORBA/TypeCode/BadKind:1.0")
          throw Dralevik.CORBA.TypeCodePackage.BadKindHelper.read(_ax.getInputStream());
        else
          throw new MARSHAL(_rep_id);
      } finally {
        // As in every method here, the reply stream is released whether the call returned, retried
        // or threw.
        _releaseReply(_input);
      }
      
    } // fixed_digits

        }  // class _TypeCodeStub
}
