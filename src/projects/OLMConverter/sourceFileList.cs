/*
 * State for one source file: its path and name, temp and extract paths, status and mailbox
 * strings, an open SevenZipExtractor, and lists of folder, OLM file and OLM folder entries, each
 * list null until assigned.
 */
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using SevenZip;
using System.Collections.Generic;

namespace DallaTor.projects.OLMConverter
{
    public class sourceFileList
    {
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public string tempPath { get; set; }
        public string extractPath { get; set; }
        public bool isFolderSelectionOption { get; set; }
        public string Status { get; set; }
        public string Mailbox { get; set; }
        public List<clsFolderList> FolderList { get; set; }
        public SevenZipExtractor zipfile { get; set; }
        public List<OLMFileInfo> olmfileInfo { get; set; }
        public List<OLMFolderInfo> olmfolderInfo { get; set; }

    }
}
