/*
 * Holds the current output, receipt, response and XML text, plus static logging and USB port
 * settings that every constructor call replaces.
 */
namespace AlvaVo
{
	public class GlobalObject
	{
		public EMV_Output Output { get; set; }
		public Receipt Receipt { get; set; }
		public	Response Response { get; set; }
		public string Xml { get; set; }
		public static Logger.Logger Log { get; private set; }
        public static bool WithAlvaVoService { get; set; }
        public static string UsbComPortNo { get; set; }

	    public GlobalObject()
		{
			Log = new Logger.Logger();
			Output = new EMV_Output();
			Receipt = new Receipt();
			Response = new Response();
			Xml = string.Empty;

            string usbComport;
            WithAlvaVoService = UtilsLib.UtilsL.GetUsbPort(out usbComport);
            UsbComPortNo = usbComport;
		}

		/// <summary>
		/// Resets only Output and Response; Receipt and Xml keep their values.
		/// </summary>
		public void ClearOutputGlobalObjects()
		{
			Output.ClearEMV_Output();
			Response.ClearResponse();
		}
	}
}
