/*
 * Lets a user view and edit the settings of a point-of-service printer object that the caller
 * supplies, using check boxes, combo boxes and text boxes on one dialog. When the form loads, the
 * Load* helpers fill the combo lists with enum names. SetProperties then copies the device's
 * values into the controls, and ViewProperties builds a read-only text dump of the device. The
 * controls' change handlers switch on the Update button, and the combo handlers also keep the
 * current* fields in step with the selected names. btnModify_Click checks that the text boxes are
 * filled and writes the settings back in a fixed order, while btnReset_Click re-reads the device.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

namespace FendaVel
{
	/// <summary>
	/// Summary description for RALREVEXSetProperties.
	/// </summary>
	public class RALREVEXSetProperties : System.Windows.Forms.Form
	{
			/// <summary>
			/// Outer group box that holds every other control and the four buttons. It is the only
			/// control added directly to the form.
			/// </summary>
			private System.Windows.Forms.GroupBox gprProperties;
			/// <summary>
			/// btnModify starts disabled from the designer. Every change handler in this form
			/// switches it on, and Load, Reset and a completed update switch it off. Its state
			/// therefore marks controls that changed since the last read or successful write.
			/// </summary>
			private System.Windows.Forms.Button btnModify;
			private System.Windows.Forms.CheckBox chkJrnLetterQuality;
			/// <summary>
			/// DropDownList style lets the user pick only from the list and not type free text. The
			/// handler's switch therefore sees only names that LoadRotateSpecial added.
			/// </summary>
			private System.Windows.Forms.ComboBox cmbRotateSpecial;
			private System.Windows.Forms.CheckBox chkRecLetterQuality;
			private System.Windows.Forms.ComboBox cmbJrnCurrCartidge;
			private System.Windows.Forms.ComboBox cmbMapMode;
			private System.Windows.Forms.ComboBox cmbRecCurrCartidge;
			private System.Windows.Forms.CheckBox chkCartridgeNotify;
			private System.Windows.Forms.CheckBox chkMapCharacterSet;
			private System.Windows.Forms.CheckBox chkPowerNotify;
			private System.Windows.Forms.CheckBox chkFlagWhenIdle;
			/// <summary>
			/// This box, the other five receipt and journal line boxes, and their labels are all
			/// hidden by the designer. SetProperties still fills them from the device, and
			/// btnModify_Click still stops the update when any of them is empty.
			/// </summary>
			private System.Windows.Forms.TextBox txtJrnLineSpacing;
			private System.Windows.Forms.TextBox txtJrnLineHeight;
			private System.Windows.Forms.TextBox txtJrnLineChars;
			private System.Windows.Forms.TextBox txtRecLineSpacing;
			private System.Windows.Forms.TextBox txtRecLineHeight;
			private System.Windows.Forms.TextBox txtRecLineChars;
			/// <summary>
			/// Like the other numeric boxes, this one has MaxLength 4 and right-to-left text, and
			/// its KeyPress handler lets through only digits and backspace.
			/// </summary>
			private System.Windows.Forms.TextBox txtHoriPos;
			private System.Windows.Forms.TextBox txtVerticalPos;
			private System.Windows.Forms.Button btnReset;
			private System.Windows.Forms.Button btnClose;
			private System.Windows.Forms.GroupBox grpPageModeProp;
			private System.Windows.Forms.GroupBox grpChkProp;
			private System.Windows.Forms.GroupBox grpTxtProp;
			private System.Windows.Forms.GroupBox grpCmb;
			private System.Windows.Forms.ComboBox cmbPgDirection;
			private System.Windows.Forms.Label lblPgDirection;
			private System.Windows.Forms.Label lblYPos;
			private System.Windows.Forms.Label lblXPos;
			private System.Windows.Forms.Label lblPgWidth;
			private System.Windows.Forms.Label lblPgHeight;
			private System.Windows.Forms.TextBox txtPgWidth;
			private System.Windows.Forms.TextBox txtPgHeight;
			private System.Windows.Forms.TextBox txtPgYpos;
			private System.Windows.Forms.TextBox txtPgXpos;
			private System.Windows.Forms.Label lblAreaHeight;
			private System.Windows.Forms.Label lblAreaWidth;
			/// <summary>
			/// Disabled by the designer, so the user cannot type here. Its TextChanged handler
			/// still runs when SetProperties writes the device's value, which is one reason Load
			/// switches btnModify off afterwards.
			/// </summary>
			private System.Windows.Forms.TextBox txtAreaHeight;
			private System.Windows.Forms.TextBox txtAreaWidth;
			private System.Windows.Forms.Label lblNote;
			/// <summary>
			/// Hidden by the designer and placed over the same spot as btnReset. The properties
			/// view is refreshed by Load and by a successful update.
			/// </summary>
			private System.Windows.Forms.Button btnView;
			/// <summary>
			/// Tab index 0 in its group. Load gives it focus once the device values are in place.
			/// </summary>
			private System.Windows.Forms.CheckBox chkAsync;
			/// <summary>
			/// Holds the designer texts "Receipt" and "Journal". No Load* method changes this list.
			/// </summary>
			private System.Windows.Forms.ComboBox cmbPageModeStation;
			private System.Windows.Forms.CheckBox chkFreezeEvents;
			private System.Windows.Forms.Label lblProp;
			/// <summary>
			/// Read-only and multiline with a vertical scroll bar. It shows the text ViewProperties
			/// builds, which the user can scroll and select but not edit.
			/// </summary>
			private System.Windows.Forms.TextBox txtPropertiesView;
			/// <summary>
			/// Hidden and checked by the designer. btnModify_Click sets DeviceEnabled on the device
			/// directly without reading this box, so the box's only effect is the Update-button
			/// flag its handler sets.
			/// </summary>
			private System.Windows.Forms.CheckBox chkDeviceEnabled;
			private System.Windows.Forms.Label lblMapMode;
			private System.Windows.Forms.Label lblRotateSpecial;
			private System.Windows.Forms.Label lblRecCurrCate;
			private System.Windows.Forms.Label lblJrnLineSpacing;
			private System.Windows.Forms.Label lblJrnLineHeight;
			private System.Windows.Forms.Label lblJrnLineChars;
			private System.Windows.Forms.Label lblRecLineSpacing;
			private System.Windows.Forms.Label lblRecLineHeight;
			private System.Windows.Forms.Label lblRecLineChars;
			private System.Windows.Forms.Label lblStation;
			private System.Windows.Forms.Label lblHorPos;
			private System.Windows.Forms.Label lblverPos;
			private System.Windows.Forms.Label lblRecCurrCatr;
			/// <summary>
			/// Required designer variable.
			/// </summary>
			private System.ComponentModel.Container components = null;
			/// <summary>
			/// These fields hold the choices made in the combo boxes. The SelectedIndexChanged
			/// handlers set them, and btnModify_Click writes every one of them to the device,
			/// changed or not. Each must therefore be seeded from the device through SetProperties
			/// before an update.
			/// </summary>
			private Microsoft.PointOfService.MapMode currentMapMode;
			/// <summary>
			/// Every read and write in this form goes through this one printer object. Only the
			/// one-argument constructor assigns it, and neither Dispose nor Close releases it, so
			/// the caller keeps ownership.
			/// </summary>
			private Microsoft.PointOfService.PosPrinter objPOSPrinter;
			private Microsoft.PointOfService.Rotation currentRotation;
			private Microsoft.PointOfService.PrinterColors currentRecPrnColor;
			private Microsoft.PointOfService.PrinterColors currentJrnPrnColor;
			private Microsoft.PointOfService.PrinterStation currentPageModeStation;
			private System.Windows.Forms.Label lblCharSet;
			/// <summary>
			/// MaxLength 4 limits typed input to four characters, so a numeric entry here is at
			/// most four digits, 0 to 9999.
			/// </summary>
			private System.Windows.Forms.TextBox txtCharacterSet;
			/// <summary>
			/// Besides the four named directions, cmbPgDirection_SelectedIndexChanged can set this
			/// to the enum's zero value through its default branch.
			/// </summary>
			private Microsoft.PointOfService.PageModePrintDirection currentPageModeDir;
			
		/// <param name="objPOSPrinter">POSPrinter object</param>
		public RALREVEXSetProperties(Microsoft.PointOfService.PosPrinter objPOSPrinter)
		{
			// InitializeComponent builds every control and wires all event handlers, including
			// Load. The device is not touched here. The first reads happen when the form is shown
			// and RALREVEXSetProperties_Load runs.
			InitializeComponent();
			// The form never calls Open or Claim on this printer. The caller passes a printer
			// already prepared for property reads and writes, and a PosControlException from a
			// closed or unclaimed device is explained by RaiseException.
			this.objPOSPrinter = objPOSPrinter;
		}
		/// <summary>
		/// Leaves objPOSPrinter null, so Load fails on its first device read and only shows the
		/// error message.
		/// </summary>
		public RALREVEXSetProperties()
		{
			// Both constructors build the same layout and handlers through InitializeComponent.
			// They differ only in whether a printer reference is stored.
			InitializeComponent();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true when Dispose is called from code and false when called from the
			// finalizer. Managed components are released only in the first case, because during
			// finalization they may already have been collected.
			if( disposing )
			{
				// InitializeComponent as shown never assigns components, so this check finds null
				// and skips the block. The child controls are disposed by base.Dispose.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( RALREVEXSetProperties ) );
			this.gprProperties = new System.Windows.Forms.GroupBox();
			this.lblProp = new System.Windows.Forms.Label();
			this.txtPropertiesView = new System.Windows.Forms.TextBox();
			this.lblNote = new System.Windows.Forms.Label();
			this.grpCmb = new System.Windows.Forms.GroupBox();
			this.cmbMapMode = new System.Windows.Forms.ComboBox();
			this.lblMapMode = new System.Windows.Forms.Label();
			this.cmbRotateSpecial = new System.Windows.Forms.ComboBox();
			this.lblRotateSpecial = new System.Windows.Forms.Label();
			this.cmbRecCurrCartidge = new System.Windows.Forms.ComboBox();
			this.lblRecCurrCate = new System.Windows.Forms.Label();
			this.cmbJrnCurrCartidge = new System.Windows.Forms.ComboBox();
			this.lblRecCurrCatr = new System.Windows.Forms.Label();
			this.lblJrnLineSpacing = new System.Windows.Forms.Label();
			this.txtJrnLineSpacing = new System.Windows.Forms.TextBox();
			this.lblJrnLineHeight = new System.Windows.Forms.Label();
			this.txtJrnLineHeight = new System.Windows.Forms.TextBox();
			this.lblJrnLineChars = new System.Windows.Forms.Label();
			this.txtJrnLineChars = new System.Windows.Forms.TextBox();
			this.lblRecLineSpacing = new System.Windows.Forms.Label();
			this.txtRecLineSpacing = new System.Windows.Forms.TextBox();
			this.lblRecLineHeight = new System.Windows.Forms.Label();
			this.txtRecLineHeight = new System.Windows.Forms.TextBox();
			this.lblRecLineChars = new System.Windows.Forms.Label();
			this.txtRecLineChars = new System.Windows.Forms.TextBox();
			this.grpPageModeProp = new System.Windows.Forms.GroupBox();
			this.cmbPageModeStation = new System.Windows.Forms.ComboBox();
			this.lblStation = new System.Windows.Forms.Label();
			this.cmbPgDirection = new System.Windows.Forms.ComboBox();
			this.lblPgDirection = new System.Windows.Forms.Label();
			this.lblYPos = new System.Windows.Forms.Label();
			this.lblXPos = new System.Windows.Forms.Label();
			this.lblPgWidth = new System.Windows.Forms.Label();
			this.lblPgHeight = new System.Windows.Forms.Label();
			this.txtPgWidth = new System.Windows.Forms.TextBox();
			this.txtPgHeight = new System.Windows.Forms.TextBox();
			this.txtPgYpos = new System.Windows.Forms.TextBox();
			this.txtPgXpos = new System.Windows.Forms.TextBox();
			this.lblAreaHeight = new System.Windows.Forms.Label();
			this.txtAreaHeight = new System.Windows.Forms.TextBox();
			this.lblAreaWidth = new System.Windows.Forms.Label();
			this.txtAreaWidth = new System.Windows.Forms.TextBox();
			this.txtHoriPos = new System.Windows.Forms.TextBox();
			this.lblHorPos = new System.Windows.Forms.Label();
			this.lblverPos = new System.Windows.Forms.Label();
			this.txtVerticalPos = new System.Windows.Forms.TextBox();
			this.grpChkProp = new System.Windows.Forms.GroupBox();
			this.chkDeviceEnabled = new System.Windows.Forms.CheckBox();
			this.chkAsync = new System.Windows.Forms.CheckBox();
			this.chkRecLetterQuality = new System.Windows.Forms.CheckBox();
			this.chkFreezeEvents = new System.Windows.Forms.CheckBox();
			this.chkJrnLetterQuality = new System.Windows.Forms.CheckBox();
			this.chkMapCharacterSet = new System.Windows.Forms.CheckBox();
			this.chkCartridgeNotify = new System.Windows.Forms.CheckBox();
			this.chkPowerNotify = new System.Windows.Forms.CheckBox();
			this.chkFlagWhenIdle = new System.Windows.Forms.CheckBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnReset = new System.Windows.Forms.Button();
			this.btnModify = new System.Windows.Forms.Button();
			this.grpTxtProp = new System.Windows.Forms.GroupBox();
			this.btnView = new System.Windows.Forms.Button();
			this.lblCharSet = new System.Windows.Forms.Label();
			this.txtCharacterSet = new System.Windows.Forms.TextBox();
			this.gprProperties.SuspendLayout();
			this.grpCmb.SuspendLayout();
			this.grpPageModeProp.SuspendLayout();
			this.grpChkProp.SuspendLayout();
			this.SuspendLayout();
			// 
			// gprProperties
			// 
			this.gprProperties.Controls.Add( this.lblProp );
			this.gprProperties.Controls.Add( this.txtPropertiesView );
			this.gprProperties.Controls.Add( this.lblNote );
			this.gprProperties.Controls.Add( this.grpCmb );
			this.gprProperties.Controls.Add( this.lblJrnLineSpacing );
			this.gprProperties.Controls.Add( this.txtJrnLineSpacing );
			this.gprProperties.Controls.Add( this.lblJrnLineHeight );
			this.gprProperties.Controls.Add( this.txtJrnLineHeight );
			this.gprProperties.Controls.Add( this.lblJrnLineChars );
			this.gprProperties.Controls.Add( this.txtJrnLineChars );
			this.gprProperties.Controls.Add( this.lblRecLineSpacing );
			this.gprProperties.Controls.Add( this.txtRecLineSpacing );
			this.gprProperties.Controls.Add( this.lblRecLineHeight );
			this.gprProperties.Controls.Add( this.txtRecLineHeight );
			this.gprProperties.Controls.Add( this.lblRecLineChars );
			this.gprProperties.Controls.Add( this.txtRecLineChars );
			this.gprProperties.Controls.Add( this.grpPageModeProp );
			this.gprProperties.Controls.Add( this.grpChkProp );
			this.gprProperties.Controls.Add( this.btnClose );
			this.gprProperties.Controls.Add( this.btnReset );
			this.gprProperties.Controls.Add( this.btnModify );
			this.gprProperties.Controls.Add( this.grpTxtProp );
			this.gprProperties.Controls.Add( this.btnView );
			this.gprProperties.Location = new System.Drawing.Point( 3, 0 );
			this.gprProperties.Name = "gprProperties";
			this.gprProperties.Size = new System.Drawing.Size( 680, 509 );
			this.gprProperties.TabIndex = 10;
			this.gprProperties.TabStop = false;
			this.gprProperties.Text = "Properties";
			// 
			// lblProp
			// 
			this.lblProp.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblProp.ForeColor = System.Drawing.Color.Black;
			this.lblProp.Location = new System.Drawing.Point( 8, 360 );
			this.lblProp.Name = "lblProp";
			this.lblProp.Size = new System.Drawing.Size( 144, 16 );
			this.lblProp.TabIndex = 306;
			this.lblProp.Text = "UPOS Properties  View";
			// 
			// txtPropertiesView
			// 
			this.txtPropertiesView.Location = new System.Drawing.Point( 8, 384 );
			this.txtPropertiesView.Multiline = true;
			this.txtPropertiesView.Name = "txtPropertiesView";
			this.txtPropertiesView.ReadOnly = true;
			this.txtPropertiesView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtPropertiesView.Size = new System.Drawing.Size( 664, 120 );
			this.txtPropertiesView.TabIndex = 1000;
			this.txtPropertiesView.Text = "";
			// 
			// lblNote
			// 
			this.lblNote.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblNote.ForeColor = System.Drawing.Color.Firebrick;
			this.lblNote.Location = new System.Drawing.Point( 552, 8 );
			this.lblNote.Name = "lblNote";
			this.lblNote.Size = new System.Drawing.Size( 120, 16 );
			this.lblNote.TabIndex = 87;
			this.lblNote.Text = "* Unit is Dots only";
			// 
			// grpCmb
			// 
			this.grpCmb.Controls.Add( this.lblCharSet );
			this.grpCmb.Controls.Add( this.txtCharacterSet );
			this.grpCmb.Controls.Add( this.cmbMapMode );
			this.grpCmb.Controls.Add( this.lblMapMode );
			this.grpCmb.Controls.Add( this.cmbRotateSpecial );
			this.grpCmb.Controls.Add( this.lblRotateSpecial );
			this.grpCmb.Controls.Add( this.cmbRecCurrCartidge );
			this.grpCmb.Controls.Add( this.lblRecCurrCate );
			this.grpCmb.Controls.Add( this.cmbJrnCurrCartidge );
			this.grpCmb.Controls.Add( this.lblRecCurrCatr );
			this.grpCmb.Location = new System.Drawing.Point( 8, 200 );
			this.grpCmb.Name = "grpCmb";
			this.grpCmb.Size = new System.Drawing.Size( 304, 144 );
			this.grpCmb.TabIndex = 86;
			this.grpCmb.TabStop = false;
			// 
			// cmbMapMode
			// 
			this.cmbMapMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMapMode.Items.AddRange( new object[] {
															 "Left",
															 "Right",
															 "Center"} );
			this.cmbMapMode.Location = new System.Drawing.Point( 144, 16 );
			this.cmbMapMode.Name = "cmbMapMode";
			this.cmbMapMode.Size = new System.Drawing.Size( 144, 21 );
			this.cmbMapMode.TabIndex = 8;
			this.cmbMapMode.SelectedIndexChanged += new System.EventHandler( this.cmbMapMode_SelectedIndexChanged );
			// 
			// lblMapMode
			// 
			this.lblMapMode.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblMapMode.Location = new System.Drawing.Point( 16, 24 );
			this.lblMapMode.Name = "lblMapMode";
			this.lblMapMode.Size = new System.Drawing.Size( 96, 16 );
			this.lblMapMode.TabIndex = 61;
			this.lblMapMode.Text = "Map Mode";
			// 
			// cmbRotateSpecial
			// 
			this.cmbRotateSpecial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbRotateSpecial.Items.AddRange( new object[] {
																   "Left",
																   "Right",
																   "Center"} );
			this.cmbRotateSpecial.Location = new System.Drawing.Point( 144, 80 );
			this.cmbRotateSpecial.Name = "cmbRotateSpecial";
			this.cmbRotateSpecial.Size = new System.Drawing.Size( 144, 21 );
			this.cmbRotateSpecial.TabIndex = 11;
			this.cmbRotateSpecial.SelectedIndexChanged += new System.EventHandler( this.cmbRotateSpecial_SelectedIndexChanged );
			// 
			// lblRotateSpecial
			// 
			this.lblRotateSpecial.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblRotateSpecial.Location = new System.Drawing.Point( 16, 80 );
			this.lblRotateSpecial.Name = "lblRotateSpecial";
			this.lblRotateSpecial.Size = new System.Drawing.Size( 96, 16 );
			this.lblRotateSpecial.TabIndex = 74;
			this.lblRotateSpecial.Text = "RotateSpecial";
			// 
			// cmbRecCurrCartidge
			// 
			this.cmbRecCurrCartidge.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbRecCurrCartidge.Items.AddRange( new object[] {
																	 "Left",
																	 "Right",
																	 "Center"} );
			this.cmbRecCurrCartidge.Location = new System.Drawing.Point( 144, 48 );
			this.cmbRecCurrCartidge.Name = "cmbRecCurrCartidge";
			this.cmbRecCurrCartidge.Size = new System.Drawing.Size( 144, 21 );
			this.cmbRecCurrCartidge.TabIndex = 9;
			this.cmbRecCurrCartidge.SelectedIndexChanged += new System.EventHandler( this.cmbRecCurrCartidge_SelectedIndexChanged );
			// 
			// lblRecCurrCate
			// 
			this.lblRecCurrCate.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblRecCurrCate.Location = new System.Drawing.Point( 16, 48 );
			this.lblRecCurrCate.Name = "lblRecCurrCate";
			this.lblRecCurrCate.Size = new System.Drawing.Size( 136, 16 );
			this.lblRecCurrCate.TabIndex = 46;
			this.lblRecCurrCate.Text = "Receipt Current Cartridge";
			// 
			// cmbJrnCurrCartidge
			// 
			this.cmbJrnCurrCartidge.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbJrnCurrCartidge.Items.AddRange( new object[] {
																	 "Left",
																	 "Right",
																	 "Center"} );
			this.cmbJrnCurrCartidge.Location = new System.Drawing.Point( 144, 48 );
			this.cmbJrnCurrCartidge.Name = "cmbJrnCurrCartidge";
			this.cmbJrnCurrCartidge.Size = new System.Drawing.Size( 144, 21 );
			this.cmbJrnCurrCartidge.TabIndex = 10;
			this.cmbJrnCurrCartidge.SelectedIndexChanged += new System.EventHandler( this.cmbJrnCurrCartidge_SelectedIndexChanged );
			// 
			// lblRecCurrCatr
			// 
			this.lblRecCurrCatr.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblRecCurrCatr.Location = new System.Drawing.Point( 16, 48 );
			this.lblRecCurrCatr.Name = "lblRecCurrCatr";
			this.lblRecCurrCatr.Size = new System.Drawing.Size( 136, 16 );
			this.lblRecCurrCatr.TabIndex = 63;
			this.lblRecCurrCatr.Text = "Journal Current Cartridge";
			// 
			// lblJrnLineSpacing
			// 
			this.lblJrnLineSpacing.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblJrnLineSpacing.Location = new System.Drawing.Point( 496, 296 );
			this.lblJrnLineSpacing.Name = "lblJrnLineSpacing";
			this.lblJrnLineSpacing.Size = new System.Drawing.Size( 88, 16 );
			this.lblJrnLineSpacing.TabIndex = 78;
			this.lblJrnLineSpacing.Text = "JrnLineSpacing";
			this.lblJrnLineSpacing.Visible = false;
			// 
			// txtJrnLineSpacing
			// 
			this.txtJrnLineSpacing.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtJrnLineSpacing.Location = new System.Drawing.Point( 600, 296 );
			this.txtJrnLineSpacing.MaxLength = 4;
			this.txtJrnLineSpacing.Name = "txtJrnLineSpacing";
			this.txtJrnLineSpacing.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.txtJrnLineSpacing.Size = new System.Drawing.Size( 56, 20 );
			this.txtJrnLineSpacing.TabIndex = 27;
			this.txtJrnLineSpacing.Text = "";
			this.txtJrnLineSpacing.Visible = false;
			this.txtJrnLineSpacing.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.txtJrnLineSpacing_KeyPress );
			this.txtJrnLineSpacing.TextChanged += new System.EventHandler( this.txtJrnLineSpacing_TextChanged );
			// 
			// lblJrnLineHeight
			// 
			this.lblJrnLineHeight.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblJrnLineHeight.Location = new System.Drawing.Point( 496, 264 );
			this.lblJrnLineHeight.Name = "lblJrnLineHeight";
			this.lblJrnLineHeight.Size = new System.Drawing.Size( 80, 16 );
			this.lblJrnLineHeight.TabIndex = 76;
			this.lblJrnLineHeight.Text = "JrnLineHeight";
			this.lblJrnLineHeight.Visible = false;
			// 
			// txtJrnLineHeight
			// 
			this.txtJrnLineHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtJrnLineHeight.Location = new System.Drawing.Point( 600, 264 );
			this.txtJrnLineHeight.MaxLength = 4;
			this.txtJrnLineHeight.Name = "txtJrnLineHeight";
			this.txtJrnLineHeight.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.txtJrnLineHeight.Size = new System.Drawing.Size( 56, 20 );
			this.txtJrnLineHeight.TabIndex = 25;
			this.txtJrnLineHeight.Text = "";
			this.txtJrnLineHeight.Visible = false;
			this.txtJrnLineHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.txtJrnLineHeight_KeyPress );
			this.txtJrnLineHeight.TextChanged += new System.EventHandler( this.txtJrnLineHeight_TextChanged );
			// 
			// lblJrnLineChars
			// 
			this.lblJrnLineChars.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblJrnLineChars.Location = new System.Drawing.Point( 496, 232 );
			this.lblJrnLineChars.Name = "lblJrnLineChars";
			this.lblJrnLineChars.Size = new System.Drawing.Size( 72, 16 );
			this.lblJrnLineChars.TabIndex = 72;
			this.lblJrnLineChars.Text = "JrnLineChars";
			this.lblJrnLineChars.Visible = false;
			// 
			// txtJrnLineChars
			// 
			this.txtJrnLineChars.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtJrnLineChars.Location = new System.Drawing.Point( 600, 232 );
			this.txtJrnLineChars.MaxLength = 4;
			this.txtJrnLineChars.Name = "txtJrnLineChars";
			this.txtJrnLineChars.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.txtJrnLineChars.Size = new System.Drawing.Size( 56, 20 );
			this.txtJrnLineChars.TabIndex = 23;
			this.txtJrnLineChars.Text = "";
			this.txtJrnLineChars.Visible = false;
			this.txtJrnLineChars.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.txtJrnLineChars_KeyPress );
			this.txtJrnLineChars.TextChanged += new System.EventHandler( this.txtJrnLineChars_TextChanged );
			// 
			// lblRecLineSpacing
			// 
			this.lblRecLineSpacing.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblRecLineSpacing.Location = new System.Drawing.Point( 336, 296 );
			this.lblRecLineSpacing.Name = "lblRecLineSpacing";
			this.lblRecLineSpacing.Size = new System.Drawing.Size( 88, 16 );
			this.lblRecLineSpacing.TabIndex = 70;
			this.lblRecLineSpacing.Text = "RecLineSpacing";
			this.lblRecLineSpacing.Visible = false;
			// 
			// txtRecLineSpacing
			// 
			this.txtRecLineSpacing.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRecLineSpacing.Location = new System.Drawing.Point( 424, 296 );
			this.txtRecLineSpacing.MaxLength = 4;
			this.txtRecLineSpacing.Name = "txtRecLineSpacing";
			this.txtRecLineSpacing.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.txtRecLineSpacing.Size = new System.Drawing.Size( 56, 20 );
			this.txtRecLineSpacing.TabIndex = 26;
			this.txtRecLineSpacing.Text = "";
			this.txtRecLineSpacing.Visible = false;
			this.txtRecLineSpacing.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.txtRecLineSpacing_KeyPress );
			this.txtRecLineSpacing.TextChanged += new System.EventHandler( this.txtRecLineSpacing_TextChanged );
			// 
			// lblRecLineHeight
			// 
			this.lblRecLineHeight.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblRecLineHeight.Location = new System.Drawing.Point( 336, 264 );
			this.lblRecLineHeight.Name = "lblRecLineHeight";
			this.lblRecLineHeight.Size = new System.Drawing.Size( 80, 16 );
			this.lblRecLineHeight.TabIndex = 68;
			this.lblRecLineHeight.Text = "RecLineHeight";
			this.lblRecLineHeight.Visible = false;
			// 
			// txtRecLineHeight
			// 
			this.txtRecLineHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRecLineHeight.Location = new System.Drawing.Point( 424, 264 );
			this.txtRecLineHeight.MaxLength = 4;
			this.txtRecLineHeight.Name = "txtRecLineHeight";
			this.txtRecLineHeight.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.txtRecLineHeight.Size = new System.Drawing.Size( 56, 20 );
			this.txtRecLineHeight.TabIndex = 24;
			this.txtRecLineHeight.Text = "";
			this.txtRecLineHeight.Visible = false;
			this.txtRecLineHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.txtRecLineHeight_KeyPress );
			this.txtRecLineHeight.TextChanged += new System.EventHandler( this.txtRecLineHeight_TextChanged );
			// 
			// lblRecLineChars
			// 
			this.lblRecLineChars.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblRecLineChars.Location = new System.Drawing.Point( 336, 232 );
			this.lblRecLineChars.Name = "lblRecLineChars";
			this.lblRecLineChars.Size = new System.Drawing.Size( 80, 16 );
			this.lblRecLineChars.TabIndex = 66;
			this.lblRecLineChars.Text = "RecLineChars";
			this.lblRecLineChars.Visible = false;
			// 
			// txtRecLineChars
			// 
			this.txtRecLineChars.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRecLineChars.Location = new System.Drawing.Point( 424, 232 );
			this.txtRecLineChars.MaxLength = 4;
			this.txtRecLineChars.Name = "txtRecLineChars";
			this.txtRecLineChars.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.txtRecLineChars.Size = new System.Drawing.Size( 56, 20 );
			this.txtRecLineChars.TabIndex = 22;
			this.txtRecLineChars.Text = "";
			this.txtRecLineChars.Visible = false;
			this.txtRecLineChars.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.txtRecLineChars_KeyPress );
			this.txtRecLineChars.TextChanged += new System.EventHandler( this.txtRecLineChars_TextChanged );
			// 
			// grpPageModeProp
			// 
			this.grpPageModeProp.Controls.Add( this.cmbPageModeStation );
			this.grpPageModeProp.Controls.Add( this.lblStation );
			this.grpPageModeProp.Controls.Add( this.cmbPgDirection );
			this.grpPageModeProp.Controls.Add( this.lblPgDirection );
			this.grpPageModeProp.Controls.Add( this.lblYPos );
			this.grpPageModeProp.Controls.Add( this.lblXPos );
			this.grpPageModeProp.Controls.Add( this.lblPgWidth );
			this.grpPageModeProp.Controls.Add( this.lblPgHeight );
			this.grpPageModeProp.Controls.Add( this.txtPgWidth );
			this.grpPageModeProp.Controls.Add( this.txtPgHeight );
			this.grpPageModeProp.Controls.Add( this.txtPgYpos );
			this.grpPageModeProp.Controls.Add( this.txtPgXpos );
			this.grpPageModeProp.Controls.Add( this.lblAreaHeight );
			this.grpPageModeProp.Controls.Add( this.txtAreaHeight );
			this.grpPageModeProp.Controls.Add( this.lblAreaWidth );
			this.grpPageModeProp.Controls.Add( this.txtAreaWidth );
			this.grpPageModeProp.Controls.Add( this.txtHoriPos );
			this.grpPageModeProp.Controls.Add( this.lblHorPos );
			this.grpPageModeProp.Controls.Add( this.lblverPos );
			this.grpPageModeProp.Controls.Add( this.txtVerticalPos );
			this.grpPageModeProp.Location = new System.Drawing.Point( 328, 32 );
			this.grpPageModeProp.Name = "grpPageModeProp";
			this.grpPageModeProp.Size = new System.Drawing.Size( 336, 184 );
			this.grpPageModeProp.TabIndex = 87;
			this.grpPageModeProp.TabStop = false;
			this.grpPageModeProp.Text = "Page Mode Properties";
			// 
			// cmbPageModeStation
			// 
			this.cmbPageModeStation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPageModeStation.Items.AddRange( new object[] {
																	"Receipt",
																	"Journal"} );
			this.cmbPageModeStation.Location = new System.Drawing.Point( 72, 24 );
			this.cmbPageModeStation.Name = "cmbPageModeStation";
			this.cmbPageModeStation.Size = new System.Drawing.Size( 80, 21 );
			this.cmbPageModeStation.TabIndex = 12;
			this.cmbPageModeStation.SelectedIndexChanged += new System.EventHandler( this.cmbPageModeStation_SelectedIndexChanged );
			// 
			// lblStation
			// 
			this.lblStation.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblStation.Location = new System.Drawing.Point( 8, 26 );
			this.lblStation.Name = "lblStation";
			this.lblStation.Size = new System.Drawing.Size( 56, 16 );
			this.lblStation.TabIndex = 88;
			this.lblStation.Text = "Station";
			// 
			// cmbPgDirection
			// 
			this.cmbPgDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPgDirection.ItemHeight = 13;
			this.cmbPgDirection.Items.AddRange( new object[] {
																 "LeftToRight",
																 "RightToLeft",
																 "TopToBottom",
																 "BottomToTop"} );
			this.cmbPgDirection.Location = new System.Drawing.Point( 240, 24 );
			this.cmbPgDirection.Name = "cmbPgDirection";
			this.cmbPgDirection.Size = new System.Drawing.Size( 88, 21 );
			this.cmbPgDirection.TabIndex = 13;
			this.cmbPgDirection.SelectedIndexChanged += new System.EventHandler( this.cmbPgDirection_SelectedIndexChanged );
			// 
			// lblPgDirection
			// 
			this.lblPgDirection.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblPgDirection.Location = new System.Drawing.Point( 168, 26 );
			this.lblPgDirection.Name = "lblPgDirection";
			this.lblPgDirection.Size = new System.Drawing.Size( 56, 16 );
			this.lblPgDirection.TabIndex = 86;
			this.lblPgDirection.Text = "Direction";
			// 
			// lblYPos
			// 
			this.lblYPos.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblYPos.Location = new System.Drawing.Point( 168, 122 );
			this.lblYPos.Name = "lblYPos";
			this.lblYPos.Size = new System.Drawing.Size( 96, 16 );
			this.lblYPos.TabIndex = 85;
			this.lblYPos.Text = "Print Area Y Pos";
			// 
			// lblXPos
			// 
			this.lblXPos.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblXPos.Location = new System.Drawing.Point( 8, 122 );
			this.lblXPos.Name = "lblXPos";
			this.lblXPos.Size = new System.Drawing.Size( 88, 16 );
			this.lblXPos.TabIndex = 84;
			this.lblXPos.Text = "Print Area X Pos";
			// 
			// lblPgWidth
			// 
			this.lblPgWidth.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblPgWidth.Location = new System.Drawing.Point( 8, 154 );
			this.lblPgWidth.Name = "lblPgWidth";
			this.lblPgWidth.Size = new System.Drawing.Size( 88, 16 );
			this.lblPgWidth.TabIndex = 83;
			this.lblPgWidth.Text = "Print Area Width";
			// 
			// lblPgHeight
			// 
			this.lblPgHeight.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblPgHeight.Location = new System.Drawing.Point( 168, 154 );
			this.lblPgHeight.Name = "lblPgHeight";
			this.lblPgHeight.Size = new System.Drawing.Size( 96, 16 );
			this.lblPgHeight.TabIndex = 82;
			this.lblPgHeight.Text = "Print Area Height";
			// 
			// txtPgWidth
			// 
			this.txtPgWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPgWidth.Location = new System.Drawing.Point( 96, 152 );
			this.txtPgWidth.MaxLength = 4;
			this.txtPgWidth.Name = "txtPgWidth";
			this.txtPgWidth.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.txtPgWidth.Size = new System.Drawing.Size( 56, 20 );
			this.txtPgWidth.TabIndex = 20;
			this.txtPgWidth.Text = "";
			this.txtPgWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.txtPgWidth_KeyPress );
			this.txtPgWidth.TextChanged += new System.EventHandler( this.txtPgWidth_TextChanged );
			// 
			// txtPgHeight
			// 
			this.txtPgHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPgHeight.Location = new System.Drawing.Point( 272, 152 );
			this.txtPgHeight.MaxLength = 4;
			this.txtPgHeight.Name = "txtPgHeight";
			this.txtPgHeight.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.txtPgHeight.Size = new System.Drawing.Size( 56, 20 );
			this.txtPgHeight.TabIndex = 21;
			this.txtPgHeight.Text = "";
			this.txtPgHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.txtPgHeight_KeyPress );
			this.txtPgHeight.TextChanged += new System.EventHandler( this.txtPgHeight_TextChanged );
			// 
			// txtPgYpos
			// 
			this.txtPgYpos.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPgYpos.Location = new System.Drawing.Point( 272, 120 );
			this.txtPgYpos.MaxLength = 4;
			this.txtPgYpos.Name = "txtPgYpos";
			this.txtPgYpos.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.txtPgYpos.Size = new System.Drawing.Size( 56, 20 );
			this.txtPgYpos.TabIndex = 19;
			this.txtPgYpos.Text = "";
			this.txtPgYpos.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.txtPgYpos_KeyPress );
			this.txtPgYpos.TextChanged += new System.EventHandler( this.txtPgYpos_TextChanged );
			// 
			// txtPgXpos
			// 
			this.txtPgXpos.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPgXpos.Location = new System.Drawing.Point( 96, 120 );
			this.txtPgXpos.MaxLength = 4;
			this.txtPgXpos.Name = "txtPgXpos";
			this.txtPgXpos.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.txtPgXpos.Size = new System.Drawing.Size( 56, 20 );
			this.txtPgXpos.TabIndex = 18;
			this.txtPgXpos.Text = "";
			this.txtPgXpos.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.txtPgXpos_KeyPress );
			this.txtPgXpos.TextChanged += new System.EventHandler( this.txtPgXpos_TextChanged );
			// 
			// lblAreaHeight
			// 
			this.lblAreaHeight.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblAreaHeight.Location = new System.Drawing.Point( 168, 58 );
			this.lblAreaHeight.Name = "lblAreaHeight";
			this.lblAreaHeight.Size = new System.Drawing.Size( 72, 16 );
			this.lblAreaHeight.TabIndex = 76;
			this.lblAreaHeight.Text = "Area Height";
			// 
			// txtAreaHeight
			// 
			this.txtAreaHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAreaHeight.Enabled = false;
			this.txtAreaHeight.Location = new System.Drawing.Point( 272, 56 );
			this.txtAreaHeight.MaxLength = 4;
			this.txtAreaHeight.Name = "txtAreaHeight";
			this.txtAreaHeight.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.txtAreaHeight.Size = new System.Drawing.Size( 56, 20 );
			this.txtAreaHeight.TabIndex = 15;
			this.txtAreaHeight.Text = "";
			this.txtAreaHeight.TextChanged += new System.EventHandler( this.txtAreaHeight_TextChanged );
			// 
			// lblAreaWidth
			// 
			this.lblAreaWidth.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblAreaWidth.Location = new System.Drawing.Point( 8, 58 );
			this.lblAreaWidth.Name = "lblAreaWidth";
			this.lblAreaWidth.Size = new System.Drawing.Size( 64, 16 );
			this.lblAreaWidth.TabIndex = 74;
			this.lblAreaWidth.Text = "Area Width";
			// 
			// txtAreaWidth
			// 
			this.txtAreaWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAreaWidth.Enabled = false;
			this.txtAreaWidth.Location = new System.Drawing.Point( 96, 56 );
			this.txtAreaWidth.MaxLength = 4;
			this.txtAreaWidth.Name = "txtAreaWidth";
			this.txtAreaWidth.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.txtAreaWidth.Size = new System.Drawing.Size( 56, 20 );
			this.txtAreaWidth.TabIndex = 14;
			this.txtAreaWidth.Text = "";
			this.txtAreaWidth.TextChanged += new System.EventHandler( this.txtAreaWidth_TextChanged );
			// 
			// txtHoriPos
			// 
			this.txtHoriPos.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtHoriPos.Location = new System.Drawing.Point( 272, 88 );
			this.txtHoriPos.MaxLength = 4;
			this.txtHoriPos.Name = "txtHoriPos";
			this.txtHoriPos.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.txtHoriPos.Size = new System.Drawing.Size( 56, 20 );
			this.txtHoriPos.TabIndex = 17;
			this.txtHoriPos.Text = "";
			this.txtHoriPos.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.txtHoriPos_KeyPress );
			this.txtHoriPos.TextChanged += new System.EventHandler( this.txtHoriPos_TextChanged );
			// 
			// lblHorPos
			// 
			this.lblHorPos.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblHorPos.Location = new System.Drawing.Point( 168, 90 );
			this.lblHorPos.Name = "lblHorPos";
			this.lblHorPos.Size = new System.Drawing.Size( 104, 16 );
			this.lblHorPos.TabIndex = 59;
			this.lblHorPos.Text = "Horizontal Position";
			// 
			// lblverPos
			// 
			this.lblverPos.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblverPos.Location = new System.Drawing.Point( 8, 90 );
			this.lblverPos.Name = "lblverPos";
			this.lblverPos.Size = new System.Drawing.Size( 88, 16 );
			this.lblverPos.TabIndex = 57;
			this.lblverPos.Text = "Vertical Position";
			// 
			// txtVerticalPos
			// 
			this.txtVerticalPos.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtVerticalPos.Location = new System.Drawing.Point( 96, 88 );
			this.txtVerticalPos.MaxLength = 4;
			this.txtVerticalPos.Name = "txtVerticalPos";
			this.txtVerticalPos.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.txtVerticalPos.Size = new System.Drawing.Size( 56, 20 );
			this.txtVerticalPos.TabIndex = 16;
			this.txtVerticalPos.Text = "";
			this.txtVerticalPos.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.txtVerticalPos_KeyPress );
			this.txtVerticalPos.TextChanged += new System.EventHandler( this.txtVerticalPos_TextChanged );
			// 
			// grpChkProp
			// 
			this.grpChkProp.Controls.Add( this.chkDeviceEnabled );
			this.grpChkProp.Controls.Add( this.chkAsync );
			this.grpChkProp.Controls.Add( this.chkRecLetterQuality );
			this.grpChkProp.Controls.Add( this.chkFreezeEvents );
			this.grpChkProp.Controls.Add( this.chkJrnLetterQuality );
			this.grpChkProp.Controls.Add( this.chkMapCharacterSet );
			this.grpChkProp.Controls.Add( this.chkCartridgeNotify );
			this.grpChkProp.Controls.Add( this.chkPowerNotify );
			this.grpChkProp.Controls.Add( this.chkFlagWhenIdle );
			this.grpChkProp.Location = new System.Drawing.Point( 8, 24 );
			this.grpChkProp.Name = "grpChkProp";
			this.grpChkProp.Size = new System.Drawing.Size( 304, 176 );
			this.grpChkProp.TabIndex = 84;
			this.grpChkProp.TabStop = false;
			// 
			// chkDeviceEnabled
			// 
			this.chkDeviceEnabled.Checked = true;
			this.chkDeviceEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkDeviceEnabled.Location = new System.Drawing.Point( 16, 144 );
			this.chkDeviceEnabled.Name = "chkDeviceEnabled";
			this.chkDeviceEnabled.Size = new System.Drawing.Size( 112, 24 );
			this.chkDeviceEnabled.TabIndex = 8;
			this.chkDeviceEnabled.Text = "Device Enabled";
			this.chkDeviceEnabled.Visible = false;
			this.chkDeviceEnabled.CheckedChanged += new System.EventHandler( this.chkDeviceEnabled_CheckedChanged );
			// 
			// chkAsync
			// 
			this.chkAsync.Location = new System.Drawing.Point( 16, 16 );
			this.chkAsync.Name = "chkAsync";
			this.chkAsync.Size = new System.Drawing.Size( 88, 24 );
			this.chkAsync.TabIndex = 0;
			this.chkAsync.Text = "Async Mode";
			this.chkAsync.CheckedChanged += new System.EventHandler( this.chkAsync_CheckedChanged );
			// 
			// chkRecLetterQuality
			// 
			this.chkRecLetterQuality.Location = new System.Drawing.Point( 168, 112 );
			this.chkRecLetterQuality.Name = "chkRecLetterQuality";
			this.chkRecLetterQuality.Size = new System.Drawing.Size( 112, 24 );
			this.chkRecLetterQuality.TabIndex = 7;
			this.chkRecLetterQuality.Text = "RecLetterQuality";
			this.chkRecLetterQuality.CheckedChanged += new System.EventHandler( this.chkRecLetterQuality_CheckedChanged );
			// 
			// chkFreezeEvents
			// 
			this.chkFreezeEvents.Location = new System.Drawing.Point( 168, 48 );
			this.chkFreezeEvents.Name = "chkFreezeEvents";
			this.chkFreezeEvents.TabIndex = 3;
			this.chkFreezeEvents.Text = "FreezeEvents";
			this.chkFreezeEvents.CheckedChanged += new System.EventHandler( this.chkFreezeEvents_CheckedChanged );
			// 
			// chkJrnLetterQuality
			// 
			this.chkJrnLetterQuality.Location = new System.Drawing.Point( 16, 112 );
			this.chkJrnLetterQuality.Name = "chkJrnLetterQuality";
			this.chkJrnLetterQuality.Size = new System.Drawing.Size( 112, 24 );
			this.chkJrnLetterQuality.TabIndex = 6;
			this.chkJrnLetterQuality.Text = "JrnLetterQuality";
			this.chkJrnLetterQuality.CheckedChanged += new System.EventHandler( this.chkJrnLetterQuality_CheckedChanged );
			// 
			// chkMapCharacterSet
			// 
			this.chkMapCharacterSet.Location = new System.Drawing.Point( 16, 80 );
			this.chkMapCharacterSet.Name = "chkMapCharacterSet";
			this.chkMapCharacterSet.Size = new System.Drawing.Size( 120, 24 );
			this.chkMapCharacterSet.TabIndex = 4;
			this.chkMapCharacterSet.Text = "Map Character Set";
			this.chkMapCharacterSet.CheckedChanged += new System.EventHandler( this.chkMapCharacterSet_CheckedChanged );
			// 
			// chkCartridgeNotify
			// 
			this.chkCartridgeNotify.Location = new System.Drawing.Point( 168, 80 );
			this.chkCartridgeNotify.Name = "chkCartridgeNotify";
			this.chkCartridgeNotify.TabIndex = 5;
			this.chkCartridgeNotify.Text = "Cartridge Notify";
			this.chkCartridgeNotify.CheckedChanged += new System.EventHandler( this.chkCartridgeNotify_CheckedChanged );
			// 
			// chkPowerNotify
			// 
			this.chkPowerNotify.Location = new System.Drawing.Point( 16, 48 );
			this.chkPowerNotify.Name = "chkPowerNotify";
			this.chkPowerNotify.TabIndex = 2;
			this.chkPowerNotify.Text = "Power Notify";
			this.chkPowerNotify.CheckedChanged += new System.EventHandler( this.chkPowerNotify_CheckedChanged );
			// 
			// chkFlagWhenIdle
			// 
			this.chkFlagWhenIdle.Location = new System.Drawing.Point( 168, 16 );
			this.chkFlagWhenIdle.Name = "chkFlagWhenIdle";
			this.chkFlagWhenIdle.TabIndex = 1;
			this.chkFlagWhenIdle.Text = "FlagWhenIdle";
			this.chkFlagWhenIdle.CheckedChanged += new System.EventHandler( this.chkFlagWhenIdle_CheckedChanged );
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point( 560, 344 );
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size( 112, 23 );
			this.btnClose.TabIndex = 30;
			this.btnClose.Text = "&Close";
			this.btnClose.Click += new System.EventHandler( this.btnClose_Click );
			// 
			// btnReset
			// 
			this.btnReset.Location = new System.Drawing.Point( 320, 344 );
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size( 112, 23 );
			this.btnReset.TabIndex = 28;
			this.btnReset.Text = "&Reset Properties";
			this.btnReset.Click += new System.EventHandler( this.btnReset_Click );
			// 
			// btnModify
			// 
			this.btnModify.Enabled = false;
			this.btnModify.Location = new System.Drawing.Point( 440, 344 );
			this.btnModify.Name = "btnModify";
			this.btnModify.Size = new System.Drawing.Size( 112, 23 );
			this.btnModify.TabIndex = 29;
			this.btnModify.Text = "&Update Properties";
			this.btnModify.Click += new System.EventHandler( this.btnModify_Click );
			// 
			// grpTxtProp
			// 
			this.grpTxtProp.Location = new System.Drawing.Point( 320, 24 );
			this.grpTxtProp.Name = "grpTxtProp";
			this.grpTxtProp.Size = new System.Drawing.Size( 352, 312 );
			this.grpTxtProp.TabIndex = 85;
			this.grpTxtProp.TabStop = false;
			// 
			// btnView
			// 
			this.btnView.Location = new System.Drawing.Point( 320, 344 );
			this.btnView.Name = "btnView";
			this.btnView.Size = new System.Drawing.Size( 112, 23 );
			this.btnView.TabIndex = 88;
			this.btnView.Text = "&View Properties";
			this.btnView.Visible = false;
			this.btnView.Click += new System.EventHandler( this.btnView_Click );
			// 
			// lblCharSet
			// 
			this.lblCharSet.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblCharSet.Location = new System.Drawing.Point( 16, 112 );
			this.lblCharSet.Name = "lblCharSet";
			this.lblCharSet.Size = new System.Drawing.Size( 88, 16 );
			this.lblCharSet.TabIndex = 86;
			this.lblCharSet.Text = "Character Set";
			// 
			// txtCharacterSet
			// 
			this.txtCharacterSet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCharacterSet.Location = new System.Drawing.Point( 144, 112 );
			this.txtCharacterSet.MaxLength = 4;
			this.txtCharacterSet.Name = "txtCharacterSet";
			this.txtCharacterSet.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.txtCharacterSet.Size = new System.Drawing.Size( 64, 20 );
			this.txtCharacterSet.TabIndex = 85;
			this.txtCharacterSet.Text = "";
			this.txtCharacterSet.TextChanged += new System.EventHandler( this.txtCharacterSet_TextChanged );
			// 
			// RALREVEXSetProperties
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
			this.ClientSize = new System.Drawing.Size( 684, 513 );
			this.Controls.Add( this.gprProperties );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RALREVEXSetProperties";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Northwind OPOS Properties - View/Edit";
			this.Load += new System.EventHandler( this.RALREVEXSetProperties_Load );
			this.gprProperties.ResumeLayout( false );
			this.grpCmb.ResumeLayout( false );
			this.grpPageModeProp.ResumeLayout( false );
			this.grpChkProp.ResumeLayout( false );
			this.ResumeLayout( false );
		}
		#endregion
		
		private void SetProperties_Load(object sender, System.EventArgs e)
		{
			}
		/// <summary>
		/// Called once, from Load. btnReset_Click calls no Load* method, so the lists built on
		/// first load stay in place for every reset.
		/// </summary>
		private void LoadRotateSpecial()
			{
			// Clearing first drops the three items set in InitializeComponent, so the list holds
			// only the enum names added here and SetProperties can match them.
			cmbRotateSpecial.Items.Clear();
			// Item text is the enum name, and the handler matches it upper-cased. A rotation added
			// here needs a matching case in cmbRotateSpecial_SelectedIndexChanged.
			cmbRotateSpecial.Items.Add(Microsoft.PointOfService.Rotation.Left90.ToString());
			cmbRotateSpecial.Items.Add(Microsoft.PointOfService.Rotation.Normal.ToString());
			cmbRotateSpecial.Items.Add(Microsoft.PointOfService.Rotation.Right90.ToString());
			cmbRotateSpecial.Items.Add(Microsoft.PointOfService.Rotation.Rotate180.ToString());
		}
		/// <summary>
		/// If the device reports a map mode whose name is not among these four, SetProperties finds
		/// no matching item and no SelectedIndexChanged runs. currentMapMode then keeps its earlier
		/// value, which on first load is the enum default.
		/// </summary>
		private void LoadMapMode()
		{
			// Cleared for the same reason as the rotation list; each MapMode name added here needs
			// a case in cmbMapMode_SelectedIndexChanged.
			cmbMapMode.Items.Clear();
			cmbMapMode.Items.Add(Microsoft.PointOfService.MapMode.Dots.ToString());
			cmbMapMode.Items.Add(Microsoft.PointOfService.MapMode.English.ToString());
			cmbMapMode.Items.Add(Microsoft.PointOfService.MapMode.Metric.ToString());
			cmbMapMode.Items.Add(Microsoft.PointOfService.MapMode.Twips.ToString());
		}
		private void LoadPageModeDirection()
		{
			// Cleared so the designer's four texts are replaced by the enum names; the order here
			// does not matter because selection is by name.
			cmbPgDirection.Items.Clear();
			cmbPgDirection.Items.Add(Microsoft.PointOfService.PageModePrintDirection.BottomToTop.ToString());
			cmbPgDirection.Items.Add(Microsoft.PointOfService.PageModePrintDirection.LeftToRight.ToString());
			cmbPgDirection.Items.Add(Microsoft.PointOfService.PageModePrintDirection.RightToLeft.ToString());
			cmbPgDirection.Items.Add(Microsoft.PointOfService.PageModePrintDirection.TopToBottom.ToString());
		}
		/// <summary>
		/// Twelve PrinterColors names go into each list in alphabetical order. The twelve cases in
		/// each cartridge handler cover exactly these names.
		/// </summary>
		private void LoadCurrentCartridge()
		{
			// The receipt and journal lists are filled with the same color names, each cleared
			// first so repeated loads do not duplicate items.
			cmbRecCurrCartidge.Items.Clear();
			cmbRecCurrCartidge.Items.Add(Microsoft.PointOfService.PrinterColors.Custom1.ToString());
			cmbRecCurrCartidge.Items.Add(Microsoft.PointOfService.PrinterColors.Custom2.ToString());
			cmbRecCurrCartidge.Items.Add(Microsoft.PointOfService.PrinterColors.Custom3.ToString());
			cmbRecCurrCartidge.Items.Add(Microsoft.PointOfService.PrinterColors.Custom4.ToString());
			cmbRecCurrCartidge.Items.Add(Microsoft.PointOfService.PrinterColors.Custom5.ToString());
			cmbRecCurrCartidge.Items.Add(Microsoft.PointOfService.PrinterColors.Custom6.ToString());
			cmbRecCurrCartidge.Items.Add(Microsoft.PointOfService.PrinterColors.Cyan.ToString());
			cmbRecCurrCartidge.Items.Add(Microsoft.PointOfService.PrinterColors.Full.ToString());
			cmbRecCurrCartidge.Items.Add(Microsoft.PointOfService.PrinterColors.Magenta.ToString());
			cmbRecCurrCartidge.Items.Add(Microsoft.PointOfService.PrinterColors.None.ToString());
			cmbRecCurrCartidge.Items.Add(Microsoft.PointOfService.PrinterColors.Primary.ToString());
			cmbRecCurrCartidge.Items.Add(Microsoft.PointOfService.PrinterColors.Yellow.ToString());
			// The journal list is a separate set of items. Its selection feeds currentJrnPrnColor
			// and the receipt list feeds currentRecPrnColor, so the two stations can be given
			// different colors.
			cmbJrnCurrCartidge.Items.Clear();
			cmbJrnCurrCartidge.Items.Add(Microsoft.PointOfService.PrinterColors.Custom1.ToString());
			cmbJrnCurrCartidge.Items.Add(Microsoft.PointOfService.PrinterColors.Custom2.ToString());
			cmbJrnCurrCartidge.Items.Add(Microsoft.PointOfService.PrinterColors.Custom3.ToString());
			cmbJrnCurrCartidge.Items.Add(Microsoft.PointOfService.PrinterColors.Custom4.ToString());
			cmbJrnCurrCartidge.Items.Add(Microsoft.PointOfService.PrinterColors.Custom5.ToString());
			cmbJrnCurrCartidge.Items.Add(Microsoft.PointOfService.PrinterColors.Custom6.ToString());
			cmbJrnCurrCartidge.Items.Add(Microsoft.PointOfService.PrinterColors.Cyan.ToString());
			cmbJrnCurrCartidge.Items.Add(Microsoft.PointOfService.PrinterColors.Full.ToString());
			cmbJrnCurrCartidge.Items.Add(Microsoft.PointOfService.PrinterColors.Magenta.ToString());
			cmbJrnCurrCartidge.Items.Add(Microsoft.PointOfService.PrinterColors.None.ToString());
			cmbJrnCurrCartidge.Items.Add(Microsoft.PointOfService.PrinterColors.Primary.ToString());
			cmbJrnCurrCartidge.Items.Add(Microsoft.PointOfService.PrinterColors.Yellow.ToString());
			}
		/// <summary>
		/// Copies the device's current values into the controls and writes nothing to the device.
		/// Called from Load and Reset, always after the Load methods have filled the combo boxes.
		/// </summary>
		private void SetProperties()
		{
			// Each combo item is the enum value's ToString, so the selection matches only when the
			// device's value has the same name as a listed item. Selecting an item raises
			// SelectedIndexChanged, and that handler is what copies the device's value into the
			// matching current* field.
			cmbMapMode.SelectedItem = objPOSPrinter.MapMode.ToString();
			// Example: a device reporting RecCurrentCartridge as Primary gives the text "Primary",
			// which matches an item LoadCurrentCartridge added. The SelectedIndexChanged that
			// follows upper-cases it to "PRIMARY" and stores PrinterColors.Primary in
			// currentRecPrnColor.
			cmbRecCurrCartidge.SelectedItem = objPOSPrinter.RecCurrentCartridge.ToString();
			cmbJrnCurrCartidge.SelectedItem = objPOSPrinter.JrnCurrentCartridge.ToString();
			// Setting SelectedItem to the item that is already selected does not change the index,
			// so no handler runs. The current* field already holds that value from the earlier
			// selection.
			cmbRotateSpecial.SelectedItem = objPOSPrinter.RotateSpecial.ToString();
			// The direction list holds all four enum names, so any of those four directions
			// reported by the device finds an item.
			cmbPgDirection.SelectedItem = objPOSPrinter.PageModePrintDirection.ToString();
			// Unlike the other combo boxes, the station list is not reloaded at Load. The device's
			// station name is matched against the designer texts "Receipt" and "Journal".
			cmbPageModeStation.SelectedItem = objPOSPrinter.PageModeStation.ToString();
			// Cartridge notify shows as checked for every value except Disabled. The box is set
			// true first and cleared only when the device reports Disabled.
			chkCartridgeNotify.Checked = true;
			// The if/else pairs below each copy a device boolean into Checked. A check box raises
			// CheckedChanged only when its value actually changes, so on Reset an unchanged flag
			// does not run its handler.
			if(objPOSPrinter.AsyncMode == false)
			{
				chkAsync.Checked = false;
			}
			else
			{
				chkAsync.Checked = true;
			}
			//Cartridge Notify
			if(objPOSPrinter.CartridgeNotify == Microsoft.PointOfService.PrinterCartridgeNotify.Disabled)
			{
				chkCartridgeNotify.Checked = false;
			}
			// As with cartridge notify, any PowerNotify value other than Disabled leaves this box
			// checked.
			chkPowerNotify.Checked = true;
			//Power Notify
			if(objPOSPrinter.PowerNotify == Microsoft.PointOfService.PowerNotification.Disabled)
			{
				chkPowerNotify.Checked = false;
			}
			//Flag When Idle
			if(objPOSPrinter.FlagWhenIdle == false)
			{
				chkFlagWhenIdle.Checked = false;
			}
			else
			{
				chkFlagWhenIdle.Checked = true;
			}
			//Freeze Events
			if(objPOSPrinter.FreezeEvents == false)
			{
				chkFreezeEvents.Checked = false;
			}
			else
			{
				chkFreezeEvents.Checked = true;
			}
			//Rec Letter Quality
			if(objPOSPrinter.RecLetterQuality == false)
			{
				chkRecLetterQuality.Checked = false;
			}
			else
			{
				chkRecLetterQuality.Checked = true;
			}
			//Jrnl Letter Quality
			if(objPOSPrinter.JrnLetterQuality == false)
			{
				chkJrnLetterQuality.Checked = false;
			}
			else
			{
				chkJrnLetterQuality.Checked = true;
			}
			//Map Character Set
			if(objPOSPrinter.MapCharacterSet == false)
			{
				chkMapCharacterSet.Checked = false;
			}
			else
			{
				chkMapCharacterSet.Checked = true;
			}
			// PageModeHorizontalPosition
			txtHoriPos.Text = objPOSPrinter.PageModeHorizontalPosition.ToString();
			// PageModeVerticalPosition
			txtVerticalPos.Text = objPOSPrinter.PageModeVerticalPosition.ToString();
			// JrnLineChars
			txtJrnLineChars.Text = objPOSPrinter.JrnLineChars.ToString();
			// JrnLineHeight
			txtJrnLineHeight.Text = objPOSPrinter.JrnLineHeight.ToString();
			// JrnLineSpacing
			txtJrnLineSpacing.Text = objPOSPrinter.JrnLineSpacing.ToString();
			// RecLineChars
			txtRecLineChars.Text = objPOSPrinter.RecLineChars.ToString();
			// RecLineHeight
			txtRecLineHeight.Text = objPOSPrinter.RecLineHeight.ToString();
			// RecLineSpacing
			txtRecLineSpacing.Text = objPOSPrinter.RecLineSpacing.ToString();
			// PageModeArea
			txtAreaWidth.Text = objPOSPrinter.PageModeArea.X.ToString();
			// PageModeArea's Y carries the height, as X carried the width on the line above. Both
			// area boxes are disabled, so they only display the device's value.
			txtAreaHeight.Text = objPOSPrinter.PageModeArea.Y.ToString();
			// PageModePrintArea
			txtPgXpos.Text = objPOSPrinter.PageModePrintArea.X.ToString();
			// The four PageModePrintArea fields map one to one onto the print-area boxes, which
			// btnModify_Click rebuilds into a Rectangle in the same order.
			txtPgYpos.Text = objPOSPrinter.PageModePrintArea.Y.ToString();
			// Width and Height come straight from the rectangle. A print area of X=0, Y=0,
			// Width=512, Height=400 fills the four boxes with "0", "0", "512" and "400".
			txtPgWidth.Text = objPOSPrinter.PageModePrintArea.Width.ToString();
			txtPgHeight.Text = objPOSPrinter.PageModePrintArea.Height.ToString();	
			// Character set
			txtCharacterSet.Text = objPOSPrinter.CharacterSet.ToString();
		}
		/// <summary>
		/// Order matters here. The Load methods must fill the combo boxes with enum names before
		/// SetProperties selects items by those names. Otherwise the selection finds no match and
		/// the current* fields keep their enum defaults.
		/// </summary>
		private void RALREVEXSetProperties_Load(object sender, System.EventArgs e)
		{
			try
			{	
				// Load the Current Cartridge
				LoadCurrentCartridge();
				//Load the Map Mode
				LoadMapMode();
				//Load the Rotate Special
				LoadRotateSpecial();
				//Load the Page mode print direction
				LoadPageModeDirection();
				//Load the properties
				SetProperties();
				// Selecting items and filling text boxes in SetProperties raises the change
				// handlers, which switch this button on. It is switched off afterwards so the
				// dialog opens with no pending edits.
				btnModify.Enabled = false;
				// Runs after SetProperties so the view shows the same device state as the edit
				// controls. If it throws, the view stays empty and focus is not moved.
				txtPropertiesView.Text = ViewProperties().ToString();
				//Set initial focus to Async checkbox
				chkAsync.Focus();
			}
			catch(Exception exc)
			{
				// PosControlException carries an ErrorCode, so it goes to RaiseException for a
				// device-specific text. Other exceptions are sorted by their message below.
				if(exc is Microsoft.PointOfService.PosControlException ) 
				{
					// Whatever fails, the form stays open. If SetProperties stops partway, the
					// controls after the failing read keep their designer defaults. The line that
					// disables btnModify is then skipped, so the Update button may be left on.
					RaiseException((Microsoft.PointOfService.PosControlException)exc);				
				}
				else if (exc.Message.ToString()=="Exception has been thrown by the target of an invocation.")
				{
					// Reached only when the message equals the default TargetInvocationException
					// text exactly. Any other wording, such as a localized one, falls to the last
					// branch and is shown as is.
					MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);				
				}
				else
				{
					// This branch also covers the parameterless constructor: a null objPOSPrinter
					// surfaces here as the NullReferenceException message.
					MessageBox.Show(exc.Message.ToString(),"Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				}
			}
		}
		/// <summary>
		/// Checks that every text box is filled, then writes all settings to the device in one
		/// pass, not only the changed ones.
		/// </summary>
		private void btnModify_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The four print-area numbers are declared up front and assigned only after every
				// text box has passed the empty check.
				int intXpos;
				int intYpos;
				int intWidth;
				int intHeight;
				// Check the validation for all text box
				if(txtCharacterSet.Text.Trim().Length<=0)
				{
					// The checks run in a fixed order and stop at the first empty box, which then
					// gets focus. Trim makes a box holding only spaces count as empty. Nothing has
					// been written to the device at this point.
					MessageBox.Show("Enter Character Set Value","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					txtCharacterSet.Focus();
					return;
				}
				if(txtHoriPos.Text.Trim().Length<=0)
				{
					MessageBox.Show("Enter Page Mode Horizontal Position","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					txtHoriPos.Focus();
					return;
				}
				if(txtVerticalPos.Text.Trim().Length<=0)
				{
					MessageBox.Show("Enter Page Mode Vertical Position","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					txtVerticalPos.Focus();
					return;
				}
				if(txtPgXpos.Text.Trim().Length<=0)
				{
					MessageBox.Show("Enter Print Area X position","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					txtPgXpos.Focus();
					return;
				}
				if(txtPgYpos.Text.Trim().Length<=0)
				{
					MessageBox.Show("Enter Print Area Y position","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					txtPgYpos.Focus();
					return;
				}
				if(txtPgWidth.Text.Trim().Length<=0)
				{
					MessageBox.Show("Enter Print Area Width","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					txtPgWidth.Focus();
					return;
				}
				if(txtPgHeight.Text.Trim().Length<=0)
				{
					MessageBox.Show("Enter Print Area Height","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					txtPgHeight.Focus();
					return;
				}
				// The three receipt and three journal line boxes are hidden, so their text comes
				// only from SetProperties and the user cannot type into them.
				if(txtRecLineChars.Text.Trim().Length<=0)
				{
					MessageBox.Show("Enter Receipt Line Chars","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					txtRecLineChars.Focus();
					return;
				}
				if(txtRecLineHeight.Text.Trim().Length<=0)
				{
					MessageBox.Show("Enter Receipt Line Height","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					txtRecLineHeight.Focus();
					return;
				}
				if(txtRecLineSpacing.Text.Trim().Length<=0)
				{
					MessageBox.Show("Enter Receipt Line Spacing","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					txtRecLineSpacing.Focus();
					return;
				}
				if(txtJrnLineChars.Text.Trim().Length<=0)
				{
					MessageBox.Show("Enter Journal Line Chars","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					txtJrnLineChars.Focus();
					return;
				}
				if(txtJrnLineHeight.Text.Trim().Length<=0)
				{
					MessageBox.Show("Enter Journal Line Height","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					txtJrnLineHeight.Focus();
					return;
				}
				if(txtJrnLineSpacing.Text.Trim().Length<=0)
				{
					MessageBox.Show("Enter Journal Line Spacing","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					txtJrnLineSpacing.Focus();
					return;
				}
				// The four print-area values are parsed before any device property is written, so
				// a bad number here stops the update with nothing changed on the printer. The
				// digits-only key filter and MaxLength 4 keep each value in 0 to 9999, so Int32
				// cannot overflow.
				intXpos = Convert.ToInt32(txtPgXpos.Text.Trim());
				intYpos = Convert.ToInt32(txtPgYpos.Text.Trim());
				intWidth = Convert.ToInt32(txtPgWidth.Text.Trim());
				intHeight = Convert.ToInt32(txtPgHeight.Text.Trim());

				// txtCharacterSet has no digit filter, so text such as "12a" makes Convert.ToInt32
				// throw FormatException. The parse runs before the assignment, so CharacterSet
				// stays unchanged and the catch below shows the message.
				objPOSPrinter.CharacterSet = Convert.ToInt32(txtCharacterSet.Text.Trim());
				// In UPOS, PowerNotify may only be set while the device is disabled. So
				// DeviceEnabled goes false before the notify flags and back to true right after
				// them, and the properties written after that are set on an enabled device.
				objPOSPrinter.DeviceEnabled = false;
				// The inner try/finally re-enables the device even when one of the flag writes
				// throws. The exception then reaches the outer catch, and every write below is
				// skipped.
				try
				{
				// Async Mode
				objPOSPrinter.AsyncMode = chkAsync.Checked;
				// FlagWhenIdle
				objPOSPrinter.FlagWhenIdle = chkFlagWhenIdle.Checked;
				// FreezeEvents
				objPOSPrinter.FreezeEvents = chkFreezeEvents.Checked;
				//Map Character Set
				objPOSPrinter.MapCharacterSet = chkMapCharacterSet.Checked;
				// PowerNotify
				if(chkPowerNotify.Checked ==false)
				{
					// Checked is a bool, so exactly one of the two branches runs for each notify
					// flag here and for each letter-quality flag further down.
					objPOSPrinter.PowerNotify = Microsoft.PointOfService.PowerNotification.Disabled;
				}
				else if(chkPowerNotify.Checked ==true)
				{
					objPOSPrinter.PowerNotify = Microsoft.PointOfService.PowerNotification.Enabled;
				}
				// Cartridge Notify
				if(chkCartridgeNotify.Checked ==false)
				{
					objPOSPrinter.CartridgeNotify = Microsoft.PointOfService.PrinterCartridgeNotify.Disabled;
				}
				else if(chkCartridgeNotify.Checked ==true)
				{
					objPOSPrinter.CartridgeNotify = Microsoft.PointOfService.PrinterCartridgeNotify.Enabled;
				}				
				}
				finally
				{
				// Set Device Enabled
					objPOSPrinter.DeviceEnabled = true;
				}
				// Map Mode
				objPOSPrinter.MapMode = currentMapMode;
				// Page Mode Station
				objPOSPrinter.PageModeStation = currentPageModeStation;
				// Current Cartridge
				objPOSPrinter.RecCurrentCartridge = currentRecPrnColor;
				// Current Journal Cartridge
				objPOSPrinter.JrnCurrentCartridge = currentJrnPrnColor;
				// RotateSpecial
				objPOSPrinter.RotateSpecial = currentRotation;
				// Receipt Letter Quality
				if(chkRecLetterQuality.Checked ==false)
				{
					// These writes, like the map mode, station, cartridge and rotation writes just
					// before them, run on an enabled device. The combo settings are taken from the
					// current* fields rather than read from the combo boxes at this point.
					objPOSPrinter.RecLetterQuality = false;
				}
				else if(chkRecLetterQuality.Checked ==true)
				{
					objPOSPrinter.RecLetterQuality = true;
				}
				// Jrn letter quality
				if(chkJrnLetterQuality.Checked ==false)
				{
					objPOSPrinter.JrnLetterQuality = false;
				}
				else if(chkJrnLetterQuality.Checked ==true)
				{
					objPOSPrinter.JrnLetterQuality = true;
				}
				// Page Mode Horzontal Position
				int PageModeHorpos;
				// The digit filter and MaxLength 4 keep this in 0 to 9999, so the conversion
				// cannot overflow.
				PageModeHorpos = Convert.ToInt32(txtHoriPos.Text.Trim());
				// The horizontal and vertical positions are parsed and written one at a time. A
				// parse failure here leaves every earlier write in place on the device.
				objPOSPrinter.PageModeHorizontalPosition = PageModeHorpos;
				// Page Mode Vertical Position
				int PageModeVerpos;
				PageModeVerpos = Convert.ToInt32(txtVerticalPos.Text.Trim());
				objPOSPrinter.PageModeVerticalPosition = PageModeVerpos;
				// Rectangle takes X, Y, Width and Height in that order. For example, boxes X=10,
				// Y=20, Width=400, Height=300 give a print area from (10,20) to (410,320).
				Rectangle rectangle = new Rectangle(intXpos,intYpos,intWidth,intHeight);	
				// PageModePrintArea is written before PageModePrintDirection, and the direction is
				// the last device write of the update.
				objPOSPrinter.PageModePrintArea = rectangle;
				//Page Mode Direction
				objPOSPrinter.PageModePrintDirection = currentPageModeDir;
				// set Modify button state as false after modification
				btnModify.Enabled = false;
				// Shown only after every write has succeeded. An exception at any write skips this
				// message and the view refresh.
				MessageBox.Show("Properties Updated Successfully","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				// Rebuilt after the writes so the view shows what the device reports now.
				txtPropertiesView.Text = ViewProperties().ToString();
			}
			catch(Exception exc)
			{
				// Same error mapping as in RALREVEXSetProperties_Load.
				if(exc is Microsoft.PointOfService.PosControlException ) 
				{
					// A failure at any write leaves the writes before it in effect on the device
					// and btnModify still on, so the user can correct a value and press Update
					// again.
					RaiseException((Microsoft.PointOfService.PosControlException)exc);				
				}
				else if (exc.Message.ToString()=="Exception has been thrown by the target of an invocation.")
				{
					MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);				
				}
				else
				{
					MessageBox.Show(exc.Message.ToString(),"Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				}
			}
		}
		/// <summary>
		/// Any change, including the ones SetProperties causes, marks the form as having pending
		/// edits.
		/// </summary>
		private void chkFlagWhenIdle_CheckedChanged(object sender, System.EventArgs e)
		{
			btnModify.Enabled = true;
			}
		private void chkPowerNotify_CheckedChanged(object sender, System.EventArgs e)
		{
			btnModify.Enabled = true;
			}
		private void chkCartridgeNotify_CheckedChanged(object sender, System.EventArgs e)
		{
			btnModify.Enabled = true;
			}
		private void chkFreezeEvents_CheckedChanged(object sender, System.EventArgs e)
		{
			btnModify.Enabled = true;
			}
		private void chkMapCharacterSet_CheckedChanged(object sender, System.EventArgs e)
		{
			btnModify.Enabled = true;
			}
		private void chkRecLetterQuality_CheckedChanged(object sender, System.EventArgs e)
		{
			btnModify.Enabled = true;
			}
		private void chkJrnLetterQuality_CheckedChanged(object sender, System.EventArgs e)
		{
			btnModify.Enabled = true;
			}
		private void cmbMapMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The button is enabled before the switch, so even an unmatched item marks edits as
			// pending.
			btnModify.Enabled = true;
			// Matches on the upper-cased item text. A text with no case leaves currentMapMode at
			// its previous value.
			switch(cmbMapMode.SelectedItem.ToString().ToUpper())
			{
				// Example: a device map mode of Metric selects the item "Metric", which becomes
				// "METRIC" here and sets currentMapMode to Metric. btnModify_Click writes that
				// same value back unless the user picks another item.
				case "DOTS": 
					currentMapMode = Microsoft.PointOfService.MapMode.Dots;
					break;
				case "ENGLISH":
					currentMapMode = Microsoft.PointOfService.MapMode.English;
					break;
				case "METRIC":
					currentMapMode = Microsoft.PointOfService.MapMode.Metric;
					break;
				case "TWIPS":
					currentMapMode = Microsoft.PointOfService.MapMode.Twips;
					break;
			}
		}
		private void cmbRecCurrCartidge_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnModify.Enabled = true;
			// Example: selecting "Cyan" gives "CYAN" and stores PrinterColors.Cyan. Each of the
			// twelve names LoadCurrentCartridge adds has a case here.
			switch(cmbRecCurrCartidge.SelectedItem.ToString().ToUpper())
			{
				case "CUSTOM1": 
				currentRecPrnColor = Microsoft.PointOfService.PrinterColors.Custom1;
					break;
				case "CUSTOM2":
				currentRecPrnColor = Microsoft.PointOfService.PrinterColors.Custom2;
					break;
				case "CUSTOM3":
				currentRecPrnColor = Microsoft.PointOfService.PrinterColors.Custom3;
					break;
				case "CUSTOM4":
				currentRecPrnColor = Microsoft.PointOfService.PrinterColors.Custom4;
					break;
				case "CUSTOM5":
				currentRecPrnColor = Microsoft.PointOfService.PrinterColors.Custom5;
					break;
				case "CUSTOM6":
				currentRecPrnColor = Microsoft.PointOfService.PrinterColors.Custom6;
					break;
				case "CYAN":
				currentRecPrnColor = Microsoft.PointOfService.PrinterColors.Cyan;
					break;
				case "FULL":
				currentRecPrnColor = Microsoft.PointOfService.PrinterColors.Full;
					break;
				case "MAGENTA":
				currentRecPrnColor = Microsoft.PointOfService.PrinterColors.Magenta;
					break;
				case "NONE":
				currentRecPrnColor = Microsoft.PointOfService.PrinterColors.None;
					break;
				case "PRIMARY":
				currentRecPrnColor = Microsoft.PointOfService.PrinterColors.Primary;
					break;
				case "YELLOW":
				currentRecPrnColor = Microsoft.PointOfService.PrinterColors.Yellow;
					break;
			}
		}
		private void cmbJrnCurrCartidge_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnModify.Enabled = true;
			// Same mapping as the receipt handler, but it writes currentJrnPrnColor.
			switch(cmbJrnCurrCartidge.SelectedItem.ToString().ToUpper())
			{
				case "CUSTOM1": 
				currentJrnPrnColor = Microsoft.PointOfService.PrinterColors.Custom1;
					break;
				case "CUSTOM2":
				currentJrnPrnColor = Microsoft.PointOfService.PrinterColors.Custom2;
					break;
				case "CUSTOM3":
				currentJrnPrnColor = Microsoft.PointOfService.PrinterColors.Custom3;
					break;
				case "CUSTOM4":
				currentJrnPrnColor = Microsoft.PointOfService.PrinterColors.Custom4;
					break;
				case "CUSTOM5":
				currentJrnPrnColor = Microsoft.PointOfService.PrinterColors.Custom5;
					break;
				case "CUSTOM6":
				currentJrnPrnColor = Microsoft.PointOfService.PrinterColors.Custom6;
					break;
				case "CYAN":
				currentJrnPrnColor = Microsoft.PointOfService.PrinterColors.Cyan;
					break;
				case "FULL":
				currentJrnPrnColor = Microsoft.PointOfService.PrinterColors.Full;
					break;
				case "MAGENTA":
				currentJrnPrnColor = Microsoft.PointOfService.PrinterColors.Magenta;
					break;
				case "NONE":
				currentJrnPrnColor = Microsoft.PointOfService.PrinterColors.None;
					break;
				case "PRIMARY":
				currentJrnPrnColor = Microsoft.PointOfService.PrinterColors.Primary;
					break;
				case "YELLOW":
				currentJrnPrnColor = Microsoft.PointOfService.PrinterColors.Yellow;
					break;
			}
		}
		private void cmbRotateSpecial_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnModify.Enabled = true;
			// As with map mode, a text with no case leaves currentRotation unchanged.
			switch(cmbRotateSpecial.SelectedItem.ToString().ToUpper())
			{
				case "LEFT90": 
					currentRotation = Microsoft.PointOfService.Rotation.Left90;
					break;
				case "NORMAL":
					currentRotation = Microsoft.PointOfService.Rotation.Normal;
					break;
				case "RIGHT90":
					currentRotation = Microsoft.PointOfService.Rotation.Right90;
					break;
				case "ROTATE180":
					currentRotation = Microsoft.PointOfService.Rotation.Rotate180;
					break;
			}
		}
		/// <summary>
		/// Text handlers only flag pending edits. The values are checked and parsed in
		/// btnModify_Click.
		/// </summary>
		private void txtVerticalPos_TextChanged(object sender, System.EventArgs e)
		{
			btnModify.Enabled = true;
		}
		private void txtHoriPos_TextChanged(object sender, System.EventArgs e)
		{
			btnModify.Enabled = true;
			}
		private void txtRecLineChars_TextChanged(object sender, System.EventArgs e)
		{
			btnModify.Enabled = true;
		}
		private void txtRecLineHeight_TextChanged(object sender, System.EventArgs e)
		{
			btnModify.Enabled = true;
		}
		private void txtRecLineSpacing_TextChanged(object sender, System.EventArgs e)
		{
			btnModify.Enabled = true;
		}
		private void txtJrnLineChars_TextChanged(object sender, System.EventArgs e)
		{
			btnModify.Enabled = true;
		}
		private void txtJrnLineHeight_TextChanged(object sender, System.EventArgs e)
		{
			btnModify.Enabled = true;
		}
		private void txtJrnLineSpacing_TextChanged(object sender, System.EventArgs e)
		{
			btnModify.Enabled = true;
		}
		private void btnReset_Click(object sender, System.EventArgs e)
		{
			// Re-reads every value from the device and discards unsaved edits. The change handlers
			// fire during the reload and re-seed the current* fields, so Modify is switched off
			// again afterwards.
			try
			{
				// Only the controls are refreshed. txtPropertiesView keeps its earlier text and
				// the combo lists are not rebuilt. Unlike Load, this handler catches only
				// PosControlException, so any other exception leaves it uncaught.
				SetProperties();
				btnModify.Enabled = false;
			}
			catch(Microsoft.PointOfService.PosControlException exc)
			{
				RaiseException(exc);
			}
		}
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// Closing the form touches no device property, and the printer object stays with the
			// caller.
			this.Close();
		}
		private void RaiseException(Microsoft.PointOfService.PosControlException objExcep)
		{
			// Codes are matched by their enum name, upper-cased. Each case returns, so only one
			// message box is shown. A code with no case falls through to the message checks below,
			// and anything still unmatched shows the exception's own message.
			switch(objExcep.ErrorCode.ToString().Trim().ToUpper())
			{
					case "EXTENEDERRORBADFORMAT":
					MessageBox.Show("Bad Format","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);				
					return;
				// Example: ErrorCode.Busy gives "Busy", which trimmed and upper-cased becomes
				// "BUSY" and selects this case.
				case "BUSY":
					MessageBox.Show("Printer Busy","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);
					return;
				case "CLAIMED":
					MessageBox.Show("Printer already claimed","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);
					return;
				case "CLOSED":
					MessageBox.Show("Printer closed","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);				
					return;
				case "EXTENEDERRORCOVEROPEN":
					MessageBox.Show("Printer Cover open","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);				
					return;
				case "DISABLED":
					MessageBox.Show("Printer not enabled","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);				
					return;
				case "EXISTS":
					MessageBox.Show("Specified value already exists","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);				
					return;
				case "FAILURE":
					MessageBox.Show("Specified value already exists","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);				
					return;
				case "NOEXIST":
					MessageBox.Show("Specified value/file doesn't exist","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);				
					return;
				case "NOHARDWARE":
					MessageBox.Show("Printer not connected","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);				
					return;
				case "NOSERVICE":
					MessageBox.Show("Check Configuration","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);				
					return;
				case "NOTCLAIMED":
					MessageBox.Show("Printer not claimed","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);				
					return;
				case "OFFLINE":
					MessageBox.Show("Printer offline","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);				
					return;
				case "SUCCESS":
					MessageBox.Show("Success","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);				
					return;
				case "EXTENEDERRORJRNCARTRIDGEEMPTY":
					MessageBox.Show("Cartridge empty","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);				
					return;
				case "EXTENEDERRORJRNCARTRIDGEREMOVED":
					MessageBox.Show("No Cartridge","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);				
					return;
				case "EXTENEDERRORJRNEMPTY":
					MessageBox.Show("Out of Paper","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);				
					return;
				case "EXTENEDERRORJRNHEADCLEANING":
					MessageBox.Show("Head cleaning in progress","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);				
					return;
				case "EXTENEDERRORRECCARTRIDGEEMPTY":
					MessageBox.Show("Cartridge empty","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);				
					return;
				case "EXTENEDERRORRECCARTRIDGEREMOVED":
					MessageBox.Show("No Cartridge","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);				
					return;
				case "EXTENEDERRORRECEMPTY":
					MessageBox.Show("Out of Paper","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);				
					return;
				case "EXTENEDERRORRECHEADCLEANING":
					MessageBox.Show("Head cleaning in progress","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);				
					return;
			}	
			// These compare the whole trimmed message, case-insensitively, against fixed English
			// texts. A reworded or localized message from the service object falls to the final
			// branch.
			if(objExcep.Message.ToString().Trim().ToUpper() == "The station specified by the PageModeStation property is not currently in page mode.".ToUpper())
			{
				MessageBox.Show("Set page mode","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);				
			}
			else if(objExcep.Message.ToString().Trim().ToUpper() == "PageModePrintArea must be set to a valid value before this action can be performed.".ToUpper())
			{
				MessageBox.Show("Set page mode print area","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);				
			}
			else if(objExcep.Message.ToString().Trim().ToUpper() == "The PageModeStation property must be set to a valid printer station before this method can be called.".ToUpper())
			{
				MessageBox.Show("Set page mode Station","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);				
			}
			else if(objExcep.Message.ToString().Trim().ToUpper() == "An attempt was made to perform an illegal or unsupported operation with the device, or an invalid parameter value was used.".ToUpper())
			{
				// A code that has no case above, such as Illegal, reaches these checks. Its
				// message text then decides between this box and showing the raw message.
				MessageBox.Show("Illegal Operation","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);						
			}
			else if(objExcep.Message.ToString().Trim().ToUpper() == "An invalid property value was specified.".ToUpper())
			{
				MessageBox.Show("Invalid property value","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);						
			}
			else if(objExcep.Message.ToString().Trim().ToUpper() == "An invalid parameter value was specified.".ToUpper())
			{
				MessageBox.Show("Invalid parameter value","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);						
			}
			else
			{
				// The raw message is shown unchanged, so any service-object text not matched above
				// still reaches the user.
				MessageBox.Show(objExcep.Message.ToString(),"Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);				
			}
		}
		/// <summary>
		/// View Properties
		/// </summary>
		/// <returns> Device Properties View</returns>
		private System.Text.StringBuilder ViewProperties()
		{
			// ReturnValue is assigned inside the try and the catch rethrows. The return at the end
			// is therefore reached only after every append has succeeded.
			System.Text.StringBuilder ReturnValue;
			string Fonts = string.Empty;
			string Barcode;
			string BitMap;
			string RecLine;
			string JrnLine;
			string charaterset;
			string strVersion =string.Empty; //Base OPOS Version No
			string strBase =string.Empty; //Base OPOS Description
			string strBinayConversion = string.Empty;	 
			try
			{
				// A new builder is made on each call, and callers assign its text to
				// txtPropertiesView, replacing the previous view.
				ReturnValue = new System.Text.StringBuilder();
				Fonts = string.Empty;
				Barcode = string.Empty;
				BitMap = string.Empty;
				RecLine = string.Empty;
				JrnLine = string.Empty;
				strVersion = string.Empty;
				strBase = string.Empty;
				Version ver = new Version();
				// Only a legacy control object exposes BinaryConversion. Other objects report
				// BinaryConversion as "None". A legacy value other than Nibble or Decimal leaves
				// the text empty.
				if(this.objPOSPrinter is Microsoft.PointOfService.ILegacyControlObject)
				{
					//Binary Conversion
					if(((Microsoft.PointOfService.ILegacyControlObject)objPOSPrinter).BinaryConversion == Microsoft.PointOfService.BinaryConversion.Nibble)
					{
						strBinayConversion = "Nibble";
					}
					else if(((Microsoft.PointOfService.ILegacyControlObject)objPOSPrinter).BinaryConversion == Microsoft.PointOfService.BinaryConversion.Decimal)
					{
						strBinayConversion = "Decimal";
					}
					//Control Object Discription
					strBase = ((Microsoft.PointOfService.ILegacyControlObject)objPOSPrinter).ControlObjectDescription;
					//Control Object version
					strVersion = ((Microsoft.PointOfService.ILegacyControlObject)objPOSPrinter).ControlObjectVersion.ToString();
				}
				else
				{
					strBinayConversion = "None";
				}
				// Each entry is "Name=value" followed by "\r\n". The multiline TextBox breaks
				// lines on CR LF, so each property appears on its own line.
				ReturnValue.Append("UPOS Properties:");
				ReturnValue.Append("\r\n");
				ReturnValue.Append("================");
				ReturnValue.Append("\r\n");
				// AsyncMode is a bool, so this line reads "AsyncMode=True" or "AsyncMode=False".
				ReturnValue.Append("AsyncMode=").Append(objPOSPrinter.AsyncMode.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapCharacterSet=").Append(objPOSPrinter.CapCharacterSet.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapCompareFirmwareVersion=").Append(objPOSPrinter.CapCompareFirmwareVersion.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapConcurrentJrnRec=").Append(objPOSPrinter.CapConcurrentJrnRec.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapConcurrentRecSlp=").Append(objPOSPrinter.CapConcurrentRecSlp.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapConcurrentJrnSlp=").Append(objPOSPrinter.CapConcurrentJrnSlp.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapConcurrentPageMode=").Append(objPOSPrinter.CapConcurrentPageMode.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapCoverSensor=").Append(objPOSPrinter.CapCoverSensor.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapJrn2Color=").Append(objPOSPrinter.CapJrn2Color.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapJrnBold=").Append(objPOSPrinter.CapJrnBold.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapJrnCartridgeSensor=").Append(objPOSPrinter.CapJrnCartridgeSensor.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapJrnColor=").Append(objPOSPrinter.CapJrnColor.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapJrnDHigh=").Append(objPOSPrinter.CapJrnDHigh.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapJrnDWide=").Append(objPOSPrinter.CapJrnDWide.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapJrnDWideDHigh=").Append(objPOSPrinter.CapJrnDWideDHigh.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapJrnEmptySensor=").Append(objPOSPrinter.CapJrnEmptySensor.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapJrnItalic=").Append(objPOSPrinter.CapJrnItalic.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapJrnNearEndSensor=").Append(objPOSPrinter.CapJrnNearEndSensor.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapJrnPresent=").Append(objPOSPrinter.CapJrnPresent.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapJrnUnderline=").Append(objPOSPrinter.CapJrnUnderline.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapMapCharacterSet=").Append(objPOSPrinter.CapMapCharacterSet.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapPowerReporting=").Append(objPOSPrinter.CapPowerReporting.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapRecPresent=").Append(objPOSPrinter.CapRecPresent.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapRec2Color=").Append(objPOSPrinter.CapRec2Color.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapRecBarCode=").Append(objPOSPrinter.CapRecBarCode.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapRecBitmap=").Append(objPOSPrinter.CapRecBitmap.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapRecBold=").Append(objPOSPrinter.CapRecBold.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapRecCartridgeSensor=").Append(objPOSPrinter.CapRecCartridgeSensor.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapRecColor=").Append(objPOSPrinter.CapRecColor.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapRecDHigh=").Append(objPOSPrinter.CapRecDHigh.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapRecDWide=").Append(objPOSPrinter.CapRecDWide.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapRecDWideDHigh=").Append(objPOSPrinter.CapRecDWideDHigh.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapRecEmptySensor=").Append(objPOSPrinter.CapRecEmptySensor.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapRecItalic=").Append(objPOSPrinter.CapRecItalic.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapRecLeft90=").Append(objPOSPrinter.CapRecLeft90.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapRecRight90=").Append(objPOSPrinter.CapRecRight90.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapRecRotate180=").Append(objPOSPrinter.CapRecRotate180.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapRecNearEndSensor=").Append(objPOSPrinter.CapRecNearEndSensor.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapRecStamp=").Append(objPOSPrinter.CapRecStamp.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapRecUnderline=").Append(objPOSPrinter.CapRecUnderline.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapSlp2Color=").Append(objPOSPrinter.CapSlp2Color.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapSlpBarCode=").Append(objPOSPrinter.CapSlpBarCode.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapSlpBitmap=").Append(objPOSPrinter.CapSlpBitmap.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapSlpBold=").Append(objPOSPrinter.CapSlpBold.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapSlpBothSidesPrint=").Append(objPOSPrinter.CapSlpBothSidesPrint.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapSlpCartridgeSensor=").Append(objPOSPrinter.CapSlpCartridgeSensor.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapSlpColor=").Append(objPOSPrinter.CapSlpColor.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapSlpDHigh=").Append(objPOSPrinter.CapSlpDHigh.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapSlpDWide=").Append(objPOSPrinter.CapSlpDWide.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapSlpDWideDHigh=").Append(objPOSPrinter.CapSlpDWideDHigh.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapSlpEmptySensor=").Append(objPOSPrinter.CapSlpEmptySensor.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapSlpFullSlip=").Append(objPOSPrinter.CapSlpFullSlip.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapSlpItalic=").Append(objPOSPrinter.CapSlpItalic.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapSlpLeft90=").Append(objPOSPrinter.CapSlpLeft90.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapSlpNearEndSensor=").Append(objPOSPrinter.CapSlpNearEndSensor.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapSlpPageMode=").Append(objPOSPrinter.CapSlpPageMode.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapSlpPresent=").Append(objPOSPrinter.CapSlpPresent.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapSlpRight90=").Append(objPOSPrinter.CapSlpRight90.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapSlpRotate180=").Append(objPOSPrinter.CapSlpRotate180.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapSlpUnderline=").Append(objPOSPrinter.CapSlpUnderline.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapStatisticsReporting=").Append(objPOSPrinter.CapStatisticsReporting.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapTransaction=").Append(objPOSPrinter.CapTransaction.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapUpdateFirmware=").Append(objPOSPrinter.CapUpdateFirmware.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapUpdateStatistics=").Append(objPOSPrinter.CapUpdateStatistics.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CartridgeNotify=").Append(objPOSPrinter.CartridgeNotify.ToString());
				ReturnValue.Append("\r\n");
				// String properties such as CheckHealthText and ErrorString go through ToString. A
				// null value throws NullReferenceException there and ends the whole dump.
				ReturnValue.Append("CheckHealthText=").Append(objPOSPrinter.CheckHealthText.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("Claimed=").Append(objPOSPrinter.Claimed.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("State=").Append(objPOSPrinter.State.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("Compatibility=").Append(objPOSPrinter.Compatibility.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("DeviceDescription=").Append(objPOSPrinter.DeviceDescription.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("DeviceEnabled=").Append(objPOSPrinter.DeviceEnabled.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("ErrorLevel=").Append(objPOSPrinter.ErrorLevel.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("ErrorStation=").Append(objPOSPrinter.ErrorStation.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("ErrorString=").Append(objPOSPrinter.ErrorString.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("FlagWhenIdle=").Append(objPOSPrinter.FlagWhenIdle.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("FreezeEvents=").Append(objPOSPrinter.FreezeEvents.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("MapCharacterSet=").Append(objPOSPrinter.MapCharacterSet.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("MapMode=").Append(objPOSPrinter.MapMode.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("OutputId=").Append(objPOSPrinter.OutputId.ToString());
				ReturnValue.Append("\r\n");
				// PageModeArea and PageModePrintArea print in the Point and Rectangle ToString
				// formats, for example "{X=512,Y=400}" and "{X=0,Y=0,Width=512,Height=400}".
				ReturnValue.Append("PageModeArea=").Append(objPOSPrinter.PageModeArea.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("PageModeDescriptor=").Append(objPOSPrinter.PageModeDescriptor.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("PageModeHorizontalPosition=").Append(objPOSPrinter.PageModeHorizontalPosition.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("PageModePrintArea=").Append(objPOSPrinter.PageModePrintArea.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("PageModePrintDirection=").Append(objPOSPrinter.PageModePrintDirection.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("PageModeStation=").Append(objPOSPrinter.PageModeStation.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("PageModeVerticalPosition=").Append(objPOSPrinter.PageModeVerticalPosition.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("PowerNotify=").Append(objPOSPrinter.PowerNotify.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("PowerState=").Append(objPOSPrinter.PowerState.ToString());
				ReturnValue.Append("\r\n");
				// From here several labels have a space before '=', so these lines read like
				// "RotateSpecial =Normal", unlike the "Name=value" lines above.
				ReturnValue.Append("RotateSpecial =").Append(objPOSPrinter.RotateSpecial.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapRecMarkFeed =").Append(objPOSPrinter.CapRecMarkFeed.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapRecPageMode =").Append(objPOSPrinter.CapRecPageMode.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CapRecPaperCut =").Append(objPOSPrinter.CapRecPaperCut.ToString());
				ReturnValue.Append("\r\n");
				// strBinayConversion holds "Nibble", "Decimal", "None" or an empty string, as set
				// at the top of this method.
				ReturnValue.Append("BinaryConversion =").Append(strBinayConversion.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("ControlObjectDescription =").Append("Test Application");
				ReturnValue.Append("\r\n");
				ReturnValue.Append("ControlObjectVersion =").Append("1.1.9.0");
				ReturnValue.Append("\r\n");
				ReturnValue.Append("ServiceObjectDescription =").Append(objPOSPrinter.ServiceObjectDescription.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("ServiceObjectVersion =").Append(objPOSPrinter.ServiceObjectVersion.ToString());
				ReturnValue.Append("\r\n");
				// PhysicalDeviceName and PhysicalDeviceDescription are read from DeviceName and
				// DeviceDescription. The description line therefore repeats the DeviceDescription
				// entry printed earlier.
				ReturnValue.Append("PhysicalDeviceName =").Append(objPOSPrinter.DeviceName.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("PhysicalDeviceDescription =").Append(objPOSPrinter.DeviceDescription.ToString());
				ReturnValue.Append("\r\n");
				// A second CR LF leaves a blank line before the station-specific entries.
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CharacterSet=").Append(objPOSPrinter.CharacterSet.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("CoverOpen=").Append(objPOSPrinter.CoverOpen.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("JrnCartridgeState=").Append(objPOSPrinter.JrnCartridgeState.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("JrnCurrentCartridge=").Append(objPOSPrinter.JrnCurrentCartridge.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("JrnEmpty=").Append(objPOSPrinter.JrnEmpty.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("JrnLetterQuality=").Append(objPOSPrinter.JrnLetterQuality.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("JrnLineChars=").Append(objPOSPrinter.JrnLineChars.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("JrnLineHeight=").Append(objPOSPrinter.JrnLineHeight.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("JrnLineSpacing=").Append(objPOSPrinter.JrnLineSpacing.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("JrnLineWidth=").Append(objPOSPrinter.JrnLineWidth.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("JrnNearEnd=").Append(objPOSPrinter.JrnNearEnd.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("RecCartridgeState=").Append(objPOSPrinter.RecCartridgeState.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("RecCurrentCartridge=").Append(objPOSPrinter.RecCurrentCartridge.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("RecEmpty=").Append(objPOSPrinter.RecEmpty.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("RecLetterQuality=").Append(objPOSPrinter.RecLetterQuality.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("RecLineChars=").Append(objPOSPrinter.RecLineChars.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("RecLineHeight=").Append(objPOSPrinter.RecLineHeight.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("RecLineSpacing=").Append(objPOSPrinter.RecLineSpacing.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("RecLinesToPaperCut=").Append(objPOSPrinter.RecLinesToPaperCut.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("RecLineWidth=").Append(objPOSPrinter.RecLineWidth.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("RecNearEnd=").Append(objPOSPrinter.RecNearEnd.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("RecSidewaysMaxChars=").Append(objPOSPrinter.RecSidewaysMaxChars.ToString());
				ReturnValue.Append("\r\n");
				ReturnValue.Append("RecSidewaysMaxLines=").Append(objPOSPrinter.RecSidewaysMaxLines.ToString());
				ReturnValue.Append("\r\n");
				// Null entries are skipped and a comma goes only between names. For a list {"A",
				// null, "B"} the line reads "FontTypefaceList Values=A,B", and an empty list
				// leaves nothing after the '='.
				for(int i=0; i<objPOSPrinter.FontTypefaceList.Length;i++)
				{
					if(objPOSPrinter.FontTypefaceList[i] != null)
					{
						if(Fonts.Length>0)
						{
							Fonts = Fonts + "," + objPOSPrinter.FontTypefaceList[i].ToString();
						}
						else
						{
							Fonts = objPOSPrinter.FontTypefaceList[i].ToString();
						}
					}
				}
				ReturnValue.Append("FontTypefaceList Values=").Append(Fonts);
				ReturnValue.Append("\r\n");
				Barcode = string.Empty;	
				// This is the same join as the font list but without the null check. For rotations
				// Normal and Left90 the line reads "Normal,Left90".
				for(int k=0; k<objPOSPrinter.RecBarCodeRotationList.Length;k++)
				{
					if(Barcode.Length>0)
					{
						Barcode = Barcode + "," + objPOSPrinter.RecBarCodeRotationList[k].ToString();
					}
					else
					{
						Barcode = objPOSPrinter.RecBarCodeRotationList[k].ToString();
					}		
				}
				ReturnValue.Append("RecBarCodeRotationList Values=").Append(Barcode);
				ReturnValue.Append("\r\n");
				BitMap = string.Empty;	
				// Bitmap rotations use the same join. An empty list leaves "RecBitmapRotationList
				// Values=" with nothing after it.
				for(int k1=0; k1<objPOSPrinter.RecBitmapRotationList.Length;k1++)
				{
					if(BitMap.Length>0)
					{
						BitMap = BitMap + "," + objPOSPrinter.RecBitmapRotationList[k1].ToString();
					}
					else
					{
						BitMap = objPOSPrinter.RecBitmapRotationList[k1].ToString();
					}		
				}
				ReturnValue.Append("RecBitmapRotationList Values=").Append(BitMap);
				ReturnValue.Append("\r\n");
				RecLine = string.Empty;	
				// The line-character list is joined in the same way. A list holding 42 and 56
				// gives "RecLineCharsList Values=42,56".
				for(int k2=0; k2<objPOSPrinter.RecLineCharsList.Length;k2++)
				{
					if(RecLine.Length>0)
					{
						RecLine = RecLine + "," + objPOSPrinter.RecLineCharsList[k2].ToString();
					}
					else
					{
						RecLine = objPOSPrinter.RecLineCharsList[k2].ToString();
					}		
				}
				ReturnValue.Append("RecLineCharsList Values=").Append(RecLine);
				ReturnValue.Append("\r\n");
				JrnLine = string.Empty;	
				// The journal line-character list is joined into JrnLine the same way.
				for(int k3=0; k3<objPOSPrinter.JrnLineCharsList.Length;k3++)
				{
					if(JrnLine.Length>0)
					{
						JrnLine = JrnLine + "," + objPOSPrinter.JrnLineCharsList[k3].ToString();
					}
					else
					{
						JrnLine = objPOSPrinter.JrnLineCharsList[k3].ToString();
					}		
				}
				ReturnValue.Append("JrnLineCharsList Values=").Append(JrnLine);
				ReturnValue.Append("\r\n");
				charaterset = string.Empty;	
				// Character set numbers are joined the same way. For a list {437, 850} the line
				// reads "CharacterSetList Values=437,850".
				for(int k4=0; k4<objPOSPrinter.CharacterSetList.Length;k4++)
				{
					if(charaterset.Length>0)
					{
						charaterset = charaterset + "," + objPOSPrinter.CharacterSetList[k4].ToString();
					}
					else
					{
						charaterset = objPOSPrinter.CharacterSetList[k4].ToString();
					}		
				}
				ReturnValue.Append("CharacterSetList Values=").Append(charaterset);
				ReturnValue.Append("\r\n");
			}
			catch(Exception exc)
			{
				// Any failing read aborts the whole view and nothing is returned. Callers keep the
				// previous text in txtPropertiesView while their catch shows the error.
				throw exc;
			}
			// Callers call ToString on the builder and put the result into txtPropertiesView.
			return ReturnValue;
		}
		private void btnView_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Rebuilds the view on demand. Errors go through the same three-way mapping used
				// by Load and Update.
				txtPropertiesView.Text = ViewProperties().ToString();
			}
			catch(Exception exc)
			{
				if(exc is Microsoft.PointOfService.PosControlException ) 
				{
					RaiseException((Microsoft.PointOfService.PosControlException)exc);				
				}
				else if (exc.Message.ToString()=="Exception has been thrown by the target of an invocation.")
				{
					MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)","Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);				
				}
				else
				{
					MessageBox.Show(exc.Message.ToString(),"Northwind OPOS",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				}
			}
		}
		private void chkAsync_CheckedChanged(object sender, System.EventArgs e)
		{
			btnModify.Enabled = true;
			}
		private void txtAreaWidth_TextChanged(object sender, System.EventArgs e)
		{
			// Raised when SetProperties fills this disabled box, since the user cannot type into
			// it.
			btnModify.Enabled = true;
			}
		private void txtAreaHeight_TextChanged(object sender, System.EventArgs e)
		{
			btnModify.Enabled = true;
			}
		private void cmbPageModeStation_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnModify.Enabled = true;
			// Example: the item "Receipt" becomes "RECEIPT" and stores PrinterStation.Receipt in
			// currentPageModeStation.
			switch(cmbPageModeStation.SelectedItem.ToString().ToUpper())
			{
				case "RECEIPT": 
					currentPageModeStation = Microsoft.PointOfService.PrinterStation.Receipt;
					break;
				case "JOURNAL":
					currentPageModeStation = Microsoft.PointOfService.PrinterStation.Journal;
					break;
				case "TWORECEIPTJOURNAL":
					currentPageModeStation = Microsoft.PointOfService.PrinterStation.TwoReceiptJournal;
					break;
			}
		}
		private void cmbPgDirection_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnModify.Enabled = true;
			// Page direction is matched by upper-cased name like the other combo boxes.
			switch(cmbPgDirection.SelectedItem.ToString().ToUpper())
			{
				case "LEFTTORIGHT": 
					currentPageModeDir = Microsoft.PointOfService.PageModePrintDirection.LeftToRight;
					break;
				case "RIGHTTOLEFT":
					currentPageModeDir = Microsoft.PointOfService.PageModePrintDirection.RightToLeft;
					break;
				case "TOPTOBOTTOM":
					currentPageModeDir = Microsoft.PointOfService.PageModePrintDirection.TopToBottom;
					break;
				case "BOTTOMTOTOP":
					currentPageModeDir = Microsoft.PointOfService.PageModePrintDirection.BottomToTop;
					break;
				default:
					// Reached only for text outside the four cases. A list filled by
					// LoadPageModeDirection has a case for every item.
					currentPageModeDir = 0;
					break;
			}
		}
		private void txtPgXpos_TextChanged(object sender, System.EventArgs e)
		{
			btnModify.Enabled = true;
		}
		private void txtPgYpos_TextChanged(object sender, System.EventArgs e)
		{
			btnModify.Enabled = true;
		}
		private void txtPgWidth_TextChanged(object sender, System.EventArgs e)
		{
			btnModify.Enabled = true;
		}
		private void txtPgHeight_TextChanged(object sender, System.EventArgs e)
		{
			btnModify.Enabled = true;
		}
		private void txtVerticalPos_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{

            // Only digits and backspace ((Char)8) get through. Handled = true drops every other
            // key, including minus, so values cannot be negative. Char.IsDigit also accepts
            // non-ASCII decimal digits, which Convert.ToInt32 rejects with FormatException in
            // btnModify_Click.
            if(!Char.IsDigit(e.KeyChar)&& e.KeyChar!=(Char)08)
			{
				e.Handled = true;
			}
		}
		private void txtHoriPos_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{

			// Same digits-and-backspace filter as txtVerticalPos_KeyPress.
			if(!Char.IsDigit(e.KeyChar)&& e.KeyChar!=(Char)08)
			{
				e.Handled = true;
			}
		}
		private void txtPgXpos_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{

			// Same digits-and-backspace filter; with MaxLength 4 the print-area values stay within
			// 0 to 9999.
			if(!Char.IsDigit(e.KeyChar)&& e.KeyChar!=(Char)08)
			{
				e.Handled = true;
			}
		}
		private void txtPgYpos_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{

                   // Same digits-and-backspace filter as the other numeric boxes.
                   if(!Char.IsDigit(e.KeyChar)&& e.KeyChar!=(Char)08)
			{
				e.Handled = true;
			}
		}
		private void txtPgWidth_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{

                   if(!Char.IsDigit(e.KeyChar)&& e.KeyChar!=(Char)08)
			{
				e.Handled = true;
			}
		}
		private void txtPgHeight_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{

                        if(!Char.IsDigit(e.KeyChar)&& e.KeyChar!=(Char)08)
			{
				e.Handled = true;
			}
		}
		private void txtRecLineChars_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{

                    // The receipt and journal line boxes use the same filter, even though the
                    // boxes are hidden.
                    if(!Char.IsDigit(e.KeyChar)&& e.KeyChar!=(Char)08)
			{
				e.Handled = true;
			}
		}
		private void txtJrnLineChars_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{

                    if(!Char.IsDigit(e.KeyChar)&& e.KeyChar!=(Char)08)
			{
				e.Handled = true;
			}
		}
		private void txtRecLineHeight_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{

                    if(!Char.IsDigit(e.KeyChar) && e.KeyChar!=(Char)08)
			{
				e.Handled = true;
			}
		}
		private void txtJrnLineHeight_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{

                    if(!Char.IsDigit(e.KeyChar) && e.KeyChar!=(Char)08)
			{
				e.Handled = true;
			}
		}
		private void txtJrnLineSpacing_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{

                    if(!Char.IsDigit(e.KeyChar) && e.KeyChar!=(Char)08)
			{
				e.Handled = true;
			}
		}
		private void txtRecLineSpacing_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{

                    if(!Char.IsDigit(e.KeyChar)&& e.KeyChar!=(Char)08)
			{
				e.Handled = true;
			}
		}
		private void chkDeviceEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			// This handler's only effect is to flag pending edits.
			btnModify.Enabled = true;
		}
		private void txtCharacterSet_TextChanged(object sender, System.EventArgs e)
		{
			// Any text, letters included, switches the Update button on here. The value is checked
			// only when btnModify_Click converts it.
			btnModify.Enabled = true;
		}
	}
}
