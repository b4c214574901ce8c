// Stands in for SevenZipSharp's SevenZipExtractor (7-Zip), reading zip archives with System.IO.Compression.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace SevenZip
{
    public class SevenZipExtractor : IDisposable
    {
        private readonly ZipArchive archive;

        public SevenZipExtractor(string archiveFullName)
        {
            // Any format but zip fails here, with ZipFile.OpenRead throwing InvalidDataException,
            // though 7-Zip reads many more formats.
            archive = ZipFile.OpenRead(archiveFullName);
            ArchiveFileData = new ReadOnlyCollection<ArchiveFileInfo>(archive.Entries.Select((e, i) => new ArchiveFileInfo
            {
                FileName = e.FullName.TrimEnd('/').Replace('/', '\\'),
                IsDirectory = e.FullName.EndsWith("/"),
                Index = i,
                Size = (ulong)e.Length
            }).ToList());
        }

        public ReadOnlyCollection<ArchiveFileInfo> ArchiveFileData { get; }

        public void ExtractFile(int index, Stream stream)
        {
            using (Stream source = archive.Entries[index].Open())
            {
                source.CopyTo(stream);
            }
        }

        public void Dispose()
        {
            archive.Dispose();
        }
    }
}
