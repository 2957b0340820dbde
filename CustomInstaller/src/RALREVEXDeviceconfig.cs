using System;
using System.Xml;
using System.Windows.Forms;

namespace CustomInstaller
{
	public class RALREVEXDeviceconfig
	{
		public int SUCCESS; 
		public int FAILURE = -1; 

		private XmlDocument xmlDoc ; // This XmlDocument object holds the entire POSConfig.xml 
		public  bool xmlLoaded ; // This boolean value decides whether to do load xml or not 
		public string xmlFileName; // This is the pointer to xml file name 
       
		// Constructor; initializes all necessary parameters 
		public RALREVEXDeviceconfig() 
		{ 
			xmlLoaded= false;
			xmlFileName = string.Empty;
		} 

		/*
		 * This is an internal fuction that is used by other APIs only 
		 * This private API is appending the child into the Xml Document 
		 */
		private int appendChild(XmlNode xmlelem) 
		{ 
			try 
			{ 
				xmlDoc.AppendChild(xmlelem);	
			} 
			catch(Exception e) 
			{ 
				DisplayError("XmlDocument - Exception while appendChild"+ e.Message.ToString() ,MessageBoxButtons.OK, MessageBoxIcon.Hand); 
			} 
			// This returns SUCCESS even after an exception, because the catch only shows the
			// message.
			return SUCCESS;
		} 

		/*
		   This API only saves modified Xml Document to Xml file on disk 
		*/ 
		public int SaveXml(string fileName) 
		{ 
			try 
			{ 
				xmlFileName = fileName;
				xmlDoc.Save(xmlFileName);	
			} 
			catch(Exception e) 
			{ 
				DisplayError("XmlDocument - Exception while InitializeDeclaration"+ e.Message.ToString() ,MessageBoxButtons.OK, MessageBoxIcon.Hand); 
				return FAILURE;
			} 
			return SUCCESS;
		} 

		//
		// This API Loads the given Xml Document name  
		//
		public int LoadXml(string xmlName) 
		{ 
			// Start the operation with Load 
			try 
			{ 
				if(xmlDoc == null)
				{
					xmlDoc    = new XmlDocument(); 
				}
				// The document object is reused, so loading a second file replaces the earlier
				// content; xmlFileName is changed only after the load succeeds.
				xmlDoc.Load(xmlName);		
				xmlFileName = xmlName;
			} 
			catch(Exception e) 
			{ 
				DisplayError("XmlDocument - Exception while LoadXml"+ e.Message.ToString() ,MessageBoxButtons.OK, MessageBoxIcon.Hand); 
				return FAILURE;
			} 
			// The flag is set only on success, so each public method tries to load xmlFileName
			// again until one load works.
			xmlLoaded = true;
			return SUCCESS;
		} 

		/*
			This API adds the Device entry to the specific device type, depending upon when
			this API is called, it modifies the XmlDocument which can be saved using SaveXml()
		*/ 
		public int AddDeviceObject(string serviceObjName, string deviceLogicalName, string hardwarePath) 
		{ 
			try 
			{ 
				if (xmlLoaded == false)
				{	
					// The result of LoadXml is not checked; if the load fails, xmlDoc stays null
					// or keeps the old document, and the access that follows ends in the catch.
					LoadXml(xmlFileName);
				}
				//Initializes the first element(Root) of the Config File 
                XmlElement rootElement;
				// Get total child nodes of root element
				int chldNodes = xmlDoc.DocumentElement.ChildNodes.Count; 
				// Get the root Element of the config file
				rootElement = xmlDoc.DocumentElement; 
				
				for (int i = 0; i < chldNodes; i++) 
				{ 
					// Get the child node at index 'i'
					XmlNode serviceObjectNode = rootElement.ChildNodes[i]; 
                    // Get total attributes of this node  
					int  attributes = serviceObjectNode.Attributes.Count;
					for(int j = 0; j <attributes; j++) 
					{ 
						//Get jth attribute name
						string  attrName = serviceObjectNode.Attributes.Item(j).Name.ToString(); 
						// If attribute name is Name 
						if (attrName == "Name") 
						{ 
							// Get its value. It would be something like ZPLSO , CPCLSO etc. 
							string attcd = serviceObjectNode.Attributes.Item(j).Value.ToString(); 

							// If requested service object name matches with attribute value then we have the dev node 
							if (attcd == serviceObjName) 
							{ 
								int device = serviceObjectNode.ChildNodes.Count;
								for (int loop1 = 0; loop1 < device; loop1++)
								{
									XmlNode xmldev = serviceObjectNode.ChildNodes[loop1];
									XmlNode xmlLogicalName = xmldev.SelectSingleNode("LogicalName");
									// The first attribute of LogicalName is taken as its name, so
									// this check depends on Name being written first on that
									// element.
									string logicalNameValue = xmlLogicalName.Attributes.Item(0).Value.ToString();

									// Logical names are compared only within the requested service
									// object; the same name under another service object is not
									// found here.
									if (logicalNameValue == deviceLogicalName)
									{
										Console.WriteLine("\n Logical Device name already exist");
										// A duplicate logical name returns -1 without showing a
										// message box, which equals FAILURE.
										return -1;
									}

								}

								// Create new Element with name Device 
								XmlNode  xmldevice = xmlDoc.CreateNode(XmlNodeType.Element,"Device","");
								XmlNode  logicalName = xmlDoc.CreateNode(XmlNodeType.Element,"LogicalName","");
								// create a new attribute with name Name 
								XmlAttribute logicalNameAttr = xmlDoc.CreateAttribute("Name"); 
								//Assign the logical device name which was passed as parameter to this API 
								logicalNameAttr.Value = deviceLogicalName; 
								// Add it to device node. This attribute is required for this device node 
								logicalName.Attributes.Append(logicalNameAttr);
								// Add it to device node. This attribute is required for this device node 
								xmldevice.AppendChild(logicalName);
                            
								// Create a new attribute with the name HardwarePath 
								XmlAttribute xmlhardware = xmlDoc.CreateAttribute("HardwarePath"); 
								//Assign the hardwarePath  which was passed as parameter to this API 
								xmlhardware.Value = hardwarePath; 
							
								// Append it to the Device element. This is required attribute for device node 
								xmldevice.Attributes.Append(xmlhardware); 
								// Attach this device nodes to ServiceObject node.  
								serviceObjectNode.AppendChild(xmldevice);
								//Save the modified XmlDocument onto the POSConfig.xml
								SaveXml(xmlFileName); 
								return SUCCESS;
							} // if(attcd == serviceObjName) 
						} // If(attrName == "Name") 
					} // for(int j = 0; j < attributes; j++) 
				} // for(int i = 0; i < chldNodes; i++) 
			} // try block 
			catch(Exception e) 
			{ 
				DisplayError("XmlDocument - Exception while AddDeviceObject"+ e.Message.ToString() ,MessageBoxButtons.OK, MessageBoxIcon.Hand); 
				
			}
			// FAILURE is also the result when no root child has a Name equal to serviceObjName,
			// and then nothing is saved.
			return FAILURE;
		} // AddDeviceObject() Public API 
		/* 
     		This API deletes the ZPLSO and CPCLSO service object nodes from the config file 
			and saves it 
		*/ 
		public int DeleteServiceObjects() 
		{ 
			try 
			{ 
				if (xmlLoaded == false)
				{	
					LoadXml(xmlFileName);
				}
				//Initializes the first element(Root) of the Config File 
				XmlElement rootElement;
				// Get total child nodes of root element
				int chldNodes = xmlDoc.DocumentElement.ChildNodes.Count; 
				// Get the root Element of the config file
				rootElement = xmlDoc.DocumentElement; 
				XmlNode xmlchd_zpl = null;
				XmlNode xmlchd_cpcl = null;
				XmlNode rootElment = rootElement;

				for (int i = 0; i < chldNodes; i++) 
				{ 
					// Get the child node at index 'i'
					XmlNode serviceObjectNode = rootElement.ChildNodes[i]; 
					for(int j = 0; j <serviceObjectNode.Attributes.Count; j++) 
					{ 
						//Get jth attribute name
						string  attrName = serviceObjectNode.Attributes[j].Name.ToString(); 
						string  attrVal = serviceObjectNode.Attributes[j].Value.ToString(); 
						// If attribute name is Name 
						if (attrName == "Name") 
						{ 
							if (attrVal == "ZPLSO") 
							{
								xmlchd_zpl = serviceObjectNode;
							}
							if (attrVal == "CPCLSO") 
							{
								xmlchd_cpcl = serviceObjectNode;
							}
						}
					}
				}
				// Both the ZPLSO and the CPCLSO nodes must be present; when either is missing, the
				// exception this raises is swallowed by the empty catch below, and nothing is
				// saved after that point.
				rootElment.RemoveChild(xmlchd_zpl);
				rootElment.RemoveChild(xmlchd_cpcl);
				SaveXml(xmlFileName); 
			} // try block 
			catch
			{ 
			}
			// The method always returns 0, whatever happened inside it.
			return 0;
		} // DeleteServiceObjects() Public API 

		/// <summary>
		/// Always returns 0; a failure to set the attribute is only written to the console.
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
		/// Returns null if creation or appending failed, so callers may go on to set attributes on
		/// null.
		/// </summary>
		private XmlElement AddChildElement(XmlElement pXmlElem, string szStr)
		{
			XmlElement childElem = null;
			try
			{
				// An empty prefix and namespace give a plain unqualified element name such as
				// "ServiceObject".
				childElem = xmlDoc.CreateElement("", szStr, "");
				pXmlElem.AppendChild(childElem);
			}
			catch (System.Exception e)
			{
				Console.Write(e.Message.ToString());
			}
			return childElem;
		}

		/// <summary>
		/// Returns -1 when a child of the root already has a Name equal to szServiceObjectName, so
		/// the same name is never added twice; otherwise appends the element and saves, returning 0
		/// even if that failed.
		/// </summary>
		public int AddServiceObject(string szDeviceType, string szServiceObjectName)
		{
			bool bFound = false;
			try
			{
				if (xmlLoaded != true)
				{
					// The result is ignored; with an empty xmlFileName the load fails and the next
					// line throws into the catch below.
					LoadXml(xmlFileName);
				}
				int nNoOfChilds = xmlDoc.DocumentElement.ChildNodes.Count;
				XmlElement PointOfServicePtr = xmlDoc.DocumentElement;
				for (int i = 0; i < nNoOfChilds; i++)
				{
					// Comments or text nodes under the root have null Attributes, which throws
					// here and ends the method with 0.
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
								// which is harmless because bFound stays true.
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


		public bool IsHardwarePathExist(string hardwarePath)
		{
			try
			{ 

				if (xmlLoaded == false)
				{	
					LoadXml(xmlFileName);
				}
				//Initializes the first element(Root) of the Config File 
				XmlElement rootElement;
				// Get total child nodes of root element
				int chldNodes = xmlDoc.DocumentElement.ChildNodes.Count; 
				// Get the root Element of the config file
				rootElement = xmlDoc.DocumentElement; 
				
				for (int i = 0; i < chldNodes; i++) 
				{ 
					// Get the child node at index 'i'
					XmlNode serviceObjectNode = rootElement.ChildNodes[i]; 
					// Get total child nodes 
					int childNodeCnt = serviceObjectNode.ChildNodes.Count; 

					if (childNodeCnt > 0)
					{
						for(int j = 0; j <childNodeCnt; j++) 
						{ 
							// Get the child node 'j' 
							XmlNode childNode = serviceObjectNode.ChildNodes[j]; 
							// Get the value of its first attribute
							string  attrval = childNode.Attributes.Item(0).Value.ToString(); 

							if(attrval == hardwarePath)
							{
								return true;
							}
						}
					}

				}

			}
			catch(Exception e) 
			{ 
				DisplayError("XmlDocument - Exception while IsHardwarePathExist"+ e.Message.ToString() ,MessageBoxButtons.OK, MessageBoxIcon.Hand); 
			}
			return false;
		
		}


		/*
			This API returns total Number of devices configured in config file 
		*/ 
		public int GetNumberofDevices() 
		{ 
			int number = 0;
			try 
			{ 
				if (xmlLoaded == false)
				{	
					LoadXml(xmlFileName);
				}
				int TotalChildNodes = xmlDoc.DocumentElement.ChildNodes.Count; 
				//Initializes the first element(Root) of the Config File 
				XmlElement rootElement = xmlDoc.DocumentElement; 
				
				// Only LogicalName nodes are counted, so a Device carrying two logical names
				// counts as two devices.
				XmlNodeList xmldevList = xmlDoc.SelectNodes("/PointOfServiceConfig//ServiceObject//Device//LogicalName");
				return xmldevList.Count;
			} // try block 
			catch(Exception e)
			{ 
				DisplayError("XmlDocument - Exception while GetNumberofDevices"+ e.Message.ToString() ,MessageBoxButtons.OK, MessageBoxIcon.Hand); 
			}

			return number;
		} 
      

		/*
			This API copies all printer type names to the user passed in string array 
			Caller of this api has to make sure that store is big enough to hold all 
			printer type names 
		*/ 
		public int GetPrinterNames(ref string[] printerTypeNames) 
		{ 
			int noOfServiceObjects =0;
			try 
			{ 
				if (xmlLoaded == false)
				{	
					LoadXml(xmlFileName);
				}
				// One name is copied for each root child, so printerTypeNames needs room for the
				// value that GetNumberofSO returns.
				noOfServiceObjects = xmlDoc.DocumentElement.ChildNodes.Count; //Initializes the first element(Root) of the Config File 
				XmlElement rootElement = xmlDoc.DocumentElement; 
				int index=0;
				for (int i = 0; i < noOfServiceObjects; i++) 
				{
					// Get the first child node for root ; 
					XmlNode serviceObjectNode = rootElement.ChildNodes[i]; 
					string attributeValue = serviceObjectNode.Attributes["Name"].Value; 
					printerTypeNames[index]=attributeValue;
					index++;
				} // for (int i = 0; i < TotalChildNodes; i++) 
			} // try block 
			catch(Exception e) 
			{ 
				DisplayError("XmlDocument - Exception while GetPrinterNames"+ e.Message.ToString() ,MessageBoxButtons.OK, MessageBoxIcon.Hand); 
			}
			return noOfServiceObjects;
		} // GetPrinterNames()  

		public string ReadServiceObjectName(string logicalPrinterName) 
		{
			string serviceObjectName = string.Empty;
			if (xmlLoaded == false)
			{	
				LoadXml(xmlFileName);
			}
			XmlElement root = xmlDoc.DocumentElement; 
			int SOCount = xmlDoc.DocumentElement.ChildNodes.Count; 
			for (int i = 0; i < SOCount; i++) 
			{
				XmlNode XmlServiceObject = root.ChildNodes[i]; 
				int deviceCount = XmlServiceObject.ChildNodes.Count; 
				for (int j = 0; j < deviceCount; j++) 
				{
                    XmlNode xmldev = XmlServiceObject.ChildNodes[j];  
					XmlNode xmlLogicalName = xmldev.SelectSingleNode("LogicalName");
					string attrVal = xmlLogicalName.Attributes["Name"].Value.ToString();
					if(logicalPrinterName == attrVal)
					{
                        // The first match in document order wins; an empty string means no device
                        // uses this logical name.
                        serviceObjectName = XmlServiceObject.Attributes["Name"].Value.ToString();
						return serviceObjectName;
					}
				}
			}

			return serviceObjectName;
		
		}
		
		/*
		This API copies all device names to the user passed in string array 
		Caller of this api has to make sure that store is big enough to hold all 
		device names. One enhancement in this API would be to return back the object 
		number along with device name 
		*/ 
		public int GetDeviceNames(string[] deviceNames) 
		{ 
			int index=0;
			try 
			{ 
				if (xmlLoaded == false)
				{	
					LoadXml(xmlFileName);
				}
				XmlElement root = xmlDoc.DocumentElement; 
				int SOCount = xmlDoc.DocumentElement.ChildNodes.Count; 
				for (int i = 0; i < SOCount; i++) 
				{
					XmlNode XmlServiceObject = root.ChildNodes[i]; 
					int deviceCount = XmlServiceObject.ChildNodes.Count; 
					for (int j = 0; j < deviceCount; j++) 
					{
						// Get Device node at index j
						XmlNode xmldev = XmlServiceObject.ChildNodes[j]; 
						XmlNodeList confPropertiesList =null;
						confPropertiesList = xmldev.SelectNodes("LogicalName");
						int noofLogicalnames = confPropertiesList.Count;
						for (int k = 0; k < noofLogicalnames;k++)
						{
							string attrVal = confPropertiesList.Item(k).Attributes["Name"].Value.ToString();
							// The array must have room for every LogicalName node, which is the
							// count GetNumberofDevices returns, not the number of Device nodes.
							deviceNames[index]=attrVal;
							index++;
						}
					} // for (int j = 0; j < devicecnt; j++) 
				} // for (int i = 0; i < TotalChildNodes; i++) 
			} // try block 
			catch(Exception e) 
			{ 
				DisplayError("XmlDocument - Exception while GetDeviceNames"+ e.Message.ToString() ,MessageBoxButtons.OK, MessageBoxIcon.Hand); 
			}

			return index;
		} 

		/*
			This API copies the logical names, model names and service object names of all 
			devices to the user passed in string arrays 
			Caller of this api has to make sure that the stores are big enough to hold all 
			device entries 
		*/ 
		public int GetDeviceDetails(ref string[] logicalNames, ref string[] modelNames, ref string[] devTypes) 
		{ 
			int index=0;
			try 
			{ 
				if (xmlLoaded == false)
				{	
					LoadXml(xmlFileName);
				}
				XmlElement root = xmlDoc.DocumentElement; 
				int SOCount = xmlDoc.DocumentElement.ChildNodes.Count; 
				string modelName = "";
				for (int i = 0; i < SOCount; i++) 
				{
					XmlNode XmlServiceObject = root.ChildNodes[i]; 
					int deviceCount = XmlServiceObject.ChildNodes.Count; 
					string XmlServiceObjAttrVal = XmlServiceObject.Attributes["Name"].Value.ToString();
					for (int j = 0; j < deviceCount; j++) 
					{
						// Get Device node at index j
						XmlNode xmldev = XmlServiceObject.ChildNodes[j]; 
						XmlNodeList confPropertiesList =null;
						confPropertiesList = xmldev.SelectNodes("LogicalName");
						int noofLogicalnames = confPropertiesList.Count;

						XmlNodeList ipList = xmldev.SelectNodes("LogicalName");

						for (int k = 0; k < noofLogicalnames;k++)
						{
							// The three arrays are written at the same index, so entry n of each
							// one describes the same logical name; each array needs room for one
							// entry per LogicalName node in the file.
							XmlNode xmlLogicalName = xmldev.SelectSingleNode("LogicalName");
							string logicalName = ipList.Item(k).Attributes["Name"].Value.ToString();
							modelName = "";

							ReadProperty(logicalName,"ModelName",ref modelName);
							// Some devices keep their model under a property named after the
							// device, for example "LP1_ModelName" for logical name LP1, so that
							// name is tried when the plain ModelName gives nothing.
							if(modelName == "")
							{
								ReadProperty(logicalName,logicalName + "_ModelName",ref modelName);
							}
							
							logicalNames[index]=logicalName;
							// Every "SO" in the model text is removed, not only a trailing one:
							// "ZPLSO" gives "ZPL", and "SOX1SO" gives "X1".
							modelNames[index]=modelName.Replace("SO","");
							devTypes[index]=XmlServiceObjAttrVal;
							modelName = "";
							index++;
						}
					} // for (int j = 0; j < devicecnt; j++) 
				} // for (int i = 0; i < TotalChildNodes; i++) 
			} // try block 
			catch(Exception e) 
			{ 
				DisplayError("XmlDocument - Exception while GetDeviceNames"+ e.Message.ToString() ,MessageBoxButtons.OK, MessageBoxIcon.Hand); 
			}

			return index;
		} 

		//
		// This API copies all model names to the user passed in string array 
		// Caller of this api has to make sure that store is big enough to hold all 
		// model names 
		//
		public int GetModelNames(ref string[] modelNames) 
		{ 
			int TotalChildNodes = 0;
			try 
			{ 
				if (xmlLoaded == false)
				{	
					LoadXml(xmlFileName);
				}

				XmlElement rootElement = xmlDoc.DocumentElement; 
				int chldNodes = xmlDoc.DocumentElement.ChildNodes.Count; 
				int index=0;
				for (int i = 0; i < chldNodes; i++) 
				{ 
					// Get the first child node for root ; 
					XmlNode serviceObjectNode = rootElement.ChildNodes[i]; 
					int devicecnt = serviceObjectNode.ChildNodes.Count; 
					for (int j = 0; j < devicecnt; j++) 
					{
						// Get Device node at index j
						XmlNode xmldev = serviceObjectNode.ChildNodes[j]; 
						// Each device must have a ModelName property; one device without it ends
						// the scan in the catch, after a message box.
						XmlNode confProperties = xmldev.SelectSingleNode("Property[@Name='ModelName']");
						string attrVal = confProperties.Attributes["Value"].Value.ToString();
						modelNames[index]=attrVal;
						index++;
						TotalChildNodes = index;
					} // for (int j = 0; j < devicecnt; j++) 
				} // for (int i = 0; i < TotalChildNodes; i++) 
			} // try block 
			catch(Exception e) 
			{ 
				DisplayError("XmlDocument - Exception while GetModelNames"+ e.Message.ToString() ,MessageBoxButtons.OK, MessageBoxIcon.Hand); 
			}
			// The return value is the number of entries filled, even when the scan ends early.
			return TotalChildNodes;
		} 


		// This API cheks whether the given model name exists or not
		public bool IsModelNameFound(string modelName) 
		{ 
			try 
			{ 
				if (xmlLoaded == false)
				{	
					LoadXml(xmlFileName);
				}
				XmlElement rootElement = xmlDoc.DocumentElement; 
				int TotalChildNodes = xmlDoc.DocumentElement.ChildNodes.Count; 
				for (int i = 0; i < TotalChildNodes; i++) 
				{ 
					XmlNode serviceObjectNode = rootElement.ChildNodes[i]; 
					int devicecnt = serviceObjectNode.ChildNodes.Count; 
					for (int j = 0; j < devicecnt; j++) 
					{
						XmlNode xmldev = serviceObjectNode.ChildNodes[j]; 
						XmlNode confProperties = xmldev.SelectSingleNode("Property[@Name='ModelName']");
						string attrVal = confProperties.Attributes["Value"].Value.ToString();
						XmlNode confProperties1 = xmldev.SelectSingleNode("Property[@Name='PortType']");
						string attrVal1 = confProperties1.Attributes["Value"].Value.ToString();
						// Only devices whose PortType property is "USB" can match, and every
						// device must have both a ModelName and a PortType property or the scan
						// stops in the catch.
						if(attrVal1 == "USB")
						{
							if(modelName == attrVal)
							{
								return true;
							}
						}
					}
				}
			}
			catch(Exception e) 
			{ 
				DisplayError("XmlDocument - Exception while GetModelNames"+ e.Message.ToString() ,MessageBoxButtons.OK, MessageBoxIcon.Hand); 
			}
			return false;
		} // IsModelNameFound()


		public int AddMultiLogicalName(string modelName,string logicalName) 
		{ 
			try 
			{ 
				if (xmlLoaded == false)
				{	
					LoadXml(xmlFileName);
				}
				XmlElement rootElement = xmlDoc.DocumentElement; 
				int TotalChildNodes = xmlDoc.DocumentElement.ChildNodes.Count; 
				for (int i = 0; i < TotalChildNodes; i++) 
				{ 
					XmlNode serviceObjectNode = rootElement.ChildNodes[i]; 
					int devicecnt = serviceObjectNode.ChildNodes.Count; 
					for (int j = 0; j < devicecnt; j++) 
					{
						XmlNode xmldev = serviceObjectNode.ChildNodes[j]; 
						XmlNode confProperties = xmldev.SelectSingleNode("Property[@Name='ModelName']");
						string attrVal = confProperties.Attributes["Value"].Value.ToString();

						XmlNode confProperties1 = xmldev.SelectSingleNode("Property[@Name='PortType']");
						string attrVal1 = confProperties1.Attributes["Value"].Value.ToString();
						
						
						if(attrVal1 == "USB")
						{
							// Every USB device with this model gets the extra logical name, and
							// the file is saved once for each match.
							if(modelName == attrVal)
							{
								XmlNode  xmlLogicalName = xmlDoc.CreateNode(XmlNodeType.Element,"LogicalName","");
								// create a new attribute with name Name 
								XmlAttribute logicalNameAttr = xmlDoc.CreateAttribute("Name"); 
								//Assign the logical device name which was passed as parameter to this API 
								logicalNameAttr.Value = logicalName; 
								// Add it to device node. This attribute is required for this device node 
								xmlLogicalName.Attributes.Append(logicalNameAttr);
								// Add it to device node. This attribute is required for this device node 
								xmldev.AppendChild(xmlLogicalName);
								//Save the modified XmlDocument onto the POSConfig.xml
								SaveXml(xmlFileName); 
							}
						}
					}
				}
			}
			catch(Exception e) 
			{ 
				DisplayError("XmlDocument - Exception while GetModelNames"+ e.Message.ToString() ,MessageBoxButtons.OK, MessageBoxIcon.Hand); 
			}
			return 0;
		} // AddMultiLogicalName()


		//
		// This API returns total Number of service objects configured in config file 
		//
		public int GetNumberofSO() 
		{ 
			int soCount = 0;
			try 
			{ 
				if (xmlLoaded == false)
				{	
					LoadXml(xmlFileName);
				}
				 soCount = xmlDoc.DocumentElement.ChildNodes.Count; 				
			} // try block 
			catch(Exception e) 
			{ 
				DisplayError("XmlDocument - Exception while GetNumberofSO"+ e.Message.ToString() ,MessageBoxButtons.OK, MessageBoxIcon.Hand); 
			}

			return soCount;
		} 

		/*
		This API Sets device's hardware path in an Xml Document 
		and saves the modified XmlDocument to the Xml file on disk 
		*/ 
		public int  SetDeviceHardwarePath(string deviceLogicalName, string hardwarePath) 
		{ 
			try 
			{ 
				if (xmlLoaded == false)
				{	
					LoadXml(xmlFileName);
				}
				//Index thru all SO 
				XmlElement rootElement;
				int chldNodes = xmlDoc.DocumentElement.ChildNodes.Count; 
				rootElement = xmlDoc.DocumentElement; 
				for (int i = 0; i < chldNodes; i++) 
				{ 
					XmlNode serviceObjectNode = rootElement.ChildNodes[i]; 
					// For a given service object index thru all devices 
					int device = serviceObjectNode.ChildNodes.Count;
					for (int j = 0; j < device; j++)
					{
						XmlNode xmldev = serviceObjectNode.ChildNodes[j];
						XmlNode xmlLogicalName = xmldev.SelectSingleNode("LogicalName");
						string logicalNameValue = xmlLogicalName.Attributes["Name"].Value.ToString();

						// If current device equals the requested device add the hardware path for the device
						if(logicalNameValue == deviceLogicalName)
						{
							// Create an attribute HardwarePath 
							XmlAttribute xmlhardware = xmlDoc.CreateAttribute("HardwarePath"); 
							// Set its value to the hardware path  
							xmlhardware.Value = hardwarePath; 
							// Add it to device node 
							xmldev.Attributes.Append(xmlhardware); 
							// Save Xml
							SaveXml(xmlFileName); 

							return SUCCESS;
						}
					} 
				}
			}
			catch(Exception e) 
			{ 
				DisplayError("XmlDocument - Exception while SetDeviceHardwarePath"+ e.Message.ToString() ,MessageBoxButtons.OK, MessageBoxIcon.Hand); 
			}

			return FAILURE;
		} 


		/*
			This API Sets device's hardware ID in an Xml Document 
			and saves the modified XmlDocument to the Xml file on disk 
		*/
		public int  SetDeviceHardwareID(string deviceLogicalName, string hardwareId) 
		{ 
			try 
			{ 
				if (xmlLoaded == false)
				{	
					LoadXml(xmlFileName);
				}
				//Index thru all SO 
				XmlElement rootElement;
				int chldNodes = xmlDoc.DocumentElement.ChildNodes.Count; 
				rootElement = xmlDoc.DocumentElement; 
				for (int i = 0; i < chldNodes; i++) 
				{ 
					XmlNode serviceObjectNode = rootElement.ChildNodes[i]; 
					// For a given service object index thru all devices 
					int device = serviceObjectNode.ChildNodes.Count;
					for (int j = 0; j < device; j++)
					{
						XmlNode xmldev = serviceObjectNode.ChildNodes[j];
						XmlNode xmlLogicalName = xmldev.SelectSingleNode("LogicalName");
						string logicalNameValue = xmlLogicalName.Attributes["Name"].Value.ToString();
						// If current device equals requested device add hardware id for the device 
						if(logicalNameValue == deviceLogicalName)
						{
							// Create an attribute HardwareId 
							XmlAttribute xmlhardware = xmlDoc.CreateAttribute("HardwareId"); 
							// Set its value to the hardware id   
							xmlhardware.Value = hardwareId; 
							// Add it to device node 
							xmldev.Attributes.Append(xmlhardware); 
							// Save Xml
							SaveXml(xmlFileName); 
							
							return SUCCESS;
						}
					} 
				}
			}
			catch(Exception e) 
			{ 
				DisplayError("XmlDocument - Exception while SetDeviceHardwareID"+ e.Message.ToString() ,MessageBoxButtons.OK, MessageBoxIcon.Hand); 
			}

			return FAILURE;
		} 


		/*
			This API Sets device's Enabled flag in an Xml Document 
			and saves the modified XmlDocument to the Xml file on disk 
		*/ 
		public int  SetEnabled( string deviceLogicalName, string flagValue) 
		{ 
			try 
			{ 
				if (xmlLoaded == false)
				{	
					LoadXml(xmlFileName);
				}
				//Index thru all SO 
				XmlElement rootElement;
				int chldNodes = xmlDoc.DocumentElement.ChildNodes.Count; 
				rootElement = xmlDoc.DocumentElement; 
				for (int i = 0; i < chldNodes; i++) 
				{ 
					XmlNode serviceObjectNode = rootElement.ChildNodes[i]; 
                    // For a given service object index thru all devices 
					int device = serviceObjectNode.ChildNodes.Count;
					for (int j = 0; j < device; j++)
					{
						XmlNode xmldev = serviceObjectNode.ChildNodes[j];
						XmlNode xmlLogicalName = xmldev.SelectSingleNode("LogicalName");
						string logicalNameValue = xmlLogicalName.Attributes["Name"].Value.ToString();

						if (logicalNameValue == deviceLogicalName)
						{
							// Create an attribute 
							XmlAttribute xmlhardware = xmlDoc.CreateAttribute("Enabled"); 
							// Set its value to the flag value   
							xmlhardware.Value = flagValue; 
							// Add it to device node 
							xmldev.Attributes.Append(xmlhardware); 
							// Save Xml
							SaveXml(xmlFileName); 
							return SUCCESS;
						}
					} 
				}
			}
			catch(Exception e) 
			{ 
				DisplayError("XmlDocument - Exception while SetDeviceHardwareID"+ e.Message.ToString() ,MessageBoxButtons.OK, MessageBoxIcon.Hand); 
			}

			return FAILURE;
		} 

		/*
			This API Sets device's PnP flag in an Xml Document 
			and saves the modified XmlDocument to the Xml file on disk 
		*/ 
		public int  SetPnP( string deviceLogicalName, string flagValue) 
		{ 
			try 
			{ 
				if (xmlLoaded == false)
				{	
					LoadXml(xmlFileName);
				}
				//Index thru all SO 
				XmlElement rootElement;
				int chldNodes = xmlDoc.DocumentElement.ChildNodes.Count; 
				rootElement = xmlDoc.DocumentElement; 
				for (int i = 0; i < chldNodes; i++) 
				{ 
					XmlNode serviceObjectNode = rootElement.ChildNodes[i]; 
					// For a given service object index thru all devices 
					int device = serviceObjectNode.ChildNodes.Count;
					for (int j = 0; j < device; j++)
					{
						XmlNode xmldev = serviceObjectNode.ChildNodes[j];
						XmlNode xmlLogicalName = xmldev.SelectSingleNode("LogicalName");
						string logicalNameValue = xmlLogicalName.Attributes["Name"].Value.ToString();

						if (logicalNameValue == deviceLogicalName)
						{
							// Create an attribute 
							XmlAttribute xmlhardware = xmlDoc.CreateAttribute("PnP"); 
							// Set its value to the flag value   
							xmlhardware.Value = flagValue; 
							// Add it to device node 
							xmldev.Attributes.Append(xmlhardware); 
							// Save Xml
							SaveXml(xmlFileName); 
							
							return SUCCESS;
						}
					} 
				}
			}
			catch(Exception e) 
			{ 
				DisplayError("XmlDocument - Exception while SetDeviceHardwareID"+ e.Message.ToString() ,MessageBoxButtons.OK, MessageBoxIcon.Hand); 
			}

			return FAILURE;
		} 
/*
		This API retrieves hardware Path and ID for a given device 
		It doesn't modify the Xml document and calls to SaveXml() are not required 
*/ 
		public int GetHardwareDetails(string deviceName, ref string hardwarePath, ref string hardwareID) 
		{ 
			try 
			{ 
				if (xmlLoaded == false)
				{	
					LoadXml(xmlFileName);
				}
				//Index thru all SO 
				XmlElement rootElement;
				int chldNodes = xmlDoc.DocumentElement.ChildNodes.Count; 
				rootElement = xmlDoc.DocumentElement; 
				for (int i = 0; i < chldNodes; i++) 
				{ 
					XmlNode serviceObjectNode = rootElement.ChildNodes[i]; 
					// For a given service object index thru all devices 
					int device = serviceObjectNode.ChildNodes.Count;
					for (int j = 0; j < device; j++)
					{
						XmlNode xmldev = serviceObjectNode.ChildNodes[j];
						XmlNode xmlLogicalName = xmldev.SelectSingleNode("LogicalName");
						string logicalNameValue = xmlLogicalName.Attributes["Name"].Value.ToString();
						
						// If requested device is same as the current device read the hardware details and return 
						if (logicalNameValue == deviceName)
						{
							hardwarePath = xmldev.Attributes["HardwarePath"].Value.ToString();
							// The device must have both HardwarePath and HardwareId, or the catch
							// returns FAILURE. When no device matches, SUCCESS is returned and the
							// ref values stay as the caller passed them.
							hardwareID   = xmldev.Attributes["HardwareId"].Value.ToString();
							return 0;
						}
					} 
				}
			}
			catch(Exception e) 
			{ 
				DisplayError("XmlDocument - Exception while GetHardwareDetails"+ e.Message.ToString() ,MessageBoxButtons.OK, MessageBoxIcon.Hand); 
				return FAILURE;
			}

			// Both the match inside the loop and this path return 0, so the return value cannot
			// tell a found device from a missing one.
			return SUCCESS;
		} // getHardwareDetails()

		// Returns the first Property node of the given device whose Name attribute equals the given name 
		private XmlNode findProperty(XmlNode xmldev, string pName)
		{
			foreach (XmlNode property in xmldev.SelectNodes("Property"))
			{
				XmlAttribute nameAttr = property.Attributes["Name"];
				// Property nodes without a Name attribute are skipped, not treated as a match.
				if (nameAttr != null && nameAttr.Value == pName)
				{
					return property;
				}
			}
			return null;
		}
    
		/*
		This API reads a specific Device property of a specific Device 
		In this Config file, a Device node is consists of several types of
		Device properties for each dev node like port number , port type, 
		port speed etc. The caller calls  this function with the device name, and the 
		property name; for eg. deviceName = LP1, propertyName = Com    
		would return the value if there is a node like below 
		<Property Name = "Com" Value = "2" />
		*/ 
		public int ReadProperty(string logicalDeviceName, string propertyName , ref string propertyVal) 
		{ 
			try 
			{ 
				if (xmlLoaded == false)
				{	
					LoadXml(xmlFileName);
				}
				XmlElement rootElement = xmlDoc.DocumentElement;
				//Index thru all SO 
				int chldNodes = rootElement.ChildNodes.Count; 
				for (int i = 0; i < chldNodes; i++) 
				{ 
					XmlNode serviceObjectNode = rootElement.ChildNodes[i]; 
					// For a given service object index thru all devices 
					int device = serviceObjectNode.ChildNodes.Count;
					for (int j = 0; j < device; j++)
					{
						XmlNode xmldev = serviceObjectNode.ChildNodes[j];
						XmlNodeList confPropertiesList =null;
						confPropertiesList = xmldev.SelectNodes("LogicalName");
						int noofLogicalnames = confPropertiesList.Count;
						for (int k = 0; k < noofLogicalnames;k++)
						{
							string logicalNameValue = confPropertiesList.Item(k).Attributes["Name"].Value.ToString();
							// If current device is same as the requested device name read the property 
							if (logicalNameValue == logicalDeviceName)
						{
							string pName = propertyName;
							XmlNode confProperties = findProperty(xmldev, pName);
							if(confProperties != null)
							{
								string attrVal = confProperties.Attributes["Value"].Value.ToString();
								propertyVal = attrVal;
								// Setting both loop counters to their limits ends the outer scans
								// after the first device that has the property; a device that
								// matches the name but lacks the property does not stop the
								// search, so a later device with the same logical name can still
								// supply the value.
								j = device;
								i = chldNodes;
							}							
						}
					} 
					}
				}
			}
			catch(Exception e) 
			{ 
				DisplayError("XmlDocument - Exception while ReadProperty"+ e.Message.ToString() ,MessageBoxButtons.OK, MessageBoxIcon.Hand); 
				return FAILURE;
			}
			return SUCCESS;
		} // readProperty()
    
		/*
			This API Writes a specific Device property of a specific Device 
			In this Config file, a Device node is consists of several types of
			Device properties for each dev node like port number , port type, 
			port speed etc. The caller calls  this function with the device name, the 
			property name and the value; for eg. deviceName = LP1, propertyName = Com, 
			propertyVal = 2 would write a node like below 
			<Property Name = "Com" Value = "2" />
		*/ 
		public int WriteProperty(string logicalDeviceName , string propertyName, string propertyVal) 
		{ 
			try 
			{ 
				if (xmlLoaded == false)
				{	
					LoadXml(xmlFileName);
				}
				//Index thru all SO 
				XmlElement rootElement;
				int chldNodes = xmlDoc.DocumentElement.ChildNodes.Count; 
				rootElement = xmlDoc.DocumentElement; 
				for (int i = 0; i < chldNodes; i++) 
				{ 
					XmlNode serviceObjectNode = rootElement.ChildNodes[i]; 
					// For a given service object index thru all devices 
					int device = serviceObjectNode.ChildNodes.Count;
					for (int j = 0; j < device; j++)
					{
						XmlNode xmldev = serviceObjectNode.ChildNodes[j];
						XmlNodeList confPropertiesList =null;
						confPropertiesList = xmldev.SelectNodes("LogicalName");
						int noofLogicalnames = confPropertiesList.Count;
						for (int k = 0; k < noofLogicalnames;k++)
						{
							string logicalNameValue = confPropertiesList.Item(k).Attributes["Name"].Value.ToString();
							// If current device is same as the requested device name write the property 
							if (logicalNameValue == logicalDeviceName)
						{
							// See if the device node already has property node like "Com" or "Lpin" . If so remove 
							// it 
							string pName = propertyName;
							XmlNode confProperties = findProperty(xmldev, pName);
							if(confProperties != null)
							{
								// The earlier Property with this name is removed first, so the
								// device keeps one Property per name; without the removal a second
								// node would be appended and findProperty would keep returning the
								// older one.
								xmldev.RemoveChild(confProperties);
							}
							//Now fill in the property node with new value given by the caller 
							XmlNode  propertyNode = xmlDoc.CreateNode(XmlNodeType.Element,"Property",""); 
							XmlAttribute nameAttribute = xmlDoc.CreateAttribute("Name"); 
							nameAttribute.Value = propertyName; 
							// Add it to device node. This attribute is required for this device node 
							propertyNode.Attributes.Append(nameAttribute);  
                            
							// Create a new attribute with the name "Value" Assign the value passed by caller and 
							// append it to the Property Element 
							XmlAttribute valueAttribute = xmlDoc.CreateAttribute("Value"); 
							valueAttribute.Value = propertyVal; 
							// Add it to device node. This attribute is required for this device node 
							propertyNode.Attributes.Append(valueAttribute); 
							xmldev.AppendChild(propertyNode); 
						}
					} 
					}
				}
				// The save runs even when no device matched, so the file is rewritten on every
				// successful call. Every device that carries the logical name gets the property,
				// because the loops never stop early.
				SaveXml(xmlFileName); 
			}
			catch(Exception e) 
			{ 
				DisplayError("XmlDocument - Exception while WriteProperty"+ e.Message.ToString() ,MessageBoxButtons.OK, MessageBoxIcon.Hand); 
				return FAILURE;
			}
			return SUCCESS;
		} // WriteProperty()
        /* 
			This API deletes the Device entry to the specific service object, every SO has 
			Device node (Several Device nodes) and each Device node 
			has Name Hardware atributes. The Input paramter used here  is logicalName 
		*/ 
		public string DeleteDevice(string logicalDeviceName) 
		{
			string serviceobjName = string.Empty;
			try 
			{ 
				if (xmlLoaded == false)
				{	
					LoadXml(xmlFileName);
				}
				//Initializes the first element(Root) of the Config File 
				XmlElement rootElement = xmlDoc.DocumentElement; 
				
				int chldNodes = xmlDoc.DocumentElement.ChildNodes.Count; 
                for (int i = 0; i < chldNodes; i++) 
				{ 

					XmlNode serviceObjectNode = rootElement.ChildNodes[i]; 
					int device = serviceObjectNode.ChildNodes.Count;
					for (int j = 0; j < device; j++)
					{
						XmlNode xmldev = serviceObjectNode.ChildNodes[j];
						XmlNodeList confPropertiesList =null;
						confPropertiesList = xmldev.SelectNodes("LogicalName");
						int noofLogicalnames = confPropertiesList.Count;
						for (int k = 0; k < noofLogicalnames;k++)
						{
							string logicalNameValue = confPropertiesList.Item(k).Attributes["Name"].Value.ToString();
							XmlNode  nameAttribute = confPropertiesList.Item(k);

							if (logicalNameValue == logicalDeviceName)
							{
                                // The owning node's Name attribute is captured before any removal,
                                // so it is read while the device is still attached; the method
                                // returns it, and an empty string means no device carried this
                                // logical name.
                                serviceobjName = serviceObjectNode.Attributes["Name"].Value.ToString();
								// A Device node holding several LogicalName children loses only
								// the matching one and keeps its hardware attributes and
								// properties; a Device with a single LogicalName is removed whole,
								// so no Device is ever left without a LogicalName.
								if(noofLogicalnames > 1)
								{
									xmldev.RemoveChild(nameAttribute);
								}
								else
								{
									serviceObjectNode.RemoveChild(xmldev);
								}
								
								SaveXml(xmlFileName);
								return serviceobjName;
							}
						}
					} 
				}
			}
			catch(Exception e) 
			{ 
				DisplayError("XmlDocument - Exception while ReadProperty"+ e.Message.ToString() ,MessageBoxButtons.OK, MessageBoxIcon.Hand); 
				// Null signals an exception, while an empty string means no device with this name
				// was found.
				return null;
			}

			return serviceobjName;
		} // DeleteDevice()

		/*
			The forms of the APIs above that the device manager calls: each one calls the API it
			stands for.
		*/ 
		// The property's value, or an empty string when the device has no such property
		public string ReadProperty(string logicalDeviceName, string propertyName) 
		{
			string propertyVal = string.Empty;
			ReadProperty(logicalDeviceName, propertyName, ref propertyVal);
			return propertyVal;
		}

		public int GetPrinterNames(string[] printerTypeNames) 
		{
			return GetPrinterNames(ref printerTypeNames);
		}

		// The logical names, model names and service object names that GetDeviceDetails fills in 
		public string[] GetLogicalName(string[] logicalNames) 
		{
			string[] modelNames = new string[logicalNames.Length];
			string[] devTypes = new string[logicalNames.Length];
			GetDeviceDetails(ref logicalNames, ref modelNames, ref devTypes);
			return logicalNames;
		}

		public string[] GetModelName(string[] modelNames) 
		{
			string[] logicalNames = new string[modelNames.Length];
			string[] devTypes = new string[modelNames.Length];
			GetDeviceDetails(ref logicalNames, ref modelNames, ref devTypes);
			return modelNames;
		}

		public string[] GetDeviceTypes(string[] devTypes) 
		{
			string[] logicalNames = new string[devTypes.Length];
			string[] modelNames = new string[devTypes.Length];
			GetDeviceDetails(ref logicalNames, ref modelNames, ref devTypes);
			return devTypes;
		}

		public string GetHardwarePath(string deviceName) 
		{
			string hardwarePath = string.Empty;
			string hardwareID = string.Empty;
			GetHardwareDetails(deviceName, ref hardwarePath, ref hardwareID);
			return hardwarePath;
		}

		public string GetHardwareID(string deviceName) 
		{
			string hardwarePath = string.Empty;
			string hardwareID = string.Empty;
			GetHardwareDetails(deviceName, ref hardwarePath, ref hardwareID);
			return hardwareID;
		}

		/*
			This API adds one more logical name to the Device with the given hardware path (a USB
			printer that several logical names share) and keeps its model under the property
			<logicalName>_ModelName, then saves the file 
		*/ 
		public int AddMultiLogicalName(string modelName, string deviceLogicalName, string hardwarePath) 
		{
			try 
			{ 
				if (xmlLoaded == false)
				{	
					LoadXml(xmlFileName);
				}
				foreach (XmlNode xmldev in xmlDoc.SelectNodes("/PointOfServiceConfig/ServiceObject/Device"))
				{
					if (xmldev.Attributes["HardwarePath"] != null && xmldev.Attributes["HardwarePath"].Value == hardwarePath)
					{
						XmlElement logicalName = xmlDoc.CreateElement("LogicalName");
						logicalName.SetAttribute("Name", deviceLogicalName);
						xmldev.InsertAfter(logicalName, xmldev.SelectNodes("LogicalName")[xmldev.SelectNodes("LogicalName").Count - 1]);
						SaveXml(xmlFileName);
						return WriteProperty(deviceLogicalName, deviceLogicalName + "_ModelName", modelName);
					}
				}
			} 
			catch(Exception e) 
			{ 
				DisplayError("XmlDocument - Exception while AddMultiLogicalName"+ e.Message.ToString() ,MessageBoxButtons.OK, MessageBoxIcon.Hand); 
			}
			return FAILURE;
		} 

		/*
			This API displays the error message box with the specified set of options and the icon 
		*/ 
		public void DisplayError(string myError, MessageBoxButtons buttons, MessageBoxIcon icon) 
		{ 
			MessageBox.Show(myError,"Contoso POS Printer 1.0",buttons,icon);
		} // DisplayError
	} // Zposdeviceconfig
} // CustomInstaller
