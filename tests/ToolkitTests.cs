/*
 * Checks AWLMEAPI's request builders and gateway calls: encrypted request messages with their
 * field checks, the card and product variants, status, refund and cancel, and the parsing of
 * replies. Cipher, Decrypt and Encrypt repeat the message encoding, so the tests can read what the
 * toolkit built and feed it replies of their own. Order returns a complete sale request, and tests
 * change one field at a time to reach each refusal. The paid-order test first marks its order paid
 * at the gateway, and its refund and cancel steps depend on each other's amounts.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using fenvovik.MerchantToolKit;
using Xunit;

/// <summary>The merchant toolkit, with the gateway stand-in that scripts/test.sh starts on 127.0.0.1:8091.</summary>
public class ToolkitTests
{
    /// <summary>
    /// The same key encrypts requests and is passed with each call, so both sides use one value.
    /// </summary>
    const string Mid = "M100001", Key = "5EC4A697141C8CE45509EF485EE7D4B1";
    private readonly AWLMEAPI api = new AWLMEAPI();

    static ReqMsgDTO Order(string orderId)
    {
        // A complete single sale request of type S that passes the mandatory checks.
        return new ReqMsgDTO { Mid = Mid, OrderId = orderId, TrnAmt = "250.00", TrnCurrency = "INR", MeTransReqType = "S", Enckey = Key, ResponseUrl = "http://127.0.0.1/back" };
    }

    /// <summary>The gateway's message encoding: AES/ECB with the hex key, as hex text.</summary>
    static Aes Cipher()
    {
        Aes aes = Aes.Create();
        // ECB uses no IV, so only the key has to match the toolkit's.
        aes.Mode = CipherMode.ECB;
        byte[] key = new byte[16];
        // Each pair of hex digits gives one key byte, so 32 characters yield a 16-byte AES-128
        // key.
        for (int i = 0; i < 16; i++) key[i] = Convert.ToByte(Key.Substring(i * 2, 2), 16);
        aes.Key = key;
        return aes;
    }

    static string Decrypt(string hex)
    {
        // Hex text back to bytes, two characters per byte.
        byte[] data = new byte[hex.Length / 2];
        for (int i = 0; i < data.Length; i++) data[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
        // TransformFinalBlock also strips the default PKCS7 padding.
        return Encoding.UTF8.GetString(Cipher().CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
    }

    static string Encrypt(string text)
    {
        byte[] data = Encoding.UTF8.GetBytes(text);
        // Bytes become upper-case hex with no dashes, the form the toolkit reads.
        return BitConverter.ToString(Cipher().CreateEncryptor().TransformFinalBlock(data, 0, data.Length)).Replace("-", "");
    }

    [Fact]
    public void RequestMessageAndItsChecks()
    {
        ReqMsgDTO built = api.generateTrnReqMsg(Order("ORD-REQ-1"));
        Assert.Equal("Success", built.StatusDesc);
        // The message is pipe-separated fields in a fixed order; empty optional fields still keep
        // their separators.
        Assert.StartsWith("M100001|ORD-REQ-1|250.00|INR||S|||", Decrypt(built.ReqMsg));

        ReqMsgDTO noMid = Order("ORD-REQ-2");
        noMid.Mid = "";
        Assert.Equal("Mandatory fields are missing", api.generateTrnReqMsg(noMid).StatusDesc);
        ReqMsgDTO badType = Order("ORD-REQ-3");
        badType.MeTransReqType = "X";
        // An unknown transaction type also gets the missing-fields message.
        Assert.Equal("Mandatory fields are missing", api.generateTrnReqMsg(badType).StatusDesc);
        ReqMsgDTO recurring = Order("ORD-REQ-4");
        recurring.MeTransReqType = "R";
        recurring.RecurrPeriod = "M";
        // Type R with only a period set gets its own recurring-payment message.
        Assert.Equal("Mandatory fields are missing for recurring payment", api.generateTrnReqMsg(recurring).StatusDesc);
    }

    [Fact]
    public void CardRequestMessageAndItsChecks()
    {
        ReqMsgDTO card = Order("ORD-CARD-1");
        card.PayTypeCode = "CC";
        Assert.Equal("Card details are missing", api.generateTrnReqMsgWithCard(card).StatusDesc);
        card.CardNumber = "4111111111111111"; card.ExpiryDate = "2030/12"; card.Cvv = "123"; card.NameOnCard = "A Trader";
        Assert.Equal("Success", api.generateTrnReqMsgWithCard(card).StatusDesc);
        // Card fields follow the pay type at the end, and NA fills the last field.
        Assert.EndsWith("|CC|4111111111111111|2030/12|123|A Trader|NA", Decrypt(card.ReqMsg));

        ReqMsgDTO netBank = Order("ORD-CARD-2");
        netBank.PayTypeCode = "NB";
        // NB needs a bank code; an unknown code and an empty code each get their own message.
        Assert.Equal("Net bank code is missing", api.generateTrnReqMsgWithCard(netBank).StatusDesc);
        netBank.PayTypeCode = "UPI";
        Assert.Equal("Invalid pay type code", api.generateTrnReqMsgWithCard(netBank).StatusDesc);
        netBank.PayTypeCode = "";
        Assert.Equal("Mandatory fields are missing", api.generateTrnReqMsgWithCard(netBank).StatusDesc);
    }

    [Fact]
    public void ProductRequestMessageAndItsChecks()
    {
        ReqMsgDTO sku = Order("ORD-SKU-1");
        Assert.Equal("Product details are missing.", api.generateTrnReqMsgWithSKU(sku).StatusDesc);
        sku.ProductDTOS = new List<ProductDTO> { new ProductDTO { ProductCode = "P1", Manufacturer = "Maker", Quantity = 2, Rate = 50, TotalProductAmount = 100 } };
        Assert.Equal("Success", api.generateTrnReqMsgWithSKU(sku).StatusDesc);
        // Each product is code, maker, quantity, rate and total joined by #, and ends with ~.
        Assert.EndsWith("|NA|P1#Maker#2#50#100~", Decrypt(sku.ReqMsg));
    }

    [Fact]
    public void UnpaidOrderStatusAndRefund()
    {
        ResMsgDTO status = api.getTransactionStatus(Mid, "ORD-UNPAID", "PG1", Key);
        // An order with no payment reports F and echoes its order id and reference.
        Assert.Equal(new[] { "F", "ORD-UNPAID", "PG1" }, new[] { status.StatusCode, status.OrderId, status.PgMeTrnRefNo });
        ReqMsgDTO refund = Order("ORD-UNPAID");
        refund.PgMeTrnRefNo = "PG1"; refund.RefundAmt = "10.00";
        Assert.Equal("F", api.refundTransaction(refund).StatusCode);
        Assert.Equal("Mandatory fields are missing.", api.getTransactionStatus(Mid, "", "PG1", Key).StatusDesc);
    }

    [Fact]
    public void PaidOrderStatusRefundAndCancel()
    {
        using (WebClient client = new WebClient())
        {
            client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
            // Marks the order paid at the gateway, so the calls below find it.
            client.UploadString("http://127.0.0.1:8091/paid", "mid=" + Mid + "&orderId=ORD-PAID&amount=250.00");
        }
        ResMsgDTO status = api.getTransactionStatus(Mid, "ORD-PAID", "PG2", Key);
        Assert.Equal(new[] { "S", "250.00" }, new[] { status.StatusCode, status.TrnAmt });

        ReqMsgDTO refund = Order("ORD-PAID");
        refund.PgMeTrnRefNo = "PG2"; refund.RefundAmt = "100.00";
        ResMsgDTO refunded = api.refundTransaction(refund);
        Assert.Equal(new[] { "S", "100.00", "ORD-PAID" }, new[] { refunded.StatusCode, refunded.RefundAmt, refunded.OrderId });

        ResMsgDTO cancelled = api.cancelTransaction(refund);
        // Cancelling after the refund reports the remaining 150 as refunded: 250 less the earlier
        // 100.
        Assert.Equal(new[] { "S", "150.00" }, new[] { cancelled.StatusCode, cancelled.RefundAmt });
        // With the full amount already returned, a further refund fails.
        Assert.Equal("F", api.refundTransaction(refund).StatusCode);
    }

    [Fact]
    public void ReplyWithWrongFieldCountIsRefused()
    {
        // A reply with three fields is refused on its field count.
        ResMsgDTO reply = api.parseTrnResMsg(Encrypt("PG3|ORD-3|S"), Key);
        Assert.Equal("Number of fields not matching.", reply.StatusDesc);
        // The text holds 21 separators, so it splits into 22 fields; the parser accepts that and
        // reads the order id from the second field.
        Assert.Equal("ORD-3", api.parseTrnResMsg(Encrypt("PG3|ORD-3" + new string('|', 20)), Key).OrderId);
    }
}
