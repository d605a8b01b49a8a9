/*
 * Holds one response as strings: PgMeTrnRefNo and order id, the AuthN, AuthZ and capture statuses,
 * and Rrn and AuthZCode. It also holds response and status codes with a description, the request
 * date, ten additional fields, a cancel request id, and transaction and refund amounts. Each
 * property stores and returns its field unchanged, with no checks or conversions. With no
 * constructor or initializers, every field starts as null.
 */
using System;

namespace fenvovik.MerchantToolKit
{
    [System.Serializable]
    public class ResMsgDTO 
    {
        private const long serialVersionUID = 1L;

        /// <summary>
        /// Same name and type as the ReqMsgDTO field. Nothing in either class links the two, so a
        /// response is tied to its request only by values a caller compares.
        /// </summary>
        private String pgMeTrnRefNo;
        private String orderId;
        /// <summary>
        /// The statuses are separate strings and none is derived from another, so AuthZStatus can
        /// be set while AuthNStatus stays null.
        /// </summary>
        private String authNStatus;
        private String authZStatus;
        private String captureStatus;
        private String rrn;
        private String authZCode;
        /// <summary>
        /// ResponseCode and StatusCode are distinct and have no link; setting one leaves the other
        /// unchanged.
        /// </summary>
        private String responseCode;
        /// <summary>
        /// Date kept as text, so no parsing or time zone handling happens here. Any string,
        /// including one that is not a date, is stored without error.
        /// </summary>
        private String trnReqDate;
        private String statusCode;
        private String statusDesc;
        /// <summary>
        /// Unlike in ReqMsgDTO, all ten additional fields start null, so AddField9 and AddField10
        /// read null when never set.
        /// </summary>
        private String addField1;
        private String addField2;
        private String addField3;
        private String addField4;
        private String addField5;
        private String addField6;
        private String addField7;
        private String addField8;
        private String addField9;
        private String addField10;
        /// <summary>
        /// The cancel request id sits beside PgMeTrnRefNo, and no link between them is enforced
        /// here.
        /// </summary>
        private String pgRefCancelReqId;
        /// <summary>
        /// Both amounts are text. Nothing checks that RefundAmt is at most TrnAmt or that either
        /// parses as a number.
        /// </summary>
        private String trnAmt;
        private String refundAmt;

        public string PgMeTrnRefNo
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

        public string AuthNStatus
        {
            get
            {
                return authNStatus;
            }

            set
            {
                authNStatus = value;
            }
        }

        public string AuthZStatus
        {
            get
            {
                return authZStatus;
            }

            set
            {
                authZStatus = value;
            }
        }

        public string CaptureStatus
        {
            get
            {
                return captureStatus;
            }

            set
            {
                captureStatus = value;
            }
        }

        /// <summary>
        /// A plain pass-through, like every property here; the value read back is the reference
        /// last assigned.
        /// </summary>
        public string Rrn
        {
            get
            {
                return rrn;
            }

            set
            {
                rrn = value;
            }
        }

        public string AuthZCode
        {
            get
            {
                return authZCode;
            }

            set
            {
                authZCode = value;
            }
        }

        public string ResponseCode
        {
            get
            {
                return responseCode;
            }

            set
            {
                responseCode = value;
            }
        }

        public string TrnReqDate
        {
            get
            {
                return trnReqDate;
            }

            set
            {
                trnReqDate = value;
            }
        }

        public string StatusCode
        {
            get
            {
                return statusCode;
            }

            set
            {
                statusCode = value;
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
        /// Returns null on a new instance, not "NA" as ReqMsgDTO.AddField9 does.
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

        public string PgRefCancelReqId
        {
            get
            {
                return pgRefCancelReqId;
            }

            set
            {
                pgRefCancelReqId = value;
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

        /// <summary>
        /// The last property; like the rest, it holds no state beyond its own field.
        /// </summary>
        public string RefundAmt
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
    }
}
