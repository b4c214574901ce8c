/*
 * Keeps the archives the user opens and starts their export. Add OLM lists each chosen archive
 * with SevenZipExtractor, builds a checked tree of its folders under a root named after the file,
 * and records the archive in sourceFileListData. Export asks for the target kind, then for a
 * sign-in, and opens the matching migration form, which receives sourceFileListData, treeView1 and
 * tempPath.
 */
using Aspose.Email.Clients;
using Aspose.Email.Clients.Imap;
using DallaTor.Properties;
using DallaTor.projects.OLMConverter;
using ixrenix_comman_api;
using Microsoft.Exchange.WebServices.Data;
using SevenZip;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DallaTor
{
    /// <summary>
    /// The start: the opened archives in a tree, handed on to the export forms.
    /// </summary>
    public partial class MainForm : Form, SubformCallback
    {
        // No licence can be had: the trial limits stay in force.
        public string SoftwareAs { get; set; } = "Demo";
        /// <summary>
        /// Gains an entry only after an archive was listed without error; this same list object is
        /// handed to the migration forms.
        /// </summary>
        public List<sourceFileList> sourceFileListData { get; set; } = new List<sourceFileList>();
        /// <summary>
        /// Each archive gets its own GUID-named subfolder below this path.
        /// </summary>
        public string tempPath { get; set; } = Path.Combine(Path.GetTempPath(), "OLMConverter");

        public MainForm()
        {
            InitializeComponent();
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            OpenBrowseWindow();
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            ExportDataWindow(SoftwareAs);
        }

        public void OpenBrowseWindow()
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = "OLM files (*.olm)|*.olm", Multiselect = true })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (string path in dlg.FileNames)
                    {
                        LoadOlmFile(path);
                    }
                }
            }
        }

        /// <summary>
        /// Lists one archive and adds a root node with a checked node per folder; a file that is
        /// not a readable archive changes nothing.
        /// </summary>
        public void LoadOlmFile(string path)
        {
            // The entry is built here but stored only at the end, so a failing archive leaves no
            // trace in sourceFileListData or the tree.
            sourceFileList sf = new sourceFileList { FilePath = path, FileName = Path.GetFileName(path), Status = "", tempPath = Path.Combine(tempPath, Guid.NewGuid().ToString()), olmfileInfo = new List<OLMFileInfo>(), olmfolderInfo = new List<OLMFolderInfo>(), FolderList = new List<clsFolderList>() };
            TreeNode root = new TreeNode(sf.FileName) { Checked = true };
            try
            {
                sf.zipfile = new SevenZipExtractor(path);
                foreach (ArchiveFileInfo entry in sf.zipfile.ArchiveFileData)
                {
                    // Example: Local\Inbox\msg.xml gives cut 11, folder Local\Inbox and file
                    // msg.xml; a name without a backslash gives cut -1, an empty folder and the
                    // whole name, with Math.Max keeping Substring off a negative length.
                    int cut = entry.FileName.LastIndexOf('\\');
                    string folder = entry.IsDirectory ? entry.FileName : entry.FileName.Substring(0, Math.Max(cut, 0));
                    if (!entry.IsDirectory)
                    {
                        sf.olmfileInfo.Add(new OLMFileInfo { FolderPath = folder, FileName = entry.FileName.Substring(cut + 1), FullFilePath = entry.FileName, entry = entry });
                    }
                    // Runs for every entry, folders and files alike; a folder already seen returns
                    // its node, so repeats add nothing.
                    AddFolder(sf, root, folder);
                }
                Directory.CreateDirectory(sf.tempPath);
            }
            catch (Exception ex)
            {
                // The root and the entry are dropped, so the tree and sourceFileListData stay
                // unchanged.
                ShowMessage(ex.Message);
                return;
            }
            treeView1.Nodes.Add(root);
            root.ExpandAll();
            // Must come after the root is added to treeView1, since TreeNode.FullPath throws for a
            // node outside a TreeView; the paths begin with the file name, as in box.olm\Inbox.
            foreach (OLMFolderInfo fi in sf.olmfolderInfo)
            {
                sf.FolderList.Add(new clsFolderList { TreeNode = fi.TreeNode, FullPath = fi.TreeNode.FullPath });
            }
            sourceFileListData.Add(sf);
        }

        // Adds the folder and its missing parents; the top (Local or Accounts\address) is the root.
        private TreeNode AddFolder(sourceFileList sf, TreeNode root, string folderPath)
        {
            // A path seen before returns its recorded node, found by linear search, so each folder
            // gets exactly one node.
            OLMFolderInfo known = sf.olmfolderInfo.Find(f => f.FolderPath == folderPath);
            if (known != null)
            {
                return known.TreeNode;
            }
            string[] parts = folderPath.Split('\\');
            // Paths under Accounts have two top levels, Accounts and the account, while others
            // have one; these levels fold into the root.
            int top = parts[0] == "Accounts" ? 2 : 1;
            // A path no deeper than the top maps to root and is not recorded: Local and Accounts\x
            // both return root.
            if (parts.Length <= top)
            {
                return root;
            }
            // Parents are built first by recursion: for Accounts\x\Inbox\Sub, Accounts\x returns
            // root, Inbox goes under root and Sub under Inbox, with FolderTreePath Inbox\Sub.
            TreeNode parent = AddFolder(sf, root, string.Join("\\", parts, 0, parts.Length - 1));
            TreeNode node = parent.Nodes.Add(parts[parts.Length - 1]);
            node.Checked = true;
            sf.olmfolderInfo.Add(new OLMFolderInfo { FolderPath = folderPath, FolderTreePath = string.Join("\\", parts, top, parts.Length - top), TreeNode = node });
            return node;
        }

        protected virtual void ShowMessage(string text)
        {
            MessageBox.Show(this, text, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ExportDataWindow(String softwarestatus)
        {
            // Gmail starts selected, and ExportForm's radio buttons keep exactly one exportcheck
            // true, so options[0] alone decides the target.
            List<ExportDataOption> options = new List<ExportDataOption>
            {
                new ExportDataOption { ExportOption = "Gmail", ExportDesc = "Gmail or IMAP Account", exportcheck = true },
                new ExportDataOption { ExportOption = "Office365", ExportDesc = "Office 365 or Exchange Server" }
            };
            using (ExportForm dlg = new ExportForm(options))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }
            if (options[0].exportcheck)
            {
                ExportGmailWindow(softwarestatus);
            }
            else
            {
                ExportOffice365Window(softwarestatus);
            }
        }

        public void ExportGmailWindow(String softwarestatus)
        {
            ImapClient client = null;
            using (SignInForm dlg = new SignInForm(false))
            {
                // SignInForm runs this on Sign in and returns OK only if it did not throw, so
                // client is set below; a failing constructor shows its message and keeps the
                // dialog open.
                dlg.SignIn = () => client = new ImapClient(dlg.Server, dlg.Port, dlg.Address, dlg.Password, dlg.Ssl ? SecurityOptions.SSLImplicit : SecurityOptions.None);
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // The client is disposed once MigrateToGmail closes; the signed-in account is the
                // only mailbox offered.
                using (client)
                using (MigrateToGmail form = new MigrateToGmail { SoftwareAs = softwarestatus, pd = new Product(), imapclientservices = client, defaultusername = dlg.Address, MailBoxList = new List<string> { dlg.Address }, sourceFileListData = sourceFileListData, treeView = treeView1, tempPath = tempPath })
                {
                    form.ShowDialog(this);
                }
            }
        }

        // Basic signs in here; MFA signs in when MigrateToOffice365 starts its import.
        public void ExportOffice365Window(String softwarestatus)
        {
            // Both are set by the SignIn delegate and are non-null after an OK.
            AccessParameters access = null;
            List<string> mailboxes = null;
            using (SignInForm dlg = new SignInForm(true))
            {
                dlg.SignIn = () =>
                {
                    if (dlg.Mfa)
                    {
                        // MFA contacts no server here; the mailbox list is only the typed address.
                        access = new AccessParameters { _login_type = "MFA", currentmailbox = dlg.Address };
                        if (Settings.Default.SignInStandIn)
                        {
                            SignInStandIn.SignInService standIn = new SignInStandIn.SignInService(TimeSpan.FromHours(1));
                            access.HttpClientFactory = standIn;
                            access.CustomWebUi = standIn;
                        }
                        mailboxes = new List<string> { dlg.Address };
                    }
                    else
                    {
                        ExchangeService service = new ExchangeService { Url = new Uri(Settings.Default.EwsUrl), Credentials = new WebCredentials(dlg.Address, dlg.Password) };
                        // Its result is discarded; if it throws, SignInForm shows the message and
                        // stays open, so OK follows a successful server call.
                        service.FindFolders(WellKnownFolderName.MsgFolderRoot, new FolderView(int.MaxValue));
                        mailboxes = service.ResolveName("SMTP:").Select(r => r.Mailbox.Address).ToList();
                        // The signed-in address is appended unless an entry already matches it
                        // ignoring case.
                        if (!mailboxes.Contains(dlg.Address, StringComparer.OrdinalIgnoreCase))
                        {
                            mailboxes.Add(dlg.Address);
                        }
                        access = new AccessParameters { _login_type = "Basic", exservices = service, currentmailbox = dlg.Address };
                    }
                };
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // For MFA, exservices is null; only _access_parameters carries the sign-in.
                using (MigrateToOffice365 form = new MigrateToOffice365 { SoftwareAs = softwarestatus, pd = new Product(), exservices = access.exservices, _access_parameters = access, defaultusername = dlg.Address, MailBoxList = mailboxes, sourceFileListData = sourceFileListData, treeView = treeView1, tempPath = tempPath })
                {
                    form.ShowDialog(this);
                }
            }
        }
    }
}
