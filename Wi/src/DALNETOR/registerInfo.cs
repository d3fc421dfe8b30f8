/*
 * Holds the product settings that Program.getRegisterInfo reads from Setting.ini, stored as plain
 * strings with no parsing or checks in the setters.
 */
namespace DALNETOR
{
    using DALNETOR.MessageForms;

    internal class registerInfo
    {
        private string productLanguage;
        private string productID;
        private string productType;
        private string productVersion;
        private string productName;
        /// <summary>
        /// This field is filled from the ProductReg key in Setting.ini.
        /// </summary>
        private string productGuid;


        /// <summary>
        /// The value is kept as the hexadecimal text from the INI file; ReadINIResource converts it
        /// to decimal when it builds section names.
        /// </summary>
        public string ProductLanguage
        {
            get
            {
                return this.productLanguage;
            }
            set
            {
                this.productLanguage = value;
            }
        }
        /// <summary>
        /// MessageUpgrade compares this with "0" to choose workstation or server text, so it only
        /// matches when the stored text is exactly "0".
        /// </summary>
        public string ProductID
        {
            get
            {
                return this.productID;
            }
            set
            {
                this.productID = value;
            }
        }

        public string ProductType
        {
            get
            {
                return this.productType;
            }
            set
            {
                this.productType = value;
            }
        }
        public string ProductVersion
        {
            get
            {
                return this.productVersion;
            }
            set
            {
                this.productVersion = value;
            }
        }

        public string ProductName
        {
            get
            {
                return this.productName;
            }
            set
            {
                this.productName = value;
            }
        }
        public string ProductGuid
        {
            get
            {
                return this.productGuid;
            }
            set
            {
                this.productGuid = value;
            }
        }
    }
}
