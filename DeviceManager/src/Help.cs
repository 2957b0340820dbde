/*
 * Shows a fixed-size about dialog with a stretched picture, a text label and an OK button. The
 * constructor appends the assembly's product name and four-part version to the label text. It
 * writes the version first into a hidden build label and then folds that label's text into the
 * visible one. OK, Esc and the button's Cancel result all close the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Security.Cryptography;
using DeviceManager;

namespace DeviceManager
{
    public class Help: System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblHelp;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnOk;
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label lblBuildVersion;

        public Help()
        {
            // Must run before the label edits below, because it creates lblHelp and
            // lblBuildVersion.
            InitializeComponent();
            //Display Project Name, Fixed version and Build Version
            System.Reflection.Assembly thisExe;
            thisExe = this.GetType().Assembly;
            object[] attributes = thisExe.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false);
            // Reads the first product attribute; an assembly declaring none leaves the array empty
            // and this index throws.
            string strProj = ((System.Reflection.AssemblyProductAttribute)(attributes[0])).Product;
            System.Version strBuildvsn = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version; // returns major, minor, build, version numbers.

            lblBuildVersion.Text = lblBuildVersion.Text + " " + strBuildvsn.Major + "." + strBuildvsn.Minor + "." + strBuildvsn.Build + "." + strBuildvsn.Revision;
            // The closing ")" pairs with the "(" that starts the build label's designer text.
            lblHelp.Text = lblHelp.Text + " " + strProj + " " + lblBuildVersion.Text + " )";
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent() 
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Help));
            this.lblHelp = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblBuildVersion = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblHelp
            // 
            this.lblHelp.BackColor = System.Drawing.SystemColors.Control;
            this.lblHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblHelp.Location = new System.Drawing.Point(40, 248);
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Size = new System.Drawing.Size(264, 40);
            this.lblHelp.TabIndex = 0;
            this.lblHelp.Text = "Device Manager Application                                       Version";
            this.lblHelp.Click += new System.EventHandler(this.lblHelp_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(32, 24);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(300, 212);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnOk.Location = new System.Drawing.Point(272, 304);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(80, 24);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblBuildVersion
            // 
            this.lblBuildVersion.BackColor = System.Drawing.SystemColors.Control;
            this.lblBuildVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.lblBuildVersion.Location = new System.Drawing.Point(8, 432);
            this.lblBuildVersion.Name = "lblBuildVersion";
            this.lblBuildVersion.Size = new System.Drawing.Size(144, 8);
            this.lblBuildVersion.TabIndex = 4;
            this.lblBuildVersion.Text = "( Build Version";
            this.lblBuildVersion.Visible = false;
            // 
            // Help
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.AutoScaleBaseSize = new System.Drawing.Size(7, 19);
            this.CancelButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(362, 344);
            this.Controls.Add(this.lblBuildVersion);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblHelp);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Help";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About Zebra OPOS Device Manager ";
            this.Load += new System.EventHandler(this.Help_Load);
            this.ResumeLayout(false);

        }
        #endregion

        private void richTextBox1_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void Help_Load(object sender, System.EventArgs e)
        {

        }

        private void lblHelp_Click(object sender, System.EventArgs e)
        {

        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

    }
}
