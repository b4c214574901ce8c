/*
 * Runs MigrateToOffice365 through an MFA sign-in and checks what the import leaves in a
 * file-backed Exchange store. One SignInService object serves MSAL as both the HTTP client factory
 * and the custom web UI. Open makes a fresh temp store with a folder for the signed-in mailbox and
 * points Settings.Default.EwsUrl at it. It then loads one archive through MainForm and gives the
 * form the main form's file list, tree view and temp path. Tests reach the form's private
 * LoadData, RefreshToken, ReportingMessage and ews_refresh through Private, and they poll for
 * background results with Wait.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DallaTor;
using DallaTor.Properties;
using DallaTor.projects.OLMConverter;
using ixrenix_comman_api;
using Microsoft.Identity.Client;
using Microsoft.Identity.Client.Extensibility;
using SignInStandIn;
using Xunit;

namespace OLMConverter.Tests
{
    public class MfaTests
    {
        /// <summary>
        /// The mailbox the store holds; tests expect the MSAL account, the anchor header and the
        /// token label to name it.
        /// </summary>
        private const string User = "user@example.com";

        // An Exchange store holding the signed-in account's mailbox, an MFA sign-in through the
        // stand-in, and the migrate form as the main form opens it with one archive.
        private static (MigrateToOffice365 form, AccessParameters access, string store) Open(TimeSpan tokenLifetime)
        {
            // A GUID-named directory per call keeps one test's imported items out of another's
            // checks.
            string store = Path.Combine(Path.GetTempPath(), "ews-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(store, User));
            // EwsUrl is a process-wide setting, so every Open repoints it; this is one reason the
            // assembly runs its tests one at a time.
            Settings.Default.EwsUrl = new Uri(store).AbsoluteUri;
            MainForm main = new MainForm();
            // One Inbox message with subject Hello; the first test later finds it as the only .eml
            // under box.olm/Inbox.
            main.LoadOlmFile(TestOlm.Build("box.olm", ("Local/com.microsoft.__Messages/Inbox/message_1.xml", TestOlm.Email("Hello"))));
            // The token lifetime is a parameter so the renewal theory can issue tokens that are
            // near to or far from their end.
            SignInService signIn = new SignInService(tokenLifetime);
            // exservices is left unset so the form has to build it after signing in; the cancel
            // test then replaces only CustomWebUi.
            AccessParameters access = new AccessParameters { _login_type = "MFA", currentmailbox = User, HttpClientFactory = signIn, CustomWebUi = signIn };
            // Find with searchAllChildren true reaches the tree view inside nested containers, and
            // [0] throws if no control is named treeView1.
            MigrateToOffice365 form = new MigrateToOffice365 { SoftwareAs = "Demo", pd = new Product(), _access_parameters = access, defaultusername = User, MailBoxList = new List<string> { User }, sourceFileListData = main.sourceFileListData, treeView = (TreeView)main.Controls.Find("treeView1", true)[0], tempPath = main.tempPath };
            return (form, access, store);
        }

        /// <summary>
        /// Searches nested containers; indexing [0] throws IndexOutOfRangeException when no control
        /// has that name.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// With no arguments, and if a private instance field of that name exists, this returns the
        /// field's value. Otherwise it invokes the private instance method of that name. For
        /// example, Private(form, "ews_refresh") reads the flag, and Private(form, "RefreshToken")
        /// calls the method. Only members declared on the runtime type itself are found. An unknown
        /// name makes GetMethod return null, so Invoke throws.
        /// </summary>
        private static object Private(object target, string name, params object[] args)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            return args.Length == 0 && target.GetType().GetField(name, flags) != null
                ? target.GetType().GetField(name, flags).GetValue(target)
                : target.GetType().GetMethod(name, flags).Invoke(target, args);
        }

        /// <summary>
        /// Checks done every 20 ms for up to 30 seconds. Application.DoEvents lets the form's
        /// invoked updates run on this thread meanwhile. The final Assert re-checks done so that a
        /// timeout fails the test.
        /// </summary>
        private static void Wait(Func<bool> done)
        {
            for (DateTime end = DateTime.Now.AddSeconds(30); !done() && DateTime.Now < end; Thread.Sleep(20))
            {
                Application.DoEvents();
            }
            Assert.True(done());
        }

        /// <summary>
        /// The run counts as finished only when Cancel reads Exit and the migration button reads
        /// Completed, both of which the form sets at the end.
        /// </summary>
        [Fact]
        public void ImportNow_SignsInThroughMsal_AndImportsIntoTheSignedInMailbox()
        {
            var (form, access, store) = Open(TimeSpan.FromHours(1));
            using (form)
            {
                form.Show();
                Find<Button>(form, "buttonMigration").PerformClick();
                Wait(() => Find<Button>(form, "buttonCancel").Text == "Exit" && Find<Button>(form, "buttonMigration").Text == "Completed");

                Assert.Equal(User, access.authResult.Account.Username);
                // A one-hour token should put the recorded session end about an hour ahead; the 55
                // to 61 minute window leaves slack on both sides.
                Assert.InRange(access.session_expire_time, DateTimeOffset.Now.AddMinutes(55), DateTimeOffset.Now.AddMinutes(61));
                // The form and the access parameters must hold the same ExchangeService instance,
                // so a later renewal through either is seen by both.
                Assert.Same(access.exservices, form.exservices);
                // The anchor header routes the service's requests to the signed-in mailbox.
                Assert.Equal(User, access.exservices.HttpHeaders["X-AnchorMailbox"]);
                // Single fails unless exactly one .eml landed, so both a missing import and a
                // duplicate one fail here.
                string mail = Directory.GetFiles(Path.Combine(store, User, "box.olm", "Inbox"), "*.eml").Single();
                Assert.Contains("Subject: Hello", File.ReadAllText(mail));
                Assert.StartsWith(User + " Tokan Expire Time", Find<Label>(form, "labelToken").Text);
            }
        }

        // The user closes the sign-in window.
        private class CancelledSignIn : ICustomWebUi
        {
            /// <summary>
            /// Throws MSAL's authentication_canceled client exception instead of returning an
            /// authorization code, so the interactive sign-in ends before any token exists.
            /// </summary>
            public Task<Uri> AcquireAuthorizationCodeAsync(Uri authorizationUri, Uri redirectUri, CancellationToken cancellationToken)
            {
                throw new MsalClientException("authentication_canceled", "User canceled authentication.");
            }
        }

        [Fact]
        public void ImportNow_CancelledSignIn_EndsTheRunAndKeepsImportNow()
        {
            var (form, access, store) = Open(TimeSpan.FromHours(1));
            access.CustomWebUi = new CancelledSignIn();
            using (form)
            {
                form.Show();
                // LoadData runs on a worker thread because the failed sign-in shows a modal box
                // that would otherwise block this thread. The two nulls fill its two parameters.
                Task run = Task.Run(() => Private(form, "LoadData", null, null));
                // Closes the error box the failed sign-in shows.
                Wait(() =>
                {
                    // ToList copies the modal forms before any is closed, because closing one
                    // changes Application.OpenForms. Invoke closes each box on the thread that
                    // owns it.
                    foreach (Form box in Application.OpenForms.OfType<Form>().Where(f => f.Modal).ToList())
                    {
                        box.Invoke((MethodInvoker)box.Close);
                    }
                    // This runs on every poll, so a box that appears late is still closed before
                    // LoadData can return.
                    return run.IsCompleted;
                });

                // After a cancelled sign-in, no service is kept, the button returns to Import Now,
                // the archive stays Pending and the mailbox folder stays empty.
                Assert.Null(form.exservices);
                Assert.Equal("Import Now", Find<Button>(form, "buttonMigration").Text);
                Assert.Equal("Pending", form.sourceFileListData[0].Status);
                Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(store, User)));
            }
        }

        /// <summary>
        /// A 9-minute token counts as near its end and is renewed; a 60-minute one is left alone.
        /// </summary>
        [Theory]
        [InlineData(9, true)]
        [InlineData(60, false)]
        public void StatusReport_RenewsOnlyATokenNearItsEnd(int minutes, bool renewed)
        {
            var (form, access, store) = Open(TimeSpan.FromMinutes(minutes));
            using (form)
            {
                form.Show();
                // RefreshToken is called first so that exservices and authResult exist before
                // their values are captured below.
                Private(form, "RefreshToken");
                // The Credentials reference and the token string are captured so that a renewal
                // shows as a new object and a changed value.
                var credentials = access.exservices.Credentials;
                string token = access.authResult.AccessToken;

                // Reported from a worker thread, as the import does.
                Task report = Task.Run(() => Private(form, "ReportingMessage", "Saving", 0, null));
                // Waits for the report call to return and for ews_refresh to clear, so that any
                // renewal it started has finished before the checks.
                Wait(() => report.IsCompleted && !(bool)Private(form, "ews_refresh"));

                // A renewal replaces both the Credentials object and the access token; without
                // one, both match what was captured.
                Assert.Equal(renewed, !ReferenceEquals(credentials, access.exservices.Credentials));
                Assert.Equal(renewed, token != access.authResult.AccessToken);
                // Even after a renewal, the form and the access parameters still share one service
                // instance.
                Assert.Same(access.exservices, form.exservices);
            }
        }
    }
}
