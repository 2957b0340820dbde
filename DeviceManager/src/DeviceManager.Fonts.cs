/*
 * Edits the font list kept in Font.xml for two printer models, using a tree view and a form of
 * text fields. Selecting a tree entry fills the form from the data set GetFontXML returns. The
 * context menu puts the form into add or edit mode by setting btnSave's caption to "Save" or
 * "Update", and DoFontSave branches on that caption. Saving reloads the XML from the folder named
 * in a LocalMachine registry key, removes the element whose key matches the selected tree text,
 * appends a newly built element named after the chosen model, writes the file and rebuilds the
 * tree. An entry's key is its uppercased face alone for constZPLPrinter and "FACE,SIZE" for the
 * other model, and loading, replacing and deleting all use that same rule.
 */
#region Using Directives

using System;
using System.Data;
using System.Xml;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using System.IO;
using Microsoft.Win32;
using CheckedComboBox;

#endregion

namespace DeviceManager
{
	/// <summary>
	/// Summary description for DeviceManager.
	/// </summary>
	public partial class DeviceManager : System.Windows.Forms.Form
	{

		#region New And Update Functions

		/// <summary>
		/// Writes the form to Font.xml. "Update" replaces the selected entry and keeps its index
		/// from txtFontIndex. "Save" adds an entry whose index comes from the per-model counter.
		/// Both branches ask for confirmation, and on No they return with the file left unwritten
		/// after the confirmation.
		/// </summary>
		private  void  DoFontSave()
		{
			try 
			{
				string rightToLeft = "NO"; 
				// Must run before the Save branch reads cpclFontCount or zplFontCount, because it
				// sets the counter for the current model to one past that model's highest stored
				// index.
				SetMaxIndexCount();

				if (this.btnSave.Text == "Update")
				{

					string node=string.Empty;
					// When no tree node is selected, SelectedNode is null and the catch falls back
					// to the model combo's text as the key. That text normally matches no font
					// entry, so nothing is removed.
					try
					{
						node=this.tvwFontInfo.SelectedNode.Text.ToUpper();
					}
					catch
					{
						node=this.cmbPrinterModel.SelectedItem.ToString();

					}

					// The default value of this key is taken as the folder that holds Font.xml. If
					// the key is absent, OpenSubKey returns null and the next line throws.
					RegistryKey OpenKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\POSfor.NET\ControlAssemblies");  
					string str = OpenKey.GetValue("").ToString();
					string filename="";
					
					filename=System.IO.Path.Combine(str,@"Font.xml");

					// Reloads the file so that the removal and append below apply to its current
					// contents and not to an older copy.
					LoadFontXml(filename);

					DialogResult result = MessageBox.Show("Are you sure you want to update Font TypeFace '"+node+"' ?","Contoso OPOS Device Manager "+ version,MessageBoxButtons.YesNo,MessageBoxIcon.Question);
					if (result == DialogResult.Yes)
					{
						XmlElement root; 
						
						// The child count is read once. Ending the loop right after a removal
						// keeps it from indexing past the end of the shrunken collection.
						int rows=this.xmlFontDoc.DocumentElement.ChildNodes.Count;
						root=xmlFontDoc.DocumentElement;

						for (int i=0;i< rows ;i++)
						{
							XmlNode node1=this.xmlFontDoc.DocumentElement.ChildNodes[i];				
                            
							// Element children are positional. Index 1 is Font_Face. For the
							// non-ZPL model, index 2 is Font_Size; for ZPL it is
							// CharacterSetNumber, which is why the ZPL key uses the face alone.
							// Example:
							// <Font_Index>3</Font_Index><Font_Face>Arial</Font_Face><Font_Size>12</Font_Size>
							// gives the key "ARIAL,12".
							XmlNode fontnode= node1.ChildNodes[1];
							XmlNode sizenode= node1.ChildNodes[2];

							string fontname=fontnode.InnerText.ToUpper();
							string fontsize=sizenode.InnerText.ToUpper();
							string temp=fontname+","+fontsize;
							if(node1.LocalName==constZPLPrinter)
							{
								temp=fontname;
							}

							// Only the first element whose key equals the selected text is
							// removed, because setting i to rows ends the loop.
							if(node==temp)
							{
								root.RemoveChild(node1);
								i=rows;
							}					
							int iStatus = SaveXml(filename);
						}

						// The element is named after the model text, so node1.LocalName in the
						// loops above tells later runs which key format applies.
						this.xmlElement = this.xmlFontDoc.CreateElement("",cmbPrinterModel.Text.Trim(),"");   
						StringBuilder temps= new StringBuilder();
						temps.Append("<Font_Index>"+this.txtFontIndex.Text.Trim()+"</Font_Index>");				
						temps.Append("<Font_Face>"+this.txtFontName.Text.Trim()+"</Font_Face>");	
						// ZPL entries store CharacterSetNumber in third position and copy the font
						// height into Font_Size, since the size box is disabled for that model.
						if (this.cmbPrinterModel.SelectedItem.ToString()== constZPLPrinter)
						{
							temps.Append("<CharacterSetNumber>"+this.chkCmbCharacterSet.Text.Trim()+"</CharacterSetNumber>");	
							temps.Append("<Font_Size>"+this.txtFontHeight.Text.Trim()+"</Font_Size>");	
						}
						else
						{
							temps.Append("<Font_Size>"+this.txtFontSize.Text.Trim()+"</Font_Size>");	
						}
						temps.Append("<Font_Height>"+this.txtFontHeight.Text.Trim()+"</Font_Height>");	
						temps.Append("<Font_Width>"+this.txtFontWidth.Text.Trim()+"</Font_Width>");	
						temps.Append("<Line_Height>"+this.txtLineHeight.Text.Trim()+"</Line_Height>");	
						temps.Append("<Char_Gap_Width>"+this.txtInterGap.Text.Trim()+"</Char_Gap_Width>");	
						temps.Append("<Total_Char_Width>"+this.txtCharWidth.Text.Trim()+"</Total_Char_Width>");				
						// Index 0 of cmbRightToLeft means "NO". Any other selection is written as
						// "YES".
						if (cmbRightToLeft.SelectedIndex != 0)
						{
							rightToLeft = "YES"; 
						}
						temps.Append("<RightToLeft>"+rightToLeft+"</RightToLeft>");	
						// InnerXml parses the built string, so field text containing '<' or '&' is
						// read as markup and can make this assignment throw.
						this.xmlElement.InnerXml = temps.ToString();
						root.AppendChild(this.xmlElement);

						SaveXml(filename);	
						// The tree is rebuilt from the saved data so the replaced entry shows
						// under its new key.
						LoadFontTree();
                        tvwFontInfo.Focus();
						lblErrorMsg.Text= "Font Information '"+node+"' Updated";
						
					}

					if (result == DialogResult.No)
					{
						tvwFontInfo.Focus();
						return;
					}

				}

				// Add path. It runs the same reload-and-remove pass as Update, then builds a new
				// element with the next free index for the model.
				if (this.btnSave.Text == "Save")
				{
				    string node=string.Empty;
					try
					{
						node=this.tvwFontInfo.SelectedNode.Text.ToUpper();
					}
					catch
					{
						node=this.cmbPrinterModel.SelectedItem.ToString();

					}
					RegistryKey OpenKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\POSfor.NET\ControlAssemblies");  
					string str = OpenKey.GetValue("").ToString();
					string filename="";
					
					filename=System.IO.Path.Combine(str,@"Font.xml");

					LoadFontXml(filename);


					XmlElement root; 
					
					int rows=this.xmlFontDoc.DocumentElement.ChildNodes.Count;
					root=xmlFontDoc.DocumentElement;

					for (int i=0;i< rows ;i++)
					{
						XmlNode node1=this.xmlFontDoc.DocumentElement.ChildNodes[i];				
                            
						XmlNode fontnode= node1.ChildNodes[1];
						XmlNode sizenode= node1.ChildNodes[2];

						string fontname=fontnode.InnerText.ToUpper();
						string fontsize=sizenode.InnerText.ToUpper();
						string temp=fontname+","+fontsize;
						if(node1.LocalName==constZPLPrinter)
						{
							temp=fontname;
						}
					

						if(node==temp)
						{
							root.RemoveChild(node1);
							i=rows;
						}					
						int iStatus = SaveXml(filename);
					}

					// The new element is built and appended in memory before the user confirms.
					// The file is written only if the answer is Yes.
					this.xmlElement = this.xmlFontDoc.CreateElement("",cmbPrinterModel.Text.Trim(),"");   
					StringBuilder temps= new StringBuilder();
					int index=0;
					// The index counter is chosen from the model combo, the same model
					// SetMaxIndexCount computed. Any model other than CPCL uses the ZPL counter.
					if (this.cmbPrinterModel.Text == constCPCLPrinter)
					{
						index=cpclFontCount;
					}
					else
					{
						index=zplFontCount;
					}
					// Example: if SetMaxIndexCount found indexes 0, 2 and 5 for the model, the
					// counter is 6 and the entry is written with Font_Index 6.
					temps.Append("<Font_Index>"+index.ToString()+"</Font_Index>");				
					temps.Append("<Font_Face>"+this.txtFontName.Text.Trim()+"</Font_Face>");	
					if (this.cmbPrinterModel.SelectedItem.ToString()== constZPLPrinter)
					{
						temps.Append("<CharacterSetNumber>"+this.chkCmbCharacterSet.Text.Trim()+"</CharacterSetNumber>");	
						temps.Append("<Font_Size>"+this.txtFontHeight.Text.Trim()+"</Font_Size>");	
					}
					else
					{
						temps.Append("<Font_Size>"+this.txtFontSize.Text.Trim()+"</Font_Size>");	
					}
					temps.Append("<Font_Height>"+this.txtFontHeight.Text.Trim()+"</Font_Height>");	
					temps.Append("<Font_Width>"+this.txtFontWidth.Text.Trim()+"</Font_Width>");	
					temps.Append("<Line_Height>"+this.txtLineHeight.Text.Trim()+"</Line_Height>");	
					temps.Append("<Char_Gap_Width>"+this.txtInterGap.Text.Trim()+"</Char_Gap_Width>");	
					temps.Append("<Total_Char_Width>"+this.txtCharWidth.Text.Trim()+"</Total_Char_Width>");
					
					if (cmbRightToLeft.SelectedIndex != 0)
					{
						rightToLeft = "YES"; 
					}
					temps.Append("<RightToLeft>"+rightToLeft+"</RightToLeft>");	

					this.xmlElement.InnerXml = temps.ToString();
					root.AppendChild(this.xmlElement);

					// The confirmation text follows the key rule: "Face,Size" for the non-ZPL
					// model, face only for ZPL.
					string temp1=this.txtFontName.Text.Trim()+","+this.txtFontSize.Text.Trim();
					if (this.cmbPrinterModel.SelectedItem.ToString()== constZPLPrinter)
					{
						temp1=this.txtFontName.Text.Trim();
					}					


					DialogResult result = MessageBox.Show("Are you sure you want to add Font TypeFace '"+temp1+"' ?","Contoso OPOS Device Manager "+ version,MessageBoxButtons.YesNo,MessageBoxIcon.Question);
					if (result == DialogResult.Yes)
					{
						int iStatus = SaveXml(filename);	
						LoadFontTree();
                        tvwFontInfo.Focus();
						lblErrorMsg.Text= "Font Information '"+temp1+"' Added";
					}

					if (result == DialogResult.No)
					{
						tvwFontInfo.Focus();
						return;
					}
				}
			}
			catch( Exception ex )
			{
				throw;
			}
		}
		#endregion

		#region Event Functions

		/// <summary>
		/// Each tree selection reloads the form from the stored data for the chosen node.
		/// </summary>
		private void tvwFontInfo_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			try
			{
				LoadFontInfo();
			}
			catch( Exception ex )
			{
				throw;
			}

		}

		/// <summary>
		/// Fills the form for the selected tree node. It uses the parent node's text as the model,
		/// picks the data table of that name, and copies the row whose key matches the node text.
		/// The header node and model nodes clear and disable the form instead. It finishes in
		/// "Update" mode with the model combo locked.
		/// </summary>
		private void LoadFontInfo()
		{
			DataSet dsLocal=new DataSet();

			try
			{
				string header="Font Type Face";
				string TagName=string.Empty;
				TagName=this.tvwFontInfo.SelectedNode.Text.ToUpper();
 
				// The header node carries no font data, so the form is cleared and disabled.
				if (this.tvwFontInfo.SelectedNode.Text.ToUpper() == header.ToUpper().Trim())
				{
					lblErrorMsg.Text=string.Empty;
					ClearFontDetails();
					return;
				}
				// A node without a parent has no model to look up, so the form is left as it is.
				if (this.tvwFontInfo.SelectedNode.Parent == null)
				{
					return;
				}
				TreeNode parent=this.tvwFontInfo.SelectedNode.Parent;

				string node=parent.Text.ToUpper();
				
				dsLocal=GetFontXML();

				DataTable dtNode=new DataTable();
				int iCount=dsLocal.Tables.Count;
				DataTable[] dtAll=new DataTable[iCount];

				// Combo index 0 goes with constCPCLPrinter and index 1 with the other model. Only
				// a node whose text is exactly constCPCLPrinter takes this branch. Font entries
				// fall to the else branch, and the matched row below sets the combo text again.
				// Changing SelectedIndex also raises cmbPrinterModel_SelectedIndexChanged.
				if (this.tvwFontInfo.SelectedNode.Text.ToString()== constCPCLPrinter)
				{
					this.dmErrorProvider.SetError(txtFontName,string.Empty);
					this.dmErrorProvider.SetError(txtFontHeight,string.Empty);
					this.dmErrorProvider.SetError(txtFontWidth,string.Empty);
					this.dmErrorProvider.SetError(txtFontSize,string.Empty);
					this.dmErrorProvider.SetError(txtLineHeight,string.Empty);
					this.dmErrorProvider.SetError(txtCharWidth,string.Empty);
					this.dmErrorProvider.SetError(txtInterGap,string.Empty);
					lblErrorMsg.Text= string.Empty;					
					this.cmbPrinterModel.SelectedIndex=0;
					chkCmbCharacterSet.Enabled=false;
				}
				else
				{
					this.dmErrorProvider.SetError(txtFontName,string.Empty);
					this.dmErrorProvider.SetError(chkCmbCharacterSet,string.Empty);
					this.dmErrorProvider.SetError(txtFontHeight,string.Empty);
					this.dmErrorProvider.SetError(txtFontWidth,string.Empty);
					this.dmErrorProvider.SetError(txtFontSize,string.Empty);
					this.dmErrorProvider.SetError(txtLineHeight,string.Empty);
					this.dmErrorProvider.SetError(txtCharWidth,string.Empty);
					this.dmErrorProvider.SetError(txtInterGap,string.Empty);
					lblErrorMsg.Text=string.Empty;					
					this.cmbPrinterModel.SelectedIndex=1;
					chkCmbCharacterSet.Enabled=true;
				}

				for (int i = 0; i < iCount; i++)
				{ 
					dtAll[i]=dsLocal.Tables[i];

					// A table named exactly like the selected text means a model node, not a font
					// entry, is selected, so the form is cleared and the method returns.
					if (dtAll[i].TableName == TagName)
					{
						ClearFontDetails();
						return;
					}
	
					if (dtAll[i].TableName.ToString().ToUpper()==node)
						dtNode=dtAll[i];	
				}
              
				EnableFontDetails();
				this.cmbPrinterModel.Enabled=false;
				this.btnSave.Text="Update";
				
				// Each row's key is built by the same rule DoFontSave uses. If no row matches, the
				// fields keep their previous values but the form still switches to Update mode.
				for (int i = 0; i < dtNode.Rows.Count; i++)
				{ 
				
					DataRow dr = dtNode.Rows[i];

					string temp=dr["Font_Face"].ToString().ToUpper();
					if (node==constCPCLPrinter )
					{
						temp=dr["Font_Face"].ToString().ToUpper()+","+dr["Font_Size"].ToString().ToUpper();
					}

					if (temp == TagName)
					{
						cmbPrinterModel.Text=node;
						this.txtFontName.Text=dr["Font_Face"].ToString();
						if (node.ToUpper() == constZPLPrinter)
						{
							string codepage=dr["CharacterSetNumber"].ToString();
							// The stored list is comma separated, matching the combo's
							// ValueSeparator. Example: "0,13" checks the items whose Name is "0"
							// or "13" and unchecks all others.
							string[] codepagenumber=codepage.Split(',');

							int test=codepagenumber.Length;
							for(int j=this.chkCmbCharacterSet.Items.Count,l=0;l<j;l++)
							{
								this.chkCmbCharacterSet.SetItemChecked(l,false);

								for(int k=0;k<test;k++)
								{
									string hm=codepagenumber[k].ToString();
									CheckComboBoxItem.CCBoxItem itrm=(CheckComboBoxItem.CCBoxItem)chkCmbCharacterSet.Items[l];
									if (hm == itrm.Name.ToString())
									{
										this.chkCmbCharacterSet.SetItemChecked(l,true);
									}
								}
							}
							this.chkCmbCharacterSet.Text=dr["CharacterSetNumber"].ToString();
						}

						this.txtFontIndex.Text=dr["Font_Index"].ToString();
						this.txtFontHeight.Text=dr["Font_Height"].ToString();
						this.txtFontWidth.Text=dr["Font_Width"].ToString();
						this.txtFontSize.Text=dr["Font_Size"].ToString();
						this.txtLineHeight.Text=dr["Line_Height"].ToString();
						this.txtInterGap.Text=dr["Char_Gap_Width"].ToString();						
						this.txtCharWidth.Text=dr["Total_Char_Width"].ToString();

						txtFontSize.Enabled=true;
						chkCmbCharacterSet.Enabled=false;

						if (node==constZPLPrinter)
						{
							string rightToLeft = "NO"; 
							// A row that has a RightToLeft value comes from a table of ten
							// columns: the nine value fields plus RightToLeft. Rows without it
							// leave cmbRightToLeft unchanged.
							if( dtNode.Columns.Count == 10 )
							{
								rightToLeft = dr["RightToLeft"].ToString();  
								this.cmbRightToLeft.SelectedIndex = 0;
								if (rightToLeft.ToUpper() == "YES")
								{
									this.cmbRightToLeft.SelectedIndex = 1;
								}
							}
							this.cmbPrinterModel.SelectedIndex=1;
							// For ZPL, Font_Size only mirrors the height, so the size box is
							// emptied and disabled and the character set list is enabled instead.
							this.txtFontSize.Text=string.Empty;

							txtFontSize.Enabled=false;
							chkCmbCharacterSet.Enabled=true;
						}
					}
				}

				// Keeps the index as loaded, trimmed, in fontIndexModifiable.
				fontIndexModifiable = this.txtFontIndex.Text.ToString().Trim();

				this.txtFontName.Focus();
			}
			finally
			{
				if(dsLocal != null)
					dsLocal.Dispose();
			}


		}

		/// <summary>
		/// Sets zplFontCount or cpclFontCount to one more than the highest Font_Index stored for
		/// the model named in the combo. Example: indexes 0, 2, 5 give 6; a table with no rows
		/// gives 1. If no table name matches the combo text, both counters keep their old values.
		/// </summary>
		private void SetMaxIndexCount()
		{
			DataSet dsLocal=new DataSet();
			try
			{
				string printer=this.cmbPrinterModel.Text;
				dsLocal=GetFontXML();

				DataTable dtNode=new DataTable();
				int iCount=dsLocal.Tables.Count;
				DataTable[] dtAll=new DataTable[iCount];

				for (int i = 0; i < iCount; i++)
				{ 
					dtAll[i]=dsLocal.Tables[i];	
	
					if (dtAll[i].TableName.ToString().ToUpper()==printer)
					{
						dtNode=dtAll[i];

						int rows = dtNode.Rows.Count;		
						int iMaxCount = 0;
						for (int j=0;j<rows;j++)
						{
							DataRow dr = dtNode.Rows[j];
							// The first column is read as the index. A non-numeric or empty value
							// makes Convert.ToInt32 throw, which aborts the save that called this
							// method.
							int indexNumber = System.Convert.ToInt32(dr[0].ToString());
							if (indexNumber >iMaxCount)
							{
								iMaxCount=indexNumber;
							}
						}

						// Only the counter of the model that matched is changed. A table named
						// after neither constant has its maximum computed and then discarded.
						if (dtAll[i].TableName.ToString().ToUpper() == constZPLPrinter)
						{
							zplFontCount=iMaxCount+1;
						}
						else if (dtAll[i].TableName.ToString().ToUpper() == constCPCLPrinter)
						{
							cpclFontCount=iMaxCount+1;
						}

						
					}
				}
			}
			finally
			{
				if(dsLocal != null)
					dsLocal.Dispose();
			}
			

		}

		/// <summary>
		/// Empties every field, clears the error marks, resets RightToLeft to "NO" and then
		/// disables the form. It is used when the header or a model node is selected and after a
		/// delete.
		/// </summary>
		private void ClearFontDetails()
		{
			try
			{
				this.dmErrorProvider.SetError(txtFontName,string.Empty);
				this.dmErrorProvider.SetError(chkCmbCharacterSet,string.Empty);
				this.dmErrorProvider.SetError(txtFontHeight,string.Empty);
				this.dmErrorProvider.SetError(txtFontWidth,string.Empty);
				this.dmErrorProvider.SetError(txtFontSize,string.Empty);
				this.dmErrorProvider.SetError(txtLineHeight,string.Empty);
				this.dmErrorProvider.SetError(txtCharWidth,string.Empty);
				this.dmErrorProvider.SetError(txtInterGap,string.Empty);
				lblErrorMsg.Text=string.Empty;
				txtFontName.Text=string.Empty;
				txtFontHeight.Text=string.Empty;
				txtFontWidth.Text=string.Empty;
				txtFontSize.Text=string.Empty;
				txtLineHeight.Text=string.Empty;
				txtCharWidth.Text=string.Empty;
				txtInterGap.Text=string.Empty;
				chkCmbCharacterSet.Text=string.Empty;
				cmbRightToLeft.SelectedIndex = 0;
				
				DisableFontDetails();
				
			}
			catch( Exception ex )
			{
				throw;
			}
		}

		/// <summary>
		/// Resets the form for a new entry without disabling it. It rebuilds the character set list
		/// from charSet so that no item is checked. RightToLeft is left as it is.
		/// </summary>
		private void ClearFontInformation()
		{
			try
			{

				this.dmErrorProvider.SetError(txtFontName,string.Empty);
				this.dmErrorProvider.SetError(chkCmbCharacterSet,string.Empty);
				this.dmErrorProvider.SetError(txtFontHeight,string.Empty);
				this.dmErrorProvider.SetError(txtFontWidth,string.Empty);
				this.dmErrorProvider.SetError(txtFontSize,string.Empty);
				this.dmErrorProvider.SetError(txtLineHeight,string.Empty);
				this.dmErrorProvider.SetError(txtCharWidth,string.Empty);
				this.dmErrorProvider.SetError(txtInterGap,string.Empty);
				lblErrorMsg.Text=string.Empty;
				txtFontName.Text=string.Empty;
				txtFontHeight.Text=string.Empty;
				txtFontWidth.Text=string.Empty;
				txtFontSize.Text=string.Empty;
				txtLineHeight.Text=string.Empty;
				txtCharWidth.Text=string.Empty;
				txtInterGap.Text=string.Empty;

				chkCmbCharacterSet.Text=string.Empty;
				chkCmbCharacterSet.Items.Clear();
				for (int i = 0; i < charSet.Length; i++)
				{ 
					// Each item is built from charSet[i] with i as its second argument, so item
					// order follows the charSet array.
					CheckComboBoxItem.CCBoxItem itm=new CheckComboBoxItem.CCBoxItem(charSet[i],i);
				    chkCmbCharacterSet.Items.Add(itm);
				}
				chkCmbCharacterSet.MaxDropDownItems=5;
				chkCmbCharacterSet.DisplayMember="Name";
				// The comma separator is what gets written into CharacterSetNumber and split again
				// in LoadFontInfo.
				chkCmbCharacterSet.ValueSeparator=",";
			}
			catch( Exception ex )
			{
				throw;
			}
		}

		/// <summary>
		/// Locks the model combo, all value fields, the character set list and both buttons.
		/// </summary>
		private void DisableFontDetails()
		{
			try
			{
				cmbPrinterModel.Enabled=false;
				txtFontName.Enabled=false;
				chkCmbCharacterSet.Enabled=false;
				txtFontHeight.Enabled=false;
				txtFontWidth.Enabled=false;
				txtFontSize.Enabled=false;
				txtLineHeight.Enabled=false;
				txtCharWidth.Enabled=false;
				txtInterGap.Enabled=false;
				this.btnSave.Enabled=false;
				this.btnReset.Enabled=false;
			}
			catch( Exception ex )
			{
				throw;
			}
		}
		/// <summary>
		/// Unlocks the value fields, buttons and model combo. The character set list and
		/// RightToLeft combo are not touched here, so callers set the character set list
		/// themselves.
		/// </summary>
		private void EnableFontDetails()
		{
			try
			{
				txtFontName.Enabled=true;
				txtFontHeight.Enabled=true;
				txtFontWidth.Enabled=true;
				txtFontSize.Enabled=true;
				txtLineHeight.Enabled=true;
				txtCharWidth.Enabled=true;
				txtInterGap.Enabled=true;
				this.btnSave.Enabled=true;
				this.btnReset.Enabled=true;
				cmbPrinterModel.Enabled=true;

		     }
			catch( Exception ex )
			{
				throw;
			}
		}

		/// <summary>
		/// Starts adding a font. It works only when the header or a model node is selected. It sets
		/// "Save" mode, presets the model from the node (constCPCLPrinter for the header), and
		/// clears the fields last, so the model set here stays in place.
		/// </summary>
		private void mnuFontAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.tvwFontInfo.SelectedNode.Text == constCPCLPrinter 
					|| this.tvwFontInfo.SelectedNode.Text == constZPLPrinter 
					|| this.tvwFontInfo.SelectedNode.Text == "Font Type Face" )
				{
					this.EnableFontDetails();
					this.btnSave.Text="Save";
					this.cmbPrinterModel.Text=this.tvwFontInfo.SelectedNode.Text.ToUpper();
					if (this.tvwFontInfo.SelectedNode.Text == "Font Type Face" )
					{
						cmbPrinterModel.Text=constCPCLPrinter;
						cmbPrinterModel.Enabled=true;
					}
					if (this.tvwFontInfo.SelectedNode.Text == constZPLPrinter )
					{
						this.chkCmbCharacterSet.Enabled=true;
						this.txtFontSize.Enabled=false;
					}
					ClearFontInformation();
					this.chkCmbCharacterSet.Focus();
				}
			}
			catch( Exception ex )
			{
				MessageBox.Show(ex.Message.ToString(),"Contoso OPOS Device Manager "+ version,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Deletes the selected font entry after confirmation. It reloads the file, removes the
		/// first element whose key matches the node text, saves, then rebuilds the tree and clears
		/// the form.
		/// </summary>
		private void mnuFontDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				string node=this.tvwFontInfo.SelectedNode.Text.ToUpper();

				DialogResult result = MessageBox.Show("Are you sure you want to delete Font TypeFace '"+node+"' ?","Contoso OPOS Device Manager "+ version,MessageBoxButtons.YesNo,MessageBoxIcon.Question);
				if (result == DialogResult.Yes)
				{
					RegistryKey OpenKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\POSfor.NET\ControlAssemblies");  
					string str = OpenKey.GetValue("").ToString();
					string filename="";
					
					filename=System.IO.Path.Combine(str,@"Font.xml");

					LoadFontXml(filename);


					XmlElement root; 
					
					int rows=this.xmlFontDoc.DocumentElement.ChildNodes.Count;
					root=xmlFontDoc.DocumentElement;

					// Uses the same positional key rule as DoFontSave: face plus size, or face
					// alone for ZPL elements.
					for (int i=0;i< rows ;i++)
					{
						XmlNode node1=this.xmlFontDoc.DocumentElement.ChildNodes[i];				

						XmlNode fontnode= node1.ChildNodes[1];
						XmlNode sizenode= node1.ChildNodes[2];

						string fontname=fontnode.InnerText.ToUpper();
						string fontsize=sizenode.InnerText.ToUpper();
						string temp=fontname+","+fontsize;
						if(node1.LocalName==constZPLPrinter)
						{
							temp=fontname;
						}

						if(node==temp)
						{
							root.RemoveChild(node1);
							int iStatus = SaveXml(filename);
							i=rows;
						}					
					}
				}

				if (result == DialogResult.No)
				{
					return;
				}

				LoadFontTree();	
				ClearFontDetails();
			
				lblErrorMsg.Text="Font Information '"+node+"' deleted";
			}
			catch( Exception ex )
			{
				throw;
			}
		}

		/// <summary>
		/// Writes xmlFontDoc to the given path. It returns 1 on success, and any write error
		/// propagates to the caller.
		/// </summary>
		private int SaveXml(string fileName)
		{
			try
			{
				xmlFontDoc.Save(fileName);
			}
			catch( Exception ex )
			{
				throw;
			}
			return 1;
		}		
		
		/// <summary>
		/// In "Save" mode the form is blanked for a fresh entry. In "Update" mode the selected
		/// entry is reloaded from the stored data, which discards unsaved edits.
		/// </summary>
		private void btnReset_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.btnSave.Text == "Save")
				{
					ClearFontInformation();
				}
				else
					LoadFontInfo();
			}
			catch ( Exception ex)
			{
				throw;
			}


		}

		/// <summary>
		/// Chooses the menu items before the context menu opens. The header and model nodes offer
		/// Add. Any other node is treated as a font entry and offers Delete. With no selection,
		/// both items are hidden.
		/// </summary>
		private void cMnuFont_Popup(object sender, System.EventArgs e)
		{
			try
			{
				tvwFontInfo.MouseDown+=new System.Windows.Forms.MouseEventHandler(this.tvwFontInfo_MouseDown);

				if (this.tvwFontInfo.SelectedNode != null)
				{
					string node=this.tvwFontInfo.SelectedNode.Text.ToString().Trim();
					string header="Font Type Face";
					if (this.tvwFontInfo.SelectedNode.Text.ToUpper().Trim() == header.ToUpper().Trim())
					{
						this.mnuFontAdd.Visible=true;
						this.mnuFontAdd.Enabled=true;
						this.mnuFontDelete.Visible=false;
					}
					else if(node==constZPLPrinter && this.tvwFontInfo.SelectedNode.Text != string.Empty ||
						node==constCPCLPrinter  && this.tvwFontInfo.SelectedNode.Text != string.Empty)
					{
						this.mnuFontAdd.Visible=true;
						this.mnuFontAdd.Enabled=true;
						this.mnuFontDelete.Visible=false;
					}
					else
					{
						this.mnuFontAdd.Visible=false;
						this.mnuFontDelete.Visible=true;
						this.mnuFontDelete.Enabled=true;
						
					}

				}
				else 
				{
					this.mnuFontAdd.Visible=false;
					this.mnuFontDelete.Visible=false;
				}
			}
			catch( Exception ex )
			{
				MessageBox.Show(ex.Message.ToString(),"Contoso OPOS Device Manager "+ version,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// A right click selects the node under the pointer so the popup and menu handlers act on
		/// it. Clicking empty space selects nothing, which hides both menu items.
		/// </summary>
		private void tvwFontInfo_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if (e.Button == System.Windows.Forms.MouseButtons.Right) 
				{  
					this.tvwFontInfo.SelectedNode=tvwFontInfo.GetNodeAt(e.X,e.Y);
					
				}				
			}
			catch( Exception ex )
			{
				MessageBox.Show(ex.Message.ToString(),"Contoso OPOS Device Manager "+ version,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Index 1 is the model that uses character sets and no separate size. Every other index
		/// enables the size box and locks the character set list.
		/// </summary>
		private void cmbPrinterModel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				if ( cmbPrinterModel.SelectedIndex == 1)
				{
					txtFontSize.Enabled=false;
					chkCmbCharacterSet.Enabled=true;
				}
				else
				{
					txtFontSize.Enabled=true;
					chkCmbCharacterSet.Enabled=false;
				}
			}
			catch( Exception ex )
			{
				MessageBox.Show(ex.Message.ToString(),"Contoso OPOS Device Manager "+ version,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}

		}

		/// <summary>
		/// Accepts only digits, backspace (8) and Enter (13). Every other key, including space, is
		/// swallowed. The field's error mark and message are cleared on each keypress, even when
		/// the key is rejected. The five handlers that follow apply the same filter to their own
		/// fields.
		/// </summary>
		private void txtFontSize_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				this.dmErrorProvider.SetError(txtFontSize,"");
				lblErrorMsg.Text=string.Empty;
				if(e.KeyChar == ' ')
				{
					e.Handled = true;
					return;
				}
				if(!(System.Char.IsDigit(e.KeyChar)) && e.KeyChar != 8 && e.KeyChar != 13)  
				{
					e.Handled = true;
					return;
				}
			}
			catch( Exception ex )
			{
				MessageBox.Show(ex.Message.ToString(),"Contoso OPOS Device Manager "+ version,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}

		}

		private void txtFontHeight_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				this.dmErrorProvider.SetError(txtFontHeight,"");
				lblErrorMsg.Text=string.Empty;
				if(e.KeyChar == ' ')
				{
					e.Handled = true;
					return;
				}
				if(!(System.Char.IsDigit(e.KeyChar)) && e.KeyChar != 8 && e.KeyChar != 13)  
				{
					e.Handled = true;
					return;
				}
			}
			catch( Exception ex )
			{
				MessageBox.Show(ex.Message.ToString(),"Contoso OPOS Device Manager "+ version,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		private void txtFontWidth_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				this.dmErrorProvider.SetError(txtFontWidth,"");
				lblErrorMsg.Text=string.Empty;
				if(e.KeyChar == ' ')
				{
					e.Handled = true;
					return;
				}
				if(!(System.Char.IsDigit(e.KeyChar)) && e.KeyChar != 8 && e.KeyChar != 13)  
				{
					e.Handled = true;
					return;
				}
			}
			catch( Exception ex )
			{
				MessageBox.Show(ex.Message.ToString(),"Contoso OPOS Device Manager "+ version,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		private void txtLineHeight_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				this.dmErrorProvider.SetError(txtLineHeight,"");
				lblErrorMsg.Text=string.Empty;

				if(e.KeyChar == ' ')
				{
					e.Handled = true;
					return;
				}
				if(!(System.Char.IsDigit(e.KeyChar)) && e.KeyChar != 8 && e.KeyChar != 13)  
				{
					e.Handled = true;
					return;
				}
			}
			catch( Exception ex )
			{
				MessageBox.Show(ex.Message.ToString(),"Contoso OPOS Device Manager "+ version,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		private void txtInterGap_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				this.dmErrorProvider.SetError(txtInterGap,"");
				lblErrorMsg.Text=string.Empty;
				
				if(e.KeyChar == ' ')
				{
					e.Handled = true;
					return;
				}
				if(!(System.Char.IsDigit(e.KeyChar)) && e.KeyChar != 8 && e.KeyChar != 13)  
				{
					e.Handled = true;
					return;
				}
			}
			catch( Exception ex )
			{
				MessageBox.Show(ex.Message.ToString(),"Contoso OPOS Device Manager "+ version,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		private void txtCharWidth_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				this.dmErrorProvider.SetError(txtCharWidth,"");
				lblErrorMsg.Text=string.Empty;

				if(e.KeyChar == ' ')
				{
					e.Handled = true;
					return;
				}
				if(!(System.Char.IsDigit(e.KeyChar)) && e.KeyChar != 8 && e.KeyChar != 13)  
				{
					e.Handled = true;
					return;
				}
			}
			catch( Exception ex )
			{
				MessageBox.Show(ex.Message.ToString(),"Contoso OPOS Device Manager "+ version,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Any character is accepted for the font name. Only the error mark and message are
		/// cleared.
		/// </summary>
		private void txtFontName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				this.dmErrorProvider.SetError(txtFontName,"");
				lblErrorMsg.Text=string.Empty;
			}
			catch( Exception ex )
			{
				MessageBox.Show(ex.Message.ToString(),"Contoso OPOS Device Manager "+ version,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		#endregion
	}
}
