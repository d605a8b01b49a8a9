/*
 * Carries one merchant request as strings. These include mid, order id, amount, currency and
 * remarks, a request type, three recurring settings, a response URL and ten additional fields.
 * They also include the request message with a status description and a key, bank code, charges,
 * tax, gross amount, pay type, card details, cancel or refund data, and a list of ProductDTO
 * lines. Each property returns or stores its field unchanged, with no checks or conversions. Every
 * field starts as null except AddField9 and AddField10, which start as "NA".
 */
using System;
using System.Collections.Generic;

namespace fenvovik.MerchantToolKit
{
    [System.Serializable]
    public class ReqMsgDTO 
    {
        private const long serialVersionUID = 1L;

        /// <summary>
        /// Backing fields start as null, and the getters return that null rather than an empty
        /// string.
        /// </summary>
        private String mid;
        private String orderId;
        /// <summary>
        /// Amount stored as text in whatever format the caller assigns, for example "100" or
        /// "100.00". No code here relates it to GrossTrnAmt, TaxAmount or ShippingCharges.
        /// </summary>
        private String trnAmt;
        private String trnCurrency;
        private String trnRemarks;
        private String meTransReqType;
        /// <summary>
        /// Three recurring values with no defaults. Nothing requires them to be set together or
        /// checks that NoOfRecurring is numeric.
        /// </summary>
        private String recurrPeriod;
        private String recurrDay;
        private String noOfRecurring;
        private String responseUrl;
        /// <summary>
        /// AddField1 through AddField8 start null; only the two that follow carry a default.
        /// </summary>
        private String addField1;
        private String addField2;
        private String addField3;
        private String addField4;
        private String addField5;
        private String addField6;
        private String addField7;
        private String addField8;
        /// <summary>
        /// Initialized when each instance is constructed, so a new instance returns "NA" from
        /// AddField9 until a caller assigns another value, null included.
        /// </summary>
        private String addField9 = "NA";
        private String addField10 = "NA";
        /// <summary>
        /// The message, its status description and Enckey are only held here; this class neither
        /// builds, encrypts nor decrypts anything with them.
        /// </summary>
        private String reqMsg;
        private String statusDesc;
        private String enckey;

        /// <summary>
        /// Bank code, charges, tax, gross amount and pay type are independent strings. No total is
        /// computed from TrnAmt, TaxAmount and ShippingCharges.
        /// </summary>
        private String netBankCode;
        private String shippingCharges;
        private String taxAmount;
        private String grossTrnAmt;
        private String payTypeCode;
        private String cardNumber;
        /// <summary>
        /// Expiry as a single string in whatever format is assigned; no month and year split is
        /// kept here.
        /// </summary>
        private String expiryDate;
        private String nameOnCard;
        private String cvv;

        /// <summary>
        /// The reference number, cancel/refund flag and refund amount are held apart from the
        /// purchase fields, and none is checked against OrderId or TrnAmt.
        /// </summary>
        private String pgMeTrnRefNo;
        private String cancelRefundFlag;
        private String refundAmt;

        /// <summary>
        /// Null by default: on a new instance ProductDTOS returns null, and calling Add on it
        /// throws NullReferenceException until a list is assigned.
        /// </summary>
        private List<ProductDTO> productDTOS;

        public string Mid
        {
            get
            {
                return mid;
            }

            set
            {
                mid = value;
            }
        }

        public string OrderId
        {
            get
            {
                return orderId;
            }

            set
            {
                orderId = value;
            }
        }

        public string TrnAmt
        {
            get
            {
                return trnAmt;
            }

            set
            {
                trnAmt = value;
            }
        }

        public string TrnCurrency
        {
            get
            {
                return trnCurrency;
            }

            set
            {
                trnCurrency = value;
            }
        }

        public string TrnRemarks
        {
            get
            {
                return trnRemarks;
            }

            set
            {
                trnRemarks = value;
            }
        }

        /// <summary>
        /// Request type stored as any string; no allowed values are checked here.
        /// </summary>
        public string MeTransReqType
        {
            get
            {
                return meTransReqType;
            }

            set
            {
                meTransReqType = value;
            }
        }

        public string RecurrPeriod
        {
            get
            {
                return recurrPeriod;
            }

            set
            {
                recurrPeriod = value;
            }
        }

        public string RecurrDay
        {
            get
            {
                return recurrDay;
            }

            set
            {
                recurrDay = value;
            }
        }

        public string NoOfRecurring
        {
            get
            {
                return noOfRecurring;
            }

            set
            {
                noOfRecurring = value;
            }
        }

        public string ResponseUrl
        {
            get
            {
                return responseUrl;
            }

            set
            {
                responseUrl = value;
            }
        }

        public string AddField1
        {
            get
            {
                return addField1;
            }

            set
            {
                addField1 = value;
            }
        }

        public string AddField2
        {
            get
            {
                return addField2;
            }

            set
            {
                addField2 = value;
            }
        }

        public string AddField3
        {
            get
            {
                return addField3;
            }

            set
            {
                addField3 = value;
            }
        }

        public string AddField4
        {
            get
            {
                return addField4;
            }

            set
            {
                addField4 = value;
            }
        }

        public string AddField5
        {
            get
            {
                return addField5;
            }

            set
            {
                addField5 = value;
            }
        }

        public string AddField6
        {
            get
            {
                return addField6;
            }

            set
            {
                addField6 = value;
            }
        }

        public string AddField7
        {
            get
            {
                return addField7;
            }

            set
            {
                addField7 = value;
            }
        }

        public string AddField8
        {
            get
            {
                return addField8;
            }

            set
            {
                addField8 = value;
            }
        }

        /// <summary>
        /// Assigning null replaces the "NA" default, and the default is not restored later.
        /// </summary>
        public string AddField9
        {
            get
            {
                return addField9;
            }

            set
            {
                addField9 = value;
            }
        }

        public string AddField10
        {
            get
            {
                return addField10;
            }

            set
            {
                addField10 = value;
            }
        }

        public string ReqMsg
        {
            get
            {
                return reqMsg;
            }

            set
            {
                reqMsg = value;
            }
        }

        public string StatusDesc
        {
            get
            {
                return statusDesc;
            }

            set
            {
                statusDesc = value;
            }
        }

        /// <summary>
        /// A plain getter and setter with no side effects, like every other property in this class.
        /// </summary>
        public string Enckey
        {
            get
            {
                return enckey;
            }

            set
            {
                enckey = value;
            }
        }

        public String NetBankCode
        {
            get
            {
                return netBankCode;
            }

            set
            {
                netBankCode = value;
            }
        }

        public String ShippingCharges
        {
            get
            {
                return shippingCharges;
            }

            set
            {
                shippingCharges = value;
            }
        }

        public String TaxAmount
        {
            get
            {
                return taxAmount;
            }

            set
            {
                taxAmount = value;
            }
        }

        public String GrossTrnAmt
        {
            get
            {
                return grossTrnAmt;
            }

            set
            {
                grossTrnAmt = value;
            }
        }

        public String PayTypeCode
        {
            get
            {
                return payTypeCode;
            }

            set
            {
                payTypeCode = value;
            }
        }

        /// <summary>
        /// Card details from here on are kept as given, with no masking, length check or format
        /// check.
        /// </summary>
        public String CardNumber
        {
            get
            {
                return cardNumber;
            }

            set
            {
                cardNumber = value;
            }
        }

        public String ExpiryDate
        {
            get
            {
                return expiryDate;
            }

            set
            {
                expiryDate = value;
            }
        }

        public String NameOnCard
        {
            get
            {
                return nameOnCard;
            }

            set
            {
                nameOnCard = value;
            }
        }

        /// <summary>
        /// Stored until overwritten or the instance is discarded; the class has no method to clear
        /// it.
        /// </summary>
        public String Cvv
        {
            get
            {
                return cvv;
            }

            set
            {
                cvv = value;
            }
        }

        public String PgMeTrnRefNo
        {
            get
            {
                return pgMeTrnRefNo;
            }

            set
            {
                pgMeTrnRefNo = value;
            }
        }

        public String CancelRefundFlag
        {
            get
            {
                return cancelRefundFlag;
            }

            set
            {
                cancelRefundFlag = value;
            }
        }

        public String RefundAmt
        {
            get
            {
                return refundAmt;
            }

            set
            {
                refundAmt = value;
            }
        }

        /// <summary>
        /// The getter hands out the stored list itself and the setter keeps the caller's list.
        /// Adding or removing ProductDTO items through either reference therefore changes what this
        /// instance holds.
        /// </summary>
        public List<ProductDTO> ProductDTOS
        {
            get
            {
                return productDTOS;
            }

            set
            {
                productDTOS = value;
            }
        }
    }
}
