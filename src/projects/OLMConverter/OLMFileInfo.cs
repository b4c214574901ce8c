/*
 * Pairs a file's folder, full path and name with its SevenZip archive entry and a folder-selection
 * flag.
 */
using SevenZip;

namespace DallaTor.projects.OLMConverter
{
    public class OLMFileInfo
    {
        public string FolderPath { get; set; }
        public string FullFilePath { get; set; }
        public string FileName { get; set; }
        public ArchiveFileInfo entry { get; set; }
        public bool isFolderSelectionOption { get; set; }
    }
}
