/*
 * Reversibly scrambles text. Encode multiplies each char code of the trimmed text by length+1, and
 * Decode divides by length+1 and rounds. Null input, or input equal to the seed, returns the seed.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace Activation
{
	internal class TextEncoder
	{
		internal string Encode(string text)
		{
			string result = StringTable.GetString35();
			if (text == null | Operators.CompareString(text, StringTable.GetString35(), false) == 0)
			{
				return result;
			}
			text = text.Trim();
			char[] array = text.ToCharArray();
			int length = array.Length;
			for (int i = 0; i < length; i++)
			{
				int code = array[i];
				// For example, with "ab", 97 becomes 97+97*2=291 and 98 becomes 294. Codes past
				// 65535 make ChrW throw, so long or high-code text fails.
				code = checked(code + code * length);
				array[i] = Strings.ChrW(code);
			}
			result = new string(array);
			return result;
		}

		internal string Decode(string text)
		{
			string result = StringTable.GetString35();
			if (text == null | Operators.CompareString(text, StringTable.GetString35(), false) == 0)
			{
				return result;
			}
			text = text.Trim();
			char[] array = text.ToCharArray();
			int length = array.Length;
			for (int i = 0; i < length; i++)
			{
				int code = array[i];
				// Encode keeps the length unchanged, so 291/(2+1) gives back 97.
				code = (int)Math.Round((double)code / ((double)length + 1.0));
				array[i] = Strings.ChrW(code);
			}
			result = new string(array);
			return result;
		}
	}
}
