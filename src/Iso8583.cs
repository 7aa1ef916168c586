using System;
using System.Collections.Generic;
using EvtetecISO;

namespace AlvaVo
{
	public class Iso8583
	{
		/// <summary>
		///     This method parses progress messages received from AlvaVo terminal.
		/// </summary>
		/// <param name="data">Message data</param>
		/// <returns>Key: field index, Value: message in string.</returns>
		public static Dictionary<int, string> Parse(byte[] data)
		{
			// Fields that come back null are skipped, so the keys can have gaps. Any failure is
			// logged and returns null, not an empty dictionary, so callers must check for null.
			try
			{
				Dictionary<int, string> dResult = new Dictionary<int, string>();

				EvtetecISO.Iso8583 parseMsg = new EvtetecISO.Iso8583();
				string[] msgs = parseMsg.Parse(data);

                for (int i = 0; i < msgs.Length; i++)
					if (msgs[i] != null)
						dResult.Add(i, msgs[i]);

				return dResult;
			}
			catch (Exception ex)
			{
				if (GlobalObject.Log != null) GlobalObject.Log.Error(ex.Message, "Dictionary Iso8583", true);
				return null;
			}
		}
	}
}
