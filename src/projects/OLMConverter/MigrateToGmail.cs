/*
 * Imports mail archives read through OLMFileReader into an IMAP account. The caller fills the
 * public properties before showing the form: the archives, an ImapClient, candidate mailboxes and
 * a TreeView whose checked nodes choose the folders. On load, each archive that lacks a mailbox is
 * matched to one, and the tree is flattened into ListTreeNode. Import runs LoadData on a
 * BackgroundWorker. For each checked, non-attachment folder it builds the server folder through
 * InitFolderPathID and CreateFolder, selects it, and uploads each email entry as an EML file
 * through ImportImapServer and ImportMailItems. Worker UI updates go through Invoke, and a shared
 * cancel flag set by the Exit/Cancel button is polled between archives, folders and messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SevenZip;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using Aspose.Email.Clients;
using Aspose.Email.Clients.Imap;
using BrightIdeasSoftware;
using System.Xml.Linq;
using Aspose.Email.Mapi;
using System.Runtime.InteropServices;
using static System.Net.Mime.MediaTypeNames;
using DallaTor.projects.OLMConverter;
using Aspose.Email.Storage.Pst;
using Aspose.Email;
using MetroFramework.Controls;

namespace DallaTor.projects.OLMConverter
{
    public partial class MigrateToGmail : Form
    {
        /// <summary>
        /// Set to "Demo" to cap each folder at 29 tried entries; LoadData compares it to that exact
        /// string.
        /// </summary>
        public string SoftwareAs { get; set; }
        public ixrenix_comman_api.Product pd { get; set; }
        /// <summary>
        /// Replaced with each archive's FolderList in LoadData, where only its null check matters:
        /// an archive whose list is null is skipped and keeps its status.
        /// </summary>
        public List<clsFolderList> FolderList { get; set; }
        /// <summary>
        /// Used as given for every server call: folder checks and creation, selection, subscription
        /// and append. Nothing here connects or logs it in, so it must be ready before Import is
        /// clicked.
        /// </summary>
        public ImapClient imapclientservices { get; set; }
        /// <summary>
        /// Mailbox given to any archive whose name matches no entry of MailBoxList when the form
        /// loads.
        /// </summary>
        public string defaultusername { get; set; }
        public string usertype { get; set; }
        /// <summary>
        /// Archives to import, one row each. It must be set before the form loads, since the Load
        /// handler walks it and adds it to objectListView1, whose columns read FilePath, Mailbox
        /// and Status.
        /// </summary>
        public List<sourceFileList> sourceFileListData { get; set; }
        /// <summary>
        /// Scratch folder for the EML files. LoadData overwrites it with each archive's own
        /// tempPath, then empties and recreates it before each folder.
        /// </summary>
        public string tempPath { get; set; }
        /// <summary>
        /// Source folder tree whose nodes' checked state decides which archive folders are
        /// imported. It must be set before the form loads.
        /// </summary>
        public TreeView treeView { get; set; }
        /// <summary>
        /// Candidate destination mailboxes, matched against archive names in the Load handler.
        /// </summary>
        public List<string> MailBoxList { get; set; }
        public bool connecting_thread { get; set; }
        /// <summary>
        /// This field and the next two are overwritten with the current archive's values at the
        /// start of each archive in LoadData; getOLMCurrentFolderFileList reads olmfileInfo.
        /// </summary>
        public List<OLMFolderInfo> olmfolderInfo { get; set; }
        public List<OLMFileInfo> olmfileInfo { get; set; }
        public SevenZipExtractor zipfile { get; set; }
        /// <summary>
        /// Set by buttonCancel_Click on the UI thread and read by LoadData on the worker thread
        /// between archives, folders and messages, so a message already being saved still finishes.
        /// </summary>
        private bool cancel_process;

        private string rootFolder = "Inbox";
        /// <summary>
        /// Every descendant of the tree's root nodes, filled once on load; CheckFolderForSave
        /// searches it by FullPath.
        /// </summary>
        private List<TreeNode> ListTreeNode = new List<TreeNode>();
        private string foldername = "";
        private Aspose.Email.Clients.Imap.ImapFolderInfoCollection folderInfoColl;
        /// <summary>
        /// Current archive's FileName, which becomes the top folder of every server path built for
        /// that archive.
        /// </summary>
        string DestinationStoreName = "";
        private string SourceOSTPath = "";
        private PersonalStorage personalStorage;
        private PersonalStorage pst;
        /// <summary>
        /// Server folder for the folder being imported; ImportImapServer uploads nothing while it
        /// is null.
        /// </summary>
        private Aspose.Email.Clients.Imap.ImapFolderInfo CurrentFolder;
        private Aspose.Email.Storage.Pst.FolderInfo currentFolder;
        /// <summary>
        /// A fresh reader is made per archive and configured in LoadData before any message is
        /// extracted.
        /// </summary>
        private OLMFileReader olmreader;
        
        List<savingLogProgress> MessageLog;
        /// <summary>
        /// Log row for the folder currently being imported.
        /// </summary>
        savingLogProgress tempLog;
        /// <summary>
        /// Win32 GDI import that builds a rounded-rectangle region from the given corners and
        /// ellipse size and returns its handle.
        /// </summary>
        [DllImport("Gdi32.dll")]
        static extern IntPtr CreateRoundRectRgn(
            int nLeftRect,     // x-coordinate of upper-left corner
            int nTopRect,      // y-coordinate of upper-left corner
            int nRightRect,    // x-coordinate of lower-right corner
            int nBottomRect,   // y-coordinate of lower-right corner
            int nWidthEllipse, // width of ellipse
            int nHeightEllipse // height of ellipse
);

        /// <summary>
        /// Properties must be assigned after construction and before the form is shown, because the
        /// Load handler reads sourceFileListData, MailBoxList and treeView.
        /// </summary>
        public MigrateToGmail()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles as Exit and Cancel. LoadData sets the text to "Cancel" for a run and back to
        /// "Exit" at the end, so the same click either asks the worker to stop or closes the form.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (buttonCancel.Text == "Cancel")
            {
                this.cancel_process = true;
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Each click starts a new BackgroundWorker with LoadData as its work. No completion
        /// handler is attached, so LoadData itself restores the buttons and status text.
        /// </summary>
        private void buttonMigration_Click(object sender, EventArgs e)
        {
            try
            {
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += new DoWorkEventHandler(LoadData);
                bw.RunWorkerAsync();
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Fills in a mailbox for each archive that lacks one and marks those archives "Pending".
        /// It then shows all archives in the upper list and flattens the folder tree. Matching is
        /// case-insensitive on the text before the first '@': archive name "Sales@box" gives
        /// "sales" and mailbox "SALES@host" gives "sales", so they match. The first matching
        /// mailbox in list order wins, and defaultusername is used when none does.
        /// </summary>
        private void MigrateToGmail_Load(object sender, EventArgs e)
        {
            try
            {
                // Only archives without a mailbox are touched; a preset mailbox is kept and its
                // status is left as given.
                foreach (sourceFileList sf in sourceFileListData)
                {
                    if (string.IsNullOrEmpty(sf.Mailbox))
                    {
                        try
                        {
                            sf.Status = "Pending";
                            bool found = false;
                            string path = sf.FileName;
                            // A name with no '@' is compared whole.
                            string[] split = path.Split('@');
                            if (split.Count() > 1)
                            {
                                path = split[0];
                            }
                            foreach (string mb in MailBoxList)
                            {
                                try
                                {
                                    string path2 = "";
                                    // A mailbox with no '@' leaves path2 empty, so it matches only
                                    // an archive name whose part before '@' is empty.
                                    string[] split2 = mb.Split('@');
                                    if (split2.Count() > 1)
                                    {
                                        path2 = split2[0];
                                    }
                                    if (path.ToLower() == path2.ToLower())
                                    {
                                        found = true;
                                        sf.Mailbox = mb;
                                        break;
                                    }
                                }
                                catch
                                {

                                }
                            }
                            if(!found)
                            {
                                sf.Mailbox = defaultusername;
                            }
                        }
                        catch
                        {

                        }
                    }
                }
            }
            catch
            {

            }
            // Runs even when the matching above failed, since every error there is swallowed.
            this.objectListView1.AddObjects(this.sourceFileListData);
            // Root nodes are only starting points. BuildTreeNodeList adds their descendants but
            // not the roots themselves, so a folder whose node is a root never passes
            // CheckFolderForSave.
            foreach (TreeNode Child in this.treeView.Nodes)
            {
                this.BuildTreeNodeList(this.ListTreeNode, Child);
            }
        }
        /// <summary>
        /// Depth-first, pre-order: each child is added before its own children. Root A with
        /// children B (which has child C) and D yields B, C, D.
        /// </summary>
        public void BuildTreeNodeList(List<TreeNode> Nodes, TreeNode Node)
        {
            foreach (TreeNode nd in Node.Nodes)
            {
                Nodes.Add(nd);
                this.BuildTreeNodeList(Nodes, nd);
            }
        }

        /// <summary>
        /// Creates the server folder path one level at a time and returns its info, or null for an
        /// empty path or any error. Backslashes and slashes both split, empty segments are dropped,
        /// and prefixes are joined with "/". So "box.olm\Inbox\Sub" checks or creates "box.olm",
        /// then "box.olm/Inbox", then "box.olm/Inbox/Sub".
        /// </summary>
        private ImapFolderInfo CreateFolder(string folderPath, string FolderType)
        {

            try
            {
                ImapFolderInfo imapFolderInfo = null;
                string folderPath_Replaced = "";
                // A null or empty path skips all server calls and returns null.
                if (!string.IsNullOrEmpty(folderPath))
                {
                    try
                    {
                        string[] folderwisepath = folderPath.Split(new string[] { "\\", "/" }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (var singlefolder in folderwisepath)
                        {
                            try
                            {
                                if (!string.IsNullOrEmpty(singlefolder))
                                {
                                    // Growing prefix; each level must exist before its child can
                                    // be created under it.
                                    folderPath_Replaced += singlefolder;
                                    if (!imapclientservices.ExistFolder(folderPath_Replaced))
                                    {
                                        imapclientservices.CreateFolder(folderPath_Replaced);
                                    }
                                    folderPath_Replaced += "/";
                                }
                            }
                            catch
                            {

                            }
                        }
                    }
                    catch
                    {

                    }
                    // Trims the trailing "/". If every segment was empty, the prefix is "",
                    // Substring throws, and the outer catch returns null.
                    folderPath = folderPath_Replaced.Substring(0, folderPath_Replaced.Length - 1);
                    // Makes sure the full path exists before its info is read, creating it if the
                    // loop left it missing.
                    if (imapclientservices.ExistFolder(folderPath))
                    {
                        imapFolderInfo = imapclientservices.GetFolderInfo(folderPath);
                    }
                    else
                    {
                        imapclientservices.CreateFolder(folderPath);
                        imapFolderInfo = imapclientservices.GetFolderInfo(folderPath);
                    }
                }
                return imapFolderInfo;
            }
            catch (Exception ee)
            {
                Console.WriteLine(ee.Message);
                return null;
            }

        }

        /// <summary>
        /// Wraps CreateFolder with a fallback. When CreateFolder returns null or throws, the first
        /// folder named exactly "Inbox" in folderInfoColl is used instead. With folderInfoColl
        /// null, the result stays null and LoadData skips the folder.
        /// </summary>
        private ImapFolderInfo InitFolderPathID(string folderpath, string folderType)
        {
            ImapFolderInfo folderinfo = null;

            try
            {
                folderinfo = CreateFolder(folderpath, folderType);
                if (folderinfo == null)
                {
                    if (this.folderInfoColl != null)
                    {
                        foreach (ImapFolderInfo fl in this.folderInfoColl)
                        {
                            if (fl.Name == "Inbox")
                            {
                                folderinfo = fl;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                Console.WriteLine(ee.Message);
                if (this.folderInfoColl != null)
                {
                    foreach (ImapFolderInfo fl in this.folderInfoColl)
                    {
                        if (fl.Name == "Inbox")
                        {
                            folderinfo = fl;
                            break;
                        }
                    }
                }
            }

            return folderinfo;
        }

        /// <summary>
        /// Appends each non-empty backslash-separated part with Path.Combine, so sourcePath "C:\t"
        /// with append "a\\b\" gives "C:\t\a\b". A null or empty append returns sourcePath
        /// unchanged; forward slashes are not split.
        /// </summary>
        private String PathCombine(String sourcePath, String append)
        {
            if (!String.IsNullOrEmpty(append))
            {
                string[] parts = append.Split('\\');
                foreach (var part in parts)
                {
                    if (!String.IsNullOrEmpty(part))
                    {
                        sourcePath = Path.Combine(sourcePath, part);
                    }
                }
            }
            return sourcePath;
        }

        /// <summary>
        /// Deletes the files in folderPath, then each subfolder the same way when recursive is set,
        /// then the folder itself. Each single failure is swallowed so the rest still runs. The
        /// result is false only when the folder does not exist or an error escapes the inner
        /// handlers, so true does not mean everything was removed.
        /// </summary>
        public static bool EraseDirectory(string folderPath, bool recursive)
        {
            try
            {
                if (!Directory.Exists(folderPath))
                    return false;

                // Delete files in this folder
                try
                {
                    foreach (string filename in Directory.GetFiles(folderPath))
                    {
                        try
                        {
                            File.Delete(filename);
                        }
                        catch
                        {

                        }
                    }
                }
                catch
                {

                }

                // Delete child folders
                if (recursive)
                {
                    try
                    {
                        foreach (string ChildFolder in Directory.GetDirectories(folderPath))
                        {
                            // delete any sub-folders
                            try
                            {
                                EraseDirectory(ChildFolder, recursive);
                            }
                            catch { }
                        }
                    }
                    catch
                    {

                    }
                } 
                // Delete parent folder
                try
                {
                    // Directory.Delete without recursion removes only an empty folder, which is
                    // why files and subfolders go first.
                    Directory.Delete(folderPath);
                }
                catch
                {

                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Lists the message entries of one archive folder from the current archive's olmfileInfo.
        /// The folder path must match exactly, and the file name must contain ".xml" in any letter
        /// case. It never returns null; an unmatched folder gives an empty list.
        /// </summary>
        private List<clsOLMFiles> getOLMCurrentFolderFileList(string folderpath)
        {
            List<clsOLMFiles> CurrentFiles = new List<clsOLMFiles>();
            foreach(OLMFileInfo fl in olmfileInfo)
            {
                if(folderpath==fl.FolderPath)
                {
                    if(fl.FileName.ToLower().Contains(".xml"))
                    {
                        clsOLMFiles lf = new clsOLMFiles();
                        lf.entry =  fl.entry;
                        lf.FullFilePath= fl.FullFilePath;
                        lf.isFolderSelectionOption= fl.isFolderSelectionOption;
                        CurrentFiles.Add(lf);
                    }
                }
            }
            return CurrentFiles;
        }

        /// <summary>
        /// Splits on both separators and drops empty parts, so "a/b\c\" gives "c". A null path
        /// throws; an empty path, or one of only separators, gives null.
        /// </summary>
        public string GetLastPathSegment(string path)
        {
            return path.Split(new string[] { "\\", "/" }, StringSplitOptions.RemoveEmptyEntries).LastOrDefault();
        }

        /// <summary>
        /// Worker-thread body of an import run. For each archive it swaps in the shared per-archive
        /// fields. Then, for each folder whose tree node is checked, it cleans the path, ensures
        /// and selects the server folder, and uploads the folder's email entries one by one,
        /// logging loaded and saved counts. UI changes are marshalled through
        /// buttonMigration.Invoke; the else branches run only if this is called on the UI thread.
        /// </summary>
        private void LoadData(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            // Reset before the button turns into "Cancel", so a cancelled run does not stop this
            // one.
            this.cancel_process = false;
            if(this.buttonMigration.InvokeRequired)
            {
                // Switching the button text to "Cancel" first makes buttonCancel_Click set the cancel
                // flag instead of closing the form while the import runs.
                this.buttonMigration.Invoke(new MethodInvoker(delegate
                {
                    this.buttonCancel.Text = "Cancel";
                }));
            }
            else
            {
                this.buttonCancel.Text = "Cancel";
            }
            // With no archives nothing runs, and only the button text is restored below.
            if (sourceFileListData.Count > 0)
            {
                try
                {
                    // Archives are processed one after another on this single worker thread.
                    foreach (sourceFileList sofList in sourceFileListData)
                    {
                        // Each archive gets its own reader, loaded with that archive's temp
                        // folder, folder and file lists and zip. The same values are copied to
                        // this form's fields for the helper methods.
                        this.olmreader = new OLMFileReader();
                        this.MessageLog = new List<savingLogProgress>();//log
                        this.olmreader.tempPath = tempPath = sofList.tempPath;
                        this.olmreader.olmfolderInfo = olmfolderInfo = sofList.olmfolderInfo;//folder list
                        this.olmreader.olmfileInfo = olmfileInfo = sofList.olmfileInfo;//entry list
                        this.olmreader.zipfile = zipfile = sofList.zipfile;
                        this.olmreader.isFolderSelectionOption = sofList.isFolderSelectionOption;
                        DestinationStoreName = sofList.FileName;
                        FolderList = sofList.FolderList;
                        bool import_failed = false;
                        // An archive with a null FolderList is skipped entirely and keeps its
                        // status.
                        if (FolderList != null)
                        {
                            // A cancel before this archive skips its work; the status block below
                            // then marks it "Cancel".
                            if (!this.cancel_process)
                            {
                                if (this.buttonMigration.InvokeRequired)
                                {
                                    this.buttonMigration.Invoke(new MethodInvoker(delegate
                                    {
                                        this.buttonMigration.Enabled = false;
                                        sofList.Status = "Running";
                                    }));
                                }
                                else
                                {
                                    this.buttonMigration.Enabled = false;
                                    sofList.Status = "Running";
                                }
                                try
                                {
                                    if (olmfolderInfo != null)
                                    {
                                        // Folders are visited in olmfolderInfo order. Folders
                                        // without a tree node are skipped, because the checked
                                        // state is looked up through the node's FullPath.
                                        foreach (OLMFolderInfo folderNode in olmfolderInfo)
                                        {
                                            if (folderNode.TreeNode != null)
                                            {
                                                try
                                                {
                                                    // Clears any EML files a failed append left behind
                                                    // in the previous folder. Failures here are ignored.
                                                    EraseDirectory(tempPath, true);
                                                    Directory.CreateDirectory(tempPath);
                                                }
                                                catch
                                                {

                                                }
                                                if (this.CheckFolderForSave(folderNode.TreeNode.FullPath))
                                                {
                                                    if (!this.cancel_process)
                                                    {
                                                        // Cleans the tree path into a server name.
                                                        // "com.microsoft.__Messages\Inbox (2)" becomes
                                                        // "Inbox 2", as the prefix and every "(", ")" and
                                                        // "$" are removed.
                                                        string path = folderNode.FolderTreePath;
                                                        path = path.Replace("com.microsoft.__Messages\\", "");
                                                        path = path.Replace("com.microsoft.__Messages/", "");
                                                        path = path.Replace("(", "");
                                                        path = path.Replace(")", "");
                                                        path = path.Replace("$", "");
                                                        // Attachment folders, and paths that clean to empty,
                                                        // are not imported.
                                                        if (!folderNode.FolderPath.Contains("com.microsoft.__Attachments") & !string.IsNullOrEmpty(path))
                                                        {
                                                            // The server folder path. The archive's file name
                                                            // becomes the top folder, so "box.olm" plus
                                                            // "Inbox\Sub" becomes "box.olm\Inbox\Sub", which
                                                            // CreateFolder turns into "box.olm/Inbox/Sub".
                                                            string destPath = this.DestinationStoreName + "\\" + path;
                                                            destPath = destPath.Replace("Top of Personal Folders\\", "");
                                                            destPath = destPath.Replace("Top of Personal Folders\\", "");
                                                            // A null result means no server folder could be made
                                                            // or found; the whole folder is then skipped with no
                                                            // log row.
                                                            this.CurrentFolder = InitFolderPathID(destPath, "");
                                                            if (this.CurrentFolder != null)
                                                            {
                                                                if (!this.cancel_process)
                                                                {
                                                                    if ((CurrentFolder != null))
                                                                    {
                                                                        try
                                                                        {
                                                                            // ImportMailItems appends to the client's selected
                                                                            // folder, so this selection decides where the
                                                                            // folder's messages go.
                                                                            imapclientservices.SelectFolder(CurrentFolder.Name);
                                                                            // Subscribing makes the folder visible in mail
                                                                            // clients that list only subscribed folders.
                                                                            imapclientservices.SubscribeFolder(imapclientservices.CurrentFolder.Name);
                                                                        }
                                                                        catch(Exception)
                                                                        {

                                                                        }
                                                                    }
                                                                    try
                                                                    {
                                                                        // The reader and getOLMCurrentFolderFileList both
                                                                        // key on the raw archive folder path, not the
                                                                        // cleaned one.
                                                                        this.foldername = folderNode.FolderPath;
                                                                        this.olmreader.currentFolderPath = this.foldername;

                                                                        List<clsOLMFiles> LoadMessage = getOLMCurrentFolderFileList(this.foldername);
                                                                        if (LoadMessage != null)
                                                                        {
                                                                            // The loaded count is the number of XML entries,
                                                                            // including ones that later turn out not to be
                                                                            // email.
                                                                            int counter = LoadMessage.Count;

                                                                            // One log row per imported folder.
                                                                            // saved_message_count is raised on the worker thread
                                                                            // and shown through RefreshObject on the UI thread.
                                                                            this.tempLog = new savingLogProgress();
                                                                            this.tempLog.mailbox_name = this.DestinationStoreName;
                                                                            this.tempLog.folder_path = path;
                                                                            this.tempLog.loaded_message_count = counter;
                                                                            this.tempLog.saved_message_count = 0;

                                                                            if (this.buttonMigration.InvokeRequired)
                                                                            {
                                                                                this.buttonMigration.Invoke(new MethodInvoker(delegate
                                                                                {
                                                                                    // One above the count, so the last value j = counter
                                                                                    // stays in range: 12 entries give a maximum of 13
                                                                                    // and values 1 to 12.
                                                                                    this.progressBar1.Maximum = counter + 1;
                                                                                    this.toolStripStatusL1.Text = "Loading Message :" + path;
                                                                                    if (this.tempLog != null)
                                                                                    {
                                                                                        this.fastObjectListView1.AddObject(this.tempLog);
                                                                                        this.fastObjectListView1.RefreshObject(this.tempLog);
                                                                                        // Scrolls to the newest log row.
                                                                                        this.fastObjectListView1.EnsureVisible(this.fastObjectListView1.GetItemCount() - 1);
                                                                                    }
                                                                                }));
                                                                            }
                                                                            else
                                                                            {
                                                                                this.progressBar1.Maximum = counter + 1;
                                                                                this.toolStripStatusL1.Text = "Loading Message :" + path;
                                                                                if (this.tempLog != null)
                                                                                {
                                                                                    this.fastObjectListView1.AddObject(this.tempLog);
                                                                                    this.fastObjectListView1.RefreshObject(this.tempLog);
                                                                                    this.fastObjectListView1.EnsureVisible(this.fastObjectListView1.GetItemCount() - 1);
                                                                                }
                                                                            }
                                                                            // An empty folder keeps its log row with zero
                                                                            // counts.
                                                                            if (counter >0)
                                                                            {
                                                                                int j = 0;
                                                                                foreach (clsOLMFiles fl in LoadMessage)
                                                                                {
                                                                                    j++;
                                                                                    // j counts entries, not uploads, so in demo mode the
                                                                                    // 30th entry stops the loop. At most 29 entries are
                                                                                    // tried per folder, whatever their type.
                                                                                    if ((SoftwareAs == "Demo") && (j > 29))
                                                                                    {
                                                                                        break;
                                                                                    }

                                                                                    if (!this.cancel_process)
                                                                                    {
                                                                                        try
                                                                                        {
                                                                                            // Extraction or conversion failures are caught below
                                                                                            // and skip only that entry, without marking the
                                                                                            // archive as failed.
                                                                                            OLMMessageInfo mailitem_info = olmreader.ExtractOLMMessageNew(fl);
                                                                                            // Entries of any other type are read but neither
                                                                                            // uploaded nor counted as saved.
                                                                                            if (mailitem_info.messagetype == "email")
                                                                                            {
                                                                                                MapiMessage message = olmreader.CreateMapiMessage(mailitem_info);
                                                                                                string response = this.ImportImapServer(message.MessageClass, message);
                                                                                                // Only messages the server took are counted as saved.
                                                                                                if (response == "")
                                                                                                {
                                                                                                    this.tempLog.saved_message_count++;
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    // One failed message marks the whole archive, and
                                                                                                    // the run continues with the next message.
                                                                                                    import_failed = true;
                                                                                                }
                                                                                                if (this.buttonMigration.InvokeRequired)
                                                                                                {
                                                                                                    this.buttonMigration.Invoke(new MethodInvoker(delegate
                                                                                                    {
                                                                                                        // Invoke blocks until the UI thread runs this, so j
                                                                                                        // still holds this message's number.
                                                                                                        this.progressBar1.Value = j;
                                                                                                        if (message.Subject != null)
                                                                                                        {
                                                                                                            // Server error text, when present, is prefixed to
                                                                                                            // the progress line, for example "Error -- reason -
                                                                                                            // Saving Message 3/12: ( subject )". A message
                                                                                                            // without a subject leaves the line unchanged.
                                                                                                            this.toolStripStatusL1.Text = (response == "" ? "" : response + " - ") + "Saving Message " + j.ToString() + "/" + counter.ToString() + ": ( " + message.Subject + " )";
                                                                                                        }
                                                                                                        if (this.tempLog != null)
                                                                                                        {
                                                                                                            this.fastObjectListView1.RefreshObject(this.tempLog);
                                                                                                        }
                                                                                                    }));
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    if (message.Subject != null)
                                                                                                    {
                                                                                                        this.toolStripStatusL1.Text = (response == "" ? "" : response + " - ") + "Saving Message " + j.ToString() + "/" + counter.ToString() + ": ( " + message.Subject + " )";
                                                                                                    }
                                                                                                    if (this.tempLog != null)
                                                                                                    {
                                                                                                        this.fastObjectListView1.RefreshObject(this.tempLog);
                                                                                                    }
                                                                                                }

                                                                                            }
                                                                                        }
                                                                                        catch { }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                    catch { }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                    }
                                }
                                catch { }
                            }
                            // An archive with a message the server did not take shows "Completed
                            // with errors".
                            if (this.buttonMigration.InvokeRequired)
                            {
                                this.buttonMigration.Invoke(new MethodInvoker(delegate
                                {
                                    if (this.cancel_process)
                                    {
                                        sofList.Status = "Cancel";
                                    }
                                    else
                                    {
                                        sofList.Status = import_failed ? "Completed with errors" : "Completed";
                                    }
                                    this.objectListView1.RefreshObject(sofList);
                                }));
                            }
                            else
                            {
                                if (this.cancel_process)
                                {
                                    sofList.Status = "Cancel";
                                }
                                else
                                {
                                    sofList.Status = import_failed ? "Completed with errors" : "Completed";
                                }
                                this.objectListView1.RefreshObject(sofList);
                            }
                        }
                    }
                    // Runs after the archive loop whether it ended normally or by cancel; the same
                    // completion text is shown in both cases.
                    if (this.buttonMigration.InvokeRequired)
                    {
                        this.buttonMigration.Invoke(new MethodInvoker(delegate
                        {
                            this.buttonMigration.Enabled = true;
                            this.progressBar1.Value = 0;
                            this.toolStripStatusL1.Text = "Gmail or IMAP Account Import process has been completed successfully";
                        }));
                    }
                    else
                    {
                        this.buttonMigration.Enabled = true;
                        this.progressBar1.Value = 0;
                        this.toolStripStatusL1.Text = "Gmail or IMAP Account Import process has been completed successfully";
                    }
                }
                catch { }
            }
            // Restores "Exit" so the next click closes the form again instead of setting the
            // cancel flag.
            if (this.buttonMigration.InvokeRequired)
            {
                this.buttonMigration.Invoke(new MethodInvoker(delegate
                {
                    this.buttonCancel.Text = "Exit";
                }));
            }
            else
            {
                this.buttonCancel.Text = "Exit";
            }

        }

        /// <summary>
        /// Nothing is uploaded unless a server folder is current. Every message class goes to
        /// ImportMailItems, whose answer is returned: "" when the message was saved.
        /// </summary>
        private string ImportImapServer(string itemType, MapiMessage message)
        {
            string response = "";
            try
            {
                if ((this.CurrentFolder != null))
                {
                    try
                    {
                        if ((itemType == "IPF.Note")||(itemType == "IPM.Note"))
                        {
                            response = this.ImportMailItems(message);
                        }
                        else
                        {
                            response = this.ImportMailItems(message);
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
            }
            catch
            {

            }
            // An empty string is also returned when nothing was uploaded because CurrentFolder is
            // null or ImportMailItems threw; LoadData treats "" as saved.
            return response;
        }
        /// <summary>
        /// Returns "" when the server took the message, else "Error -- " and the reason.
        /// </summary>
        private string ImportMailItems(MapiMessage message)
        {
            try
            {
                // A fresh name per message from GetFormNumber keeps one message's file from
                // overwriting another's in the shared temp folder.
                string path = tempPath + "\\temp" + GetFormNumber() + ".eml";
                // The message is written as EML first because this AppendMessage call takes a file
                // path.
                message.Save(path, Aspose.Email.SaveOptions.DefaultEml);
                try
                {
                    // Appends to the folder the client has selected, which LoadData set with
                    // SelectFolder before this folder's messages.
                    imapclientservices.AppendMessage(imapclientservices.CurrentFolder.Name, path);
                    // Only a successful append deletes the file; a failed one leaves it until the
                    // temp folder is cleared for the next folder.
                    File.Delete(path);
                }
                catch (Exception ex)
                {
                    return "Error -- " + ex.Message;
                }
            }
            catch (Exception ex)
            {
                return "Error -- " + ex.Message;
            }
            return "";
        }

        /// <summary>
        /// Short random hex tag. The GUID's 16 bytes are read as four 32-bit words and XORed, then
        /// printed as upper-case hex without leading zeros: words 0x1, 0x2, 0x4 and 0x8 give 0xF,
        /// so "F".
        /// </summary>
        public string GetFormNumber()
        {
            byte[] b = Guid.NewGuid().ToByteArray();
            uint number = BitConverter.ToUInt32(b, 0) ^ BitConverter.ToUInt32(b, 4) ^ BitConverter.ToUInt32(b, 8) ^ BitConverter.ToUInt32(b, 12);
            return number.ToString("X");
        }
        /// <summary>
        /// Returns the checked state of the first collected node whose FullPath equals fullpath,
        /// and false when none matches.
        /// </summary>
        private bool CheckFolderForSave(string fullpath)
        {
            bool save = false;
            foreach (TreeNode tr in ListTreeNode)
            {
                if (tr.FullPath == fullpath)
                {
                    if (tr.Checked)
                    {
                        save = true;
                    }
                    else
                    {
                        save = false;
                    }
                    break;
                }
            }
            return save;
        }
    }
}
