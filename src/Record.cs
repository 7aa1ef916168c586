/*
 * Turns Base64 text into raw bytes using the framework's standard decoder.
 */
using System;
namespace AlvaVo
{
	public class Record
	{
		public static byte[] DecodeBase64(string encodedString)
		{
			// Null input throws ArgumentNullException, and malformed Base64 throws
			// FormatException.
			return Convert.FromBase64String(encodedString);
		}
	}
}
