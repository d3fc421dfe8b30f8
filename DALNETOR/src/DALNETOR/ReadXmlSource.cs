/*
 * Returns a localized string by ID from an XML resource file under the executable's resource
 * folder. The file is chosen by a numeric file ID: IDs 0–4 pick a file in the product-language
 * folder, and ID 5 picks a fixed link file.
 */
using System;
using System.Xml;

namespace DALNETOR
{
    public class ReadXmlSource
    {
        public static string ReadNodeString(int readFileId, string StringID)
        {
            //1.创建一个XML文档对像
            System.Xml.XmlDocument xmlsource = new System.Xml.XmlDocument();
            // With no resolver, external DTDs and entities named in the file are not fetched while
            // loading.
            xmlsource.XmlResolver = null;
            //2.加载要读的XML文档
            string resINTPath="";
            // An ID outside 0–5 leaves the path empty, so Load fails and the lookup ends in the
            // not-found text.
            switch (readFileId)
            {
                case 0:
                      resINTPath = Program.m_DMexePath + "resource\\"+Program.registerInfo.ProductLanguage+"\\dcn-main.xml";
                    break;
                case 1:
                      resINTPath = Program.m_DMexePath + "resource\\" + Program.registerInfo.ProductLanguage + "\\dcn-backup.xml";
                    break;
                case 2:
                      resINTPath = Program.m_DMexePath + "resource\\" + Program.registerInfo.ProductLanguage + "\\dcn-restore.xml";
                    break;
                case 3:
                      resINTPath = Program.m_DMexePath + "resource\\" + Program.registerInfo.ProductLanguage + "\\dcn-ErrCode.xml";
                    break;
                case 4:
                      resINTPath = Program.m_DMexePath + "resource\\" + Program.registerInfo.ProductLanguage + "\\dcn-Example.xml";
                    break;
                case 5:
                      resINTPath = Program.m_DMexePath + "resource\\TBRNETLINK\\dcn_tbrlink.xml";
                    break;
            }
         
            //3.加载到XML文档对像
            try
            {
           // A load failure is swallowed, which leaves the document empty, so the node search
           // below returns null.
           xmlsource.Load(resINTPath);
            }
            catch (System.Exception)
            {                
                
            }
            // StringID is placed inside single quotes in the XPath, so "12" becomes
            // RESOURCES/STRING[@ID='12'].
            System.Xml.XmlNode selXmlNode = xmlsource.SelectSingleNode("RESOURCES/STRING[@ID='"+StringID+"']");
            if (selXmlNode == null)
            {
                // A missing file and a missing ID both give this same fixed text, so callers
                // cannot tell them apart.
                return "Can't find string.";
            }
            else 
            {
                return selXmlNode.InnerText;
                                
            }
        }
    }
}
