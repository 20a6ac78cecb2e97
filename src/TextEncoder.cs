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
			bool flag = text == null | Operators.CompareString(text, StringTable.GetString35(), false) == 0;
			string result2;
			if (flag)
			{
				result2 = result;
			}
			else
			{
				text = text.Trim();
				char[] array = text.ToCharArray();
				int num2 = 0;
				int num3 = array.Length;
				for (int i = 0; i < num3; i++)
				{
					num2 = (int)array[i];
					num2 = checked(num2 + num2 * num3);
					array[i] = Strings.ChrW(num2);
				}
				result = new string(array);
				array = null;
				result2 = result;
			}
			return result2;
		}

		internal string Decode(string text)
		{
			string result = StringTable.GetString35();
			bool flag = text == null | Operators.CompareString(text, StringTable.GetString35(), false) == 0;
			string result2;
			if (flag)
			{
				result2 = result;
			}
			else
			{
				text = text.Trim();
				char[] array = text.ToCharArray();
				int num2 = 0;
				int num3 = array.Length;
				for (int i = 0; i < num3; i++)
				{
					num2 = (int)array[i];
					num2 = (int)Math.Round((double)num2 / ((double)num3 + 1.0));
					array[i] = Strings.ChrW(num2);
				}
				result = new string(array);
				array = null;
				result2 = result;
			}
			return result2;
		}
	}
}
