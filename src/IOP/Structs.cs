/*
 * Plain value types for IOR data. Tagged profiles and components pair a numeric tag with raw
 * bytes, an IOR pairs a type id with its profiles, and a service context pairs an id with raw
 * bytes; the constructors only copy their arguments.
 */
using Dralevik.CORBA.portable;

namespace Dralevik.IOP {
  public struct TaggedProfile : IDLEntity {
    public uint tag;
    /// <summary>
    /// The byte arrays may be null; the helpers write null and empty arrays identically.
    /// </summary>
    public byte[] profile_data;
    public TaggedProfile(uint tag, byte[] profile_data) {
      this.tag = tag;
      this.profile_data = profile_data;
    }
  }
  public struct IOR : IDLEntity {
    public string type_id;
    public TaggedProfile[] profiles;
    public IOR(string type_id, TaggedProfile[] profiles) {
      this.type_id = type_id;
      this.profiles = profiles;
    }
  }
  public struct TaggedComponent : IDLEntity {
    public uint tag;
    public byte[] component_data;
    public TaggedComponent(uint tag, byte[] component_data) {
      this.tag = tag;
      this.component_data = component_data;
    }
  }
  public struct ServiceContext : IDLEntity {
    public uint context_id;
    public byte[] context_data;
    public ServiceContext(uint context_id, byte[] context_data) {
      this.context_id = context_id;
      this.context_data = context_data;
    }
  }
}
