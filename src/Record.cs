using System;
namespace AlvaVo
{
	public class Record
	{
		public static byte[] DecodeBase64(string encodedString)
		{
			byte[] array = Convert.FromBase64String(encodedString);
			return array;
		}
	}
}
