/*
 * Describes a CORBA type as a kind plus only the fields that kind uses. Each constructor fills the
 * subset of fields for one family of kinds. Each accessor checks m_Kind first and throws BadKind
 * when the field does not apply to that kind, and Bounds when an index is at or past the member
 * count. A static table of one shared instance per primitive kind is built lazily by
 * loadPrimitives and read by get_primitive_tc and is_primitive. equal compares kinds and then only
 * the fields that matter for that kind, recursing into element, boxed, discriminator and member
 * type codes.
 */
using System;

namespace Dralevik.CORBA.Impl {
  
  // TypeCodeImpl.

  /// <include path='docs/TypeCodeDoc.xml/targetdoc[@name="Class"]/*' />
  internal class TypeCodeImpl: Dralevik.CORBA.portable.ObjectImpl,
                             Dralevik.CORBA.TypeCode,
                             Dralevik.CORBA.Impl.TypeCodeOperations,
                             Dralevik.CORBA.portable.IDLEntity {
    // private:
    private static TypeCodeImpl[] m_arPrimitives = new TypeCodeImpl[33];
    /// <summary>
    /// Read before the table is used and set only after every entry is written, so a reader that
    /// sees true finds the table filled.
    /// </summary>
    private static volatile bool m_bInitPrimitives = false;
  
    /// <summary>
    /// Returned by id(); for a recursive placeholder it is the only field that carries meaning.
    /// </summary>
    private string m_strId;
    /// <summary>
    /// Set by the string-only constructor; makes id() return m_strId even though the kind is
    /// tk_null.
    /// </summary>
    private bool m_bRecursive;
  
    private string m_strName;
    /// <summary>
    /// m_strMemberName, m_tcMemberType and m_anyMemberLabel are parallel: index i describes member
    /// i, and m_iMemberCount bounds every indexed accessor.
    /// </summary>
    private string[] m_strMemberName;
    private TypeCode[] m_tcMemberType;
    private int m_iMemberCount = 0;
    private Any[] m_anyMemberLabel = null;
    private TypeCode m_tcDiscriminatorType = null;
    /// <summary>
    /// -1 means the union has no default member; default_index() returns it unchanged.
    /// </summary>
    private int m_iDefaultIndex = -1;
  
    private short m_sScale;
    private ushort m_sDigits;
    /// <summary>
    /// -1 when no bound was given; length() casts to uint, so in the default unchecked context -1
    /// comes back as 4294967295.
    /// </summary>
    private int m_iLength = -1;
  
    private TCKind m_Kind = TCKind.tk_null;
    /// <summary>
    /// Holds the element type for sequence and array, the original type for alias and value_box,
    /// and the concrete base for tk_value.
    /// </summary>
    private TypeCode m_tcContentType = null;
  
    // fields used only in case of TCKind::tk_value
    private int m_oMemberCount = 0;
    /// <summary>
    /// Value members are kept in their own arrays; setValueMembers also points the generic member
    /// fields at the same arrays.
    /// </summary>
    private string[] m_oMemberName = null;
    private TypeCode[] m_oMemberType = null;
    private short[] m_oMemberVisibility = null;
    private short m_sValueModifier = 0;
  
    // public:
    // default
    ///
    public TypeCodeImpl(TCKind a_tcKind) {
      // Primitive kinds carry no id, and id() throws BadKind for them anyway.
      m_strId = "";
      m_bRecursive = false;
      m_Kind = a_tcKind;
    }
  
    ///
    public TypeCodeImpl(string a_strId) {
      // Placeholder for a recursive reference: only the id is known, so the kind stays tk_null.
      m_strId = a_strId;
      m_bRecursive = true;
      m_Kind = TCKind.tk_null;
    }
  
    // for struct, exception
    ///
    public TypeCodeImpl(TCKind a_tcKind, string a_strId, string a_strName,
                        StructMember[] a_arMembers) {
       m_Kind = a_tcKind;
       m_strId = a_strId;
       // Dots become underscores, e.g. "A.B" is stored as "A_B"; a null name throws here.
       m_strName = a_strName.Replace('.', '_');
       // a_arMembers must not be null; an empty array gives a type code with zero members.
       m_iMemberCount = a_arMembers.Length;
       m_strMemberName = new string[m_iMemberCount];
       m_tcMemberType = new TypeCode[m_iMemberCount];
       for (int i = 0; i < m_iMemberCount; i++) {
         m_strMemberName[i] = a_arMembers[i].name;
         m_tcMemberType[i] = a_arMembers[i].type;
       }
    } // ctor
  
    // for union
    ///
    public TypeCodeImpl(string a_strId, string a_strName,
                        TypeCode a_tcDiscriminator_type, UnionMember[] a_arMembers) {
      m_Kind = TCKind.tk_union;
		  m_strId = a_strId;
		  m_strName = a_strName.Replace('.', '_');
		  m_iMemberCount = a_arMembers.Length;
		  m_tcDiscriminatorType = a_tcDiscriminator_type;
		  m_strMemberName = new string[m_iMemberCount];
		  m_tcMemberType = new TypeCode[m_iMemberCount];
		  m_anyMemberLabel = new Any[m_iMemberCount];
		  for (int i = 0; i < m_iMemberCount; i++) {
	      m_strMemberName[i] = a_arMembers[i].name;
	      m_tcMemberType[i] = a_arMembers[i].type;
	      m_anyMemberLabel[i] = a_arMembers[i].label;
	      // A label that is an octet with value 0 marks the default member; if several match, the
	      // last one wins, because later matches overwrite m_iDefaultIndex.
	      if (m_anyMemberLabel[i].type().kind() == TCKind.tk_octet &&
	        m_anyMemberLabel[i].extract_octet() == 0) {
	          m_iDefaultIndex = i;
	      }
		  } // for
    } // ctor
  
    // for enum
    ///
    public TypeCodeImpl(string a_strId, string a_strName, string[] a_arMembers) {
       m_Kind = TCKind.tk_enum;
       m_strId = a_strId;
       m_strName = a_strName.Replace('.', '_');
       m_iMemberCount = a_arMembers.Length;
       m_strMemberName = new string[m_iMemberCount];
       for (int i = 0; i < m_iMemberCount; i++) {
         m_strMemberName[i] = a_arMembers[i];
       }
    } // ctor
  
    // for alias
    ///
    public TypeCodeImpl(string a_strId, string a_strName, TypeCode a_tcOriginal_type) {
      m_Kind = TCKind.tk_alias;
      m_strId = a_strId;
      // The name may be null for an alias; only a non-null name is rewritten.
      if (a_strName != null) {
        m_strName = a_strName.Replace('.', '_');
      } else {
        m_strName = null;
      }
      m_tcContentType = a_tcOriginal_type;
    } // ctor
  
    // for objref
    ///
    public TypeCodeImpl(string a_strId, string a_strName) {
      m_Kind = TCKind.tk_objref;
      m_strId = a_strId;
      m_strName = a_strName.Replace('.', '_');
		}
    // for objref, struct, union, enum, alias, exception
    ///
    public TypeCodeImpl(TCKind a_oKind, string a_strId, string a_strName) {
      m_Kind = a_oKind;
      m_strId = a_strId;
      m_strName = a_strName.Replace('.', '_');
        }
  
    // for a sequence
    ///
    public TypeCodeImpl(TCKind a_eKind, int a_iBound) {
      // Only the bound is set, so content_type() returns null for a type code built here.
      m_Kind = a_eKind;
      m_iLength = a_iBound;
    } // ctor
  
    // for an array or sequence
    ///
    public TypeCodeImpl(TCKind a_eKind, int a_iBound, TypeCode a_oElement_type) {
      m_Kind = a_eKind;
      m_iLength = a_iBound;
      m_tcContentType = a_oElement_type;
    } // ctor
  
    ///
    // fixed
    public TypeCodeImpl(ushort a_sDigits, short a_sScale) {
      m_Kind = TCKind.tk_fixed;
      m_sDigits = a_sDigits;
      m_sScale = a_sScale;
    }
  
    // for alias, value_box
    ///
    public TypeCodeImpl(TCKind a_oKind, string a_strId, string a_strName, TypeCode a_oOriginalType) {
      // Same as the alias constructor, except that the caller picks the kind, so it also serves
      // tk_value_box.
      m_strId = a_strId;
      m_Kind = a_oKind;
      if (a_strName != null) {
        m_strName = a_strName.Replace('.', '_');
      } else {
        m_strName = null;
      }
      m_tcContentType = a_oOriginalType;
				} // ctor
  
    ///
    public TypeCodeImpl(string id, string name, short type_modifier,
											           TypeCode concrete_base, ValueMember[] members) {
      m_Kind = TCKind.tk_value;
      m_strId = id;
      m_strName = name.Replace('.', '_');
      m_sValueModifier = type_modifier;
      // A null concrete base is replaced by a fresh tk_null type code, so concrete_base_type()
      // never returns null for values built here.
      if (concrete_base == null) {
        m_tcContentType = new TypeCodeImpl(TCKind.tk_null);
      } else {
          m_tcContentType = concrete_base;
          }
      setValueMembers(members);
    } // ctor
  
    private void setValueMembers(ValueMember[] members) {
       // Null members give zero-length arrays, so member_count() returns 0 instead of failing.
       m_oMemberCount = (members != null) ? members.Length : 0;
       m_oMemberName = new string[m_oMemberCount];
       m_oMemberType = new TypeCode[m_oMemberCount];
       m_oMemberVisibility = new short[m_oMemberCount];
       for (int i = 0; i < m_oMemberCount; i++) {
         m_oMemberName[i] = members[i].name;
         m_oMemberType[i] = members[i].type;
         m_oMemberVisibility[i] = members[i].access;
       }
       // The generic fields share the same arrays, so member_count, member_name and member_type
       // answer for tk_value through the same code as struct.
       m_iMemberCount = m_oMemberCount; m_strMemberName = m_oMemberName; m_tcMemberType = m_oMemberType;
     }
  
     /// <summary>
     /// Returns the shared table instance, so every call for one kind gives the same object; kinds
     /// outside the two filled ranges give null.
     /// </summary>
     internal static TypeCode get_primitive_tc(TCKind a_eKind) {
       loadPrimitives();
       return m_arPrimitives[(int) a_eKind];
     }
  
     ///
     public bool is_primitive() {
     // True exactly when the table holds an entry for this kind, i.e. the kind lies in one of the
     // two ranges filled by loadPrimitives.
     bool result = false;
       loadPrimitives();
         if (m_arPrimitives[(int) m_Kind] != null) {
         result = true;
       }
       return result;
     }
  
     // From Dralevik.CORBA.Impl.TypeCodeOperations.
     ///
     public TCKind kind() {
       return m_Kind;
     }
  
     // From Dralevik.CORBA.Impl.TypeCodeOperations.
     ///
     public string id() {
       // Checked before the switch because a recursive placeholder has kind tk_null, which the
       // switch would reject.
       if (is_recursive()) {
         return m_strId;
       }
       switch (m_Kind) {
         case TCKind.tk_objref:
         case TCKind.tk_struct:
         case TCKind.tk_union:
         case TCKind.tk_enum:
         case TCKind.tk_alias:
         case TCKind.tk_except:
         case TCKind.tk_value:
         case TCKind.tk_value_box:
         case TCKind.tk_abstract_interface: return m_strId;
         default: throw new Dralevik.CORBA.TypeCodePackage.BadKind();
       }
     }
  
     // From Dralevik.CORBA.Impl.TypeCodeOperations.
     ///
     public string name() {
       switch (m_Kind) {
         case TCKind.tk_objref:
         case TCKind.tk_struct:
         case TCKind.tk_union:
         case TCKind.tk_enum:
         case TCKind.tk_alias:
         case TCKind.tk_except:
         case TCKind.tk_value:
         case TCKind.tk_value_box:
         case TCKind.tk_abstract_interface: return m_strName;
         default: throw new Dralevik.CORBA.TypeCodePackage.BadKind();
       }
     }
  
     // From Dralevik.CORBA.Impl.TypeCodeOperations.
     ///
     public uint member_count() {
       switch (m_Kind) {
         case TCKind.tk_struct:
         case TCKind.tk_union:
         case TCKind.tk_enum:
         case TCKind.tk_except:
         case TCKind.tk_value: return (uint) m_iMemberCount;
         default: throw new Dralevik.CORBA.TypeCodePackage.BadKind();
       }
     }
  
     // From Dralevik.CORBA.Impl.TypeCodeOperations.
     ///
     public string member_name(uint a_iIndex) {
       switch (m_Kind) {
         case TCKind.tk_struct:
         case TCKind.tk_union:
         case TCKind.tk_enum:
         case TCKind.tk_except:
         case TCKind.tk_value: {
		  	    // The uint index and the int count are both widened to long for the comparison;
		  	    // e.g. a count of 3 accepts 0 to 2 and throws Bounds for 3.
		  	    if (a_iIndex < m_iMemberCount) {
		  		    return m_strMemberName[a_iIndex];
		  	    } else {
		  		    throw new Dralevik.CORBA.TypeCodePackage.Bounds();
		  	    }
        } // case
        default: throw new Dralevik.CORBA.TypeCodePackage.BadKind();
       } // switch
     }
  
     // From Dralevik.CORBA.Impl.TypeCodeOperations.
     ///
    public TypeCode member_type(uint a_iIndex) {
      switch (m_Kind) {
        case TCKind.tk_struct:
        case TCKind.tk_except:
        case TCKind.tk_union:
			  case TCKind.tk_value: {
        if (a_iIndex < m_iMemberCount) {
          return m_tcMemberType[a_iIndex];
			 	} else {
			    throw new Dralevik.CORBA.TypeCodePackage.Bounds();
			 	}
      } // case
      default: throw new Dralevik.CORBA.TypeCodePackage.BadKind();
     } // switch
  } // member_type
  
    private static void loadPrimitives() {
      if (!m_bInitPrimitives) {
        // Two ranges are filled, 0 through tk_Principal and tk_longlong through tk_fixed; any
        // kinds numbered between them keep a null entry.
        for (int i = 0; i <= (int) TCKind.tk_Principal; i++) {
          m_arPrimitives[i] = new TypeCodeImpl((TCKind) i);
        } // for
        for (int j = (int) TCKind.tk_longlong; j <= (int) TCKind.tk_fixed; j++) {
        m_arPrimitives[j] = new TypeCodeImpl((TCKind) j);
        }
        // set once the array is filled: a thread that sees it set finds every entry
        m_bInitPrimitives = true;
      }
   }
  
    // From Dralevik.CORBA.Impl.TypeCodeOperations.
    ///
    public bool is_recursive() {
      return m_bRecursive;
    }
  
    private void set_recursive() {
      m_bRecursive = true;
    }
  
    // From Dralevik.CORBA.Impl.TypeCodeOperations.
    ///
    public short type_modifier() {
      switch (m_Kind) {
        case TCKind.tk_value: return m_sValueModifier;
        default: throw new Dralevik.CORBA.TypeCodePackage.BadKind();
      }
    }
  
    // From Dralevik.CORBA.Impl.TypeCodeOperations.
    ///
    public short member_visibility(uint a_iIndex) {
      switch (m_Kind) {
        case TCKind.tk_value: {
          // Checks against the value-member count, the same number that setValueMembers copied
          // into m_iMemberCount.
          if (a_iIndex < m_oMemberCount) {
            return m_oMemberVisibility[a_iIndex];
          } else {
          throw new Dralevik.CORBA.TypeCodePackage.Bounds();
        }
      }
        default: throw new Dralevik.CORBA.TypeCodePackage.BadKind();
      }
    }
  
    // From Dralevik.CORBA.Impl.TypeCodeOperations.
    ///
    public uint length() {
      switch (m_Kind) {
        case TCKind.tk_string:
        case TCKind.tk_sequence:
        case TCKind.tk_array:
        // For a kind with no bound set, this cast turns the stored -1 into uint.MaxValue.
        case TCKind.tk_wstring: return (uint) m_iLength;
        default: throw new Dralevik.CORBA.TypeCodePackage.BadKind();
      }
    }
  
    // From Dralevik.CORBA.Impl.TypeCodeOperations.
    ///
    public TypeCode get_compact_typecode() {
      // Always throws; callers get no compact form.
      throw new NO_IMPLEMENT();
    }
  
    // From Dralevik.CORBA.Impl.TypeCodeOperations.
    ///
    public short fixed_scale() {
      // Scale and digits are only meaningful for tk_fixed; other kinds leave them zero.
      if (m_Kind != TCKind.tk_fixed) {
        throw new Dralevik.CORBA.TypeCodePackage.BadKind();
      }
      return m_sScale;
    }
  
    // From Dralevik.CORBA.Impl.TypeCodeOperations.
    ///
    public ushort fixed_digits() {
      if (m_Kind != TCKind.tk_fixed) {
        throw new Dralevik.CORBA.TypeCodePackage.BadKind();
      }
      return m_sDigits;
    }
  
    // From Dralevik.CORBA.Impl.TypeCodeOperations.
    ///
    public bool equivalent(TypeCode tc) {
      throw new NO_IMPLEMENT();
    }
  
    // From Dralevik.CORBA.Impl.TypeCodeOperations.
    ///
    public bool equal(TypeCode tc) {
      // Different kinds are never equal, so no later check has to handle mixed kinds.
      if (m_Kind != tc.kind()) {
        return false;
      }
      // These kinds carry no data beyond the kind, so two tk_long codes, for example, are equal
      // right away.
      if (m_Kind <= TCKind.tk_Principal ||
          (m_Kind >= TCKind.tk_longlong && m_Kind <= TCKind.tk_wchar)) {
        return true;
      }

    try  {
      if (m_Kind == TCKind.tk_fixed) {
        // fixed<10,2> equals fixed<10,2> but not fixed<10,3>.
        return fixed_digits() == tc.fixed_digits() && fixed_scale() == tc.fixed_scale();
      }
      if (m_Kind == TCKind.tk_string || m_Kind == TCKind.tk_wstring) {
        return length() == tc.length();
      }
      if (m_Kind == TCKind.tk_array || m_Kind == TCKind.tk_sequence) {
        // Bounds must match and element types are compared recursively, so a sequence of 5 longs
        // differs from a sequence of 6 longs.
        return  length() == tc.length() &&  content_type().equal(tc.content_type());
      }
      if (m_Kind == TCKind.tk_objref || m_Kind == TCKind.tk_struct ||
          m_Kind == TCKind.tk_union || m_Kind == TCKind.tk_enum ||
          m_Kind == TCKind.tk_alias || m_Kind == TCKind.tk_except ||
          m_Kind == TCKind.tk_value || m_Kind == TCKind.tk_value_box ||
          m_Kind == TCKind.tk_abstract_interface) {
        // Named kinds are compared by their id string contents; for struct, enum and exception,
        // members are not compared beyond the id.
        if (id() != tc.id()) {
        return false;
        }
      }
      // A value box must also box an equal type, in addition to having the same id.
      if (m_Kind == TCKind.tk_value_box && !content_type().equal(tc.content_type())) {
        return false;
      }
      // Unions must also agree on discriminator, default index and member count, then on each
      // member's type and label, compared pair by pair.
      if (m_Kind == TCKind.tk_union) {
        if (!discriminator_type().equal(tc.discriminator_type())) {
          return false;
        }

        if (default_index() != tc.default_index()) {
          return false;
        }

        if (member_count() != tc.member_count()) {
          return false;
        }
        for (uint i = 0; i < member_count(); i++) {
          if (!member_type(i).equal(tc.member_type(i))) {
            return false;
          }
          if (!member_label(i).equal(tc.member_label(i))) {
            return false;
          }
        } // for
      } // if (m_Kind == TCKind.tk_union)
      } catch (Dralevik.CORBA.TypeCodePackage.Bounds e) {
        // A BadKind or Bounds thrown by the other type code, which can have a different shape, is
        // printed and turned into false instead of reaching the caller.
        Console.WriteLine(e.ToString());
      return false;
      } catch (Dralevik.CORBA.TypeCodePackage.BadKind e) {
        Console.WriteLine(e.ToString());
      return false;
      }
    // Reached once every check that applies to the kind has passed.
    return true;
    }
  
    // From Dralevik.CORBA.Impl.TypeCodeOperations.
    ///
    public TypeCode discriminator_type() {
      if (m_Kind != TCKind.tk_union) {
      throw new Dralevik.CORBA.TypeCodePackage.BadKind();
      }
      return m_tcDiscriminatorType;
    }
  
    // From Dralevik.CORBA.Impl.TypeCodeOperations.
    ///
    public int default_index() {
      if (m_Kind != TCKind.tk_union) {
        throw new Dralevik.CORBA.TypeCodePackage.BadKind();
      }
      // -1 when the constructor found no label that is an octet 0.
      return m_iDefaultIndex;
    }
  
    // From Dralevik.CORBA.Impl.TypeCodeOperations.
    ///
    public TypeCode content_type() {
      switch (m_Kind) {
        case TCKind.tk_sequence:
        case TCKind.tk_array:
        case TCKind.tk_alias:
        case TCKind.tk_value_box: return m_tcContentType;
        default: throw new Dralevik.CORBA.TypeCodePackage.BadKind();
      }
    }
  
    // From Dralevik.CORBA.Impl.TypeCodeOperations.
    ///
    public TypeCode concrete_base_type() {
      switch (m_Kind) {
        // For values, the concrete base is kept in the content-type field.
        case TCKind.tk_value: return m_tcContentType;
        default: throw new Dralevik.CORBA.TypeCodePackage.BadKind();
      }
    }
  
    // From Dralevik.CORBA.Impl.TypeCodeOperations.
    ///
    public Any member_label(uint index) {
      if (m_Kind != TCKind.tk_union) {
		    throw new Dralevik.CORBA.TypeCodePackage.BadKind();
      }
      // Checked after the kind, so a non-union gets BadKind even when the index is out of range.
      if (index >= m_iMemberCount) {
        throw new Dralevik.CORBA.TypeCodePackage.Bounds();
      }
      return m_anyMemberLabel[index];
  
    }
  
    // for CORBA 2.6.
    ///
    public override string[] _ids() { return null; }
  }
} // namespace Dralevik.CORBA.Impl
