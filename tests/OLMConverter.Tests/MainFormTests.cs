using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Aspose.Email.Clients;
using Aspose.Email.Clients.Imap;
using DallaTor;
using DallaTor.projects.OLMConverter;
using MailKit;
using MailKit.Security;
using Xunit;

namespace OLMConverter.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// This is the folder prefix of local mail in the archives built here; the account archive
        /// in the first test uses Accounts/&lt;address&gt;/ instead.
        /// </summary>
        private const string Messages = "Local/com.microsoft.__Messages/";

        // Records the error instead of showing a blocking message box.
        private class QuietMainForm : MainForm
        {
            /// <summary>
            /// It stays null unless ShowMessage was called, which is how the tests tell success
            /// from an error.
            /// </summary>
            public string Error;

            protected override void ShowMessage(string text)
            {
                Error = text;
            }
        }

        /// <summary>
        /// The form must hold exactly one TreeView among its direct controls; Single throws
        /// otherwise and fails the test.
        /// </summary>
        private static TreeView Tree(MainForm form)
        {
            return form.Controls.OfType<TreeView>().Single();
        }

        /// <summary>
        /// Loads two archives into one form: a local mailbox with nested Inbox/Sub folders, and an
        /// account archive. It checks the two roots and their separate temp directories, and that
        /// every folder became a checked node under its file's root.
        /// </summary>
        [Fact]
        public void LoadOlmFile_ListsEntriesAndFoldersAsCheckedNodes()
        {
            var form = new QuietMainForm();
            string local = TestOlm.Build("box.olm", (Messages + "Inbox/message_1.xml", TestOlm.Email("a")), (Messages + "Inbox/Sub/message_2.xml", TestOlm.Email("b")));
            string account = TestOlm.Build("me@example.com.olm", ("Accounts/me@example.com/com.microsoft.__Messages/Sent/message_1.xml", TestOlm.Email("c")));
            form.LoadOlmFile(local);
            form.LoadOlmFile(account);

            Assert.Null(form.Error);
            Assert.Equal(new[] { "box.olm", "me@example.com.olm" }, Tree(form).Nodes.Cast<TreeNode>().Select(n => n.Text));
            sourceFileList sf = form.sourceFileListData[0];
            Assert.Equal(local, sf.FilePath);
            Assert.Equal("box.olm", sf.FileName);
            Assert.Equal("", sf.Status);
            Assert.Null(sf.Mailbox);
            Assert.True(Directory.Exists(sf.tempPath));
            Assert.NotEqual(sf.tempPath, form.sourceFileListData[1].tempPath);
            OLMFileInfo file = sf.olmfileInfo.Single(f => f.FileName == "message_1.xml");
            // The archive's forward slashes come back as backslashes. FolderPath leaves out the
            // file name, while FullFilePath and the entry's FileName keep it.
            Assert.Equal("Local\\com.microsoft.__Messages\\Inbox", file.FolderPath);
            Assert.Equal("Local\\com.microsoft.__Messages\\Inbox\\message_1.xml", file.FullFilePath);
            Assert.Equal(file.FullFilePath, file.entry.FileName);
            // Only three tree paths appear, although the Inbox path has four segments.
            // FolderTreePath drops the leading Local segment, and every ancestor folder, even the
            // message-less com.microsoft.__Messages, gets its own entry.
            Assert.Equal(new[] { "com.microsoft.__Messages", "com.microsoft.__Messages\\Inbox", "com.microsoft.__Messages\\Inbox\\Sub" }, sf.olmfolderInfo.Select(f => f.FolderTreePath).OrderBy(p => p));
            foreach (OLMFolderInfo folder in sf.olmfolderInfo)
            {
                // A node's FullPath starts with its archive's root node text, e.g.
                // box.olm\com.microsoft.__Messages\Inbox for the Inbox folder.
                Assert.Equal("box.olm\\" + folder.FolderTreePath, folder.TreeNode.FullPath);
                Assert.True(folder.TreeNode.Checked);
                Assert.Contains(sf.FolderList, f => f.TreeNode == folder.TreeNode && f.FullPath == folder.TreeNode.FullPath);
            }
            // Together with the Contains check above, this means FolderList holds exactly one
            // entry per folder node.
            Assert.Equal(sf.olmfolderInfo.Count, sf.FolderList.Count);
            OLMFolderInfo sent = form.sourceFileListData[1].olmfolderInfo.Single(f => f.FolderPath.EndsWith("Sent"));
            Assert.Equal("com.microsoft.__Messages\\Sent", sent.FolderTreePath);
            Assert.Equal("me@example.com.olm\\com.microsoft.__Messages\\Sent", sent.TreeNode.FullPath);
        }

        /// <summary>
        /// A plain-text file with the .olm extension must give an error message and leave neither a
        /// list entry nor a tree node behind.
        /// </summary>
        [Fact]
        public void LoadOlmFile_RefusesFileThatIsNoArchive()
        {
            var form = new QuietMainForm();
            string path = Path.Combine(Path.GetTempPath(), "bad-" + Guid.NewGuid().ToString("N") + ".olm");
            File.WriteAllText(path, "not a zip");
            form.LoadOlmFile(path);

            Assert.NotNull(form.Error);
            Assert.Empty(form.sourceFileListData);
            Assert.Empty(Tree(form).Nodes);
        }

        // Starts the IMAP stand-in, loads the archive through the main form, hands it to the Gmail
        // form as the main form does, lets `before` act on the shown form, then runs Import Now.
        private static (QuietMainForm form, savingLogProgress log) RunGmail(string archive, Action<QuietMainForm, MigrateToGmail> before)
        {
            // Walks up from the test binaries' directory to the folder holding
            // stubs/imap/start.sh, which is where the script is run from.
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "stubs", "imap", "start.sh")))
            {
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            }
            // The script gets port 10143, the port the Aspose client and the MailKit checks below
            // also use; a non-zero exit fails the test before any form is made.
            Process start = Process.Start(new ProcessStartInfo("bash", "stubs/imap/start.sh 10143") { WorkingDirectory = root, UseShellExecute = false });
            start.WaitForExit();
            Assert.Equal(0, start.ExitCode);

            var form = new QuietMainForm();
            form.LoadOlmFile(archive);
            using (var imap = new ImapClient("127.0.0.1", 10143, "test@example.com", "secret", SecurityOptions.None))
            using (var gmail = new MigrateToGmail { SoftwareAs = form.SoftwareAs, pd = new ixrenix_comman_api.Product(), imapclientservices = imap, defaultusername = "test@example.com", MailBoxList = new List<string> { "test@example.com" }, sourceFileListData = form.sourceFileListData, treeView = Tree(form), tempPath = form.tempPath })
            {
                gmail.Show();
                before(form, gmail);
                // The private handler is invoked with a null sender and null arguments, and the
                // private tempLog field is read afterwards for the message counts.
                typeof(MigrateToGmail).GetMethod("LoadData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(gmail, new object[] { null, null });
                var log = (savingLogProgress)typeof(MigrateToGmail).GetField("tempLog", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(gmail);
                gmail.Close();
                return (form, log);
            }
        }

        private static IMailFolder ServerFolder(MailKit.Net.Imap.ImapClient client, string name)
        {
            client.Connect("127.0.0.1", 10143, SecureSocketOptions.None);
            client.Authenticate("test@example.com", "secret");
            IMailFolder folder = client.GetFolder(name);
            folder.Open(FolderAccess.ReadOnly);
            return folder;
        }

        /// <summary>
        /// 31 Inbox messages go in and the server ends with 29, the limit the test name calls a
        /// demo limit. The unchecked Sent folder must not be created at all.
        /// </summary>
        [Fact]
        public void Gmail_UploadsCheckedFoldersUnderFileNameWithDemoLimit()
        {
            string name = "box-" + Guid.NewGuid().ToString("N") + ".olm";
            var entries = Enumerable.Range(1, 31).Select(i => (Messages + "Inbox/message_" + i + ".xml", TestOlm.Email("Mail " + i))).ToList();
            entries.Add((Messages + "Sent/message_1.xml", TestOlm.Email("Sent 1")));
            var (form, log) = RunGmail(TestOlm.Build(name, entries.ToArray()), (main, gmail) => main.sourceFileListData[0].olmfolderInfo.Single(f => f.FolderTreePath.EndsWith("Sent")).TreeNode.Checked = false);

            using (var client = new MailKit.Net.Imap.ImapClient())
            {
                IMailFolder inbox = ServerFolder(client, name + "/Inbox");
                Assert.Equal(29, inbox.Count);
                // Upload keeps archive order: the first message on the server is Mail 1.
                Assert.Equal("Mail 1", inbox.GetMessage(0).Subject);
                Assert.Throws<FolderNotFoundException>(() => client.GetFolder(name + "/Sent"));
            }
            Assert.Equal("Completed", form.sourceFileListData[0].Status);
        }

        [Fact]
        public void Gmail_RunAfterACancelledOne_CountsOnlyMessagesTheServerTook()
        {
            string name = "box-" + Guid.NewGuid().ToString("N") + ".olm";
            // The server refuses a message over 1 MB.
            string big = TestOlm.Email("Big").Replace("Body of Big", new string('x', 1100000));
            // message_2 carries the 1,100,000-character body, so one of the two Inbox messages is
            // refused.
            string archive = TestOlm.Build(name, (Messages + "Inbox/message_1.xml", TestOlm.Email("Small")), (Messages + "Inbox/message_2.xml", big));
            var (form, log) = RunGmail(archive, (main, gmail) =>
            {
                // The user cancelled an earlier run on this form.
                Button cancel = (Button)gmail.Controls.Find("buttonCancel", true)[0];
                cancel.Text = "Cancel";
                cancel.PerformClick();
            });

            using (var client = new MailKit.Net.Imap.ImapClient())
            {
                IMailFolder inbox = ServerFolder(client, name + "/Inbox");
                Assert.Equal(1, inbox.Count);
                Assert.Equal("Small", inbox.GetMessage(0).Subject);
            }
            // Both messages count as loaded from the archive, but only the one the server accepted
            // counts as saved. The refusal turns the status into Completed with errors rather than
            // Completed.
            Assert.Equal(2, log.loaded_message_count);
            Assert.Equal(1, log.saved_message_count);
            Assert.Equal("Completed with errors", form.sourceFileListData[0].Status);
        }
    }
}
