// Stand-in for the PCL service, which drives the PinPad over USB; no USB terminal is here.
// While started, each request goes to the PinPad stand-in's own answering code in this process.
using System.Text;
using AlvaVoStubs;

namespace AlvaVoPcl.Class
{
    public static class PclServiceWrapper
    {
        private static PinPad _pinPad;

        public static bool ApiStartServiceWithoutService()
        {
            if (_pinPad == null)
                _pinPad = new PinPad();
            return true;
        }

        public static void ApiStopServiceWithoutService(bool wait)
        {
            _pinPad = null;
        }

        public static bool ApiDoTransactionExWithoutService(string request, StringBuilder response)
        {
            var pinPad = _pinPad;
            if (pinPad == null)
                return false;
            response.Clear().Append(pinPad.Answer(request));
            return true;
        }
    }
}
