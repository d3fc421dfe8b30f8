using System.Xml;

namespace DALNETOR
{
    public class ErrorInfoRes
    {
        /// <summary>
        /// The text of dcn-ErrCode.xml for the reply's err code; "" when the reply has no err or it
        /// is 0.
        /// </summary>
        public static string ErrorrInfoCode(string xmlString)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(xmlString);
            XmlNode err = xmlDoc.DocumentElement.SelectSingleNode("err");
            if (err == null || err.InnerText == "0")
            {
                return "";
            }
            return ReadXmlSource.ReadNodeString(3, err.InnerText);
        }
    }
}
