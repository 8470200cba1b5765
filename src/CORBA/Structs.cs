/*
 * Plain value types describing the members of IDL structs, unions and value types. Each one pairs
 * a member name with its TypeCode and IDLType definition, and the constructors only copy their
 * arguments into fields.
 */
using System;
using Dralevik.CORBA.portable;

namespace Dralevik.CORBA {
  public struct StructMember : IDLEntity {
    public string name;
    public TypeCode type;
    public IDLType type_def;
    public StructMember(string name, TypeCode type, IDLType type_def) {
      this.name = name;
      this.type = type;
      this.type_def = type_def;
    }
  }
  public struct UnionMember : IDLEntity {
    public string name;
    /// <summary>
    /// The union case value that selects this member, held in an Any.
    /// </summary>
    public Any label;
    public TypeCode type;
    public IDLType type_def;
    public UnionMember(string name, Any label, TypeCode type, IDLType type_def) {
      this.name = name;
      this.label = label;
      this.type = type;
      this.type_def = type_def;
    }
  }
  public struct ValueMember : IDLEntity {
    public string name;
    public string id;
    public string defined_in;
    public string version;
    public TypeCode type;
    public IDLType type_def;
    /// <summary>
    /// Access kind kept as a short, which is the same representation VisibilityHelper writes and
    /// reads.
    /// </summary>
    public short access;
    public ValueMember(string name, string id, string defined_in, string version, TypeCode type, IDLType type_def, short access) {
      this.name = name;
      this.id = id;
      this.defined_in = defined_in;
      this.version = version;
      this.type = type;
      this.type_def = type_def;
      this.access = access;
    }
  }
}
