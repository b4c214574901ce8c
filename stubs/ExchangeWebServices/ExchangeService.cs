// Stand-in for the EWS Managed API (ExchangeService, folders) and the Exchange server: the store is the folder named by Url as a file: URI.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum WellKnownFolderName { MsgFolderRoot, Contacts, Calendar, Tasks, Notes }

    public abstract class ExchangeCredentials
    {
    }

    public class WebCredentials : ExchangeCredentials
    {
        internal string User;

        /// <summary>
        /// The password is dropped and only the user name is kept, which Locate may use as the
        /// mailbox. EWS's WebCredentials authenticates with both.
        /// </summary>
        public WebCredentials(string username, string password)
        {
            User = username;
        }
    }

    public class OAuthCredentials : ExchangeCredentials
    {
        /// <summary>
        /// The token is ignored, so any token works. EWS sends it as a bearer token with each
        /// request.
        /// </summary>
        public OAuthCredentials(string token)
        {
        }
    }

    public class ServiceRequestException : Exception
    {
        public ServiceRequestException(string message) : base(message)
        {
        }
    }

    public class ServiceResponseException : Exception
    {
        public ServiceResponseException(string message) : base(message)
        {
        }
    }

    public class Mailbox
    {
        public Mailbox(string smtpAddress)
        {
            Address = smtpAddress;
        }

        public string Address { get; }
    }

    public class FolderId
    {
        internal WellKnownFolderName Name;
        internal Mailbox Mailbox;
        // The folder's directory, for folders found or created; null for a well-known folder.
        internal string Dir;

        public FolderId(WellKnownFolderName folderName, Mailbox mailbox)
        {
            Name = folderName;
            Mailbox = mailbox;
        }

        internal FolderId(string path)
        {
            Dir = path;
        }
    }

    public class FolderView
    {
        public FolderView(int pageSize)
        {
            PageSize = pageSize;
        }

        public int PageSize { get; set; }
    }

    public class FindFoldersResults : List<Folder>
    {
    }

    public class NameResolution
    {
        public Mailbox Mailbox { get; internal set; }
    }

    public class NameResolutionCollection : List<NameResolution>
    {
    }

    public class Folder
    {
        readonly ExchangeService service;

        public Folder(ExchangeService service)
        {
            this.service = service;
        }

        public FolderId Id { get; private set; }
        public string DisplayName { get; set; }

        public void Save(FolderId parentFolderId)
        {
            string dir = Path.Combine(service.Locate(parentFolderId), DisplayName);
            if (Directory.Exists(dir))
            {
                throw new ServiceResponseException("A folder with the specified name already exists.");
            }
            Directory.CreateDirectory(dir);
            Id = new FolderId(dir);
        }

        public static Folder Bind(ExchangeService service, FolderId id)
        {
            string dir = service.Locate(id);
            return new Folder(service) { Id = new FolderId(dir), DisplayName = Path.GetFileName(dir) };
        }
    }

    /// <summary>
    /// A mailbox is the store's subfolder named by its SMTP address, its folders are directories
    /// beneath (MsgFolderRoot is the mailbox's folder) and its items files. Contacts, Calendar,
    /// Tasks and Notes are created whenever the mailbox is reached.
    /// </summary>
    public class ExchangeService
    {
        public Uri Url { get; set; }
        public ExchangeCredentials Credentials { get; set; }
        public IDictionary<string, string> HttpHeaders { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Stored but never read by this stub. In EWS it limits, in milliseconds, how long each
        /// request may take.
        /// </summary>
        public int Timeout { get; set; } = 100000;

        public FindFoldersResults FindFolders(WellKnownFolderName parentFolderName, FolderView view)
        {
            return FindFolders(new FolderId(parentFolderName, null), view);
        }

        public FindFoldersResults FindFolders(FolderId parentFolderId, FolderView view)
        {
            FindFoldersResults results = new FindFoldersResults();
            foreach (string dir in Directory.GetDirectories(Locate(parentFolderId)).OrderBy(d => d).Take(view.PageSize))
            {
                results.Add(Folder.Bind(this, new FolderId(dir)));
            }
            return results;
        }

        /// <summary>
        /// "SMTP:" followed by text lists the mailboxes whose address contains that text.
        /// </summary>
        public NameResolutionCollection ResolveName(string nameToResolve)
        {
            // Matches only against mailbox folder names in the store. EWS resolves names against
            // the server's directory and contacts.
            string text = nameToResolve.StartsWith("SMTP:", StringComparison.OrdinalIgnoreCase) ? nameToResolve.Substring(5) : nameToResolve;
            NameResolutionCollection results = new NameResolutionCollection();
            foreach (string dir in Directory.GetDirectories(Store()).OrderBy(d => d))
            {
                string address = Path.GetFileName(dir);
                if (address.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    results.Add(new NameResolution { Mailbox = new Mailbox(address) });
                }
            }
            return results;
        }

        string Store()
        {
            if (Url == null || !Url.IsFile || !Directory.Exists(Url.LocalPath))
            {
                throw new ServiceRequestException("The request failed. Unable to connect to the remote server");
            }
            return Url.LocalPath;
        }

        internal string Locate(FolderId id)
        {
            if (id.Dir != null)
            {
                if (!Directory.Exists(id.Dir))
                {
                    throw new ServiceResponseException("The specified folder could not be found in the store.");
                }
                return id.Dir;
            }
            string address = id.Mailbox?.Address;
            if (string.IsNullOrEmpty(address) && !HttpHeaders.TryGetValue("X-AnchorMailbox", out address))
            {
                address = (Credentials as WebCredentials)?.User;
            }
            string root = Path.Combine(Store(), address ?? "");
            if (string.IsNullOrEmpty(address) || !Directory.Exists(root))
            {
                throw new ServiceResponseException("The SMTP address has no mailbox associated with it.");
            }
            foreach (string name in new[] { "Contacts", "Calendar", "Tasks", "Notes" })
            {
                Directory.CreateDirectory(Path.Combine(root, name));
            }
            return id.Name == WellKnownFolderName.MsgFolderRoot ? root : Path.Combine(root, id.Name.ToString());
        }
    }
}
