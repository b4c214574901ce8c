/*
 * Lets the user pick one mailbox from MailBoxList for the archive named in CurrentPSTFile; the
 * caller sets these before showing the form and reads changeAction and OutlookMappingText
 * afterwards.
 */
using Microsoft.Exchange.WebServices.Data;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ixrenix_comman_api
{
    /// <summary>
    /// Chooses the destination mailbox of one archive from MailBoxList. Only OK with a mailbox
    /// chosen sets changeAction, with the choice in OutlookMappingText.
    /// </summary>
    public partial class EWS_Mapping : Form
    {
        public string CurrentPSTFile { get; set; }
        public string OutlookMappingText { get; set; }
        public List<string> MailBoxList { get; set; }
        public ExchangeService exservices { get; set; }
        public bool changeAction { get; set; } = false;

        public EWS_Mapping()
        {
            InitializeComponent();
        }

        private void EWS_Mapping_Load(object sender, EventArgs e)
        {
            labelFile.Text = CurrentPSTFile;
            comboBoxMailbox.Items.AddRange(MailBoxList.ToArray());
            // Preselects the current mapping; if OutlookMappingText is not in the list, nothing is
            // selected.
            comboBoxMailbox.SelectedItem = OutlookMappingText;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (comboBoxMailbox.SelectedItem != null)
            {
                OutlookMappingText = comboBoxMailbox.SelectedItem.ToString();
                changeAction = true;
            }
            // Both buttons close without setting DialogResult, so a modal caller sees Cancel and
            // must read changeAction instead.
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
