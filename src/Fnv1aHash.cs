/*
 * Hashes a string FNV-1a style, xoring in each char then multiplying by the FNV prime; null
 * returns the starting basis.
 */
using Microsoft.VisualBasic;

namespace Activation
{
	internal sealed class Fnv1aHash
	{
		internal static uint ComputeHash(string text)
		{
			uint hash = 2166136261u;
			if (text != null)
			{
				int index = 0;
				while (index < text.Length)
				{
					hash = ((uint)text[index] ^ hash) * 16777619u;
					index++;
				}
			}
			return hash;
		}
	}
}
