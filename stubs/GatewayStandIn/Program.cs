// STAND-IN for the payment gateway that the merchant toolkit (fenvovik) talks to; no real gateway
// is reached from here. It listens on 127.0.0.1 and answers the three URLs of MeltaZo.property:
// /status, /cancel and /refund. Each reads the posted form fields merchantReqStrT and mid (or MID),
// decrypts the request with that merchant's key (AES/ECB, the key and the message as hex text), and
// answers in the field layout that the toolkit reads, encrypted the same way. Every order is unpaid
// (status F) unless a caller has first posted mid, orderId and amount to /paid: only a test does that.
// Usage: GatewayStandIn <port> <mid>=<hex key> [<mid>=<hex key> ...]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace GatewayStandIn
{
    class Order
    {
        public decimal Paid;
        public decimal Refunded;
        public bool Cancelled;
    }

    static class Program
    {
        static readonly Dictionary<string, string> keys = new Dictionary<string, string>();
        static readonly Dictionary<string, Order> orders = new Dictionary<string, Order>();
        static int nextReference = 1;

        static void Main(string[] args)
        {
            foreach (string pair in args[1..])
            {
                string[] parts = pair.Split('=', 2);
                keys[parts[0]] = parts[1];
            }
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("Gateway stand-in listening on 127.0.0.1:" + args[0]);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                int status = 200;
                string reply;
                try
                {
                    reply = Answer(context.Request.Url.AbsolutePath, new StreamReader(context.Request.InputStream).ReadToEnd());
                }
                catch (Exception e)
                {
                    status = 400;
                    reply = e.Message;
                }
                byte[] body = Encoding.UTF8.GetBytes(reply);
                context.Response.StatusCode = status;
                context.Response.ContentType = "text/plain";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        static string Answer(string path, string form)
        {
            var fields = HttpUtility.ParseQueryString(form);
            string mid = fields["mid"] ?? fields["MID"];
            string key;
            if (mid == null || !keys.TryGetValue(mid, out key)) throw new InvalidOperationException("Unknown merchant");
            lock (orders)
            {
                if (path == "/paid")
                {
                    orders[mid + "|" + fields["orderId"]] = new Order { Paid = decimal.Parse(fields["amount"], CultureInfo.InvariantCulture) };
                    return "OK";
                }
                string[] request = Decrypt(fields["merchantReqStrT"], key).Split('|');
                string orderId = request[1], reference = request[2];
                Order order;
                orders.TryGetValue(mid + "|" + orderId, out order);
                if (path == "/status")
                {
                    string[] reply = new string[22];
                    reply[0] = reference; reply[1] = orderId; reply[12] = mid;
                    reply[9] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    if (order == null)
                    {
                        reply[2] = ""; reply[10] = "F"; reply[11] = "Order is not paid";
                    }
                    else
                    {
                        reply[2] = Amount(order.Paid); reply[3] = "Y"; reply[4] = "Y"; reply[5] = "Y"; reply[8] = "00";
                        reply[10] = "S"; reply[11] = order.Cancelled ? "Transaction cancelled" : "Transaction successful";
                    }
                    return Encrypt(string.Join("|", reply), key);
                }
                if (path == "/cancel" || path == "/refund")
                {
                    string[] reply = new string[16];
                    reply[0] = reference; reply[1] = orderId; reply[6] = mid;
                    decimal remaining = order == null ? 0 : order.Paid - order.Refunded;
                    decimal amount = path == "/cancel" ? remaining : decimal.Parse(request[3], CultureInfo.InvariantCulture);
                    string refusal = order == null ? "Order is not paid"
                        : order.Cancelled ? "Order is already cancelled"
                        : amount <= 0 || amount > remaining ? "Amount exceeds what remains paid" : null;
                    reply[3] = Amount(amount);
                    if (refusal != null)
                    {
                        reply[2] = ""; reply[4] = "F"; reply[5] = refusal;
                    }
                    else
                    {
                        order.Refunded += amount;
                        order.Cancelled = path == "/cancel";
                        reply[2] = "R" + (nextReference++).ToString("D6"); reply[4] = "S";
                        reply[5] = path == "/cancel" ? "Transaction cancelled" : "Refund accepted";
                    }
                    return Encrypt(string.Join("|", reply), key);
                }
            }
            throw new InvalidOperationException("Unknown URL " + path);
        }

        static string Amount(decimal value)
        {
            return value.ToString("0.00", CultureInfo.InvariantCulture);
        }

        static Aes Cipher(string hexKey)
        {
            Aes aes = Aes.Create();
            aes.Key = Convert.FromHexString(hexKey);
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.PKCS7;
            return aes;
        }

        static string Encrypt(string text, string hexKey)
        {
            using (Aes aes = Cipher(hexKey)) return Convert.ToHexString(aes.EncryptEcb(Encoding.UTF8.GetBytes(text), PaddingMode.PKCS7));
        }

        static string Decrypt(string hex, string hexKey)
        {
            using (Aes aes = Cipher(hexKey)) return Encoding.UTF8.GetString(aes.DecryptEcb(Convert.FromHexString(hex), PaddingMode.PKCS7));
        }
    }
}
