using System;
using System.Windows.Forms;

namespace PosPrinterSO
{
    /// <summary>
    /// The interactive health check's window: shows the printer status that CheckHealth read
    /// (a colon-separated list of faults, empty when the printer is ready) until the user closes
    /// it.
    /// </summary>
    public class ChkHealth : Form
    {
        public string status = string.Empty;
        private Label lblStatus = new Label();
        private Button btnOK = new Button();

        public ChkHealth()
        {
            this.Text = "Check Health";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ClientSize = new System.Drawing.Size(300, 110);
            this.lblStatus.SetBounds(12, 12, 276, 50);
            this.btnOK.SetBounds(112, 72, 75, 25);
            this.btnOK.Text = "OK";
            this.btnOK.DialogResult = DialogResult.OK;
            this.AcceptButton = this.btnOK;
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnOK);
            this.Load += new EventHandler(ChkHealth_Load);
        }

        private void ChkHealth_Load(object sender, EventArgs e)
        {
            this.lblStatus.Text = status.Trim(':').Length == 0 ? "Printer is ready" : "Printer status: " + status.Trim(':').Replace(":", ", ");
        }
    }
}
