using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Aspose.Email.Mapi;
using DallaTor;
using DallaTor.projects.OLMConverter;
using ixrenix_comman_api;
using Microsoft.Exchange.WebServices.Data;
using MimeKit;
using Xunit;

namespace OLMConverter.Tests
{
    public class Office365Tests
    {
        /// <summary>
        /// Archive prefix under which message folders sit.
        /// </summary>
        private const string Messages = "Local/com.microsoft.__Messages/";

        // An Exchange stand-in store with two mailboxes, signed in (Basic) as user@example.com.
        private static ExchangeService Service(out string store)
        {
            store = Path.Combine(Path.GetTempPath(), "ews-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(store, "user@example.com"));
            Directory.CreateDirectory(Path.Combine(store, "boss@example.com"));
            return new ExchangeService { Url = new Uri("file://" + store), Credentials = new WebCredentials("user@example.com", "x") };
        }

        // Loads the archives through the main form, hands them to the Office 365 form as the main
        // form does, lets `before` act on the shown form, then runs Import Now.
        private static string Run(Action<MigrateToOffice365> before, params string[] archives)
        {
            ExchangeService service = Service(out string store);
            using (var main = new MainForm())
            {
                foreach (string archive in archives)
                {
                    main.LoadOlmFile(archive);
                }
                var access = new AccessParameters { _login_type = "Basic", exservices = service, currentmailbox = "user@example.com" };
                // MailBoxList holds the addresses that ResolveName returns from the store, and the
                // form offers these as import destinations.
                using (var form = new MigrateToOffice365 { SoftwareAs = main.SoftwareAs, pd = new Product(), exservices = service, _access_parameters = access, defaultusername = "user@example.com", MailBoxList = service.ResolveName("SMTP:").Select(r => r.Mailbox.Address).ToList(), sourceFileListData = main.sourceFileListData, treeView = main.Controls.OfType<TreeView>().Single(), tempPath = main.tempPath })
                {
                    form.Show();
                    // The hook runs after Show so that controls exist and any dialog it opens has
                    // an owner.
                    before(form);
                    // LoadData runs on this thread and returns only when the import is done, so
                    // the Completed check below sees final statuses.
                    typeof(MigrateToOffice365).GetMethod("LoadData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null });
                    Assert.All(form.sourceFileListData, s => Assert.Equal("Completed", s.Status));
                    form.Close();
                }
            }
            return store;
        }

        // Acts on the next dialog of type T once its modal loop idles.
        private static void WhenShown<T>(Action<T> act) where T : Form
        {
            // idle is declared before it is assigned so the lambda can unsubscribe itself. It
            // detaches before calling act, so act runs once even if closing the dialog raises more
            // Idle events.
            EventHandler idle = null;
            idle = (s, e) =>
            {
                // A modal dialog's own message loop raises Application.Idle, so this handler sees
                // the dialog once it is visible.
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog != null)
                {
                    Application.Idle -= idle;
                    act(dialog);
                }
            };
            Application.Idle += idle;
        }

        private static T Control<T>(Form form, string name) where T : Control
        {
            // Single fails if the name matches no control or more than one.
            return (T)form.Controls.Find(name, true).Single();
        }

        private static string[] Mails(string folder)
        {
            // Subjects are sorted so the checks do not depend on import order.
            return Directory.GetFiles(folder, "*.eml").Select(f => MimeMessage.Load(f).Subject).OrderBy(s => s).ToArray();
        }

        private static string Items(string folder)
        {
            // All .txt dumps in the folder are joined, so Contains checks can match any item's
            // lines.
            return string.Concat(Directory.GetFiles(folder, "*.txt").Select(File.ReadAllText));
        }

        [Fact]
        public void ImportNow_PutsEveryItemTypeOfCheckedFoldersIntoTheMailbox()
        {
            // Projects (2) checks folder-name cleanup, and Junk is unchecked before the run.
            string archive = TestOlm.Build("box.olm",
                (Messages + "Inbox/message_1.xml", TestOlm.Email("Hello")),
                (Messages + "Inbox/message_2.xml", TestOlm.Email("World")),
                (Messages + "Inbox/Projects (2)/message_1.xml", TestOlm.Email("Plan")),
                (Messages + "Junk/message_1.xml", TestOlm.Email("Spam")),
                ("Local/Address Book/contacts.xml", "<contacts><contact><OPFContactCopyDisplayName>Ann Smith</OPFContactCopyDisplayName><OPFContactCopyFirstName>Ann</OPFContactCopyFirstName><OPFContactCopyLastName>Smith</OPFContactCopyLastName>"
                    + "<OPFContactCopyHomeStreetAddress>1 Main St</OPFContactCopyHomeStreetAddress><OPFContactCopyHomeCity>Springfield</OPFContactCopyHomeCity><OPFContactCopyCellPhone>555-0101</OPFContactCopyCellPhone>"
                    + "<OPFContactCopyEmailAddressList><address OPFContactEmailAddressAddress=\"ann@example.com\" OPFContactEmailAddressName=\"Ann\"/></OPFContactCopyEmailAddressList></contact>"
                    + "<contact><OPFContactCopyDisplayName>Bob</OPFContactCopyDisplayName></contact></contacts>"),
                ("Local/Calendar/calendar.xml", "<appointments><appointment><OPFCalendarEventCopySummary>Review</OPFCalendarEventCopySummary><OPFCalendarEventCopyStartTime>2024-03-05T09:00:00</OPFCalendarEventCopyStartTime></appointment></appointments>"),
                ("Local/Tasks/tasks.xml", "<tasks><task><OPFTaskCopyName>File taxes</OPFTaskCopyName><OPFTaskGetPriority>1</OPFTaskGetPriority></task></tasks>"),
                ("Local/Notes/notes.xml", "<notes><note><OPFNoteCopyTitle>Idea</OPFNoteCopyTitle><OPFNoteCopyText>Buy milk</OPFNoteCopyText></note></notes>"));

            // Unchecking the Junk tree node keeps that folder out of the import.
            string store = Run(form => form.sourceFileListData[0].olmfolderInfo.Single(f => f.FolderTreePath.EndsWith("Junk")).TreeNode.Checked = false, archive);

            string user = Path.Combine(store, "user@example.com");
            Assert.Equal(new[] { "Hello", "World" }, Mails(Path.Combine(user, "box.olm", "Inbox")));
            // The archive folder Projects (2) becomes Projects 2 on the server.
            Assert.Equal(new[] { "Plan" }, Mails(Path.Combine(user, "box.olm", "Inbox", "Projects 2")));
            // An unchecked folder is not even created.
            Assert.False(Directory.Exists(Path.Combine(user, "box.olm", "Junk")));
            // Both contacts are saved, including Bob, who has only a display name.
            Assert.Equal(2, Directory.GetFiles(Path.Combine(user, "Contacts")).Length);
            string contacts = Items(Path.Combine(user, "Contacts"));
            Assert.Contains("DisplayName: Ann Smith", contacts);
            Assert.Contains("Surname: Smith", contacts);
            // Street and city are joined into one home address.
            Assert.Contains("PhysicalAddresses[Home]: 1 Main St, Springfield", contacts);
            Assert.Contains("EmailAddresses[EmailAddress1]: Ann <ann@example.com>", contacts);
            Assert.Contains("PhoneNumbers[MobilePhone]: 555-0101", contacts);
            string calendar = Items(Path.Combine(user, "Calendar"));
            Assert.Contains("Subject: Review", calendar);
            Assert.Contains("Start: 2024-03-05T09:00:00", calendar);
            // With no end time in the XML, no End property is written.
            Assert.DoesNotContain("End:", calendar);
            string tasks = Items(Path.Combine(user, "Tasks"));
            Assert.Contains("Subject: File taxes", tasks);
            // Priority 1 becomes High importance.
            Assert.Contains("Importance: High", tasks);
            // Notes are saved with the IPM.StickyNote item class.
            Assert.Contains("ItemClass: IPM.StickyNote", Items(Path.Combine(user, "Notes")));
            Assert.Contains("Body: Buy milk", Items(Path.Combine(user, "Notes")));
            // Nothing is written into a mailbox that no archive was assigned to.
            Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(store, "boss@example.com")));
        }

        [Fact]
        public void Mapping_ArchiveNamedByUserGoesToThatMailboxAndDialogChangesTheDestination()
        {
            string plain = TestOlm.Build("box.olm", (Messages + "Inbox/message_1.xml", TestOlm.Email("Mine")));
            string named = TestOlm.Build("boss@old.olm", (Messages + "Inbox/message_1.xml", TestOlm.Email("Boss")));

            string store = Run(form =>
            {
                Assert.Equal(new[] { "user@example.com", "boss@example.com" }, form.sourceFileListData.Select(s => s.Mailbox));
                // The handler is registered before ColumnMapping, because ColumnMapping shows the
                // dialog modally and only returns once the dialog has closed.
                WhenShown<EWS_Mapping>(dialog =>
                {
                    Control<ComboBox>(dialog, "comboBoxMailbox").SelectedItem = "boss@example.com";
                    Control<Button>(dialog, "buttonOK").PerformClick();
                });
                form.ColumnMapping();
            }, plain, named);

            string boss = Path.Combine(store, "boss@example.com");
            // After the dialog both archives import into boss's mailbox, each under a folder named
            // after its archive.
            Assert.Equal(new[] { "Mine" }, Mails(Path.Combine(boss, "box.olm", "Inbox")));
            Assert.Equal(new[] { "Boss" }, Mails(Path.Combine(boss, "boss@old.olm", "Inbox")));
            Assert.False(Directory.Exists(Path.Combine(store, "user@example.com", "box.olm")));
        }

        [Fact]
        public void FolderRules_RenameServerFoldersAndAreKeptInTheIni()
        {
            // LOCALAPPDATA is pointed at a fresh folder so FolderMapping.ini is read and written
            // there; this changes the whole process.
            string appData = Path.Combine(Path.GetTempPath(), "appdata-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(appData);
            Environment.SetEnvironmentVariable("LOCALAPPDATA", appData);
            string ini = Path.Combine(appData, "FolderMapping.ini");
            // Gone has no matching folder in the archive, but its rule must survive when the file
            // is rewritten.
            File.WriteAllLines(ini, new[] { "Inbox=Received", "Gone=Elsewhere" });
            string archive = TestOlm.Build("box.olm", (Messages + "Inbox/message_1.xml", TestOlm.Email("In")), (Messages + "Sent/message_1.xml", TestOlm.Email("Out")));

            string store = Run(form =>
            {
                WhenShown<FolderMappingReplace>(dialog =>
                {
                    // The grid lists folder names in column 0 and their server names in column 1;
                    // only Sent's target is set here, and Inbox keeps its rule from the file.
                    Control<DataGridView>(dialog, "dataGridView1").Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "Sent").Cells[1].Value = "Outgoing";
                    Control<Button>(dialog, "buttonOK").PerformClick();
                });
                // Checking this box opens FolderMappingReplace, which WhenShown then fills in and
                // confirms.
                Control<CheckBox>(form, "checkBoxMappingFolder").Checked = true;
            }, archive);

            string box = Path.Combine(store, "user@example.com", "box.olm");
            // Only the renamed folders exist on the server, with no copy left under the old names.
            Assert.Equal(new[] { "Outgoing", "Received" }, Directory.GetDirectories(box).Select(Path.GetFileName).OrderBy(d => d));
            Assert.Equal(new[] { "In" }, Mails(Path.Combine(box, "Received")));
            Assert.Equal(new[] { "Out" }, Mails(Path.Combine(box, "Outgoing")));
            // The rules file keeps the existing rules and adds the one entered in the dialog.
            string[] rules = File.ReadAllLines(ini);
            Assert.Contains("Inbox=Received", rules);
            Assert.Contains("Sent=Outgoing", rules);
            Assert.Contains("Gone=Elsewhere", rules);
        }

        [Fact]
        public void UnknownMailbox_GivesNoFoldersAndTheErrorText()
        {
            ExchangeService service = Service(out string store);
            var lib = new O365_Lib(service, null, "nobody@example.com");

            // A mailbox with no store folder gives no folder id and no contact folder.
            Assert.Null(lib.InitFolderPathID("box.olm\\Inbox", ""));
            Assert.Null(lib.EWS_ContactCurrentFolder);
            // ImportTaskItems returns the failure as text with an Error prefix instead of
            // throwing.
            Assert.Equal("Error -- The SMTP address has no mailbox associated with it.", lib.ImportTaskItems(new FolderId(WellKnownFolderName.Tasks, new Mailbox("nobody@example.com")), new MapiTask()));
            Assert.False(Directory.Exists(Path.Combine(store, "nobody@example.com")));
        }
    }
}
