/*
 * Declares a container for one value of any IDL kind. Each insert_ method puts a typed value in,
 * and the matching extract_ method takes it back out. The two type overloads report or replace the
 * TypeCode that describes the value. read_value and write_value move the value between the
 * container and portable streams, and read_value is told the TypeCode to read with.
 */
using Dralevik.CORBA.portable;

namespace Dralevik.CORBA {


public interface Any
{
	bool		equal(Any a);
	TypeCode	type();
	void		type(TypeCode type);
	void		insert_void();
	void		insert_null();
	short		extract_short();
	void		insert_short(short s);
	int		extract_long();
	void		insert_long(int i);
	long		extract_longlong();
	void		insert_longlong(long l);
	ushort		extract_ushort();
	void		insert_ushort(ushort s);
	uint		extract_ulong();
	void		insert_ulong(uint i);
	ulong		extract_ulonglong();
	void		insert_ulonglong(ulong l);
	float		extract_float();
	void		insert_float(float f);
	double		extract_double();
	void		insert_double(double d);
	/// <summary>
	/// Long double travels as a plain double on both the insert and the extract side, so no extra
	/// precision is kept here.
	/// </summary>
	double		extract_longdouble();
	void		insert_longdouble(double d);
	bool		extract_boolean();
	void		insert_boolean(bool b);
	char		extract_char();
	void		insert_char(char c);
	char		extract_wchar();
	void		insert_wchar(char c);
	byte		extract_octet();
	void		insert_octet(byte b);
	Any		extract_any();
	void		insert_any(Any a);
	Object		extract_Object();
	void		insert_Object(Object obj);
	void		insert_Object(Object obj, TypeCode type);
	object		extract_Value();
	void		insert_Value(object obj);
	void		insert_Value(object obj, TypeCode type);
	string		extract_string();
	void		insert_string(string s);
	string		extract_wstring();
	void		insert_wstring(string value);
	TypeCode	extract_TypeCode();
	void		insert_TypeCode(TypeCode value);
	// read, write value
	OutputStream	create_output_stream();
	InputStream	create_input_stream();
	void		read_value(InputStream ipStream, TypeCode type);
	void		write_value(OutputStream os);
}


} // End of namespace Dralevik.CORBA
