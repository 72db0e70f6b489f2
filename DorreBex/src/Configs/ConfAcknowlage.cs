/*
 * Loads the preset acknowledgement texts from configs\acknowlage\preacknowlage.xml under the base
 * directory, one text per items node.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace DorreBex.Configs
{
    public class ConfAcknowlage
    {
        private const string DEF_ACKNOWLAGEFILENAME = "preacknowlage";
        public static void Load(ref List<string> lstContents)
        {
            // The list is cleared first, so a read failure leaves it empty or holding only the
            // items read before the failure.
            lstContents.Clear();

            string strFilepath = "";
            strFilepath = Utils.BaseDirectory + "\\configs\\acknowlage\\" + DEF_ACKNOWLAGEFILENAME + ".xml";

            Utils.CheckFolderExist(Utils.BaseDirectory + "\\configs\\" + "acknowlage" + "\\", true);
            // 설정을 읽어온다.
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(strFilepath);
                XmlNodeList nodeLst = doc.SelectNodes(@"/acknowlage/items");
                foreach (XmlNode item in nodeLst)
                {
                    // An items node without a text attribute throws and ends the load at that
                    // point.
                    lstContents.Add(item.Attributes["text"].InnerText);
                }
            }
            catch (Exception)
            {
                return;
            }
        }
    }
}
