namespace DallaTor
{
    partial class SignInForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelFields = new System.Windows.Forms.FlowLayoutPanel();
            this.labelAddress = new System.Windows.Forms.Label();
            this.textAddress = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textPassword = new System.Windows.Forms.TextBox();
            this.labelServer = new System.Windows.Forms.Label();
            this.textServer = new System.Windows.Forms.TextBox();
            this.labelPort = new System.Windows.Forms.Label();
            this.numericPort = new System.Windows.Forms.NumericUpDown();
            this.checkSsl = new System.Windows.Forms.CheckBox();
            this.checkMfa = new System.Windows.Forms.CheckBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.panelFields.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort)).BeginInit();
            this.SuspendLayout();
            // 
            // panelFields
            // 
            this.panelFields.AutoSize = true;
            this.panelFields.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelFields.Controls.Add(this.labelAddress);
            this.panelFields.Controls.Add(this.textAddress);
            this.panelFields.Controls.Add(this.labelPassword);
            this.panelFields.Controls.Add(this.textPassword);
            this.panelFields.Controls.Add(this.labelServer);
            this.panelFields.Controls.Add(this.textServer);
            this.panelFields.Controls.Add(this.labelPort);
            this.panelFields.Controls.Add(this.numericPort);
            this.panelFields.Controls.Add(this.checkSsl);
            this.panelFields.Controls.Add(this.checkMfa);
            this.panelFields.Controls.Add(this.buttonOk);
            this.panelFields.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panelFields.Location = new System.Drawing.Point(0, 0);
            this.panelFields.Name = "panelFields";
            this.panelFields.Padding = new System.Windows.Forms.Padding(8);
            // 
            // labelAddress
            // 
            this.labelAddress.AutoSize = true;
            this.labelAddress.Name = "labelAddress";
            this.labelAddress.Text = "Email address";
            // 
            // textAddress
            // 
            this.textAddress.Name = "textAddress";
            this.textAddress.Size = new System.Drawing.Size(260, 20);
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Text = "Password";
            // 
            // textPassword
            // 
            this.textPassword.Name = "textPassword";
            this.textPassword.Size = new System.Drawing.Size(260, 20);
            this.textPassword.UseSystemPasswordChar = true;
            // 
            // labelServer
            // 
            this.labelServer.AutoSize = true;
            this.labelServer.Name = "labelServer";
            this.labelServer.Text = "IMAP server";
            // 
            // textServer
            // 
            this.textServer.Name = "textServer";
            this.textServer.Size = new System.Drawing.Size(260, 20);
            this.textServer.Text = "imap.gmail.com";
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Name = "labelPort";
            this.labelPort.Text = "Port";
            // 
            // numericPort
            // 
            this.numericPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numericPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericPort.Name = "numericPort";
            this.numericPort.Size = new System.Drawing.Size(80, 20);
            this.numericPort.Value = new decimal(new int[] { 993, 0, 0, 0 });
            // 
            // checkSsl
            // 
            this.checkSsl.AutoSize = true;
            this.checkSsl.Checked = true;
            this.checkSsl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkSsl.Name = "checkSsl";
            this.checkSsl.Text = "SSL";
            // 
            // checkMfa
            // 
            this.checkMfa.AutoSize = true;
            this.checkMfa.Name = "checkMfa";
            this.checkMfa.Text = "MFA";
            // 
            // buttonOk
            // 
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(100, 28);
            this.buttonOk.Text = "Sign in";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // SignInForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.panelFields);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SignInForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.panelFields.ResumeLayout(false);
            this.panelFields.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.FlowLayoutPanel panelFields;
        private System.Windows.Forms.Label labelAddress;
        private System.Windows.Forms.TextBox textAddress;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox textPassword;
        private System.Windows.Forms.Label labelServer;
        private System.Windows.Forms.TextBox textServer;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.NumericUpDown numericPort;
        private System.Windows.Forms.CheckBox checkSsl;
        private System.Windows.Forms.CheckBox checkMfa;
        private System.Windows.Forms.Button buttonOk;
    }
}
