/*
 * Stores one product's descriptive values as a plain data object: each private field is exposed
 * through a get/set property, with no validation, so any value, including null strings, is kept as
 * given.
 */
using System;
namespace WinDC
{

    public class ProductInfo
    {
        /// <summary>
        /// Unsigned 32-bit, unlike the signed ID and type, so it cannot hold negative values.
        /// </summary>
        private UInt32 productLanguage;
        private Int32 productID;
        private Int32 productType;
        private string productVersion;
        private string productName;
        /// <summary>
        /// Kept as a string rather than System.Guid, so its format is never checked.
        /// </summary>
        private string productGuid;

        public UInt32 ProductLanguage
        {
            get { return productLanguage; }
            set { productLanguage = value; }
        }

        public Int32 ProductID
        {
            get { return productID; }
            set { productID = value; }
        }

        public Int32 ProductType
        {
            get { return productType; }
            set { productType = value; }
        }
        public string ProductVersion
        {
            get { return productVersion; }
            set { productVersion = value; }
        }
        public string ProductName
        {
            get { return productName; }
            set { productName = value; }
        }

        public string ProductGuid
        {
            get { return productGuid; }
            set { productGuid = value; }
        }
    }
}
