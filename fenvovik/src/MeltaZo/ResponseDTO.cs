/*
 * Holds one payment result as a flat set of string values: the payer's name, card number and
 * expiry, qp_ order and status entries, and a long run of vpc_ entries. Each private field is
 * reached only through a matching property. Its getter returns the field and its setter stores the
 * assigned value unchanged, so nothing here parses, checks, trims or converts anything. There is
 * no constructor and no field initializer, so every value is null until a caller assigns it.
 * Unlike the MerchantToolKit DTOs, the class carries no Serializable attribute.
 */
namespace MeltaZo
{
    public class ResponseDTO
    {
        /// <summary>
        /// Backing field for Mid. On a new instance the getter returns null, never an empty string,
        /// so callers must test for null before using it.
        /// </summary>
        private string mid;
        private string firstName;
        private string middleName;
        private string lastName;
        /// <summary>
        /// Kept as text, so leading zeros and any spaces or dashes in the assigned value are
        /// preserved exactly.
        /// </summary>
        private string cardNumber;
        /// <summary>
        /// Expiry is held three ways: as one date string and as a separate month and year. Nothing
        /// keeps them in step, so setting CardExpDate leaves CardExpMonth and CardExpYear as they
        /// were.
        /// </summary>
        private string cardExpDate;
        private string cardExpMonth;
        private string cardExpYear;
        /// <summary>
        /// The transaction reference sits alongside Qp_OrderID. The two are independent and neither
        /// is derived from the other.
        /// </summary>
        private string qp_TransRefNo;
        private string qp_OrderID;
        /// <summary>
        /// Status and its description are separate fields. Changing Qp_PaymentStatus does not
        /// update Qp_PaymentStatusDesc, so a caller that updates one must set the other itself.
        /// </summary>
        private string qp_PaymentStatus;
        /// <summary>
        /// Amount kept as text, so no rounding or culture-based parsing happens here. "1050" and
        /// "10.50" are both stored as given and compare unequal as strings.
        /// </summary>
        private string vpc_Amount;
        private string vpc_Locale;
        private string vpc_BatchNo;
        private string vpc_Command;
        private string vpc_Message;
        private string vpc_Version;
        private string vpc_Card;
        private string vpc_OrderInfo;
        /// <summary>
        /// Receipt number stored as given; no uniqueness or format is enforced.
        /// </summary>
        private string vpc_ReceiptNo;
        private string vpc_Merchant;
        private string vpc_MerchTxnRef;
        private string vpc_AuthorizeId;
        private string vpc_TransactionNo;
        private string vpc_AcqResponseCode;
        /// <summary>
        /// The response code and its description (vpc_txnResponseCodeDesc) are independent; either
        /// can be set without the other.
        /// </summary>
        private string vpc_TxnResponseCode;
        private string vpc_CSCResultCode;
        private string vpc_AcqCSCRespCode;
        private string vpc_AVSResultCode;
        private string vpc_AcqAVSRespCode;
        private string vpc_3DSECI;
        private string vpc_3DSXID;
        private string vpc_3DSenrolled;
        private string vpc_3DSstatus;
        private string vpc_VerToken;
        private string vpc_VerType;
        private string vpc_VerStatus;
        private string vpc_VerSecurityLevel;
        private string vpc_ShopTransactionNo;
        /// <summary>
        /// Authorised and captured amounts are separate strings. Nothing ties either to vpc_Amount
        /// or checks that one does not exceed the other.
        /// </summary>
        private string vpc_AuthorisedAmount;
        private string vpc_CapturedAmount;
        private string vpc_txnResponseCodeDesc;
        private string qp_PaymentStatusDesc;

        /// <summary>
        /// Like every property in this class, this is a pass-through with no side effects: setting
        /// a value and reading it back returns the same string reference.
        /// </summary>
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

        public string FirstName
        {
            get
            {
                return firstName;
            }

            set
            {
                firstName = value;
            }
        }

        public string MiddleName
        {
            get
            {
                return middleName;
            }

            set
            {
                middleName = value;
            }
        }

        public string LastName
        {
            get
            {
                return lastName;
            }

            set
            {
                lastName = value;
            }
        }

        /// <summary>
        /// Returns the number exactly as stored, with no masking or formatting applied in this
        /// class.
        /// </summary>
        public string CardNumber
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

        public string CardExpDate
        {
            get
            {
                return cardExpDate;
            }

            set
            {
                cardExpDate = value;
            }
        }

        /// <summary>
        /// Month as text. A value such as "7" is not padded to "07", and no range check limits it
        /// to 1 through 12.
        /// </summary>
        public string CardExpMonth
        {
            get
            {
                return cardExpMonth;
            }

            set
            {
                cardExpMonth = value;
            }
        }

        /// <summary>
        /// Year as text, so two-digit and four-digit years are both accepted as given and never
        /// converted into each other.
        /// </summary>
        public string CardExpYear
        {
            get
            {
                return cardExpYear;
            }

            set
            {
                cardExpYear = value;
            }
        }

        public string Qp_TransRefNo
        {
            get
            {
                return qp_TransRefNo;
            }

            set
            {
                qp_TransRefNo = value;
            }
        }

        public string Qp_OrderID
        {
            get
            {
                return qp_OrderID;
            }

            set
            {
                qp_OrderID = value;
            }
        }

        public string Qp_PaymentStatus
        {
            get
            {
                return qp_PaymentStatus;
            }

            set
            {
                qp_PaymentStatus = value;
            }
        }

        /// <summary>
        /// Reading Vpc_Amount never yields a number. A caller needing arithmetic must parse the
        /// string and handle null and malformed text itself.
        /// </summary>
        public string Vpc_Amount
        {
            get
            {
                return vpc_Amount;
            }

            set
            {
                vpc_Amount = value;
            }
        }

        public string Vpc_Locale
        {
            get
            {
                return vpc_Locale;
            }

            set
            {
                vpc_Locale = value;
            }
        }

        public string Vpc_BatchNo
        {
            get
            {
                return vpc_BatchNo;
            }

            set
            {
                vpc_BatchNo = value;
            }
        }

        public string Vpc_Command
        {
            get
            {
                return vpc_Command;
            }

            set
            {
                vpc_Command = value;
            }
        }

        public string Vpc_Message
        {
            get
            {
                return vpc_Message;
            }

            set
            {
                vpc_Message = value;
            }
        }

        public string Vpc_Version
        {
            get
            {
                return vpc_Version;
            }

            set
            {
                vpc_Version = value;
            }
        }

        public string Vpc_Card
        {
            get
            {
                return vpc_Card;
            }

            set
            {
                vpc_Card = value;
            }
        }

        public string Vpc_OrderInfo
        {
            get
            {
                return vpc_OrderInfo;
            }

            set
            {
                vpc_OrderInfo = value;
            }
        }

        public string Vpc_ReceiptNo
        {
            get
            {
                return vpc_ReceiptNo;
            }

            set
            {
                vpc_ReceiptNo = value;
            }
        }

        public string Vpc_Merchant
        {
            get
            {
                return vpc_Merchant;
            }

            set
            {
                vpc_Merchant = value;
            }
        }

        public string Vpc_MerchTxnRef
        {
            get
            {
                return vpc_MerchTxnRef;
            }

            set
            {
                vpc_MerchTxnRef = value;
            }
        }

        public string Vpc_AuthorizeId
        {
            get
            {
                return vpc_AuthorizeId;
            }

            set
            {
                vpc_AuthorizeId = value;
            }
        }

        public string Vpc_TransactionNo
        {
            get
            {
                return vpc_TransactionNo;
            }

            set
            {
                vpc_TransactionNo = value;
            }
        }

        public string Vpc_AcqResponseCode
        {
            get
            {
                return vpc_AcqResponseCode;
            }

            set
            {
                vpc_AcqResponseCode = value;
            }
        }

        /// <summary>
        /// Any comparison a caller makes is on text, so "0" and "00" are different codes. Match the
        /// exact spelling the value was set with.
        /// </summary>
        public string Vpc_TxnResponseCode
        {
            get
            {
                return vpc_TxnResponseCode;
            }

            set
            {
                vpc_TxnResponseCode = value;
            }
        }

        public string Vpc_CSCResultCode
        {
            get
            {
                return vpc_CSCResultCode;
            }

            set
            {
                vpc_CSCResultCode = value;
            }
        }

        public string Vpc_AcqCSCRespCode
        {
            get
            {
                return vpc_AcqCSCRespCode;
            }

            set
            {
                vpc_AcqCSCRespCode = value;
            }
        }

        public string Vpc_AVSResultCode
        {
            get
            {
                return vpc_AVSResultCode;
            }

            set
            {
                vpc_AVSResultCode = value;
            }
        }

        public string Vpc_AcqAVSRespCode
        {
            get
            {
                return vpc_AcqAVSRespCode;
            }

            set
            {
                vpc_AcqAVSRespCode = value;
            }
        }

        /// <summary>
        /// This and the next three 3DS properties are set independently. Assigning one leaves the
        /// others untouched, and null if they were never set.
        /// </summary>
        public string Vpc_3DSECI
        {
            get
            {
                return vpc_3DSECI;
            }

            set
            {
                vpc_3DSECI = value;
            }
        }

        public string Vpc_3DSXID
        {
            get
            {
                return vpc_3DSXID;
            }

            set
            {
                vpc_3DSXID = value;
            }
        }

        /// <summary>
        /// "enrolled" and "status" are lower-case in these names, so any lookup of members by name
        /// must match that casing.
        /// </summary>
        public string Vpc_3DSenrolled
        {
            get
            {
                return vpc_3DSenrolled;
            }

            set
            {
                vpc_3DSenrolled = value;
            }
        }

        public string Vpc_3DSstatus
        {
            get
            {
                return vpc_3DSstatus;
            }

            set
            {
                vpc_3DSstatus = value;
            }
        }

        /// <summary>
        /// The four Ver properties are likewise independent strings with no shared state or
        /// validation.
        /// </summary>
        public string Vpc_VerToken
        {
            get
            {
                return vpc_VerToken;
            }

            set
            {
                vpc_VerToken = value;
            }
        }

        public string Vpc_VerType
        {
            get
            {
                return vpc_VerType;
            }

            set
            {
                vpc_VerType = value;
            }
        }

        public string Vpc_VerStatus
        {
            get
            {
                return vpc_VerStatus;
            }

            set
            {
                vpc_VerStatus = value;
            }
        }

        public string Vpc_VerSecurityLevel
        {
            get
            {
                return vpc_VerSecurityLevel;
            }

            set
            {
                vpc_VerSecurityLevel = value;
            }
        }

        /// <summary>
        /// Stored separately from Vpc_TransactionNo and Vpc_MerchTxnRef; nothing here relates the
        /// three references.
        /// </summary>
        public string Vpc_ShopTransactionNo
        {
            get
            {
                return vpc_ShopTransactionNo;
            }

            set
            {
                vpc_ShopTransactionNo = value;
            }
        }

        public string Vpc_AuthorisedAmount
        {
            get
            {
                return vpc_AuthorisedAmount;
            }

            set
            {
                vpc_AuthorisedAmount = value;
            }
        }

        public string Vpc_CapturedAmount
        {
            get
            {
                return vpc_CapturedAmount;
            }

            set
            {
                vpc_CapturedAmount = value;
            }
        }

        /// <summary>
        /// Spelled with a lower-case "txn", unlike Vpc_TxnResponseCode. Code that finds members by
        /// name, such as reflection or a name-matching serializer, must use this exact spelling.
        /// </summary>
        public string Vpc_txnResponseCodeDesc
        {
            get
            {
                return vpc_txnResponseCodeDesc;
            }

            set
            {
                vpc_txnResponseCodeDesc = value;
            }
        }

        /// <summary>
        /// Last of the pass-through properties; it can be null or out of date just like every other
        /// value here.
        /// </summary>
        public string Qp_PaymentStatusDesc
        {
            get
            {
                return qp_PaymentStatusDesc;
            }

            set
            {
                qp_PaymentStatusDesc = value;
            }
        }
    }
}
