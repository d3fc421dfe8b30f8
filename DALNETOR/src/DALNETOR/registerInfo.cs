/*
 * Holds product registration details as plain string properties with no checks. ReadXmlSource
 * reads ProductLanguage from Program.registerInfo to choose the language folder.
 */
namespace DALNETOR
{
    internal class registerInfo
    {
        /// <summary>
        /// All fields start null until set. A null language joins the path as empty, leaving two
        /// separators in a row before the file name.
        /// </summary>
        private string productLanguage;
        private string productID;
        private string productType;
        private string productVersion;
        private string productName;
        private string productGuid;

        public string ProductLanguage
        {
            get { return productLanguage; }
            set { productLanguage = value; }
        }

        public string ProductID
        {
            get { return productID; }
            set { productID = value; }
        }

        public string ProductType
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
