using System;
using fenvovik.MerchantToolKit;

/// <summary>
/// Builds the request message for one order, asks the gateway for that order's status, then asks
/// for a refund. Usage: MerchantExample [merchant id] [hex key] [order id] [amount]
/// </summary>
class Program
{
    static void Main(string[] args)
    {
        string mid = args.Length > 0 ? args[0] : "M100001";
        string key = args.Length > 1 ? args[1] : "5EC4A697141C8CE45509EF485EE7D4B1";
        string orderId = args.Length > 2 ? args[2] : "ORD" + DateTime.Now.ToString("yyyyMMddHHmmss");
        string amount = args.Length > 3 ? args[3] : "1500.00";
        AWLMEAPI api = new AWLMEAPI();

        ReqMsgDTO request = api.generateTrnReqMsg(new ReqMsgDTO
        {
            Mid = mid, OrderId = orderId, TrnAmt = amount, TrnCurrency = "INR", MeTransReqType = "S",
            Enckey = key, ResponseUrl = "http://127.0.0.1/response", TrnRemarks = "Trade licence fee"
        });
        Console.WriteLine("Request message: " + request.StatusDesc + " " + request.ReqMsg);

        ResMsgDTO status = api.getTransactionStatus(mid, orderId, "", key);
        Console.WriteLine("Status of " + status.OrderId + ": " + status.StatusCode + " " + status.StatusDesc);

        ResMsgDTO refund = api.refundTransaction(new ReqMsgDTO { Mid = mid, OrderId = orderId, PgMeTrnRefNo = "PG" + orderId, RefundAmt = amount, Enckey = key });
        Console.WriteLine("Refund of " + refund.OrderId + ": " + refund.StatusCode + " " + refund.StatusDesc);
    }
}
