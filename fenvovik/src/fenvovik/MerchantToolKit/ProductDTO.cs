/*
 * Holds one product line: a code and a manufacturer as strings, and quantity, rate and total as
 * long integers. Each property stores and returns its field unchanged; the strings start null and
 * the numbers start at 0.
 */
using System;

namespace fenvovik.MerchantToolKit
{
    /// <summary>
    /// Marks the type for runtime serialization of its fields.
    /// </summary>
    [System.Serializable]
    public class ProductDTO 
    {
        private const long serialVersionUID = 1921290833281160290L;

        private String productCode;
        private String manufacturer;
        private long quantity;
        private long rate;
        private long totalProductAmount;

        public string ProductCode
        {
            get
            {
                return productCode;
            }

            set
            {
                productCode = value;
            }
        }

        public string Manufacturer
        {
            get
            {
                return manufacturer;
            }

            set
            {
                manufacturer = value;
            }
        }

        public long Quantity
        {
            get
            {
                return quantity;
            }

            set
            {
                quantity = value;
            }
        }

        public long Rate
        {
            get
            {
                return rate;
            }

            set
            {
                rate = value;
            }
        }

        /// <summary>
        /// Set independently: assigning Quantity 3 and Rate 250 leaves TotalProductAmount at 0
        /// until a caller stores 750 or another value itself.
        /// </summary>
        public long TotalProductAmount
        {
            get
            {
                return totalProductAmount;
            }

            set
            {
                totalProductAmount = value;
            }
        }
    }
}
