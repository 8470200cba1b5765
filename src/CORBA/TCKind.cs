/*
 * Numbers the 34 TypeCode kinds, from tk_null at 0 to tk_local_interface at 33, with no gaps. Each
 * kind keeps the exact value written here.
 */
namespace Dralevik.CORBA {

/** enum TCKind */
public enum TCKind
{
	tk_null			= 0,
	tk_void			= 1,
	tk_short		= 2,
	tk_long			= 3,
	tk_ushort		= 4,
	tk_ulong		= 5,
	tk_float		= 6,
	tk_double		= 7,
	tk_boolean		= 8,
	tk_char			= 9,
	tk_octet		= 10,
	tk_any			= 11,
	tk_TypeCode		= 12,
	tk_Principal		= 13,
	tk_objref		= 14,
	tk_struct		= 15,
	tk_union		= 16,
	tk_enum			= 17,
	tk_string		= 18,
	tk_sequence		= 19,
	tk_array		= 20,
	tk_alias		= 21,
	tk_except		= 22,
	tk_longlong		= 23,
	tk_ulonglong	= 24,
	tk_longdouble	= 25,
	tk_wchar		= 26,
	tk_wstring		= 27,
	tk_fixed		= 28,
	tk_value		= 29,
	tk_value_box	= 30,
	tk_native		= 31,
	tk_abstract_interface	= 32,
	tk_local_interface	= 33
};
} // End of namespace Dralevik.CORBA
