// Stand-in for the native kernel's string class (AString): its first word points at a
// null-terminated UTF-16 buffer on the native heap, or is null for an empty string. Also the ATL
// string manager and the BSTR calls the module makes.
using System;
using System.Globalization;
using System.Text;

internal partial class Module1
{
	private static readonly unsafe char* s_emptyChars = (char*)NativeHeap.Allocate(2uL);

	private static unsafe ATL.IAtlStringMgr* s_stringManager;

	private static readonly object s_stringManagerLock = new object();

	internal static unsafe partial char* GetStringChars(AString* p0)
	{
		char* chars = *(char**)p0;
		return chars != null ? chars : s_emptyChars;
	}

	/// <summary>
	/// Assigns the managed text to the string, replacing its buffer.
	/// </summary>
	internal static unsafe void AssignString(ATL.CStringT* s, string text)
	{
		NativeStrings.SetText((AString*)s, text);
	}

	/// <summary>
	/// Sets the string to fmt formatted printf-style with the three integer arguments.
	/// </summary>
	internal static unsafe void FormatAString(AString* s, char* fmt, int a, int b, int c)
	{
		int[] args = { a, b, c };
		int next = 0;
		StringBuilder text = new StringBuilder();
		for (char* f = fmt; *f != '\0'; f++)
		{
			if (*f != '%')
			{
				text.Append(*f);
				continue;
			}
			f++;
			if (*f == '%')
			{
				text.Append('%');
				continue;
			}
			bool left = false, zero = false, plus = false, space = false;
			for (; *f == '-' || *f == '0' || *f == '+' || *f == ' '; f++)
			{
				left |= *f == '-';
				zero |= *f == '0';
				plus |= *f == '+';
				space |= *f == ' ';
			}
			int width = 0;
			for (; *f >= '0' && *f <= '9'; f++)
			{
				width = width * 10 + (*f - '0');
			}
			int value = args[next++];
			string field;
			switch (*f)
			{
				case 'u':
					field = ((uint)value).ToString(CultureInfo.InvariantCulture);
					break;
				case 'x':
					field = value.ToString("x", CultureInfo.InvariantCulture);
					break;
				case 'X':
					field = value.ToString("X", CultureInfo.InvariantCulture);
					break;
				case 'o':
					field = Convert.ToString(value, 8);
					break;
				case 'c':
					field = ((char)value).ToString();
					break;
				default:
					field = value.ToString(CultureInfo.InvariantCulture);
					if (value >= 0 && (plus || space))
					{
						field = (plus ? "+" : " ") + field;
					}
					break;
			}
			if (field.Length < width)
			{
				if (left)
				{
					field = field.PadRight(width);
				}
				else if (zero && *f != 'c')
				{
					int sign = field[0] == '-' || field[0] == '+' || field[0] == ' ' ? 1 : 0;
					field = field.Substring(0, sign) + field.Substring(sign).PadLeft(width - sign, '0');
				}
				else
				{
					field = field.PadLeft(width);
				}
			}
			text.Append(field);
		}
		NativeStrings.SetText(s, text.ToString());
	}

	/// <summary>
	/// Sets up the ATL string manager the module's strings allocate through.
	/// </summary>
	internal static unsafe void InitializeStringManager()
	{
		lock (s_stringManagerLock)
		{
			if (s_stringManager == null)
			{
				s_stringManager = (ATL.IAtlStringMgr*)NativeHeap.Allocate(8uL);
			}
		}
	}

	internal static unsafe ATL.IAtlStringMgr* AfxGetStringManager()
	{
		InitializeStringManager();
		return s_stringManager;
	}

	/// <summary>
	/// The byte length stored in the four bytes before a BSTR's text.
	/// </summary>
	internal static unsafe uint SysStringByteLen(ulong bstr)
	{
		return bstr == 0uL ? 0u : *(uint*)(bstr - 4uL);
	}

	/// <summary>
	/// A new BSTR of len bytes copied from psz (left zeroed when psz is null): a four-byte length,
	/// the bytes, then two zero bytes.
	/// </summary>
	internal static unsafe char* SysAllocStringByteLen(IntPtr psz, uint len)
	{
		byte* block = (byte*)NativeHeap.Allocate(4uL + len + 2uL);
		*(uint*)block = len;
		if (psz != IntPtr.Zero)
		{
			Buffer.MemoryCopy((void*)psz, block + 4, len, len);
		}
		return (char*)(block + 4);
	}
}

internal static class NativeStrings
{
	/// <summary>
	/// Replaces the string's buffer with a copy of text; an empty text leaves no buffer.
	/// </summary>
	internal static unsafe void SetText(AString* s, string text)
	{
		char* old = *(char**)s;
		char* chars = null;
		if (!string.IsNullOrEmpty(text))
		{
			chars = (char*)NativeHeap.Allocate((ulong)(text.Length + 1) * 2uL);
			text.AsSpan().CopyTo(new Span<char>(chars, text.Length));
		}
		*(char**)s = chars;
		NativeHeap.Free(old, null);
	}
}
