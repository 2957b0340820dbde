using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace DeviceManager
{
	/// <summary>
	/// ReadRALREVEXPrinters class to read RALREVEXPritners.xml content
	/// </summary>
	public class ReadRALREVEXPrinters
	{
		#region private members
		/// <summary>
		/// Set only after a successful load. Every reader falls back to this name when nothing is
		/// loaded.
		/// </summary>
		public string xmlFileName;
		private XmlDocument xmlDoc;
		public bool printerXmlLoaded;
		#endregion       
        
		#region Constructors
		public ReadRALREVEXPrinters()
		{
			printerXmlLoaded = false;
			xmlFileName = string.Empty;
		}
		#endregion
		#region public methods
		/// <summary>
		/// LoadXml method is to load the xml file 
		/// </summary>
		/// <param name="xmlName">xml file name</param>
		/// <returns></returns>
		public int LoadXml(string xmlName)
		{
			string fileName = string.Empty;
            
			try
			{
				if (xmlDoc == null)
				{
					xmlDoc = new XmlDocument();
					// DTDs and external entities referenced by the file are not fetched.
					xmlDoc.XmlResolver = null;
				}

				// Taken before loading so that the error text can name the file.
				fileName = Path.GetFileName(xmlName);

				xmlDoc.Load(xmlName);
                
				xmlFileName = xmlName;
			}

			catch (Exception e)
			{
				// Any other failure, malformed XML included, gets the invalid-path message.
				if(e is FileNotFoundException)
				{
					DisplayError("Error in loading xml file "+fileName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Hand);
				}
				else
				{
					DisplayError("Path given for " +fileName+" is invalid",
						MessageBoxButtons.OK,
						MessageBoxIcon.Hand);
				}
				// On failure printerXmlLoaded stays false and xmlFileName keeps its earlier value.
				return -1;
			}

			printerXmlLoaded = true;
			return 0;          
		}
		/// <summary>
		/// ReadProperty method is used to get property of the printer xml file
		/// </summary>
		/// <param name="modelname">printer model</param>
		/// <param name="propertyName">property name</param>
		/// <returns></returns>
		public string ReadProperty(string modelname,string propertyName)
		{
			string retValue = string.Empty;
			try
			{
				if (!printerXmlLoaded)
				{
					// When the load fails, after its error box, nothing is read.
					if (LoadXml(xmlFileName) < 0) return retValue;				
				}

				XmlElement root = xmlDoc.DocumentElement;				
				int printerCnt = root.ChildNodes.Count;

				for (int i=0; i < printerCnt; i++)
				{
					// Every child of the root is treated as a printer with a Name attribute, so a
					// comment node there makes this throw.
					XmlNode printer = root.ChildNodes[i];
					string printerName = printer.Attributes["Name"].Value.ToString();                    
					if(printerName == modelname)
					{
						string prop = propertyName;
						// The name goes inside a single-quoted XPath literal and must not contain
						// a single quote. A missing property gives an empty result.
						XmlNode propertyNode =	printer.SelectSingleNode("Property[@Name='"+prop+"']");                        
						if(propertyNode == null)
						{
							return retValue;
						}
						string propValue = propertyNode.Attributes["Name"].Value.ToString();

						if(propValue == propertyName)
						{
							retValue = propertyNode.Attributes["Value"].Value.ToString();
							return retValue;
						}
					}
				}                 
			}
			catch (Exception e)
			{
				throw e;
			}       
			return retValue;            
		}
		/// <summary>
		/// GetNumberofPrinters method is to get the no of printers available in the xml file
		/// </summary>
		/// <returns> no of printers</returns>
		public int GetNumberofPrinters()
		{
			int printerCount =0;
			try
			{
				if (!printerXmlLoaded)
				{
					if (LoadXml(xmlFileName) < 0) return printerCount;				
				}             
				// This counts every child node of the root, not only Printer elements.
				printerCount = xmlDoc.DocumentElement.ChildNodes.Count;                
			}

			catch (Exception e)
			{
				throw e;
			}

			return printerCount;           
		}
		/// <summary>
		/// GetServiceObjectName method is to find the service object name of the printer
		/// </summary>
		/// <param name="modelName">printer model</param>		
		/// <returns>service object name</returns>
		public string GetServiceObjectName(string modelName)
		{
			string serviceObjectName = string.Empty;
			try
			{
				if (!printerXmlLoaded)
				{
					if (LoadXml(xmlFileName) < 0) return serviceObjectName;				
				}  
				int noOfPrinters = xmlDoc.DocumentElement.ChildNodes.Count;
			
				XmlElement root = xmlDoc.DocumentElement;
                
				string prop = modelName;
				// For example, Lang "ZPL" gives "ZPLSO". When no printer matches, the result is
				// empty.
				XmlNode printerNode = root.SelectSingleNode("//RALREVEXPrinters//Printer[@Name='"+prop+"']");                  
				if(printerNode != null)
				{
					string propValue = printerNode.Attributes["Lang"].Value.ToString();
					serviceObjectName = propValue+"SO";						
				}                
			}
            
			catch (Exception e)
			{
				throw e;
			}
            
			return serviceObjectName;
		}
		/// <summary>
		/// DisplayError  method to display  error message
		/// </summary>
		/// <param name="myError">error message</param>
		/// <param name="buttons">message buttons </param>
		/// <param name="icon">icon</param>
		public void DisplayError(string myError, MessageBoxButtons buttons, MessageBoxIcon icon)
		{                        
			MessageBox.Show(myError,
				Constants.Message.Title,
				buttons,
				icon);            
		}
		/// <summary>
		/// GetDeviceNamesForPrinters method is to get the device names of the printers based on language
		/// </summary>
		/// <param name="language">Zpl or Cpcl</param>
		/// <returns>deviceNames string array </returns>
		public string[] GetDeviceNamesForPrinters(string language)
		{			
			// There are only 100 slots, so a larger catalogue throws. Slots keep catalogue
			// positions, and non-matching ones stay null.
			string[] deviceNames = new string[100];

			try
			{
				if (!printerXmlLoaded)
				{
					if (LoadXml(xmlFileName) < 0) return deviceNames;				
				}

				XmlElement root;                
				int printerCnt = xmlDoc.DocumentElement.ChildNodes.Count;
				root = xmlDoc.DocumentElement;              
				for (int i=0; i < printerCnt; i++)
				{
					XmlNode printer = root.ChildNodes[i];
					int attrCnt = printer.Attributes.Count;
					// Attributes are read by position, the first as the name and the second as the
					// language, so their order in the file matters.
					string devName = printer.Attributes.Item(0).Value.ToString();
					string lang = printer.Attributes.Item(1).Value.ToString();					
					// The comparison ignores case, so "zpl" and "ZPL" both match.
					if(language.ToUpper() == lang.ToUpper())
					{
						deviceNames[i] = devName;
					}
				}
				return deviceNames;
			}            
			catch (Exception e)
			{
				throw e;
			}
		}
        
		/// <summary>
		/// GetDeviceNames method is to get the device names of the printers
		/// </summary>
		/// <param name="deviceNames">empty device name</param>
		/// <returns>device names of the printers</returns>
		public string[] GetDeviceNames(string[] deviceNames)
		{			
			try
			{
				if (!printerXmlLoaded)
				{
					if (LoadXml(xmlFileName) < 0) return deviceNames;				
				}

				XmlElement root;                
				int printerCnt = xmlDoc.DocumentElement.ChildNodes.Count;
				root = xmlDoc.DocumentElement;              
				for (int i=0; i < printerCnt; i++)
				{
					XmlNode printer = root.ChildNodes[i];
					int attrCnt = printer.Attributes.Count;
					string devName = printer.Attributes.Item(0).Value.ToString();
					string lang = printer.Attributes.Item(1).Value.ToString();						
					// The caller's array must have at least as many slots as the root has
					// children.
					deviceNames[i] = devName;					
				}
				return deviceNames;
			}             
			catch (Exception e)
			{
				throw e;
			}
		}
		/// <summary>
		/// deviceTypes method is to get the device type
		/// </summary>
		/// <param name="deviceNames">device names string array</param>
		/// <param name="devTypes">empty device type array</param>
		/// <returns>device type based on the device name</returns>
		public string[] GetDeviceType(string[] deviceNames,string[] devTypes)
		{			
			try
			{
				if (!printerXmlLoaded)
				{
					if (LoadXml(xmlFileName) < 0) return devTypes;				
				}

				XmlElement root;                
				int printerCnt = xmlDoc.DocumentElement.ChildNodes.Count;
				root = xmlDoc.DocumentElement;              
				for (int i=0; i < printerCnt; i++)
				{
					XmlNode printer = root.ChildNodes[i];
					int attrCnt = printer.Attributes.Count;
					string devName = printer.Attributes.Item(0).Value.ToString();
					string lang = printer.Attributes.Item(1).Value.ToString();											
					// Both caller-sized arrays are filled in place at matching indexes.
					deviceNames[i] = devName;
					devTypes[i] = lang;					
				}
			}
			catch (Exception e)
			{
				throw e;
			}
            
			return devTypes;
		}
		/// <summary>
		/// GetPrinterLanguage method is to get the Zpl/Cpcl type of the printer
		/// </summary>
		/// <param name="printerModel">printer model</param>
		/// <returns>print language</returns>
		public string GetPrinterLanguage(string printerModel)
		{
			string printerLanguage = string.Empty;
			try
			{
				if (!printerXmlLoaded)
				{
					if (LoadXml(xmlFileName) < 0) return printerLanguage;				
				}

				XmlElement root;                
				int printerCnt = xmlDoc.DocumentElement.ChildNodes.Count;
				root = xmlDoc.DocumentElement;              
				for (int i=0; i < printerCnt; i++)
				{
					XmlNode printer = root.ChildNodes[i];
					int attrCnt = printer.Attributes.Count;
					// The first printer whose first attribute matches wins. Without a match the
					// result is empty.
					string modelname = printer.Attributes.Item(0).Value.ToString();
					if(modelname== printerModel)
					{
						printerLanguage = printer.Attributes.Item(1).Value.ToString();
						return printerLanguage;
					}
				}               
			}            
			catch (Exception e)
			{
				throw e;
			}            
			return printerLanguage;
		}        
		#endregion
	}
}
