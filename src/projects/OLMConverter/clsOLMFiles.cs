/*
 * Records one archive file: its full path, the current folder path, its SevenZip entry and a
 * folder-selection flag.
 */
using SevenZip;

namespace DallaTor.projects.OLMConverter
{
    public class clsOLMFiles
    {
        public string FullFilePath { get; set; }
        public string CurrentFolderPath { get; set; }
        public ArchiveFileInfo entry { get; set; }
        public bool isFolderSelectionOption { get; set; }
    }
}
