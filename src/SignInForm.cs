/*
 * Collects sign-in fields for an IMAP or Office 365 account and calls the caller's SignIn action
 * on Sign in; the caller reads the typed values through the read-only properties.
 */
using System;
using System.Windows.Forms;

namespace DallaTor
{
    /// <summary>
    /// Sign-in dialog: the IMAP shape (server, port, SSL) or the Office 365 shape (MFA). It
    /// closes only once SignIn has run without an error.
    /// </summary>
    public partial class SignInForm : Form
    {
        public Action SignIn { get; set; }
        public string Server { get { return textServer.Text; } }
        public int Port { get { return (int)numericPort.Value; } }
        public bool Ssl { get { return checkSsl.Checked; } }
        public string Address { get { return textAddress.Text; } }
        public string Password { get { return textPassword.Text; } }
        public bool Mfa { get { return checkMfa.Checked; } }

        public SignInForm(bool office365)
        {
            InitializeComponent();
            // Office 365 hides the server, port and SSL fields, and IMAP hides MFA.
            labelServer.Visible = textServer.Visible = labelPort.Visible = numericPort.Visible = checkSsl.Visible = !office365;
            checkMfa.Visible = office365;
            Text = office365 ? "Office 365 or Exchange Server" : "Gmail or IMAP Account";
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // The password may be empty only with MFA checked, and the server is required only
            // while its box is visible, that is, only for IMAP.
            if (Address == "" || (Password == "" && !Mfa) || (textServer.Visible && Server == ""))
            {
                MessageBox.Show(this, "Please fill in every field.", Text);
                return;
            }
            try
            {
                SignIn();
                // Reached only if SignIn returned; setting DialogResult closes the modal dialog,
                // while an exception leaves it open with the message shown.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
