/*
 * Ties an Aspose PST FolderInfo to its TreeNode, a type string and a full path, and holds both
 * MapiMessage objects and header rows for the folder, each list null until assigned.
 */
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DallaTor.projects.OLMConverter
{
    public class clsFolderList
    {
        public FolderInfo folderInfo { get; set; }
        public TreeNode TreeNode { get; set; }
        public string type { get; set; }
        public List<MapiMessage> MessageList { get; set; }
        public List<clsMessageHeader> MessageHeaderList { get; set; }
        public string FullPath { get; set; }
    }
}
