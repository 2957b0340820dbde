using System;
using System.Collections.Generic;
using System.Xml;

namespace DeviceManager
{
    public class RALREVEXPrinters
    {

        public RALREVEXPrinters()
        {
            xmlLoaded = false;
            xmlFileName = string.Empty;
        }
        #region variable definition
        public const int SUCCESS = 0;
        public const int FAILURE = -1;
        private XmlDocument xmlDoc;
        public bool xmlLoaded;
        public string xmlFileName;
        #endregion

        #region API List
        
        /// <summary>
        /// Save the settings into the printers xml file
        /// </summary>
        /// <param name="fileName">xml file to save printers settings</param>
        public int SaveXml(string fileName)
        {
            try
            {
                // The file name is recorded before the save, so it changes even when the save then
                // fails.
                xmlFileName = fileName;
                xmlDoc.Save(xmlFileName);
            }

            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return FAILURE;
            }

            return SUCCESS;

        }
        /// <summary>
        /// Loads the printer related settings from the xml
        /// Executes internally in other functions, no need to excute explicitely
        /// </summary>
        public int LoadXml(string xmlName)
        {
            try
            {
                if (xmlDoc == null)
                {
                    xmlDoc = new XmlDocument();
                    // A null resolver stops the loaded XML from pulling in external entities or
                    // DTDs.
                    xmlDoc.XmlResolver = null;
                }
                xmlDoc.Load(xmlName);
                xmlFileName = xmlName;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return -1;
            }

            // xmlLoaded becomes true only after a load succeeds, so a failed load makes
            // VerifyPIdValue try again.
            xmlLoaded = true;
            return SUCCESS;
        }

        /// <summary>
        /// Confirm whether the USB attached printer with the given model name and pid id is in the list of printers
        /// </summary>
        /// <param name="modelName">model name of the printer</param>
        /// <param name="pidValue">pid of the printer</param>
        /// <returns>1 on Success; -1 if the model is listed without a pid; 0 on failure</returns>
        public int VerifyPIdValue(string modelName, string pidValue)
        {
            int returnVal = 0;
            if (!xmlLoaded)
            { 
                // If no file was loaded, this reloads from xmlFileName, which is empty unless
                // LoadXml or SaveXml set it; a failed load returns 0.
                if (LoadXml(xmlFileName) != SUCCESS)
                {
                    return returnVal;
                }
            }
            XmlElement rootElement ;
            int childNodesCount = xmlDoc.DocumentElement.ChildNodes.Count;
            rootElement = xmlDoc.DocumentElement;
            int attrCount = 0;
            // Each child of the root element is one model entry; only its PID and Name attributes
            // are read and any others are ignored.
            for (int itr = 0; itr < childNodesCount; itr++)
            {
                XmlNode tempNode = rootElement.ChildNodes[itr];
                attrCount  = tempNode.Attributes.Count;
                string tempPId = string.Empty;
                string tempName = string.Empty;
                for (int iAttrCount = 0; iAttrCount < attrCount; iAttrCount++)
                {
                    if (tempNode.Attributes[iAttrCount].Name.ToString() == "PID")
                    {
                        tempPId = tempNode.Attributes[iAttrCount].Value.ToString();
                    }
                    if (tempNode.Attributes[iAttrCount].Name.ToString() == "Name")
                    {
                        tempName = tempNode.Attributes[iAttrCount].Value.ToString();
                    }
                 }
                
                // A model listed without a PID returns -1 at once, so later entries with the same
                // name are never checked.
                if((tempPId == string.Empty) && (tempName == modelName))
                {
                    return FAILURE;
                }
                // Both comparisons are exact and case sensitive, and the first entry matching both
                // name and PID wins.
                if ((tempName == modelName) && tempPId == pidValue)
                {
                    return (returnVal + 1);
                }
           }
           return returnVal;
        }

        #endregion
    }
}
