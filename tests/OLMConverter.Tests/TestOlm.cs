/*
 * Builds the .olm inputs the tests read: a zip of XML item files written to a fresh temp folder,
 * and a one-message email XML with a fixed body, time and addresses. The assembly attribute turns
 * off xUnit parallelization. The tests need this because they change process-wide state:
 * Settings.Default.EwsUrl, LOCALAPPDATA and Application.Idle handlers.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OLMConverter.Tests
{
    /// <summary>
    /// Builds small .olm archives (zips of XML item files) for the tests.
    /// </summary>
    public static class TestOlm
    {
        /// <summary>
        /// Writes a zip at a fresh temp path named fileName; entries are (archive path with '/', text).
        /// </summary>
        public static string Build(string fileName, params (string path, string content)[] entries)
        {
            // A GUID folder per call lets each archive keep its requested file name, such as
            // box.olm, without clashing with another test's.
            string dir = Path.Combine(Path.GetTempPath(), "olmtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, fileName);
            using (var zip = ZipFile.Open(file, ZipArchiveMode.Create))
            {
                foreach (var (path, content) in entries)
                {
                    // The zip stores each path as given, so callers use '/' separators.
                    var entry = zip.CreateEntry(path);
                    // UTF8Encoding(false) writes no byte-order mark, so each entry starts directly
                    // with its XML text.
                    using (var w = new StreamWriter(entry.Open(), new UTF8Encoding(false)))
                    {
                        w.Write(content);
                    }
                }
            }
            return file;
        }

        public static string Email(string subject, string from = "alice@example.com", string to = "bob@example.com")
        {
            // subject, from and to are inserted as they are, without escaping, so callers pass
            // text with no XML special characters.
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><emails><email>"
                + "<OPFMessageCopySubject>" + subject + "</OPFMessageCopySubject>"
                + "<OPFMessageCopyBody>Body of " + subject + "</OPFMessageCopyBody>"
                + "<OPFMessageCopySentTime>2024-03-01T10:00:00</OPFMessageCopySentTime>"
                + "<OPFMessageCopyFromAddresses><emailAddress OPFContactEmailAddressAddress=\"" + from + "\" OPFContactEmailAddressName=\"Sender\" OPFContactEmailAddressType=\"0\"/></OPFMessageCopyFromAddresses>"
                + "<OPFMessageCopyToAddresses><emailAddress OPFContactEmailAddressAddress=\"" + to + "\" OPFContactEmailAddressName=\"Receiver\" OPFContactEmailAddressType=\"0\"/></OPFMessageCopyToAddresses>"
                + "</email></emails>";
        }
    }
}
