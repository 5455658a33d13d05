/*
 * Decodes symbols whose text uses two-character escape pairs, building on Code39Decoder.
 * TranslateName takes the base decoder's text and replaces each pair found in a static table with
 * one character. Create and Prepare both set the full-ASCII mode from the scan source's
 * CheckCharacters flag. ComputeCheckChar sums a value per character, takes the remainder modulo 43
 * and maps it back to a character.
 */
using System;
using System.Collections;

#region Code39ExtendedDecoder
internal class Code39ExtendedDecoder : Code39Decoder
{
	/// <summary>
	/// Keys are two-character strings. A key that is not present gives null from the Hashtable
	/// indexer, and TranslateName relies on that to spot text that is not a pair. Several keys may
	/// share a value, as %T, %X, %Y and %Z all do with char 127, but a repeated key would make Add
	/// throw in the static constructor.
	/// </summary>
	internal static Hashtable EscapeMap = new Hashtable();
	
	static Code39ExtendedDecoder()
	{
		EscapeMap.Add("%U",(char)0);
		EscapeMap.Add("$A",(char)1);
		EscapeMap.Add("$B",(char)2);
		EscapeMap.Add("$C",(char)3);
		EscapeMap.Add("$D",(char)4);
		EscapeMap.Add("$E",(char)5);
		EscapeMap.Add("$F",(char)6);
		EscapeMap.Add("$G",(char)7);
		EscapeMap.Add("$H",(char)8);
		EscapeMap.Add("$I",(char)9);
		EscapeMap.Add("$J",(char)10);
		EscapeMap.Add("$K",(char)11);
		EscapeMap.Add("$L",(char)12);
		EscapeMap.Add("$M",(char)13);
		EscapeMap.Add("$N",(char)14);
		EscapeMap.Add("$O",(char)15);
		EscapeMap.Add("$P",(char)16);
		EscapeMap.Add("$Q",(char)17);
		EscapeMap.Add("$R",(char)18);
		EscapeMap.Add("$S",(char)19);
		EscapeMap.Add("$T",(char)20);
		EscapeMap.Add("$U",(char)21);
		EscapeMap.Add("$V",(char)22);
		EscapeMap.Add("$W",(char)23);
		EscapeMap.Add("$X",(char)24);
		EscapeMap.Add("$Y",(char)25);
		EscapeMap.Add("$Z",(char)26);
		EscapeMap.Add("%A",(char)27);
		EscapeMap.Add("%B",(char)28);
		EscapeMap.Add("%C",(char)29);
		EscapeMap.Add("%D",(char)30);
		EscapeMap.Add("%E",(char)31);
		EscapeMap.Add("/A",'!');
		EscapeMap.Add("/B",'"');
		EscapeMap.Add("/C",'#');
		EscapeMap.Add("/D",'$');
		EscapeMap.Add("/E",'%');
		EscapeMap.Add("/F",'&');
		EscapeMap.Add("/G",'\'');
		EscapeMap.Add("/H",'(');
		EscapeMap.Add("/I",')');
		EscapeMap.Add("/J",'*');
		EscapeMap.Add("/K",'+');
		EscapeMap.Add("/L",',');
		EscapeMap.Add("/O",'/');
		EscapeMap.Add("/Z",':');
		EscapeMap.Add("%F",';');
		EscapeMap.Add("%G",'<');
		EscapeMap.Add("%H",'=');
		EscapeMap.Add("%I",'>');
		EscapeMap.Add("%J",'?');
		EscapeMap.Add("%V",'@');
		EscapeMap.Add("%K",'[');
		EscapeMap.Add("%L",'\\');
		EscapeMap.Add("%M",']');
		EscapeMap.Add("%N",'^');
		EscapeMap.Add("%O",'_');
		EscapeMap.Add("%W",'`');
		EscapeMap.Add("+A",'a');
		EscapeMap.Add("+B",'b');
		EscapeMap.Add("+C",'c');
		EscapeMap.Add("+D",'d');
		EscapeMap.Add("+E",'e');
		EscapeMap.Add("+F",'f');
		EscapeMap.Add("+G",'g');
		EscapeMap.Add("+H",'h');
		EscapeMap.Add("+I",'i');
		EscapeMap.Add("+J",'j');
		EscapeMap.Add("+K",'k');
		EscapeMap.Add("+L",'l');
		EscapeMap.Add("+M",'m');
		EscapeMap.Add("+N",'n');
		EscapeMap.Add("+O",'o');
		EscapeMap.Add("+P",'p');
		EscapeMap.Add("+Q",'q');
		EscapeMap.Add("+R",'r');
		EscapeMap.Add("+S",'s');
		EscapeMap.Add("+T",'t');
		EscapeMap.Add("+U",'u');
		EscapeMap.Add("+V",'v');
		EscapeMap.Add("+W",'w');
		EscapeMap.Add("+X",'x');
		EscapeMap.Add("+Y",'y');
		EscapeMap.Add("+Z",'z');
		EscapeMap.Add("%P",'{');
		EscapeMap.Add("%Q",'|');
		EscapeMap.Add("%R",'}');
		EscapeMap.Add("%S",'~');
		EscapeMap.Add("%T",(char)127);
		EscapeMap.Add("%X",(char)127);
		EscapeMap.Add("%Y",(char)127);
		EscapeMap.Add("%Z",(char)127);
	}
	
	/// <summary>
	/// Returns an array holding exactly one decoder.
	/// </summary>
	internal static SymbolDecoder[] Create(ScanSource context)
	{
		SymbolDecoder[] result=new SymbolDecoder[1];
		result[0]=new Code39ExtendedDecoder(context.CheckCharacters);
		return result;
	}		
	/// <summary>
	/// Starts with full-ASCII mode off; Prepare later sets it from the scan source.
	/// </summary>
	public Code39ExtendedDecoder():base(false)
	{

	}
	internal override void Prepare(ScanSource context)
	{
		FullAsciiMode=context.CheckCharacters;
	}
	internal Code39ExtendedDecoder(bool fullAscii):base(fullAscii)
	{
	}

	internal override long GetFlags()
	{
		return 16L;
	}

	internal override string TranslateName(string text)
	{
		// The base class translates first, and its output is then scanned for pairs.
		string result=base.TranslateName(text);
		string pairs=result;
		result="";

		// The pairs are read in one pass from the left, so a character that one pair gives never
		// forms a pair with the character after it ("/K" then "D" stays "+D").
		for(int i=0;i<pairs.Length;i++)
		{
			// A lookup happens only when a next character exists, so Substring(i,2) stays in range
			// and a lone last character is copied as it is. For example, "$M+A" gives char 13 and
			// then 'a'.
			object ch=i+1<pairs.Length?EscapeMap[pairs.Substring(i,2)]:null;
			result+=ch!=null?ch.ToString():pairs[i].ToString();
			// Skips the second character of the pair that was just consumed.
			if(ch!=null)
				i++;
		}

		return result;
	}
	protected override string ComputeCheckChar(string text)
	{
		// Each character's value is added to the sum. For example, "AB" gives 10 + 11 = 21, and 21
		// % 43 = 21 maps to 'L'.
		int sum=0;
		string source=text;
		for(int i=0;i<source.Length;i++)
		{
			char ch = source[i];
			sum+=GetCharValue(ch);
		}
		return GetValueChar((short)(sum%43)).ToString();
	}
	/// <summary>
	/// Digits map to 0–9 and letters to 10–35 regardless of case. Space and seven symbols map to
	/// 36–43, and any other character gives -1.
	/// </summary>
	private static int GetCharValue(char ch)
	{
		int value = -1;

		if (char.IsDigit(ch))
		{
			value = (short)ch - 48;
		}
		else if (char.IsLetter(ch))
		{
			value = (short)ch;
			if (char.IsLower(ch))
			{
				value -= 32;
			}
			// For example, 'c' is 99, minus 32 gives 67, and 67 - 65 + 10 gives 12, the same value
			// as 'C'.
			value = value - 65 + 10;
		}
		else if (ch == ' ')
		{
			value = 42;
		}
		else
		{
			switch (ch)
			{
				case '$':
					value = 38;
					break;

				case '%':
					value = 37;
					break;

				case '*':
					value = 39;
					break;

				case '+':
					value = 41;
					break;

				case '-':
					value = 36;
					break;

				case '.':
					value = 40;
					break;

				case '/':
					value = 43;
					break;
			}
		}

		return value;
	}
	/// <summary>
	/// Reverses GetCharValue for values 0–43; any value that no branch matches returns a space.
	/// </summary>
	private static char GetValueChar(short value)
	{
		char result = ' ';

		if (value < 10)
		{
			result = (char)(48 + value);
		}
		else if (value < 36)
		{
			result = (char)(65 + value - 10);
		}
		else
		{
			switch (value)
			{
				case 36:
					result = '-';
					break;

				case 37:
					result = '%';
					break;

				case 38:
					result = '$';
					break;

				case 39:
					result = '*';
					break;

				case 40:
					result = '.';
					break;

				case 41:
					result = '+';
					break;

				case 42:
					result = ' ';
					break;

				case 43:
					result = '/';
					break;
			}
		}

		return result;
	}
}
#endregion
