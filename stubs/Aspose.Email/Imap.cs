// Stand-in for Aspose.Email's IMAP client: hands each call on to MailKit's ImapClient.
using System;
using System.Collections;
using System.Collections.Generic;
using MailKit;
using MailKit.Security;
using MimeKit;

namespace Aspose.Email.Clients
{
    public enum SecurityOptions { None, SSLExplicit, SSLImplicit, Auto }
}

namespace Aspose.Email.Clients.Imap
{
    public class ImapFolderInfo
    {
        internal ImapFolderInfo(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    /// <summary>
    /// No member here ever adds to this list, so every instance enumerates nothing. In
    /// Aspose.Email, ImapClient.ListFolders fills it from the server.
    /// </summary>
    public class ImapFolderInfoCollection : IEnumerable<ImapFolderInfo>
    {
        private readonly List<ImapFolderInfo> folders = new List<ImapFolderInfo>();

        public IEnumerator<ImapFolderInfo> GetEnumerator()
        {
            return folders.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class ImapClient : IDisposable
    {
        private readonly MailKit.Net.Imap.ImapClient client = new MailKit.Net.Imap.ImapClient();

        public ImapClient(string host, int port, string username, string password, SecurityOptions securityOptions)
        {
            var socketOptions = SecureSocketOptions.Auto;
            if (securityOptions == SecurityOptions.None)
            {
                socketOptions = SecureSocketOptions.None;
            }
            else if (securityOptions == SecurityOptions.SSLImplicit)
            {
                socketOptions = SecureSocketOptions.SslOnConnect;
            }
            else if (securityOptions == SecurityOptions.SSLExplicit)
            {
                socketOptions = SecureSocketOptions.StartTls;
            }
            client.Connect(host, port, socketOptions);
            client.Authenticate(username, password);
        }

        public ImapFolderInfo CurrentFolder { get; private set; }

        public bool ExistFolder(string folderName)
        {
            try
            {
                client.GetFolder(folderName);
                return true;
            }
            catch (FolderNotFoundException)
            {
                return false;
            }
        }

        public void CreateFolder(string folderName)
        {
            var root = client.GetFolder(client.PersonalNamespaces[0]);
            int last = folderName.LastIndexOf(root.DirectorySeparator);
            var parent = last < 0 ? root : client.GetFolder(folderName.Substring(0, last));
            parent.Create(folderName.Substring(last + 1), true);
        }

        public ImapFolderInfo GetFolderInfo(string folderName)
        {
            return new ImapFolderInfo(client.GetFolder(folderName).FullName);
        }

        public void SelectFolder(string folderName)
        {
            var folder = client.GetFolder(folderName);
            folder.Open(FolderAccess.ReadWrite);
            CurrentFolder = new ImapFolderInfo(folder.FullName);
        }

        public void SubscribeFolder(string folderName)
        {
            client.GetFolder(folderName).Subscribe();
        }

        public string AppendMessage(string folderName, string emlPath)
        {
            var uid = client.GetFolder(folderName).Append(MimeMessage.Load(emlPath));
            return uid.HasValue ? uid.Value.Id.ToString() : "";
        }

        public void Dispose()
        {
            if (client.IsConnected)
            {
                client.Disconnect(true);
            }
            client.Dispose();
        }
    }
}
