// Stands in for SevenZipSharp's ArchiveFileInfo (one entry of an archive).
namespace SevenZip
{
    public struct ArchiveFileInfo
    {
        public string FileName { get; set; }
        public bool IsDirectory { get; set; }
        public int Index { get; set; }
        public ulong Size { get; set; }
    }
}
