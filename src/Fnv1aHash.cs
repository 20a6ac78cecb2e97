using Microsoft.VisualBasic;

namespace Activation
{
	internal sealed class Fnv1aHash
	{
		internal static uint ComputeHash(string text)
		{
			uint num = 2166136261u;
			bool flag = text != null;
			if (flag)
			{
				int num2 = 0;
				while (num2 < text.Length)
				{
					num = ((uint)text[num2] ^ num) * 16777619u;
					checked
					{
						num2++;
					}
				}
			}
			return num;
		}
	}
}
