/*
 * Lets the user pair each loaded OLM archive with a target mailbox, then uploads the items of the
 * checked folders to an Exchange mailbox through Exchange Web Services. On load each row gets a
 * mailbox guessed from its file name, which the mapping dialog can change; ticking the
 * folder-mapping box collects folder-name replacements, and these are applied when destination
 * paths are built. Import Now runs LoadData on a BackgroundWorker, which walks each archive, each
 * checked folder node and each XML item file, builds MAPI objects through OLMFileReader and hands
 * them to O365_Lib, retrying while the server reports it is busy. Every progress report also calls
 * RefreshToken, which may renew or rebuild the service that LoadData and O365_Lib share. During a
 * run the Exit button becomes Cancel and raises a flag that the worker polls between archives,
 * folders and files.
 */
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using BrightIdeasSoftware;
using Microsoft.Exchange.WebServices.Data;
using Microsoft.Identity.Client;
using DallaTor.Properties;
using SevenZip;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using ixrenix_comman_api;
using static MetroFramework.Controls.MetroTabControl;

namespace DallaTor.projects.OLMConverter
{
    public partial class MigrateToOffice365 : Form
    {
        /// <summary>
        /// Edition string read by LoadData. Any value other than "full", compared without case,
        /// caps uploads per folder: at most 29 email files, or 30 upload attempts for the entries
        /// of a contact, appointment, task or note file. A null value makes those comparisons throw
        /// inside the per-file try, so each file is reported as an error.
        /// </summary>
        public string SoftwareAs { get; set; }
        public Product pd { get; set; }
        public List<clsFolderList> FolderList { get; set; }
        /// <summary>
        /// Mailbox given on load to every row that had none and whose file name matches no entry of
        /// MailBoxList.
        /// </summary>
        public string defaultusername { get; set; }
        public string usertype { get; set; }
        /// <summary>
        /// Recreated for each archive in LoadData. Before any item is read it receives that
        /// archive's temp path, folder and file listings, extractor and selection flag.
        /// </summary>
        private OLMFileReader olmreader;
        /// <summary>
        /// Extraction folder of the archive being imported. LoadData empties and recreates it
        /// before every folder node.
        /// </summary>
        public string tempPath { get; set; }
        /// <summary>
        /// Folder tree whose node check states decide which folders are uploaded. Load flattens it
        /// into ListTreeNode.
        /// </summary>
        public TreeView treeView { get; set; }
        /// <summary>
        /// One row per archive, shown in objectListView1. LoadData works through the rows in list
        /// order and writes Status back to each one.
        /// </summary>
        public List<sourceFileList> sourceFileListData { get; set; }
        /// <summary>
        /// Candidate target addresses. When it is empty the mapping dialog does not open and
        /// ChangeMappingField changes nothing.
        /// </summary>
        public List<string> MailBoxList { get; set; }
        public bool connecting_thread { get; set; } = false;
        /// <summary>
        /// EWS service used for every upload. It is taken from _access_parameters or set by
        /// RefreshToken, and is passed to each new O365_Lib.
        /// </summary>
        public ExchangeService exservices { get; set; } = null;
        /// <summary>
        /// Sign-in state shared with RefreshToken: login type, client and tenant ids, token expiry,
        /// the service and the flag that chooses how a token is fetched.
        /// </summary>
        public AccessParameters _access_parameters { get; set; }
        /// <summary>
        /// Folder listing of the archive being imported, copied from its row at the start of each
        /// pass. Each entry carries the tree node that CheckFolderForSave matches by full path.
        /// </summary>
        public List<OLMFolderInfo> olmfolderInfo { get; set; }
        /// <summary>
        /// File listing of the same archive. getOLMCurrentFolderFileList filters it by folder path
        /// to find the item files to upload.
        /// </summary>
        public List<OLMFileInfo> olmfileInfo { get; set; }
        /// <summary>
        /// Archive extractor of the current row, handed to the reader together with the listings.
        /// </summary>
        public SevenZipExtractor zipfile { get; set; }

        /// <summary>
        /// Recreated for each archive in LoadData; RefreshToken repoints its service after a
        /// rebuild.
        /// </summary>
        O365_Lib o365_Lib = null;
        /// <summary>
        /// Raised by the Exit button while its text reads Cancel. LoadData clears it when a run
        /// starts and checks it before each archive, folder and file, but not inside the upload
        /// retry loops.
        /// </summary>
        bool cancel_process = false;
        /// <summary>
        /// Path of the folder-mapping settings file. It is built when the mapping box is ticked and
        /// handed to the mapping dialog.
        /// </summary>
        private string MappingPath = "";
        /// <summary>
        /// The mailbox-mapping dialog while it is open, otherwise null. ColumnMapping opens a new
        /// dialog only while this is null, and the dialog's close handler resets it.
        /// </summary>
        EWS_Mapping szFrmMapping;

        PersonalStorage personalStorage = null;
        PersonalStorage pst = null;

        Folder CurrentFolder = null;
        FolderInfo currentFolder;

        Folder ContactCurrentFolder = null;
        Folder CalendarCurrentFolder = null;

        /// <summary>
        /// Source-to-destination folder-name replacements that getFolderPath applies while the box
        /// is ticked. _addMappingFolder keeps the entries unique by source_folder.
        /// </summary>
        List<ixrenix_comman_api.MappingFolderReplace> _mappingFolders = new List<ixrenix_comman_api.MappingFolderReplace>();
        /// <summary>
        /// Target mailbox of the archive being imported, passed to each new O365_Lib.
        /// </summary>
        string currentmailbox = "";
        /// <summary>
        /// Every descendant of each root of treeView, each node before its children.
        /// CheckFolderForSave searches it by full path.
        /// </summary>
        List<TreeNode> ListTreeNode = new List<TreeNode>();
        /// <summary>
        /// A new empty list is assigned for each archive in LoadData.
        /// </summary>
        List<savingLogProgress> MessageLog;
        /// <summary>
        /// Log row of the folder being uploaded. It is created on the UI thread through Invoke, its
        /// counts are updated from the worker, and ReportingMessage redraws it in
        /// fastObjectListView1.
        /// </summary>
        savingLogProgress tempLog = null;
        /// <summary>
        /// True while RefreshToken renews the token; LoadData waits on it.
        /// </summary>
        bool ews_refresh = false;

        /// <summary>
        /// File name of the archive being imported. It becomes the first segment of each
        /// destination path before getFolderPath strips and rebuilds that path.
        /// </summary>
        string DestinationStoreName = "";

        string SourceOSTPath = "";

        public MigrateToOffice365()
        {
            // Must run first, because panelDesktop and its size exist only after the designer code
            // has built the controls.
            InitializeComponent();
            // Rounds the panel corners with a 4-pixel ellipse sized from the panel at
            // construction; a later resize does not update the region. The Region keeps its own
            // copy, so the native region is deleted.
            IntPtr region = CreateRoundRectRgn(0, 0, panelDesktop.Width, panelDesktop.Height, 4, 4);
            panelDesktop.Region = System.Drawing.Region.FromHrgn(region);
            DeleteObject(region);
            
        }

        /// <summary>
        /// Win32 GDI call that returns a handle to a rectangular region with elliptical corners.
        /// The caller owns the handle and must free it with DeleteObject.
        /// </summary>
        [DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        private static extern IntPtr CreateRoundRectRgn
        (
            int nLeftRect, // X-coordinate of upper-left corner
            int nTopRect, // Y-coordinate of upper-left corner
            int nRightRect, // X-coordinate of lower-right corner
            int nBottomRect, // Y-coordinate of lower-right corner
            int nWidthEllipse, // X-axis radius of rounded corner
            int nHeightEllipse // Y-axis radius of rounded corner
        );

        /// <summary>
        /// Frees a GDI object handle such as the region above. It returns false when the handle is
        /// not valid.
        /// </summary>
        [DllImport("Gdi32.dll", EntryPoint = "DeleteObject")]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Fills in a mailbox for each row that has none, shows the rows, then flattens the folder
        /// tree. The caller must set sourceFileListData, MailBoxList and treeView before the form
        /// loads. Matching compares the part of the file name before its first '@' with the part
        /// before the first '@' of each candidate, ignoring case. A file name without '@' is
        /// compared whole, so a name such as "sales.olm" matches only a candidate whose local part
        /// is exactly "sales.olm".
        /// </summary>
        private void MigrateToOffice365_Load(object sender, EventArgs e)
        {
            try
            {
                foreach (var data in sourceFileListData)
                {
                    if (string.IsNullOrEmpty(data.Mailbox))
                    {
                        try
                        {
                            // Only rows without a mailbox reach this point, so only they are reset
                            // to Pending. Rows that already have a mailbox keep both their mailbox
                            // and their Status.
                            data.Status = "Pending";
                            bool mailboxnamefound = false;
                            string mailboxname = data.FileName;
                            string[] s = mailboxname.Split('@');
                            if (s.Count() > 1)
                            {
                                mailboxname = s[0];
                            }
                            // The first candidate that matches wins, so the order of MailBoxList
                            // decides between two addresses with the same local part. A candidate
                            // without '@' is compared as an empty string and never matches a
                            // non-empty name.
                            foreach (string d in MailBoxList)
                            {
                                try
                                {
                                    string mbx = "";
                                    string[] t = d.Split('@');
                                    if (t.Count() > 1)
                                    {
                                        mbx = t[0];
                                    }
                                    if (mailboxname.ToLower() == mbx.ToLower())
                                    {
                                        mailboxnamefound = true;
                                        data.Mailbox = d;
                                        break;
                                    }
                                }
                                catch
                                {
                                }
                            }
                            // A row that matched nothing falls back to the default user, so after
                            // load every row has a mailbox unless that default is also empty.
                            if (mailboxnamefound == false)
                            {
                                data.Mailbox = this.defaultusername;
                            }
                        }
                        catch
                        { }
                    }
                }
            }
            catch
            { }
            // The rows are added after matching so the list shows the guessed mailboxes. This also
            // runs when the matching loop failed part way, because that failure is swallowed
            // above.
            objectListView1.AddObjects(sourceFileListData);

            // Only the descendants of each root are collected, never the roots themselves.
            // CheckFolderForSave therefore returns false for a top-level path, and such a folder
            // is never uploaded.
            foreach (TreeNode tn in treeView.Nodes)
            {
                BuildTreeNodeList(ListTreeNode, tn);
            }
        }

        /// <summary>
        /// Appends every descendant of Node to Nodes, depth first, each node before its own
        /// children. Node itself is not added, and nodes already in the list are not checked for,
        /// so calling this twice on one tree adds every node twice.
        /// </summary>
        public void BuildTreeNodeList(List<TreeNode> Nodes, TreeNode Node)
        {
            foreach (TreeNode tn in Node.Nodes)
            {
                Nodes.Add(tn);
                BuildTreeNodeList(Nodes, tn);
            }

        }


        /// <summary>
        /// One button serves as Exit when idle and as Cancel during a run, because LoadData swaps
        /// its text. Cancel only raises the flag: the form stays open, and the worker stops at its
        /// next check between files, folders or archives.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (buttonCancel.Text == "Cancel")
            {
                cancel_process = true;
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Returns the first row whose FilePath equals filepath exactly. When no row matches it
        /// returns a new empty sourceFileList, never null, so a miss cannot be detected with a null
        /// check.
        /// </summary>
        public sourceFileList getSourceFileNode(string filepath)
        {
            sourceFileList sf = new sourceFileList();
            foreach (sourceFileList n in sourceFileListData)
            {
                try
                {
                    if (n.FilePath == filepath)
                    {
                        sf = n;
                        break;
                    }
                }
                catch
                {
                }
            }
            return sf;
        }

        /// <summary>
        /// Sets the mailbox of every row with this file path, not only the first, and redraws each
        /// of them. When there are no candidate mailboxes nothing is changed, which keeps a row
        /// from being mapped to an address outside the list.
        /// </summary>
        public void ChangeMappingField(string source, string destination)
        {
            if (MailBoxList.Count > 0)
            {
                foreach (sourceFileList itm in this.sourceFileListData)
                {
                    if (itm.FilePath == source)
                    {
                        itm.Mailbox = destination;
                        objectListView1.RefreshObject(itm);
                    }
                }
            }
        }
        /// <summary>
        /// Opens the mailbox-mapping dialog for the selected row, selecting the first row when none
        /// is selected. The file path comes from the row's first column and the mailbox from
        /// sub-item 1, following the designer order FilePath, Mailbox, Status. The dialog opens
        /// only when the path is non-empty, candidates exist and no dialog is already open.
        /// ShowDialog blocks until it closes.
        /// </summary>
        public void ColumnMapping()
        {
            if (objectListView1.Items.Count > 0)
            {
                if (objectListView1.SelectedItem == null)
                {
                    objectListView1.Items[0].Selected = true;
                    objectListView1.Select();
                }
                if (objectListView1.SelectedItem != null)
                {
                    string sourceFile = objectListView1.SelectedItem.Text;
                    string mailbox = objectListView1.SelectedItem.SubItems[1].Text;
                    if (sourceFile != "" && MailBoxList.Count > 0 && szFrmMapping == null)
                    {
                        sourceFileList sofList = this.getSourceFileNode(sourceFile);
                        szFrmMapping = new EWS_Mapping();
                        szFrmMapping.Owner = this;
                        szFrmMapping.CurrentPSTFile = sourceFile;
                        szFrmMapping.OutlookMappingText = mailbox;
                        szFrmMapping.MailBoxList = MailBoxList;
                        szFrmMapping.exservices = exservices;
                        szFrmMapping.StartPosition = FormStartPosition.CenterParent;
                        // Runs when the dialog closes. It copies the choice back only if the
                        // dialog set changeAction, then clears szFrmMapping and re-enables the
                        // form in every case, so the next click can open a fresh dialog.
                        szFrmMapping.FormClosed += (_, arg) =>
                        {
                            if (szFrmMapping != null && szFrmMapping.changeAction == true)
                            {
                                string source = szFrmMapping.CurrentPSTFile;
                                string destination = szFrmMapping.OutlookMappingText;
                                ChangeMappingField(source, destination);
                            }
                            szFrmMapping = null;
                            this.Enabled = true;
                        };
                        szFrmMapping.ShowDialog();
                    }
                }
            }
        }
        /// <summary>
        /// Pressing Enter on the list opens the same mapping dialog as a click.
        /// </summary>
        private void objectListView1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                ColumnMapping();
            }

        }

        private void objectListView1_Click(object sender, EventArgs e)
        {
            ColumnMapping();

        }

        /// <summary>
        /// Strict range test with both ends excluded: toTest equal to start or to end gives false.
        /// </summary>
        private bool IsBetween(DateTime toTest, DateTime start, DateTime end)
        {
            return start < toTest && toTest < end;
        }
        /// <summary>
        /// Returns the check state of the first flattened node whose FullPath equals fullpath
        /// exactly, with case and separators as given. A path with no node gives false, so that
        /// folder is skipped by LoadData.
        /// </summary>
        private bool CheckFolderForSave(string fullpath)
        {
            bool val = false;
            foreach (TreeNode itm in ListTreeNode)
            {
                if (itm.FullPath == fullpath)
                {
                    if (itm.Checked == true)
                    {
                        val = true;
                    }
                    else
                    {
                        val = false;
                    }
                    break;
                }
            }
            return val;
        }

        /// <summary>
        /// Appends each non-empty backslash-separated part of append to sourcePath through
        /// Path.Combine. Example: "Store" with "\\Inbox\\\\Old" gives "Store\\Inbox\\Old". With an
        /// empty sourcePath the result starts at the first part. A null or empty append returns
        /// sourcePath unchanged.
        /// </summary>
        string PathCombine(string sourcePath, string append)
        {
            if(!string.IsNullOrEmpty(append))
            {
                string[] p = append.Split('\\');
                foreach(string q in p)
                {
                    if(!string.IsNullOrEmpty(q))
                    {
                        sourcePath = Path.Combine(sourcePath, q);
                    }
                }
            }
            return sourcePath;
        }
        /// <summary>
        /// Deletes as much as it can: the files first, then each subfolder through this same method
        /// when recursive is set, then the folder itself. Every failure is swallowed, so true means
        /// only that the folder existed when called, not that it is gone. False means it was
        /// missing or an unexpected error escaped. When recursive is false, the final
        /// Directory.Delete fails silently if subfolders remain.
        /// </summary>
        public static bool EraseDirectory(string folderPath, bool recursive)
        {
            try
            {
                if (!Directory.Exists(folderPath)) return false;

                try
                {
                    string[] files = Directory.GetFiles(folderPath);

                    foreach (string filename in files)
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

                //after the files have been deleted, remove all directories starting with the lowest
                if (recursive)
                {
                    try
                    {
                        string[] dirs = Directory.GetDirectories(folderPath);

                        foreach (string dirname in dirs)
                        {
                            try
                            {
                                EraseDirectory(dirname, recursive);
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                //delete the then empty folders
                try
                {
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
        /// Collects the files listed directly under folderpath, matched by exact string equality,
        /// whose name contains ".xml" in any case; "a.XML" and "a.xml.bak" both qualify. Each match
        /// is copied into a new clsOLMFiles that carries the archive entry, the full path and the
        /// selection flag that ExtractOLMMessageNew reads. The result keeps the order of
        /// olmfileInfo and is empty when nothing matches.
        /// </summary>
        private List<clsOLMFiles> getOLMCurrentFolderFileList(string folderpath)
        {
            List<clsOLMFiles> arrclsOLMfiles = new List<clsOLMFiles>();
            foreach (var fn in olmfileInfo)
            {
                if (folderpath == fn.FolderPath)
                {
                    if (fn.FileName.ToLower().Contains(".xml"))
                    {
                        clsOLMFiles clsfl = new clsOLMFiles();
                        clsfl.entry = fn.entry;
                        clsfl.FullFilePath = fn.FullFilePath;
                        clsfl.isFolderSelectionOption = fn.isFolderSelectionOption;
                        arrclsOLMfiles.Add(clsfl);
                    }
                }
            }
            return arrclsOLMfiles;
        }
        /// <summary>
        /// Splits on both slash kinds and drops empty parts, so "Inbox/Old\\" gives "Old". A path
        /// that is empty or made only of separators gives null, and a null path throws.
        /// </summary>
        public string GetLastPathSegment(string path)
        {
            return path.Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries).LastOrDefault();
        }

        /// <summary>
        /// Does anything only for the MFA login type; with null parameters or any other type it
        /// returns at once. When a service exists, it renews the token if fewer than 10 minutes
        /// remain, awaiting the renewal so the caller carries on meanwhile. When there is no
        /// service, it signs in synchronously, builds and probes a new ExchangeService, and hands
        /// that service on. Because the method is async void, callers cannot await it, and
        /// ews_refresh is their only sign that a renewal is running.
        /// </summary>
        async private void RefreshToken()
        {
            string TokenStatus = "Please wait ....";
            double tokenExpireTimeMinute = 0;

            DateTime toTest = DateTime.Now;
            if(_access_parameters != null && _access_parameters._login_type == "MFA")
            {
                if (_access_parameters.exservices != null)
                {
                    try
                    {
                        // The expiry is read before any renewal and is not read again on this
                        // path, so the label set at the end shows the expiry and minutes as they
                        // were before renewing.
                        TokenStatus = _access_parameters.currentmailbox + " Tokan Expire Time : " + _access_parameters.session_expire_time.LocalDateTime.ToString();
                        tokenExpireTimeMinute = _access_parameters.session_expire_time.LocalDateTime.Subtract(toTest).TotalMinutes;
                        TokenStatus = TokenStatus + " (Minute :" + tokenExpireTimeMinute.ToString() + ")";
                    }
                    catch { }
                    try
                    {
                        // tokenExpireTimeMinute stays 0 when the expiry time could not be read,
                        // which is also below 10 and forces a refresh. Example: expiry 10:05 and
                        // now 10:00 gives 5 minutes, so the token is refreshed; an expiry of 10:20
                        // gives 20 and nothing happens.
                        if (tokenExpireTimeMinute < 10)
                        {
                            // Raised before the label changes. It is lowered on the successful
                            // path below, once the new credentials are in place.
                            this.ews_refresh = true;
                            if (labelToken.InvokeRequired)
                            {
                                labelToken.Invoke((MethodInvoker)delegate ()
                                {
                                    labelToken.Text = "Please wait -- refresh access token";
                                });
                            }
                            else
                            {
                                labelToken.Text = "Please wait -- refresh access token";
                            }

                            if (_access_parameters != null)
                            {
                                try
                                {
                                    AuthenticationResult authResult = null;
                                    try
                                    {
                                        // After the await the method may continue on a pool
                                        // thread, which is why each label update below goes
                                        // through Invoke.
                                        authResult = await _access_parameters.RefreshAccessToken(authResult, _access_parameters);
                                        if (authResult != null)
                                        {
                                            // Only the credentials of the existing service object
                                            // are replaced, and exservices is pointed at that same
                                            // object. A null result leaves the old token in use.
                                            _access_parameters.exservices.Credentials = new OAuthCredentials(authResult.AccessToken);

                                            exservices = _access_parameters.exservices;
                                        }
                                        if (labelToken.InvokeRequired)
                                        {
                                            labelToken.Invoke((MethodInvoker)delegate ()
                                            {
                                                labelToken.Text = "Refresh tokan Successfully: " + _access_parameters.authResult.Account.Username;
                                            });
                                        }
                                        else
                                        {
                                            labelToken.Text = "Refresh tokan Successfully: " + _access_parameters.authResult.Account.Username;
                                        }
                                        this.ews_refresh = false;
                                    }
                                    catch (MsalException msalEx)
                                    {
                                        // A renewal failure is reported on the label only. No
                                        // message box interrupts the import that triggered the
                                        // check.
                                        labelToken.Invoke((MethodInvoker)delegate ()
                                        {
                                            labelToken.Text = "Error acquiring access token: " + msalEx.Message;
                                        });
                                    }
                                }
                                catch (Exception ex)
                                {
                                    labelToken.Invoke((MethodInvoker)delegate ()
                                    {
                                        labelToken.Text = ex.Message;
                                    });
                                }
                            }
                        }
                    }
                    catch(Exception ex)
                    {
                        labelToken.Invoke((MethodInvoker)delegate ()
                        {
                            labelToken.Text = ex.Message;
                        });
                    }
                }
                else
                {
                    try
                    {
                        if (labelToken.InvokeRequired)
                        {
                            labelToken.Invoke((MethodInvoker)delegate ()
                            {
                                labelToken.Text = "Please wait -- refresh access token";
                            });
                        }
                        else
                        {
                            labelToken.Text = "Please wait -- refresh access token";
                        }

                        // The parameters are filled in place, and the service built from them
                        // below becomes the form's service.
                        if (_access_parameters == null)
                        {
                            _access_parameters = new AccessParameters();
                        }

                        try
                        {
                            AuthenticationResult authResult = null;
                            try
                            {
                                // Raised before the token calls and lowered once they have
                                // finished or failed.
                                this.ews_refresh = true;
                                var options = new PublicClientApplicationOptions
                                {
                                    ClientId = _access_parameters.ClientId,
                                    TenantId = _access_parameters.TenantId
                                };
                                string Authority = "common";
                                // Sets the shared tenant type to "common", the same authority the
                                // public client below is built with.
                                _access_parameters.Tenant_type = Authority;
                                var publicClientApp = PublicClientApplicationBuilder
                                    .CreateWithApplicationOptions(options)
                                    .WithAuthority(AzureCloudInstance.AzurePublic, Authority, true)
                                    .Build();

                                // _delete_action chooses GetAccessToken over RefreshAccessToken.
                                // Both are blocked on with .Result, so this branch finishes before
                                // RefreshToken returns.
                                if (_access_parameters._delete_action)
                                {
                                    authResult = _access_parameters.GetAccessToken(_access_parameters).Result;
                                }
                                else
                                {
                                    authResult = _access_parameters.RefreshAccessToken(authResult, _access_parameters).Result;
                                }
                                var accounts = publicClientApp.GetAccountsAsync().Result;
                            }
                            catch (MsalException msalEx)
                            {
                                // A sign-in error is shown in a message box and leaves authResult
                                // null, so no service is built below.
                                MessageBox.Show("Error acquiring access token: " + msalEx.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                            try
                            {
                                if (authResult != null)
                                {
                                    // A fresh service on the configured EWS URL, carrying the
                                    // OAuth token and an X-AnchorMailbox header naming the
                                    // signed-in account, which Exchange uses to route requests to
                                    // that mailbox.
                                    _access_parameters.exservices = new ExchangeService();
                                    _access_parameters.exservices.Url = new Uri(Settings.Default.EwsUrl);
                                    _access_parameters.exservices.Credentials = new OAuthCredentials(authResult.AccessToken);
                                    _access_parameters.exservices.HttpHeaders.Add("X-AnchorMailbox", authResult.Account.Username);

                                    try
                                    {
                                        // A search of the root folders checks that the service
                                        // works. Only after it succeeds is the timeout raised to
                                        // 900000 ms, which is 15 minutes. A failure is shown in a
                                        // message box, but the service is still handed on below.
                                        FolderView FV = new FolderView(Int32.MaxValue);
                                        _access_parameters.exservices.FindFolders(WellKnownFolderName.MsgFolderRoot, FV);
                                        _access_parameters.exservices.Timeout = 900000;

                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    }
                                }
                            }
                            catch (MsalException msalEx)
                            {
                                MessageBox.Show("Error acquiring access token: " + msalEx.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                        // Reached once the token calls have succeeded or failed, so a LoadData
                        // waiting on the flag always stops waiting.
                        this.ews_refresh = false;

                        // The new service replaces the form's service and, when a library instance
                        // exists, that instance's service too, so an import in progress continues
                        // on it.
                        if (_access_parameters.exservices != null)
                        {
                            this.exservices = _access_parameters.exservices;
                            if (this.o365_Lib != null)
                            {
                                this.o365_Lib.exservices = this.exservices;
                            }

                        }
                    }
                    catch (Exception ex2)
                    {
                        MessageBox.Show(ex2.Message);
                    }

                    try
                    {
                        // On this path the expiry is read after signing in, so the label shows the
                        // new token's time left.
                        TokenStatus = _access_parameters.currentmailbox + " Tokan Expire Time : " + _access_parameters.session_expire_time.LocalDateTime.ToString();
                        tokenExpireTimeMinute = _access_parameters.session_expire_time.LocalDateTime.Subtract(toTest).TotalMinutes;
                        TokenStatus = TokenStatus + " (Minute :" + tokenExpireTimeMinute.ToString() + ")";
                    }
                    catch { }
                }

                // Final label update for both paths, sent through Invoke when called from the
                // worker thread.
                if (labelToken.InvokeRequired)
                {
                    labelToken.Invoke((MethodInvoker)delegate ()
                    {
                        labelToken.Text = TokenStatus;
                    });
                }
                else
                {
                    labelToken.Text = TokenStatus;
                }
            }
        }

        /// <summary>
        /// Shows a status line, moves the progress bar and redraws a log row, passing the work to
        /// the UI thread when called from the worker. It first calls RefreshToken, so every report
        /// is also a token check. Renewing an existing token runs on after its first await and does
        /// not hold up the report, but a first sign-in blocks until it finishes. A null message
        /// keeps the text, an index of 0 keeps the bar, a null tempLog skips the redraw, and all
        /// errors are swallowed.
        /// </summary>
        private void ReportingMessage(string message, int index, savingLogProgress tempLog)
        {
            try
            {
                RefreshToken();

                if (toolStripStatusL1.InvokeRequired)
                {
                    this.toolStripStatusL1.Invoke(new MethodInvoker(delegate ()
                    {
                        if (message != null)
                        {
                            toolStripStatusL1.Text = message;
                            toolStripStatusL1.Refresh();
                        }
                        if (index > 0)
                        {
                            // Value is set only when it is below Maximum. Example: with Maximum 6
                            // (five files plus one), indexes 1 to 5 move the bar, and an index of
                            // 6 or more leaves it where it was.
                            if (progressBar1.Maximum > index)
                            {
                                progressBar1.Value = index;
                            }
                        }
                        if (tempLog != null)
                        {
                            fastObjectListView1.RefreshObject(tempLog);
                        }
                    }));
                }
                else
                {
                    if (message != null)
                    {
                        toolStripStatusL1.Text = message;
                        toolStripStatusL1.Refresh();
                    }
                    if (index > 0)
                    {
                        if (progressBar1.Maximum > index)
                        {
                            progressBar1.Value = index;
                        }
                    }
                    if (tempLog != null)
                    {
                        fastObjectListView1.RefreshObject(tempLog);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Turns a path built from the archive into the folder path given to InitFolderPathID.
        /// While the box is ticked, each mapping is applied as a plain substring replacement in
        /// list order, so a source "Old" also changes "Older", and a later mapping can match the
        /// output of an earlier one. The two store root names are then removed and the path is
        /// rebuilt from its non-empty backslash parts. Example: "Store\\Top of Personal
        /// Folders\\Inbox\\Old" with Old mapped to Archive gives "Store\\Inbox\\Archive". Any error
        /// returns the path as it stood at that point.
        /// </summary>
        private string getFolderPath(string folderPath)
        {
            try
            {
                try
                {
                    if (this.checkBoxMappingFolder.Checked)
                    {
                        if (_mappingFolders != null && _mappingFolders.Count > 0)
                        {
                            foreach (MappingFolderReplace mps in this._mappingFolders)
                            {
                                if (!string.IsNullOrEmpty(mps.source_folder))
                                {
                                    folderPath = folderPath.Replace(mps.source_folder, mps.destination_folder);
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
                folderPath = folderPath.Replace("Top of Personal Folders", "");
                folderPath = folderPath.Replace("Top of Information Store", "");

                string[] segments = folderPath.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
                string newpath = "";
                foreach (string segment in segments)
                {
                    newpath = PathCombine(newpath, segment);
                }
                return newpath;
            }
            catch
            {
            }
            return folderPath;
        }
        string foldername = "";
        /// <summary>
        /// Worker body started by Import Now. Once a service is in hand it locks the mapping
        /// controls. For each archive it binds a new reader and a new O365_Lib to that archive and
        /// its mailbox. For each checked folder node outside the attachments area it resolves or
        /// creates the destination folder, then uploads each item file by kind, adding one log row
        /// per folder. Each archive ends as Completed or Cancel, and the controls are unlocked at
        /// the end. Errors inside one folder are swallowed; a failed item file is reported and the
        /// next one is tried.
        /// </summary>
        private void LoadData(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            // Uses the service already held by the access parameters. Otherwise it requests a
            // token and polls once a second until RefreshToken clears ews_refresh; if RefreshToken
            // did nothing, the flag is already false and the wait ends at once.
            if (exservices == null)
            {
                if (this._access_parameters.exservices != null)
                {
                    this.exservices = this._access_parameters.exservices;
                }
                else
                {
                    this.RefreshToken();
                    while (this.ews_refresh == true)
                    {
                        Application.DoEvents();
                        Thread.Sleep(1000);
                    }
                    // A failed sign-in leaves no service: nothing runs, and Import Now stays.
                    if (exservices == null)
                    {
                        return;
                    }
                }
            }

            // From the worker thread the control changes go through Invoke; the else path covers a
            // direct call on the UI thread.
            if (buttonMigration.InvokeRequired)
            {
                this.buttonMigration.Invoke(new MethodInvoker(delegate ()
                {
                    buttonCancel.Text = "Cancel";

                    objectListView1.Enabled = false;
                    button1.Enabled = false;

                }));
            }
            else
            {
                buttonCancel.Text = "Cancel";

                objectListView1.Enabled = false;
                button1.Enabled = false;

            }
            // Cleared here so that a cancel from an earlier run does not stop this one.
            cancel_process = false;

            // With no rows nothing is uploaded and the migration button keeps its Import Now text.
            // Only the Exit text and the list are restored below.
            if (!(sourceFileListData.Count == 0))
            {
                try
                {
                    foreach (sourceFileList sofList in sourceFileListData)
                    {
                        // After a cancel the loop still visits the remaining rows, but only to set
                        // each one's Status to Cancel.
                        if (!cancel_process)
                        {
                            // Each archive gets its own reader and a new log list. The reader must
                            // receive the temp path, listings, extractor and selection flag before
                            // ExtractOLMMessageNew is called below.
                            olmreader = new OLMFileReader();
                            MessageLog = new List<savingLogProgress>();

                            this.olmreader.tempPath = tempPath = sofList.tempPath;
                            olmfolderInfo = this.olmreader.olmfolderInfo = sofList.olmfolderInfo;
                            this.olmfileInfo = this.olmreader.olmfileInfo = sofList.olmfileInfo;
                            this.zipfile = olmreader.zipfile = sofList.zipfile;
                            this.olmreader.isFolderSelectionOption = sofList.isFolderSelectionOption;

                            DestinationStoreName = sofList.FileName;

                            FolderList = sofList.FolderList;
                            currentmailbox = sofList.Mailbox;
                            // A new library object per archive binds the uploads to that row's
                            // mailbox. If RefreshToken builds a new service during the run, it
                            // points this instance at that service.
                            o365_Lib = new O365_Lib(exservices, _access_parameters, currentmailbox);

                            // A row without a folder list uploads nothing, yet it is still marked
                            // Completed below, and for it the migration button is never disabled.
                            if (FolderList != null)
                            {
                                if (buttonMigration.InvokeRequired)
                                {
                                    buttonMigration.Invoke(new MethodInvoker(delegate ()
                                    {
                                        buttonMigration.Enabled = false;
                                        sofList.Status = "Running";
                                    }));
                                }
                                else
                                {
                                    buttonMigration.Enabled = false;
                                    sofList.Status = "Running";
                                }


                                try
                                {
                                    if (olmfolderInfo != null)
                                    {
                                        foreach (var folderNode in olmfolderInfo)
                                        {
                                            if (folderNode.TreeNode != null)
                                            {
                                                try
                                                {
                                                    // The temp folder is emptied and recreated before
                                                    // every folder node, checked or not, so files
                                                    // extracted for one folder are gone before the next
                                                    // folder is read.
                                                    EraseDirectory(tempPath, true);
                                                    System.IO.Directory.CreateDirectory(tempPath);
                                                }
                                                catch
                                                {
                                                }

                                                // Only folders whose tree node is checked are
                                                // uploaded, and a cancel stops any further folders
                                                // from starting.
                                                if (this.CheckFolderForSave(folderNode.TreeNode.FullPath) && cancel_process == false)
                                                {
                                                    int counter = 0;
                                                    // The destination path starts from the folder's tree
                                                    // path, with the messages-container prefix removed
                                                    // under either separator and every "(", ")" and "$"
                                                    // deleted. Example: "com.microsoft.__Messages\\Inbox
                                                    // (2)" becomes "Inbox 2".
                                                    string path = folderNode.FolderTreePath;
                                                    path = path.Replace("com.microsoft.__Messages\\", "");
                                                    path = path.Replace("com.microsoft.__Messages/", "");
                                                    path = path.Replace("(", "");
                                                    path = path.Replace(")", "");
                                                    path = path.Replace("$", "");
                                                    // Folders inside the attachments container, and
                                                    // folders whose cleaned path is empty, are skipped.
                                                    if (!folderNode.FolderPath.Contains("com.microsoft.__Attachments") & !string.IsNullOrEmpty(path))
                                                    {
                                                        // The archive's file name becomes the first segment,
                                                        // so "mail.olm" and "Inbox 2" give "mail.olm\\Inbox
                                                        // 2", which getFolderPath rewrites before the folder
                                                        // is resolved.
                                                        string destPath = this.PathCombine(DestinationStoreName, path);

                                                        destPath = destPath.Replace("Top of Personal Folders\\", "");
                                                        destPath = destPath.Replace("Top of Personal Folders\\", "");

                                                        try
                                                        {
                                                            // The reader's currentFolderPath is set to the same
                                                            // folder before any of its files are extracted.
                                                            this.foldername = folderNode.FolderPath;
                                                            this.olmreader.currentFolderPath = foldername;

                                                            // counter is the number of XML item files in this
                                                            // folder. It is also the total shown in every status
                                                            // line for the folder, even when a single file holds
                                                            // a list of contacts or other entries.
                                                            List<clsOLMFiles> arrclsOLMfiles = getOLMCurrentFolderFileList(foldername);
                                                            counter = arrclsOLMfiles.Count;

                                                            if (buttonMigration.InvokeRequired)
                                                            {
                                                                buttonMigration.Invoke(new MethodInvoker(delegate ()
                                                                {
                                                                    // The log row is built and added on the UI thread,
                                                                    // and the worker reads tempLog afterwards. Maximum
                                                                    // is counter plus one so that the last file's index
                                                                    // still lies below it and moves the bar.
                                                                    tempLog = new savingLogProgress();
                                                                    tempLog.mailbox_name = DestinationStoreName;
                                                                    tempLog.folder_path = path;
                                                                    tempLog.loaded_message_count = counter;
                                                                    tempLog.saved_message_count = 0;

                                                                    this.toolStripStatusL1.Text = "Please wait... loading folder";

                                                                    this.progressBar1.Maximum = counter + 1;
                                                                    if (tempLog != null)
                                                                    {
                                                                        fastObjectListView1.AddObject(tempLog);
                                                                        fastObjectListView1.RefreshObject(tempLog);
                                                                        fastObjectListView1.EnsureVisible(fastObjectListView1.GetItemCount() - 1);
                                                                    }
                                                                }));
                                                            }
                                                            else
                                                            {
                                                                tempLog = new savingLogProgress();
                                                                tempLog.mailbox_name = DestinationStoreName;
                                                                tempLog.folder_path = path;
                                                                tempLog.loaded_message_count = counter;
                                                                tempLog.saved_message_count = 0;

                                                                this.toolStripStatusL1.Text = "Please wait... loading folder";

                                                                this.progressBar1.Maximum = counter + 1;
                                                                if (tempLog != null)
                                                                {
                                                                    fastObjectListView1.AddObject(tempLog);
                                                                    fastObjectListView1.RefreshObject(tempLog);
                                                                    fastObjectListView1.EnsureVisible(fastObjectListView1.GetItemCount() - 1);
                                                                }
                                                            }

                                                            // An empty folder gets its log row, but no
                                                            // destination folder is resolved or created for it.
                                                            if (counter > 0)
                                                            {
                                                                // Tries to resolve or create the destination folder
                                                                // up to six times: one attempt plus five retries
                                                                // about 10 s apart, with the service timeout raised
                                                                // to 800000 ms before each retry. Example: if the
                                                                // attempts at retry counts 0 to 4 fail and the
                                                                // attempt at count 5 also fails, the loop ends with
                                                                // EWS_CurrentFolder null, and no email of this
                                                                // folder is uploaded.
                                                                int retry_count_folder_creation = 0;
                                                                while (true)
                                                                {
                                                                    if (exservices != null)
                                                                    {
                                                                        // destPath is reassigned, so each retry passes the
                                                                        // already rewritten path through getFolderPath
                                                                        // again.
                                                                        destPath = this.getFolderPath(destPath);
                                                                        this.o365_Lib.EWS_CurrentFolder = o365_Lib.InitFolderPathID(destPath, "");
                                                                    }
                                                                    if (o365_Lib.EWS_CurrentFolder != null || retry_count_folder_creation >= 5)
                                                                    {
                                                                        break;
                                                                    }
                                                                    else
                                                                    {
                                                                        retry_count_folder_creation = retry_count_folder_creation + 1;
                                                                        exservices.Timeout = 800000;
                                                                        this.ReportingMessage("Please wait - Creating Folders", 0, null);
                                                                        Thread.Sleep(9999);
                                                                    }
                                                                }



                                                                int iCount = 0;
                                                                int iMessage = 0;
                                                                // iMessage is shared with the per-kind loops below,
                                                                // which reset it and advance it. After a contact,
                                                                // appointment, task or note file it holds that
                                                                // file's entry count rather than the number of files
                                                                // seen so far.
                                                                foreach (clsOLMFiles olmFile in arrclsOLMfiles)
                                                                {
                                                                    iCount++;
                                                                    iMessage++;
                                                                    // For the Demo edition the loop over files ends once
                                                                    // iMessage passes 30. The edition check in each
                                                                    // branch below also applies to Demo, because its
                                                                    // lower-case value is not "full".
                                                                    if (SoftwareAs == "Demo")
                                                                    {
                                                                        if (iMessage > 30)
                                                                        {
                                                                            break;
                                                                        }
                                                                    }
                                                                    if (cancel_process == true)
                                                                    {
                                                                        break;
                                                                    }
                                                                    try
                                                                    {
                                                                        // Each XML file yields one parsed item, and its
                                                                        // messagetype chooses the branch. A type matching
                                                                        // none of the five branches uploads nothing and
                                                                        // moves on to the next file.
                                                                        OLMMessageInfo TempMessage = this.olmreader.ExtractOLMMessageNew(olmFile);
                                                                        if (TempMessage.messagetype == "email")
                                                                        {
                                                                            {
                                                                                // Every edition other than full stops at the 30th
                                                                                // email file, so at most 29 emails are uploaded per
                                                                                // folder.
                                                                                if (this.SoftwareAs.ToLower() != "full")
                                                                                {
                                                                                    if (iMessage > 29)
                                                                                    {
                                                                                        break;
                                                                                    }
                                                                                }

                                                                                // The reader turns the parsed item into a MAPI
                                                                                // message for the EWS upload.
                                                                                MapiMessage message = this.olmreader.CreateMapiMessage(TempMessage);
                                                                                string response = "";
                                                                                int loop_counter = 0;
                                                                                // Uploads repeat every 10 s, with no limit, for as
                                                                                // long as the reply contains both "error" and the
                                                                                // busy-server text, ignoring case. Any other reply,
                                                                                // including an empty one, ends the loop. The cancel
                                                                                // flag is not read inside this loop.
                                                                                while (true)
                                                                                {
                                                                                    // With no service or no built message nothing is
                                                                                    // uploaded, so response stays empty and the retry
                                                                                    // loop ends at once.
                                                                                    if (exservices != null && message != null)
                                                                                    {
                                                                                        if (this.o365_Lib.EWS_CurrentFolder != null)
                                                                                        {
                                                                                            response = this.o365_Lib.ImportMailItems(this.o365_Lib.EWS_CurrentFolder.Id, message);
                                                                                        }
                                                                                    }
                                                                                    // The saved count is the email's position in the
                                                                                    // folder. It is set even when the upload failed or
                                                                                    // was skipped.
                                                                                    tempLog.saved_message_count = iMessage;
                                                                                    if (response.ToLower().Contains("error") && response.ToLower().Contains("the server cannot service this request right now"))
                                                                                    {
                                                                                        loop_counter = loop_counter + 1;
                                                                                        // Example: the second busy reply shows "Please wait
                                                                                        // - uploading again - Attept - 2", then the reply
                                                                                        // with each "--" turned into a line break. The index
                                                                                        // moves the bar, but tempLog is not passed, so the
                                                                                        // row is not redrawn.
                                                                                        var ST = "Please wait - uploading again - Attept - " + loop_counter.ToString() + Environment.NewLine;
                                                                                        ST = ST + response.Replace("--", Environment.NewLine);
                                                                                        this.ReportingMessage(ST, iMessage, null);
                                                                                        Thread.Sleep(10000);
                                                                                    }
                                                                                    else
                                                                                        break;
                                                                                }
                                                                                // The status line pairs the reply with the position,
                                                                                // as in "... - Saving Message 3/12: ( subject )".
                                                                                // This call also redraws the folder row with its new
                                                                                // saved count.
                                                                                string newmessage = response + " - Saving Message " + iMessage.ToString() + "/" + counter.ToString() + ": ( " + message.Subject + " )";
                                                                                this.ReportingMessage(newmessage, iMessage, tempLog);
                                                                            }
                                                                        }
                                                                        else if (TempMessage.messagetype == "contact")
                                                                        {
                                                                            // A contact file carries a list of contacts, so the
                                                                            // counts restart for it: iMessage is reset to 0, and
                                                                            // the bar's Maximum and the row's loaded count
                                                                            // switch to the size of the list.
                                                                            iMessage = 0;
                                                                            if (buttonMigration.InvokeRequired)
                                                                            {
                                                                                buttonMigration.Invoke(new MethodInvoker(delegate ()
                                                                                {
                                                                                    this.progressBar1.Maximum = TempMessage.ContactInfo.Count;
                                                                                }));
                                                                            }
                                                                            else
                                                                            {
                                                                                this.progressBar1.Maximum = TempMessage.ContactInfo.Count;
                                                                            }
                                                                            if (TempMessage.ContactInfo != null && TempMessage.ContactInfo != null)
                                                                            {
                                                                                tempLog.loaded_message_count = TempMessage.ContactInfo.Count;

                                                                                foreach (ContactInfoData contactInfo in TempMessage.ContactInfo)
                                                                                {
                                                                                    // For editions other than full, the list stops after
                                                                                    // 30 upload attempts counted from zero.
                                                                                    if (SoftwareAs.ToLower() != "full")
                                                                                    {
                                                                                        if (iMessage > 29)
                                                                                        {
                                                                                            break;
                                                                                        }
                                                                                    }

                                                                                    // Each contact entry becomes its own MAPI contact
                                                                                    // and is uploaded to the library's contacts folder,
                                                                                    // which is separate from the mail folder resolved
                                                                                    // above.
                                                                                    MapiContact mContact = this.olmreader.CreateMapiContact(contactInfo);
                                                                                    string response = "";
                                                                                    int loop_counter = 0;
                                                                                    while (true)
                                                                                    {
                                                                                        if (exservices != null)
                                                                                        {
                                                                                            if (this.o365_Lib.EWS_ContactCurrentFolder != null)
                                                                                            {
                                                                                                response = this.o365_Lib.ImportContactItems(this.o365_Lib.EWS_ContactCurrentFolder.Id, mContact);
                                                                                            }
                                                                                        }
                                                                                        // iMessage is advanced on every pass of the retry
                                                                                        // loop, so each retry adds to both the saved count
                                                                                        // and the edition cap.
                                                                                        iMessage = iMessage + 1;
                                                                                        tempLog.saved_message_count = iMessage;
                                                                                        if (response.ToLower().Contains("error") && response.ToLower().Contains("the server cannot service this request right now"))
                                                                                        {
                                                                                            loop_counter = loop_counter + 1;
                                                                                            var ST = "Please wait - uploading again - Attept - " + loop_counter.ToString() + Environment.NewLine;
                                                                                            ST = ST + response.Replace("--", Environment.NewLine);
                                                                                            this.ReportingMessage(ST, iMessage, null);
                                                                                            Thread.Sleep(10000);
                                                                                        }
                                                                                        else
                                                                                            break;
                                                                                    }
                                                                                    string newmessage = response + " - Saving Message " + iMessage.ToString() + "/" + counter.ToString() + ": ( " + mContact.Subject + " )";
                                                                                    this.ReportingMessage(newmessage, iMessage, tempLog);
                                                                                }
                                                                            }
                                                                        }
                                                                        else if (TempMessage.messagetype == "appointment")
                                                                        {
                                                                            // Appointment files are handled like contact files:
                                                                            // the count restarts, and the bar and row take the
                                                                            // size of the appointment list.
                                                                            iMessage = 0;
                                                                            if (TempMessage.appointmentList != null)
                                                                            {
                                                                                if (buttonMigration.InvokeRequired)
                                                                                {
                                                                                    buttonMigration.Invoke(new MethodInvoker(delegate ()
                                                                                    {
                                                                                        try
                                                                                        {
                                                                                            this.progressBar1.Maximum = TempMessage.appointmentList.Count;
                                                                                        }
                                                                                        catch
                                                                                        {
                                                                                        }
                                                                                    }));
                                                                                }
                                                                                else
                                                                                {
                                                                                    try
                                                                                    {
                                                                                        this.progressBar1.Maximum = TempMessage.appointmentList.Count;
                                                                                    }
                                                                                    catch
                                                                                    {
                                                                                    }
                                                                                }

                                                                                if (TempMessage.appointmentList != null)
                                                                                {
                                                                                    tempLog.loaded_message_count = TempMessage.appointmentList.Count;

                                                                                    foreach (AppointmentInfoData appointmentInfo in TempMessage.appointmentList)
                                                                                    {
                                                                                        if (SoftwareAs.ToLower() != "full")
                                                                                        {
                                                                                            if (iMessage > 29)
                                                                                            {
                                                                                                break;
                                                                                            }
                                                                                        }
                                                                                        // Each appointment becomes a MAPI calendar item,
                                                                                        // uploaded to the library's calendar folder.
                                                                                        MapiCalendar mAppointment = this.olmreader.CreateMapiAppointment(appointmentInfo);
                                                                                        string response = "";
                                                                                        int loop_counter = 0;
                                                                                        while (true)
                                                                                        {
                                                                                            if (exservices != null)
                                                                                            {
                                                                                                if (this.o365_Lib.EWS_CalendarCurrentFolder != null)
                                                                                                {
                                                                                                    response = this.o365_Lib.ImportAppointmentItems(this.o365_Lib.EWS_CalendarCurrentFolder.Id, mAppointment);
                                                                                                }
                                                                                            }
                                                                                            iMessage = iMessage + 1;
                                                                                            tempLog.saved_message_count = iMessage;
                                                                                            if (response.ToLower().Contains("error") && response.ToLower().Contains("the server cannot service this request right now"))
                                                                                            {
                                                                                                loop_counter = loop_counter + 1;
                                                                                                var ST = "Please wait - uploading again - Attept - " + loop_counter.ToString() + Environment.NewLine;
                                                                                                ST = ST + response.Replace("--", Environment.NewLine);
                                                                                                this.ReportingMessage(ST, iMessage, null);
                                                                                                Thread.Sleep(10000);
                                                                                            }
                                                                                            else
                                                                                                break;
                                                                                        }
                                                                                        string newmessage = response + " - Saving Message " + iMessage.ToString() + "/" + counter.ToString() + ": ( " + mAppointment.Subject + " )";
                                                                                        this.ReportingMessage(newmessage, iMessage, tempLog);
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                        else if (TempMessage.messagetype == "task")
                                                                        {
                                                                            // Task and note files restart the count and set the
                                                                            // row's loaded count, but leave the bar's Maximum as
                                                                            // it was set for the folder.
                                                                            iMessage = 0;
                                                                            if (TempMessage.taskList != null)
                                                                            {
                                                                                tempLog.loaded_message_count = TempMessage.taskList.Count;

                                                                                foreach (TaskInfoData taskInfo in TempMessage.taskList)
                                                                                {
                                                                                    if (SoftwareAs.ToLower() != "full")
                                                                                    {
                                                                                        if (iMessage > 29)
                                                                                        {
                                                                                            break;
                                                                                        }
                                                                                    }

                                                                                    MapiTask mTask = this.olmreader.CreateMapiTask(taskInfo);
                                                                                    string response = "";
                                                                                    int loop_counter = 0;
                                                                                    while (true)
                                                                                    {
                                                                                        if (exservices != null)
                                                                                        {
                                                                                            // When the reader returns no task, the upload is
                                                                                            // skipped and the reply stays empty, so the retry
                                                                                            // loop ends after its first pass.
                                                                                            if (mTask != null)
                                                                                            {
                                                                                                if (this.o365_Lib.EWS_TaskCurrentFolder != null)
                                                                                                {
                                                                                                    response = this.o365_Lib.ImportTaskItems(this.o365_Lib.EWS_TaskCurrentFolder.Id, mTask);
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                        iMessage = iMessage + 1;
                                                                                        tempLog.saved_message_count = iMessage;
                                                                                        if (response.ToLower().Contains("error") && response.ToLower().Contains("the server cannot service this request right now"))
                                                                                        {
                                                                                            loop_counter = loop_counter + 1;
                                                                                            var ST = "Please wait - uploading again - Attept - " + loop_counter.ToString() + Environment.NewLine;
                                                                                            ST = ST + response.Replace("--", Environment.NewLine);
                                                                                            this.ReportingMessage(ST, iMessage, null);
                                                                                            Thread.Sleep(10000);
                                                                                        }
                                                                                        else
                                                                                            break;
                                                                                    }
                                                                                    string newmessage = response + " - Saving Message " + iMessage.ToString() + "/" + counter.ToString() + ": ( " + mTask.Subject + " )";
                                                                                    this.ReportingMessage(newmessage, iMessage, tempLog);
                                                                                }
                                                                            }
                                                                        }
                                                                        else if (TempMessage.messagetype == "note")
                                                                        {
                                                                            iMessage = 0;

                                                                            if (TempMessage.noteList != null)
                                                                            {
                                                                                tempLog.loaded_message_count = TempMessage.noteList.Count;

                                                                                foreach (NoteInfoData noteInfo in TempMessage.noteList)
                                                                                {
                                                                                    if (SoftwareAs.ToLower() != "full")
                                                                                    {
                                                                                        if (iMessage > 29)
                                                                                        {
                                                                                            break;
                                                                                        }
                                                                                    }

                                                                                    // Each note becomes a MAPI note, uploaded through
                                                                                    // the sticky-note import to the library's notes
                                                                                    // folder.
                                                                                    MapiNote mNote = this.olmreader.CreateMapiNote(noteInfo);
                                                                                    string response = "";
                                                                                    int loop_counter = 0;
                                                                                    while (true)
                                                                                    {
                                                                                        if (exservices != null)
                                                                                        {
                                                                                            // When the reader returns no note, the upload is
                                                                                            // skipped and the reply stays empty, so the retry
                                                                                            // loop ends after its first pass.
                                                                                            if (mNote != null)
                                                                                            {
                                                                                                if (this.o365_Lib.EWS_NotesCurrentFolder != null)
                                                                                                {
                                                                                                    response = this.o365_Lib.ImportStickyNoteItems(this.o365_Lib.EWS_NotesCurrentFolder.Id, mNote);
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                        iMessage = iMessage + 1;
                                                                                        tempLog.saved_message_count = iMessage;
                                                                                        if (response.ToLower().Contains("error") && response.ToLower().Contains("the server cannot service this request right now"))
                                                                                        {
                                                                                            loop_counter = loop_counter + 1;
                                                                                            var ST = "Please wait - uploading again - Attept - " + loop_counter.ToString() + Environment.NewLine;
                                                                                            ST = ST + response.Replace("--", Environment.NewLine);
                                                                                            this.ReportingMessage(ST, iMessage, null);
                                                                                            Thread.Sleep(10000);
                                                                                        }
                                                                                        else
                                                                                            break;
                                                                                    }
                                                                                    string newmessage = response + " - Saving Message " + iMessage.ToString() + "/" + counter.ToString() + ": ( " + mNote.Subject + " )";
                                                                                    this.ReportingMessage(newmessage, iMessage, tempLog);
                                                                                }
                                                                            }
                                                                        }
                                                                        TempMessage = null;
                                                                    }
                                                                    catch (Exception ex)
                                                                    {
                                                                        // A failure while reading or uploading one file is
                                                                        // reported with its position, and the next file is
                                                                        // tried. The folder loop is not interrupted.
                                                                        this.ReportingMessage("Error -- " + ex.Message + " - Saving Message " + iMessage.ToString() + "/" + counter.ToString(), iMessage, tempLog);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }

                        // The row's Status is written on the UI thread and the row redrawn. Every
                        // row reached after the flag was raised is marked Cancel, including the
                        // one that was cut short.
                        if (buttonMigration.InvokeRequired)
                        {
                            buttonMigration.Invoke(new MethodInvoker(delegate ()
                            {
                                if (cancel_process == true)
                                {
                                    sofList.Status = "Cancel";
                                }
                                else
                                {
                                    sofList.Status = "Completed";
                                }
                                this.objectListView1.RefreshObject(sofList);
                            }));
                        }
                        else
                        {
                            if (cancel_process == true)
                            {
                                sofList.Status = "Cancel";
                            }
                            else
                            {
                                sofList.Status = "Completed";
                            }
                            this.objectListView1.RefreshObject(sofList);
                        }
                    }

                    // After all rows the button is enabled again with the text Completed, so a
                    // later click closes the form instead of starting another run. The status line
                    // reports success even after a cancel.
                    if (buttonMigration.InvokeRequired)
                    {
                        buttonMigration.Invoke(new MethodInvoker(delegate ()
                        {
                            buttonMigration.Enabled = true;
                            this.progressBar1.Value = 0;
                            buttonMigration.Text = "Completed";
                            this.toolStripStatusL1.Text = "Saving process has been completed successfully";
                        }));
                    }
                    else
                    {
                        buttonMigration.Enabled = true;
                        this.progressBar1.Value = 0;
                        buttonMigration.Text = "Completed";
                        this.toolStripStatusL1.Text = "Saving process has been completed successfully";
                    }
                }
                catch
                {
                }
            }
            // Restores the Exit text and re-enables mapping, whether or not there were rows. The
            // early return after a failed sign-in skips this, but by then nothing had been locked.
            if (buttonMigration.InvokeRequired)
            {
                this.buttonMigration.Invoke(new MethodInvoker(delegate ()
                {
                    buttonCancel.Text = "Exit";
                    objectListView1.Enabled = true;
                    button1.Enabled = true;
                }));
            }
            else
            {
                buttonCancel.Text = "Exit";
                objectListView1.Enabled = true;
                button1.Enabled = true;
            }
        }

        /// <summary>
        /// Builds a short random hex label. The GUID's 16 bytes are read as four 32-bit words and
        /// combined with XOR, then written in upper-case hex without leading zeros, so the result
        /// has at most 8 digits and may be shorter.
        /// </summary>
        public string GetFormNumber()
        {
            var buffer = Guid.NewGuid().ToByteArray();
            UInt32 n32Result = BitConverter.ToUInt32(buffer, 0) ^ BitConverter.ToUInt32(buffer, 4) ^ BitConverter.ToUInt32(buffer, 8) ^ BitConverter.ToUInt32(buffer, 12);
            return n32Result.ToString("X");

        }
        /// <summary>
        /// Import Now starts a new BackgroundWorker that runs LoadData and returns at once; any
        /// other button text closes the form. The worker has no completion handler, so LoadData
        /// restores the controls itself, and an exception that escapes LoadData is held by the
        /// worker and never shown.
        /// </summary>
        private void buttonMigration_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.buttonMigration.Text == "Import Now")
                {
                    BackgroundWorker m_oWorker = new BackgroundWorker();
                    m_oWorker.DoWork += new DoWorkEventHandler(LoadData);
                    m_oWorker.RunWorkerAsync();
                }
                else
                {
                    this.Close();
                }
            }
            catch (Exception Ex)
            {

            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The mapping button opens the same dialog as clicking a row in the list.
            ColumnMapping();
        }

        /// <summary>
        /// Opens the help page linked from the import-notes box through the shell's default
        /// handler.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.mailtools.example/setting/disable-ews-throttling-in-exchange-online.html");

        }

        /// <summary>
        /// Adds the pair only when no entry has the same source_folder, compared exactly and with
        /// case. The first pair for a name is kept and later pairs for it are dropped.
        /// </summary>
        private void _addMappingFolder(MappingFolderReplace items)
        {
            if(_mappingFolders == null )
            {
                _mappingFolders = new List<MappingFolderReplace>();
            }
            bool value = false;
            foreach (MappingFolderReplace m in _mappingFolders)
            {
                if(m.source_folder == items.source_folder)
                {
                    value = true;
                }
            }
            if(value == false)
            {
                _mappingFolders.Add(items);
            }
        }

        /// <summary>
        /// Ticking the box collects a pair for every non-empty backslash segment of every folder
        /// path of every row, proposing the segment without "$", "{", "}", "(" and ")" as its
        /// destination; "Inbox (2)" becomes "Inbox 2". The modal FolderMappingReplace dialog then
        /// edits that list and gets the settings path. Unticking does nothing here, but
        /// getFolderPath ignores the list while the box is unticked.
        /// </summary>
        private void checkBoxMappingFolder_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxMappingFolder.Checked)
            {

                if(_mappingFolders == null)
                {
                    _mappingFolders = new List<MappingFolderReplace>();
                }

                // The settings file path is the expanded local application-data folder joined
                // through PathCombine with FolderMapping.ini.
                MappingPath = this.PathCombine(Environment.ExpandEnvironmentVariables("%LOCALAPPDATA%"), "FolderMapping.ini");
                if (_mappingFolders == null)
                {
                    _mappingFolders = new List<MappingFolderReplace>();
                }

                try
                {
                    if (this.sourceFileListData != null)
                    {
                        foreach (sourceFileList sourceFileList in this.sourceFileListData)
                        {
                            if (sourceFileList.FolderList != null)
                            {
                                // A row is used only when its FolderList is set. Its segments are
                                // then taken from olmfolderInfo, skipping folder nodes that have
                                // no tree node or no path.
                                foreach (var folderNode in sourceFileList.olmfolderInfo)
                                {
                                    try
                                    {
                                        if (folderNode.TreeNode != null)
                                        {
                                            if (folderNode.FolderPath != null)
                                            {
                                                string folderpath = folderNode.FolderPath;
                                                if (!string.IsNullOrEmpty(folderpath))
                                                {
                                                    string[] folderList = folderpath.Split('\\');
                                                    foreach (string items in folderList)
                                                    {
                                                        if (!string.IsNullOrEmpty(items))
                                                        {
                                                            string destination = items;
                                                            destination = destination.Replace("$", "");
                                                            destination = destination.Replace("{", "");
                                                            destination = destination.Replace("}", "");
                                                            destination = destination.Replace("(", "");
                                                            destination = destination.Replace(")", "");
                                                            MappingFolderReplace item = new MappingFolderReplace();
                                                            item.source_folder = items;
                                                            item.destination_folder = destination;
                                                            _addMappingFolder(item);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
                FolderMappingReplace folderMappingDialog = new FolderMappingReplace();
                folderMappingDialog._mappingFolders = this._mappingFolders;
                folderMappingDialog.MappingPath = this.MappingPath;
                folderMappingDialog.StartPosition = FormStartPosition.CenterParent;
                folderMappingDialog.FormClosed += (_, arg) =>
                {
                    try
                    {
                        // The dialog's list replaces this one on close, so the edits made in the
                        // dialog are what getFolderPath applies.
                        this._mappingFolders = folderMappingDialog._mappingFolders;
                    }
                    catch
                    {
                    }
                };
                folderMappingDialog.ShowDialog();
            }
        }
    }
}
