using System;
using System.Data;
using System.Net;
using System.IO;
using System.Text;

namespace fenvovik.MerchantToolKit
{
    /// <summary>
    /// 
    /// Merchant WEB based API
    /// 
    /// </summary>
    public class AWLMEAPI
    {
        string encrypted_string = null;
        string tran_url = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetAssembly(typeof(AWLMEAPI)).CodeBase).LocalPath), "MeltaZo.property");

        /// <summary>
        /// Generates request message which is to be used for requesting PG via Seamless Transaction API. Generated request message is string value and appended to request message parameter of DTO passed.
        /// </summary>
        /// <param name="reqMsgDTO">Request message DTO must have Mid, OrderId, TrnAmt, TrnCurrency, MeTransReqType, Enc Key and ResponseUrl. Rest of the fields are optional.</param>
        /// <returns>This function generates a string as request message and appends to the request messge field and returns it to the caller.</returns>
        public ReqMsgDTO generateTrnReqMsg(ReqMsgDTO reqMsgDTO)
        {
            try
            {
                if (reqMsgDTO == null || reqMsgDTO.Mid == null || reqMsgDTO.Mid == string.Empty || reqMsgDTO.OrderId == null || reqMsgDTO.OrderId == string.Empty ||
                    reqMsgDTO.TrnAmt == null || reqMsgDTO.TrnAmt == string.Empty || reqMsgDTO.MeTransReqType == null || reqMsgDTO.MeTransReqType == string.Empty ||
                     reqMsgDTO.Enckey == null || reqMsgDTO.Enckey == string.Empty || reqMsgDTO.ResponseUrl == null || reqMsgDTO.ResponseUrl == string.Empty || reqMsgDTO.TrnCurrency == null || reqMsgDTO.TrnCurrency == string.Empty)
                {
                    reqMsgDTO = reqMsgDTO ?? new ReqMsgDTO();
                    reqMsgDTO.StatusDesc = "Mandatory fields are missing"; 
                    return reqMsgDTO;
                }
                if (!(reqMsgDTO.MeTransReqType == "R") && !(reqMsgDTO.MeTransReqType == "P") && !(reqMsgDTO.MeTransReqType == "S"))
                {
                    reqMsgDTO.StatusDesc = "Mandatory fields are missing";
                    return reqMsgDTO;
                }
                if (reqMsgDTO.MeTransReqType == "R" && (reqMsgDTO.RecurrPeriod == null || reqMsgDTO.RecurrPeriod == "" || reqMsgDTO.RecurrDay == null || reqMsgDTO.RecurrDay == "" || reqMsgDTO.NoOfRecurring == null || reqMsgDTO.NoOfRecurring == ""))
                {
                    reqMsgDTO.StatusDesc = "Mandatory fields are missing for recurring payment";
                    return reqMsgDTO;
                }
                StringBuilder buffer = new StringBuilder();
                buffer.Append(reqMsgDTO.Mid).Append("|").Append(reqMsgDTO.OrderId).Append("|").Append(reqMsgDTO.TrnAmt).Append("|").Append(reqMsgDTO.TrnCurrency)
                        .Append("|").Append(reqMsgDTO.TrnRemarks).Append("|").Append(reqMsgDTO.MeTransReqType).Append("|").Append(reqMsgDTO.RecurrPeriod).Append("|").Append(reqMsgDTO.RecurrDay)
                        .Append("|").Append(reqMsgDTO.NoOfRecurring).Append("|").Append(reqMsgDTO.ResponseUrl).Append("|").Append(reqMsgDTO.AddField1).Append("|").Append(reqMsgDTO.AddField2)
                        .Append("|").Append(reqMsgDTO.AddField3).Append("|").Append(reqMsgDTO.AddField4).Append("|").Append(reqMsgDTO.AddField5).Append("|").Append(reqMsgDTO.AddField6)
                        .Append("|").Append(reqMsgDTO.AddField7).Append("|").Append(reqMsgDTO.AddField8).Append("|").Append(reqMsgDTO.AddField9).Append("|").Append(reqMsgDTO.AddField10);

                 encrypted_string = VTransactSecurity.Encrypt(Convert.ToString(buffer), reqMsgDTO.Enckey);

                 reqMsgDTO.ReqMsg = encrypted_string;
                 reqMsgDTO.StatusDesc = "Success";
            
            }catch (Exception e){
                reqMsgDTO.StatusDesc = "Error Occured during Creating request message";
                throw new Exception(e.Message);
            }
            return reqMsgDTO;
        }

        /// <summary>
        /// Parses Encrypted response message obtained from PG during Seamless Transaction API generateTrnReqMsg(). This function decrypts the response message and splits it to response message DTO of IXNOTRO library and returns it to the caller.
        /// </summary>
        /// <param name="resMsg">Encrypted response message string obtained from PG. </param>
        /// <param name="encKey">32 digit hex string encryption key</param>
        /// <returns>Response Message DTO</returns>
        public ResMsgDTO parseTrnResMsg(string resMsg, string encKey)
        {
            ResMsgDTO resMsgDTO = new ResMsgDTO();
            try
            {
                string decryptedString = VTransactSecurity.Decrypt(resMsg, encKey);
                if (decryptedString == null || decryptedString == string.Empty)
                {
                    resMsgDTO.StatusCode = "F";
                    resMsgDTO.StatusDesc = "Invalid response message";
                    return resMsgDTO;
                }
                String[] stringArr = decryptedString.Split('|');

                if (stringArr.Length != 22)
                {
                    resMsgDTO.StatusCode = "F";
                    resMsgDTO.StatusDesc = "Number of fields not matching.";
                    return resMsgDTO;
                }

                resMsgDTO.PgMeTrnRefNo = stringArr[0];
                resMsgDTO.OrderId = stringArr[1];
                resMsgDTO.TrnAmt = stringArr[2];
                resMsgDTO.AuthNStatus = stringArr[3];
                resMsgDTO.AuthZStatus = stringArr[4];
                resMsgDTO.CaptureStatus = stringArr[5];
                resMsgDTO.Rrn = stringArr[6];
                resMsgDTO.AuthZCode = stringArr[7];
                resMsgDTO.ResponseCode = stringArr[8];
                resMsgDTO.TrnReqDate = stringArr[9];
                resMsgDTO.StatusCode = stringArr[10];
                resMsgDTO.StatusDesc = stringArr[11];
                resMsgDTO.AddField1 = stringArr[12];
                resMsgDTO.AddField2 = stringArr[13];
                resMsgDTO.AddField3 = stringArr[14];
                resMsgDTO.AddField4 = stringArr[15];
                resMsgDTO.AddField5 = stringArr[16];
                resMsgDTO.AddField6 = stringArr[17];
                resMsgDTO.AddField7 = stringArr[18];
                resMsgDTO.AddField8 = stringArr[19];
                resMsgDTO.AddField9 = stringArr[20];
                resMsgDTO.AddField10 = stringArr[21];   
            
            }catch(Exception e){
                throw new Exception(e.Message);
            }
            return resMsgDTO;
        }
        

        /// <summary>
        /// <para>Used to retrieve transaction details using the Seamless Transaction Status API. This function executes the Status API by taking required parameters as input. </para>
        /// <para>Parameter mid, orderId and enc_key must not be null.</para>
        /// </summary>
        /// <param name="mid">Merchant ID (25 AlphaNumeric)</param>
        /// <param name="orderId">Order ID (20 AlphaNumeric)</param>
        /// <param name="pgmetrn">PG merchant Transaction Reference number (20 AlphaNumeric)</param>
        /// <param name="enc_key">Encryption Key (32 digits hex value)</param>
        /// <returns>Response message DTO with transaction details</returns>
        public ResMsgDTO getTransactionStatus(string mid, string orderId, string pgmetrn, string enc_key)
        {
            if (mid == null || mid == string.Empty || orderId == null || orderId == string.Empty || enc_key == null || enc_key == string.Empty)
            {
                ResMsgDTO resMsgDTO = new ResMsgDTO();
                resMsgDTO.StatusCode = "F";
                resMsgDTO.StatusDesc = "Mandatory fields are missing.";
                return resMsgDTO;
            }

            StringBuilder buffer = new StringBuilder();
            buffer.Append(mid).Append("|").Append(orderId).Append("|").Append(pgmetrn)
                    .Append("|").Append("|").Append("|").Append("|").Append("|")
                    .Append("|").Append("|").Append("|").Append("|")
                    .Append("|").Append("|");

            encrypted_string = VTransactSecurity.Encrypt(buffer.ToString(), enc_key);  
            string poststr = "merchantReqStrT=" + encrypted_string + "&mid=" + mid;

            DataSet sett = new DataSet();
            sett.ReadXml(tran_url);
            string result = HTTPREQ.HttpPostData(sett.Tables["add"].Rows[0]["value"].ToString(), poststr);
            return parseTrnResMsg(result, enc_key); 
        }

        /// <summary>
        /// Used to cancel transaction using the Seamless Refund/Cancel API.This function executes the Cancel API using the parameters passed and returns the status.
        ///  <para>Parameter mid, orderId, pgmetrn and enc key must not be null.</para>
        /// </summary>
        /// <param name="reqMsgDTO">Cancellation refund API request message DTO</param>
        /// <returns>Cancellation response message DTO</returns>
        public ResMsgDTO cancelTransaction(ReqMsgDTO reqMsgDTO)
        {
            ResMsgDTO resMsgDTO = new ResMsgDTO();
            try
            {
                if (reqMsgDTO.Mid == null || reqMsgDTO.Mid == string.Empty || reqMsgDTO.OrderId == null || reqMsgDTO.OrderId == string.Empty ||
                    reqMsgDTO.PgMeTrnRefNo == null || reqMsgDTO.PgMeTrnRefNo == string.Empty || reqMsgDTO.Enckey == null || reqMsgDTO.Enckey == string.Empty)
                {
                    resMsgDTO.StatusCode = "F";
                    resMsgDTO.StatusDesc = "Mandatory fields are missing.";
                    return resMsgDTO;
                }
            
                StringBuilder buffer = new StringBuilder();
                buffer.Append(reqMsgDTO.Mid).Append("|").Append(reqMsgDTO.OrderId).Append("|")
                    .Append(reqMsgDTO.PgMeTrnRefNo)
                    .Append("|").Append(reqMsgDTO.TrnAmt).Append("|").Append(reqMsgDTO.AddField1).Append("|")
                    .Append(reqMsgDTO.AddField2).Append("|")
                    .Append(reqMsgDTO.AddField3).Append("|").Append(reqMsgDTO.AddField4).Append("|")
                    .Append(reqMsgDTO.AddField5).Append("|")
                    .Append(reqMsgDTO.AddField6).Append("|").Append(reqMsgDTO.AddField7).Append("|")
                    .Append(reqMsgDTO.AddField8).Append("|")
                    .Append(reqMsgDTO.AddField9).Append("|").Append(reqMsgDTO.AddField10);

                encrypted_string = VTransactSecurity.Encrypt(Convert.ToString(buffer), reqMsgDTO.Enckey);
                string poststr = "merchantReqStrT=" + encrypted_string + "&MID=" + reqMsgDTO.Mid;

                DataSet sett1 = new DataSet();
                sett1.ReadXml(tran_url);
                string result1 = HTTPREQ.HttpPostData(sett1.Tables["add"].Rows[1]["value"].ToString(), poststr);
                string decrypted_result = VTransactSecurity.Decrypt(result1, reqMsgDTO.Enckey);

                String[] stringArr = decrypted_result.Split('|');

                if (stringArr.Length != 16)
                {
                    resMsgDTO.StatusCode = "F";
                    resMsgDTO.StatusDesc = "Number of fields not matching.";
                    return resMsgDTO;
                }
                resMsgDTO.PgMeTrnRefNo = stringArr[0];
                resMsgDTO.OrderId = stringArr[1];
                resMsgDTO.PgRefCancelReqId = stringArr[2];
                resMsgDTO.RefundAmt = stringArr[3];
                resMsgDTO.StatusCode = stringArr[4];
                resMsgDTO.StatusDesc = stringArr[5];
                resMsgDTO.AddField1 = stringArr[6];
                resMsgDTO.AddField2 = stringArr[7];
                resMsgDTO.AddField3 = stringArr[8];
                resMsgDTO.AddField4 = stringArr[9];
                resMsgDTO.AddField5 = stringArr[10];
                resMsgDTO.AddField6 = stringArr[11];
                resMsgDTO.AddField7 = stringArr[12];
                resMsgDTO.AddField8 = stringArr[13];
                resMsgDTO.AddField9 = stringArr[14];
                resMsgDTO.AddField10 = stringArr[15]; 
            }catch(Exception e){
               throw new Exception(e.Message);
            }
            return resMsgDTO;
        }

        /// <summary>
        /// Used to refund transaction (partial or full) using the Seamless Refund/Cancel API.
        /// This function executes the refund API using the parameters passed and returns the status.
        /// <para>Parameter mid, orderId, refundAmt, pgmetrn and enc key must not be null.</para>
        /// </summary>
        /// <param name="reqMsgDTO">Cancellation refund API request message DTO</param>
        /// <returns>Cancellation response message DTO</returns>
        public ResMsgDTO refundTransaction(ReqMsgDTO reqMsgDTO)
        {
            ResMsgDTO resMsgDTO = new ResMsgDTO();
            try
            {
                if (reqMsgDTO.Mid == null || reqMsgDTO.Mid == string.Empty || reqMsgDTO.OrderId == null || reqMsgDTO.OrderId == string.Empty ||
                    reqMsgDTO.PgMeTrnRefNo == null || reqMsgDTO.PgMeTrnRefNo == string.Empty || reqMsgDTO.Enckey == null || reqMsgDTO.Enckey == string.Empty ||
                     reqMsgDTO.RefundAmt == null || reqMsgDTO.RefundAmt == string.Empty)
                {
                    resMsgDTO.StatusCode = "F";
                    resMsgDTO.StatusDesc = "Mandatory fields are missing.";
                    return resMsgDTO;
                }
                StringBuilder buffer = new StringBuilder();
                buffer.Append(reqMsgDTO.Mid).Append("|").Append(reqMsgDTO.OrderId).Append("|")
                    .Append(reqMsgDTO.PgMeTrnRefNo)
                    .Append("|").Append(reqMsgDTO.RefundAmt).Append("|").Append(reqMsgDTO.AddField1).Append("|")
                    .Append(reqMsgDTO.AddField2).Append("|")
                    .Append(reqMsgDTO.AddField3).Append("|").Append(reqMsgDTO.AddField4).Append("|")
                    .Append(reqMsgDTO.AddField5).Append("|")
                    .Append(reqMsgDTO.AddField6).Append("|").Append(reqMsgDTO.AddField7).Append("|")
                    .Append(reqMsgDTO.AddField8).Append("|")
                    .Append(reqMsgDTO.AddField9).Append("|").Append(reqMsgDTO.AddField10);

                encrypted_string = VTransactSecurity.Encrypt(Convert.ToString(buffer), reqMsgDTO.Enckey);
                string poststr = "merchantReqStrT=" + encrypted_string + "&MID=" + reqMsgDTO.Mid;

                DataSet sett = new DataSet();
                sett.ReadXml(tran_url);

                string result = HTTPREQ.HttpPostData(sett.Tables["add"].Rows[2]["value"].ToString(), poststr);
                string decrypted_result = VTransactSecurity.Decrypt(result, reqMsgDTO.Enckey);
                String[] stringArr = decrypted_result.Split('|');


                if (stringArr.Length != 16)
                {
                    resMsgDTO.StatusCode = "F";
                    resMsgDTO.StatusDesc = "Number of fields not matching.";
                    return resMsgDTO;
                }
                resMsgDTO.PgMeTrnRefNo = stringArr[0];
                resMsgDTO.OrderId = stringArr[1];
                resMsgDTO.PgRefCancelReqId = stringArr[2];
                resMsgDTO.RefundAmt = stringArr[3];
                resMsgDTO.StatusCode = stringArr[4];
                resMsgDTO.StatusDesc = stringArr[5];
                resMsgDTO.AddField1 = stringArr[6];
                resMsgDTO.AddField2 = stringArr[7];
                resMsgDTO.AddField3 = stringArr[8];
                resMsgDTO.AddField4 = stringArr[9];
                resMsgDTO.AddField5 = stringArr[10];
                resMsgDTO.AddField6 = stringArr[11];
                resMsgDTO.AddField7 = stringArr[12];
                resMsgDTO.AddField8 = stringArr[13];
                resMsgDTO.AddField9 = stringArr[14];
                resMsgDTO.AddField10 = stringArr[15];

            }catch(Exception e){
                throw new Exception(e.Message);
            }
            return resMsgDTO;
        }

        /// <summary>
        /// Used to generate request message for Seamless Card API. Generated request message is of string type and appended to request message parameter of DTO passed.
        /// </summary>
        /// <param name="reqMsgDTO">Request message DTO similar to generateTrnReqMsg, but mandatory data include pay type code and card details or net bank code.</param>
        /// <returns>Request message DTO with the generated request message and status description.</returns>
        public ReqMsgDTO generateTrnReqMsgWithCard(ReqMsgDTO reqMsgDTO)
        {
            try
            {
                if (reqMsgDTO == null || reqMsgDTO.Mid == null || reqMsgDTO.Mid == string.Empty || reqMsgDTO.OrderId == null || reqMsgDTO.OrderId == string.Empty ||
                    reqMsgDTO.TrnAmt == null || reqMsgDTO.TrnAmt == string.Empty || reqMsgDTO.MeTransReqType == null || reqMsgDTO.MeTransReqType == string.Empty ||
                     reqMsgDTO.Enckey == null || reqMsgDTO.Enckey == string.Empty || reqMsgDTO.PayTypeCode == null || reqMsgDTO.PayTypeCode == string.Empty)
                {
                    reqMsgDTO = reqMsgDTO ?? new ReqMsgDTO();
                    reqMsgDTO.StatusDesc = "Mandatory fields are missing";
                    return reqMsgDTO;
                }

                if (!(reqMsgDTO.MeTransReqType == "R") && !(reqMsgDTO.MeTransReqType == "P") && !(reqMsgDTO.MeTransReqType == "S"))
                {
                    reqMsgDTO.StatusDesc = "Mandatory fields are missing";
                    return reqMsgDTO;
                }

                if (reqMsgDTO.MeTransReqType == "R" && (reqMsgDTO.RecurrPeriod == null || reqMsgDTO.RecurrPeriod == string.Empty ||
                     reqMsgDTO.RecurrDay == null || reqMsgDTO.RecurrDay == string.Empty || reqMsgDTO.NoOfRecurring == null || reqMsgDTO.NoOfRecurring == string.Empty))
                {
                    reqMsgDTO.StatusDesc = "Mandatory fields are missing for recurring payment";
                    return reqMsgDTO;
                }
                if (reqMsgDTO.PayTypeCode == "CC" || reqMsgDTO.PayTypeCode == "DC" || reqMsgDTO.PayTypeCode == "CUG")
                {
                    if (reqMsgDTO.CardNumber == null || reqMsgDTO.CardNumber == string.Empty || reqMsgDTO.ExpiryDate == null || reqMsgDTO.ExpiryDate == string.Empty ||
                        reqMsgDTO.Cvv == null || reqMsgDTO.Cvv == string.Empty || reqMsgDTO.NameOnCard == null || reqMsgDTO.NameOnCard == string.Empty)
                    {
                        reqMsgDTO.StatusDesc = "Card details are missing";
                        return reqMsgDTO;
                    }
                    reqMsgDTO.NetBankCode = "NA";
                }
                else if (reqMsgDTO.PayTypeCode == "NB")
                {
                    if (reqMsgDTO.NetBankCode == null || reqMsgDTO.NetBankCode == string.Empty)
                    {
                        reqMsgDTO.StatusDesc = "Net bank code is missing";
                        return reqMsgDTO;
                    }
                }
                else
                {
                    reqMsgDTO.StatusDesc = "Invalid pay type code";
                    return reqMsgDTO;
                }

                StringBuilder buffer = new StringBuilder();
                buffer.Append(reqMsgDTO.Mid).Append("|").Append(reqMsgDTO.OrderId).Append("|").Append(reqMsgDTO.TrnAmt).Append("|").Append(reqMsgDTO.TrnCurrency)
                        .Append("|").Append(reqMsgDTO.TrnRemarks).Append("|").Append(reqMsgDTO.MeTransReqType).Append("|").Append(reqMsgDTO.RecurrPeriod).Append("|").Append(reqMsgDTO.RecurrDay)
                        .Append("|").Append(reqMsgDTO.NoOfRecurring).Append("|").Append(reqMsgDTO.ResponseUrl).Append("|").Append(reqMsgDTO.AddField1).Append("|").Append(reqMsgDTO.AddField2)
                        .Append("|").Append(reqMsgDTO.AddField3).Append("|").Append(reqMsgDTO.AddField4).Append("|").Append(reqMsgDTO.AddField5).Append("|").Append(reqMsgDTO.AddField6)
                        .Append("|").Append(reqMsgDTO.AddField7).Append("|").Append(reqMsgDTO.AddField8).Append("|").Append(reqMsgDTO.AddField9).Append("|").Append(reqMsgDTO.AddField10);
                buffer.Append("|").Append(reqMsgDTO.PayTypeCode).Append("|").Append(reqMsgDTO.CardNumber).Append("|").Append(reqMsgDTO.ExpiryDate).Append("|").Append(reqMsgDTO.Cvv)
                        .Append("|").Append(reqMsgDTO.NameOnCard).Append("|").Append(reqMsgDTO.NetBankCode);

                encrypted_string = VTransactSecurity.Encrypt(Convert.ToString(buffer), reqMsgDTO.Enckey);

                reqMsgDTO.ReqMsg = encrypted_string;
                reqMsgDTO.StatusDesc = ("Success");
            }catch(Exception e){
                reqMsgDTO.StatusDesc = "Error Occured during generating request message";
                throw e;
            }
            return reqMsgDTO;
        }

        /// <summary>
        /// Generates request message which is to be used for requesting PG via Seamless Transaction API. Generated request message is of string and appended to request message parameter of DTO passed.
        /// </summary>
        /// <param name="reqMsgDTO">Request message DTO must have Mid, OrderId, TrnAmt, MeTransReqType, Enc Key and ProductDTOS. Rest of the fields are optional.</param>
        /// <returns>This function generates a string as request message and appends to the request messge field and returns it to the caller.</returns>
        public ReqMsgDTO generateTrnReqMsgWithSKU(ReqMsgDTO reqMsgDTO)
        {
            try
            {
                if (reqMsgDTO == null || reqMsgDTO.Mid == null || reqMsgDTO.Mid == string.Empty || reqMsgDTO.OrderId == null || reqMsgDTO.OrderId == string.Empty ||
                    reqMsgDTO.TrnAmt == null || reqMsgDTO.TrnAmt == string.Empty || reqMsgDTO.MeTransReqType == null || reqMsgDTO.MeTransReqType == string.Empty ||
                     reqMsgDTO.Enckey == null || reqMsgDTO.Enckey == string.Empty)
                {
                    reqMsgDTO = reqMsgDTO ?? new ReqMsgDTO();
                    reqMsgDTO.StatusDesc = "Mandatory fields are missing";
                    return reqMsgDTO;
                }
                if (!(reqMsgDTO.MeTransReqType == "R") && !(reqMsgDTO.MeTransReqType == "P") && !(reqMsgDTO.MeTransReqType == "S"))
                {
                    reqMsgDTO.StatusDesc = "Mandatory fields are missing";
                    return reqMsgDTO;
                }
                if (reqMsgDTO.MeTransReqType == "R" && (reqMsgDTO.RecurrPeriod == null || reqMsgDTO.RecurrPeriod == string.Empty || reqMsgDTO.RecurrDay == null || reqMsgDTO.RecurrDay == string.Empty || reqMsgDTO.NoOfRecurring == null || reqMsgDTO.NoOfRecurring == string.Empty))
                {
                    reqMsgDTO.StatusDesc = "Mandatory fields are missing for recurring payment";
                    return reqMsgDTO;
                }
                if (reqMsgDTO.ProductDTOS == null || reqMsgDTO.ProductDTOS.Count == 0)
                {
                    reqMsgDTO.StatusDesc = "Product details are missing.";
                    return reqMsgDTO;
                }

                StringBuilder buffer = new StringBuilder();
                buffer.Append(reqMsgDTO.Mid).Append("|").Append(reqMsgDTO.OrderId).Append("|").Append(reqMsgDTO.TrnAmt).Append("|").Append(reqMsgDTO.TrnCurrency)
                        .Append("|").Append(reqMsgDTO.TrnRemarks).Append("|").Append(reqMsgDTO.MeTransReqType).Append("|").Append(reqMsgDTO.RecurrPeriod).Append("|").Append(reqMsgDTO.RecurrDay)
                        .Append("|").Append(reqMsgDTO.NoOfRecurring).Append("|").Append(reqMsgDTO.ResponseUrl).Append("|").Append(reqMsgDTO.AddField1).Append("|").Append(reqMsgDTO.AddField2)
                        .Append("|").Append(reqMsgDTO.AddField3).Append("|").Append(reqMsgDTO.AddField4).Append("|").Append(reqMsgDTO.AddField5).Append("|").Append(reqMsgDTO.AddField6)
                        .Append("|").Append(reqMsgDTO.AddField7).Append("|").Append(reqMsgDTO.AddField8).Append("|").Append(reqMsgDTO.AddField9).Append("|").Append(reqMsgDTO.AddField10)
                        .Append("|").Append(reqMsgDTO.ShippingCharges).Append("|").Append(reqMsgDTO.TaxAmount).Append("|").Append(reqMsgDTO.GrossTrnAmt).Append("|NA|");

                foreach (ProductDTO product in reqMsgDTO.ProductDTOS)
                {
                    buffer.Append(product.ProductCode).Append("#").Append(product.Manufacturer).Append("#").Append(product.Quantity).Append("#").Append(product.Rate).Append("#").Append(product.TotalProductAmount).Append("~");
                }

                encrypted_string = VTransactSecurity.Encrypt(Convert.ToString(buffer), reqMsgDTO.Enckey);

                reqMsgDTO.ReqMsg = encrypted_string;
                reqMsgDTO.StatusDesc = "Success";
            }catch(Exception e){
                reqMsgDTO.StatusDesc = "Error Occured during generating request message";
                throw e;
            }
            return reqMsgDTO;
        }

        /// <summary>
        /// Parses Encrypted response message obtained from PG during Seamless Refund/Cancel API. This function decrypts the response message and splits it to response message DTO of IXNOTRO library and returns it to the caller.
        /// </summary>
        /// <param name="resMsg">Encrypted response message string obtained from PG. </param>
        /// <param name="encKey">32 digit hex string encryption key</param>
        /// <returns>Response Message DTO</returns>
        private ResMsgDTO parseApiCancelRes(String resMsg, String encKey)
        {
            ResMsgDTO resMsgDTO = new ResMsgDTO();
            try
            {
                string decryptedString = VTransactSecurity.Decrypt(resMsg, encKey);
                if (decryptedString == null || decryptedString == string.Empty)
                {
                    resMsgDTO.StatusCode = "F";
                    resMsgDTO.StatusDesc = "Invalid response message";
                    return resMsgDTO;
                }

                String[] stringArr = decryptedString.Split('|');

                if (stringArr.Length != 15)
                {
                    resMsgDTO.StatusCode = "F";
                    resMsgDTO.StatusDesc = "Number of fields not matching.";
                    return resMsgDTO;
                }

                resMsgDTO.PgMeTrnRefNo = stringArr[0];
                resMsgDTO.OrderId = stringArr[1];
                resMsgDTO.StatusCode = stringArr[2];
                resMsgDTO.StatusDesc = stringArr[3];
                resMsgDTO.AddField1 = stringArr[4];
                resMsgDTO.AddField2 = stringArr[5];
                resMsgDTO.AddField3 = stringArr[6];
                resMsgDTO.AddField4 = stringArr[7];
                resMsgDTO.AddField5 = stringArr[8];
                resMsgDTO.AddField6 = stringArr[9];
                resMsgDTO.AddField7 = stringArr[10];
                resMsgDTO.AddField8 = stringArr[11];
                resMsgDTO.AddField9 = stringArr[12];
                resMsgDTO.AddField10 = stringArr[13]; 
                resMsgDTO.PgMeTrnRefNo = stringArr[14];
                return resMsgDTO;
           
            }catch(Exception e){
                throw e;
            }
        }
    }

    /// <summary>
    /// This is class is used for posting cancellation and refund requests to VTransact.
    /// </summary>
    class VTransactPostUrl
    {
        public string executePost(String targetURL, String urlParameters)
        {
            WebRequest request = WebRequest.Create(targetURL);
            request.Method = "POST";
            byte[] byteArray = Encoding.UTF8.GetBytes(urlParameters);
            // Set the ContentType property of the WebRequest.  
            request.ContentType = "application/x-www-form-urlencoded";
            // Set the ContentLength property of the WebRequest.  
            request.ContentLength = byteArray.Length;
            Stream dataStream = request.GetRequestStream();
            dataStream.Write(byteArray, 0, byteArray.Length);
            dataStream.Close();
            WebResponse response = request.GetResponse();
            Console.WriteLine(((HttpWebResponse)response).StatusDescription);
            dataStream = response.GetResponseStream();
            StreamReader reader = new StreamReader(dataStream);
            string responseFromServer = reader.ReadToEnd();
            Console.WriteLine(responseFromServer);
            reader.Close();
            dataStream.Close();
            response.Close();
            return responseFromServer;
        }
    }


    #region Crypto Library
    class VTransactSecurity
    {
        private static byte[] IV = new byte[16];

        /// <summary>
        /// AES/ECB/PKCS5Padding encryption of request string using supplied key on Hex value
        /// </summary>
        /// <param name="input">request string</param>
        /// <param name="key">Hex encoded key of 32 bytes size</param>
        /// <returns>Hex string of encrypted request</returns>
        public static string Encrypt(String input, String key)
        {
            byte[] keyBytes = GenerateKey(key);
            byte[] encrypted = EncryptStringToBytes_Aes(input, keyBytes, IV);
            return HextoString(encrypted);
        }  
      
        /// <summary>
        /// AES/ECB/PKCS5Padding decryption of response string using supplied key on Hex 
        /// </summary>
        /// <param name="input">Hex string of response to be decrypted</param>
        /// <param name="key">Hex encoded key of 32 bytes size</param>
        /// <returns>decrypted string of response</returns>
        public static String Decrypt(String input, String key)
        {
            byte[] keyBytes = GenerateKey(key);
            byte[] input_bytes = HexfromString(input);
            return DecryptStringFromBytes_Aes(input_bytes, keyBytes, IV);
        }
        
        /// <summary>
        /// To convert Encryption key from hex to bytes
        /// </summary>
        /// <param name="key">Hex encoded key</param>
        /// <returns>Byte array of the decoded key</returns>
        private static byte[] GenerateKey(string key)
        {
            byte[] keyBytes = HexfromString(key); //convert hextostring
            return keyBytes;
        }

        /// <summary>
        /// To encrypt a string with AES in ECB mode
        /// </summary>
        /// <param name="plainText">String to encrypt</param>
        /// <param name="Key">Key bytes</param>
        /// <param name="IV">Initialisation vector</param>
        /// <returns>Encrypted bytes</returns>
        private static byte[] EncryptStringToBytes_Aes(string plainText, byte[] Key, byte[] IV)
        {
            byte[] encrypted;
            // Create an Aesobject
            // with the specified key and IV.
            using (System.Security.Cryptography.AesManaged cryptoAlgo = new System.Security.Cryptography.AesManaged())
            {

                cryptoAlgo.Mode = System.Security.Cryptography.CipherMode.ECB;
                cryptoAlgo.Key = Key;
                cryptoAlgo.IV = IV;

                // Create an encryptor to perform the stream transform.
                System.Security.Cryptography.ICryptoTransform encryptor = cryptoAlgo.CreateEncryptor(Key, cryptoAlgo.IV);

                // Create the streams used for encryption.
                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (System.Security.Cryptography.CryptoStream csEncrypt = new System.Security.Cryptography.CryptoStream(msEncrypt, encryptor, System.Security.Cryptography.CryptoStreamMode.Write))
                    {
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        {
                            //Write all data to the stream.
                            swEncrypt.Write(plainText);
                        }
                        encrypted = msEncrypt.ToArray();
                    }
                }
            }


            // Return the encrypted bytes
            return encrypted;
        }


        static string DecryptStringFromBytes_Aes(byte[] cipherText, byte[] Key, byte[] IV)
        {
           
            // Declare the string used to hold
            // the decrypted text.
            string plaintext = null;

            // Create an Aes object
            // with the specified key and IV.
            using (System.Security.Cryptography.Aes aesAlg = System.Security.Cryptography.Aes.Create())
            {
                
                aesAlg.Key = Key;
                aesAlg.IV = IV;
                aesAlg.Mode = System.Security.Cryptography.CipherMode.ECB;

                // Create a decrytor to perform the stream transform.
                System.Security.Cryptography.ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);
                
                // Create the streams used for decryption.
                using (MemoryStream msDecrypt = new MemoryStream(cipherText))
                {
                    using (System.Security.Cryptography.CryptoStream csDecrypt = new System.Security.Cryptography.CryptoStream(msDecrypt, decryptor, System.Security.Cryptography.CryptoStreamMode.Read))
                    {
                        using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                        {

                            // Read the decrypted bytes from the decrypting stream
                            // and place them in a string.
                            plaintext = srDecrypt.ReadToEnd();
                        }
                    }
                }


            }

            return plaintext;
        }




        /// <summary>
        /// This function is used for converting a byte array to a hexadeccimal string
        /// </summary>
        /// <param name="abyte0">byte array</param>
        /// <returns>hexadeccimal string</returns>
        public static string HextoString(byte[] abyte0)
        {
            return HextoString(abyte0, 0, abyte0.Length);
        }

        /// <summary>
        /// This function is used for converting a byte array into a hexadeccimal string
        /// </summary>
        /// <param name="abyte0">byte array</param>
        /// <param name="i">Start Index</param>
        /// <param name="j">Number of bytes</param>
        /// <returns>string</returns>
        public static string HextoString(byte[] abyte0, int i, int j)
        {
            char[] ac = { 
							'0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 
							'A', 'B', 'C', 'D', 'E', 'F'
						};
            char[] ac1 = new char[j * 2];
            int k = 0;
            for (int l = i; l < (i + j); l++)
            {
                byte byte0 = abyte0[l];
                ac1[k++] = ac[(byte0 >> 4) & 0xf];
                ac1[k++] = ac[byte0 & 0xf];
            }

            return new string(ac1);
        }

       

        /// <summary>
        /// This function convert a String to a byte array. The String is expected to be a hexadeccimal value.
        /// </summary>
        /// <param name="s">String</param>
        /// <returns>byte array of the given hexadeccimal string.</returns>
        public static byte[] HexfromString(string s)
        {
            int i = s.Length;
            byte[] result = new byte[(i + 1) / 2];
            int j = 0;
            int k = 0;
            if ((i & 1) == 1)
                result[k++] = (byte)HexfromDigit(s[j++]);
            while (j < i)
                result[k++] = (byte)((HexfromDigit(s[j++]) << 4) | HexfromDigit(s[j++]));
            return result;
        }

        /// <summary>
        /// This function converts a hexadeccimal into a decimal. This variant is case-inensitive
        /// </summary>
        /// <param name="c">Hexadeccimal caracter</param>
        /// <returns>Value of the digit</returns>
        public static int HexfromDigit(char c)
        {
            if (c >= '0' && c <= '9')
                return c - '0';
            if (c >= 'A' && c <= 'F')
                return c - 'A' + 10;
            if (c >= 'a' && c <= 'f')
                return c - 'a' + 10;

            throw new Exception("invalid hex digit '" + c + "'");
        }
    }
    #endregion
}
