/*
 * Edits a Point of Service XML configuration file in place. LoadXml reads the file into one shared
 * XmlDocument and records its path. Each public editor then scans the root element's children by
 * their Name attribute, changes the tree and calls SaveXml to write it back to that same path.
 * ServiceObject elements sit under the root, Device elements sit under a ServiceObject, and each
 * Device holds a LogicalName child plus Property children that carry Name and Value attributes.
 * The editors only load on their own when xmlLoaded is false, so LoadXml, or at least a set
 * xmlFileName, must come first. Errors are written to the console and returned as int codes
 * instead of being thrown.
 */
using System;
using System.Xml;
using System.IO;

namespace VelveLor
{
    public class RALREVEXDeviceconfig
    {
        /// <summary>
        /// Becomes true only after a LoadXml call that succeeds; every editor checks it before it
        /// touches xmlDoc.
        /// </summary>
        public Boolean xmlLoaded;
        /// <summary>
        /// Path that every editor saves back to; both LoadXml and SaveXml assign it, so the last
        /// successful load or any save attempt decides where later edits go.
        /// </summary>
        public string xmlFileName;
        /// <summary>
        /// Null until the first LoadXml, which creates it once and reuses it on later loads.
        /// </summary>
        private XmlDocument xmlDoc;

        public RALREVEXDeviceconfig()
        {
            xmlLoaded = false;
            xmlFileName = String.Empty;
        }

        /// <summary>
        /// Always returns 0; any exception, such as a null pXmlElem passed on from a failed
        /// AddChildElement, is only written to the console.
        /// </summary>
        private int SetAttributeVal(XmlElement pXmlElem, string szAttribute, string szAttributeVal)
        {
            try
            {
                pXmlElem.SetAttribute(szAttribute, szAttributeVal);
            }
            catch (System.Exception e)
            {
                Console.Write(e.Message.ToString());
            }
            return 0;
        }

        /// <summary>
        /// Creates the element with an empty prefix and namespace so it matches the unqualified
        /// names used elsewhere; returns null if creation or appending throws.
        /// </summary>
        private XmlElement AddChildElement(XmlElement pXmlElem, string szStr)
        {
            XmlElement childElem = null;
            try
            {
                childElem = (XmlElement)xmlDoc.CreateElement("", szStr, "");
                pXmlElem.AppendChild(childElem);
            }
            catch (System.Exception e)
            {
                Console.Write(e.Message.ToString());
            }
            return childElem;
        }

        /// <summary>
        /// Assigns xmlFileName before saving, so later editors target szFileName even if this save
        /// throws; returns 0 whether or not the write succeeded.
        /// </summary>
        public int SaveXml(string szFileName)
        {
            try
            {
                xmlFileName = szFileName;
                xmlDoc.Save(xmlFileName);
            }
            catch (System.Exception e)
            {
                Console.Write(e.Message.ToString());
            }
            return 0;
        }

        /// <summary>
        /// Appends a ServiceObject with Type set before Name and makes no duplicate check; a
        /// failure leaves the returned element null or half-filled.
        /// </summary>
        private XmlElement AddServiceElement(XmlElement rootElement, string szType, string szServiceObjectName)
        {
            XmlElement newElement = null;
            try
            {
                newElement = AddChildElement(rootElement, "ServiceObject");
                SetAttributeVal(newElement, "Type", szType);
                SetAttributeVal(newElement, "Name", szServiceObjectName);
            }
            catch (System.Exception e)
            {
                Console.Write(e.Message.ToString());
            }
            return newElement;
        }

        /// <summary>
        /// Returns -1 on any failure without setting xmlLoaded, and leaves xmlFileName unchanged
        /// because the assignment follows Load; returns 0 once the document is in memory.
        /// </summary>
        public int LoadXml(string szXmlName)
        {
            try
            {
                if (xmlDoc == null)
                {
                    xmlDoc = new XmlDocument();
                    // A null resolver stops Load from fetching external DTDs or entities that the
                    // file refers to.
                    xmlDoc.XmlResolver = null;
                }
                xmlDoc.Load(szXmlName);
                xmlFileName = szXmlName;

            }
            catch (System.Exception e) 
            {
                Console.Write(e.Message.ToString());
                return -1;
            }
            xmlLoaded = true;
            return 0;
        }

        /// <summary>
        /// Returns -1 when a root child already has a Name equal to szServiceObjectName; otherwise
        /// it appends a ServiceObject with Name and Type, saves and returns 0, which it also
        /// returns after a caught exception. For example, after DeleteServiceObjects, adding
        /// ("PosPrinter", "ZPLSO") appends &lt;ServiceObject Name="ZPLSO" Type="PosPrinter"/&gt;,
        /// and repeating the same call returns -1.
        /// </summary>
        public int AddServiceObject(string szDeviceType, string szServiceObjectName)
        {
            bool bFound = false;
            try
            {
                if (xmlLoaded != true)
                {
                    LoadXml(xmlFileName);
                }
                int nNoOfChilds = xmlDoc.DocumentElement.ChildNodes.Count;
                XmlElement PointOfServicePtr = xmlDoc.DocumentElement;
                for (int i = 0; i < nNoOfChilds; i++)
                {
                    int nNoOfAttribs = PointOfServicePtr.ChildNodes[i].Attributes.Count;
                    for (int j = 0; j < nNoOfAttribs; j++)
                    {
                        String szAttributeName = PointOfServicePtr.ChildNodes[i].Attributes.Item(j).Name.ToString();
                        if (szAttributeName == "Name")
                        {
                            String szDevType = PointOfServicePtr.ChildNodes[i].Attributes.Item(j).Value.ToString();
                            if (szDevType == szServiceObjectName)
                            {
                                bFound = true;
                                // Leaves only the attribute loop; the outer loop keeps scanning,
                                // but bFound stays true, so the result is the same.
                                break;
                            }
                        }
                    }
                }
                if (bFound)
                {
                    return(-1);
                }
                XmlElement pChildElem = AddChildElement(PointOfServicePtr, "ServiceObject");
                SetAttributeVal(pChildElem, "Name", szServiceObjectName);
                SetAttributeVal(pChildElem, "Type", szDeviceType);
                SaveXml(xmlFileName);

            }
            catch (System.Exception e)
            {
                Console.Write (e.Message.ToString());
            }
            return 0;
        }


        /// <summary>
        /// Finds the root children named ZPLSO and CPCLSO, removes them and saves. Any exception is
        /// swallowed and 0 is returned, so callers cannot tell whether anything was removed or
        /// saved.
        /// </summary>
        public int DeleteServiceObjects()
        {

            try
            {
                if (xmlLoaded != true)
                {
                    LoadXml(xmlFileName);
                }
                int nNoOfChilds = xmlDoc.DocumentElement.ChildNodes.Count;
                XmlElement PointOfServicePtr = xmlDoc.DocumentElement;
                XmlNode nodeZPLSO = null;
                XmlNode nodeCPCLSO = null;

                for (int i = 0; i < nNoOfChilds; i++)
                {
                    int nNoOfAttribs = PointOfServicePtr.ChildNodes[i].Attributes.Count;
                    for (int j = 0; j < nNoOfAttribs; j++)
                    {
                        String szAttributeName = PointOfServicePtr.ChildNodes[i].Attributes[j].Name.ToString();
                        String szAttributeVal = PointOfServicePtr.ChildNodes[i].Attributes[j].Value.ToString();
                        if (szAttributeName == "Name")
                        {
                            if (szAttributeVal == "ZPLSO")
                            {
                                // When several children share a name, each later match overwrites
                                // the earlier one, so only the last is removed.
                                nodeZPLSO = PointOfServicePtr.ChildNodes[i];
                            }
                            if (szAttributeVal == "CPCLSO")
                            {
                                nodeCPCLSO = PointOfServicePtr.ChildNodes[i];
                            }
                        }
                    }
                }
                // Removal waits until the scan ends, because removing inside the loop would shift
                // ChildNodes indexes against the count taken before it.
                PointOfServicePtr.RemoveChild(nodeZPLSO);
                PointOfServicePtr.RemoveChild(nodeCPCLSO);
                SaveXml(xmlFileName);

            }
            catch
            {
            }
            return 0;
        }

        /// <summary>
        /// Finds the ServiceObject whose Name matches serviceObjName and appends a Device to it. It
        /// returns -1 when a Device under that service object already uses deviceLogicalName, when
        /// no service object matches, or after an exception. It returns 0 only after appending and
        /// saving.
        /// </summary>
        public int AddDeviceObject(string serviceObjName, string deviceLogicalName, string hardwarePath)
        {
            try
            {
                if (xmlLoaded != true)
                {
                    LoadXml(xmlFileName);
                }
                int childrenCount = xmlDoc.DocumentElement.ChildNodes.Count;
                XmlElement PointOfServiceConfigNode = xmlDoc.DocumentElement;

                // Step 1: Retrieve service object node for the given service object name
                for (int indx = 0; indx < childrenCount; indx++)
                {
                    XmlNode node = PointOfServiceConfigNode.ChildNodes[indx];
                    int serviceObjAttribCount = node.Attributes.Count;
                    for (int j = 0; j < serviceObjAttribCount; j++)
                    {
                        String attribName = node.Attributes.Item(j).Name.ToString();
                        if (attribName == "Name")
                        {
                            String attribVal = node.Attributes.Item(j).Value.ToString();
                            if (attribVal == serviceObjName)
                            {
                                // Check Same logical device name already exist, then skip
                                int childCount = node.ChildNodes.Count;
                                for (int ch = 0; ch < childCount; ch++)
                                {
                                    XmlNode deviceChildNode = node.ChildNodes[ch];
                                    // Reads the first attribute of each Device's LogicalName child
                                    // as its name, so the Name attribute must come first, as it
                                    // does on nodes this method builds.
                                    XmlNode logicalNameNode = deviceChildNode.SelectSingleNode("LogicalName");
                                    String existingLogicalName = logicalNameNode.Attributes.Item(0).Value.ToString();
                                    // logical device name already exist, skip device node creation
                                    if (existingLogicalName == deviceLogicalName)
                                    {
                                        Console.WriteLine("\n Logical Device name already exist");
                                        return -1;
                                    }
                                }
                                // Step 2: Create device node
                                XmlNode deviceNode = xmlDoc.CreateNode(XmlNodeType.Element, "Device", "");
                                // Step 3: Create Logical Node
                                XmlNode logicalNode = xmlDoc.CreateNode(XmlNodeType.Element, "LogicalName", "");
                                // Step 4: Create Attribute for Logical Name
                                XmlAttribute logicalNameAttrib = xmlDoc.CreateAttribute("Name");
                                logicalNameAttrib.Value = deviceLogicalName;
                                // Step 5: Append the Logical Name Attribute to the Logical Node
                                logicalNode.Attributes.Append(logicalNameAttrib);
                                // Step 6: Append Logical Node to Device Node
                                deviceNode.AppendChild(logicalNode);
                                 // Step 7: Create Hardware Path attribute and append it to the device node
                                XmlAttribute hardwarePathAttribute = xmlDoc.CreateAttribute("HardwarePath");
                                hardwarePathAttribute.Value = hardwarePath;
                                deviceNode.Attributes.Append(hardwarePathAttribute);
                                // Step 8: Finally Append device node to Service Object Node
                                node.AppendChild(deviceNode);
                                SaveXml(xmlFileName);
                                return 0;
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                Console.Write("XmlDocument - Exception while AddDeviceObject" + e.Message.ToString());
            }
            return -1;
        }

        /// <summary>
        /// Sets a Property on every Device, under any root child, that has a LogicalName whose Name
        /// equals logicalDeviceName. Any Property of that name already on the device is replaced by
        /// a new one appended at the end. It saves and returns 0 even when no device matched, and
        /// returns -1 only after an exception. For example, calling ("PRINTMANAGER", "PortType",
        /// "IP/WiFi") twice still leaves a single &lt;Property Name="PortType" Value="IP/WiFi"/&gt;
        /// on that device.
        /// </summary>
        public int WriteProperty(string logicalDeviceName, string propertyName, string propertyVal)
        {
            try
            {
                if (xmlLoaded != true)
                {
                    LoadXml(xmlFileName);
                }
                int childrenCount = xmlDoc.DocumentElement.ChildNodes.Count;
                XmlElement PointOfServiceConfigNode = xmlDoc.DocumentElement;
                {
                    XmlNode serviceNode;
                    for (int indx = 0; indx < childrenCount; indx++)
                    {
                        serviceNode = PointOfServiceConfigNode.ChildNodes[indx];
                        {
                            int deviceChildCnt = serviceNode.ChildNodes.Count;
                            for (int i = 0; i < deviceChildCnt; i++)
                            {
                                XmlNode deviceNode = serviceNode.ChildNodes[i];
                                XmlNodeList nodeList = deviceNode.SelectNodes("LogicalName");
                                int logicalCount = nodeList.Count;
                                for (int j = 0; j < logicalCount; j++)
                                {                                    
                                    String szLogNameVal = nodeList[j].Attributes["Name"].Value.ToString();
                                    if (szLogNameVal == logicalDeviceName)
                                    {
                                       {
                                            String strName = propertyName;
                                            XmlNodeList rootNodes = deviceNode.SelectNodes("Property[@Name='" + strName + "']");
                                            // The count only tests whether a match exists;
                                            // SelectSingleNode then removes just the first one, so
                                            // each call clears one old entry.
                                            if (rootNodes.Count > 0)
                                            {
                                                XmlNode pendChild = deviceNode.SelectSingleNode("Property[@Name='" + strName + "']");
                                                deviceNode.RemoveChild(pendChild);
                                            }

                                            XmlNode propNode = xmlDoc.CreateNode(XmlNodeType.Element, "Property", "");

                                            //create atrrib for prop name and value
                                            XmlAttribute propNameAttrib = xmlDoc.CreateAttribute("Name");
                                            propNameAttrib.Value = propertyName;
                                            propNode.Attributes.Append(propNameAttrib);

                                            XmlAttribute pvalAttribute = xmlDoc.CreateAttribute("Value");
                                            pvalAttribute.Value = propertyVal;
                                            propNode.Attributes.Append(pvalAttribute);

                                            deviceNode.AppendChild(propNode);
                                        }
                                    }
                                }
                            }
                        }

                    }
                }

                SaveXml(xmlFileName);

            }
            catch (System.Exception e)
            {
                Console.Write ("XmlDocument - Exception while WriteProperty" + e.Message.ToString());
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Counts LogicalName elements below Device elements below ServiceObject elements, through
        /// an XPath that only matches when the root is named PointOfServiceConfig. It returns 0
        /// after any exception.
        /// </summary>
        public int GetNumberofDevices()
        {
            int numberOfdevices = 0;
            try
            {
                if (xmlLoaded != true)
                {
                    LoadXml(xmlFileName);
                }
                int nNoOfChilds = xmlDoc.DocumentElement.ChildNodes.Count;
                XmlElement PointOfServicePtr = xmlDoc.DocumentElement;
                XmlNodeList logicalNodeList = xmlDoc.SelectNodes("/PointOfServiceConfig//ServiceObject//Device//LogicalName");
                return logicalNodeList.Count;
            }
            catch
            {
            }
            return numberOfdevices;
        }
    }


}
