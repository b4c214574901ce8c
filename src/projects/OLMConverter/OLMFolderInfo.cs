/*
 * Links a folder path to its SevenZip archive entry, a tree path string, the WinForms TreeNode and
 * a folder-selection flag.
 */
using SevenZip;
using System.Windows.Forms;

namespace DallaTor.projects.OLMConverter
{
    public class OLMFolderInfo
    {
        public string FolderPath { get; set; }
        public ArchiveFileInfo entry { get; set; }
        public string FolderTreePath { get; set; }
        public TreeNode TreeNode { get; set; }
        public bool isFolderSelectionOption { get; set; }
    }
}
