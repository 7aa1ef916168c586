// What an ECR does: a transaction (Command 001) through AlvaVo. Usage: Example.exe IP PORT AMOUNT
using System;
using AlvaVo;

namespace AlvaVoExample
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // The transaction result is read from this object's Output and Receipt members after
            // the call.
            var globalObj = new GlobalObject();
            // Needs at least three arguments (IP, port, amount); int.Parse throws if the port is
            // not a whole number.
            var requestTreatment = new RequestTreatment { IpAddress = args[0], Port = int.Parse(args[1]) };
            var request = new Request { Command = "001", Amount = args[2], TranType = "01", CreditTerms = "1", Currency = "376" };

            // globalObj goes by ref, so the lines below print from whatever object it holds once
            // the call returns.
            var retCode = requestTreatment.PerformingTransactionObj(request, ref globalObj);

            Console.WriteLine("Return code: " + retCode);
            Console.WriteLine("Status: " + globalObj.Output.Status);
            Console.WriteLine("Amount: " + globalObj.Output.Amount);
            Console.WriteLine("Uid: " + globalObj.Output.Uid);
            Console.WriteLine("Possible credit terms: " + globalObj.Output.PossibleCreditTermsString);
            Console.WriteLine(globalObj.Receipt.ReceiptCustomerXML);
            Console.WriteLine(globalObj.Receipt.ReceiptMerchantXML);
            // The return code becomes the process exit code.
            return retCode;
        }
    }
}
