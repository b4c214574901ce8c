/*
 * Shows a radio button per export option and writes each button's state back into its option, so
 * the caller reads the choice from its own list afterwards.
 */
using DallaTor.projects.OLMConverter;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DallaTor
{
    /// <summary>
    /// A radio button per export choice; the checked one gets exportcheck.
    /// </summary>
    public partial class ExportForm : Form
    {
        public ExportForm(List<ExportDataOption> options)
        {
            InitializeComponent();
            foreach (ExportDataOption option in options)
            {
                RadioButton rb = new RadioButton { Text = option.ExportDesc, Checked = option.exportcheck, AutoSize = true };
                rb.CheckedChanged += (s, e) => option.exportcheck = rb.Checked;
                panelOptions.Controls.Add(rb);
                // Count - 2 puts each new button just before Next, so the options keep list order
                // and Next stays last.
                panelOptions.Controls.SetChildIndex(rb, panelOptions.Controls.Count - 2);
            }
        }
    }
}
