/*
 * Callback a subform uses to ask its host to open a browse window or one of three export windows,
 * passing a status string.
 */
using System;
using System.Windows.Forms;

namespace DallaTor
{
    public interface SubformCallback
    {
        string SoftwareAs { get; set; }
        void OpenBrowseWindow();
        void ExportDataWindow(String softwarestatus);
        void ExportGmailWindow(String softwarestatus);
        void ExportOffice365Window(String softwarestatus);
    }
}
