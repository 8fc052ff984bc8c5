// Stand-in for Microsoft.Exchange.WebServices that keeps mailboxes in a folder of this machine.
// No server is ever called: the store is <root>/<mailbox address>/<folder>/<item id>.xml, where
// <root> is the environment variable EWS_STORE, else the appSettings key "EwsStore", else
// <temp>/ews-store. Only the members that Garrevan.PO.Infra calls are provided.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum ExchangeVersion { Exchange2010_SP1 }
    public enum WellKnownFolderName { Inbox, SentItems, Calendar }
    public enum BodyType { HTML, Text }
    public enum Importance { Low, Normal, High }
    public enum Sensitivity { Normal, Confidential }
    public enum SendInvitationsMode { SendToAllAndSaveCopy }

    /// <summary>Raised when the store cannot be read or written (the callers retry on it).</summary>
    public class ServiceRequestException : Exception
    {
        public ServiceRequestException(string message) : base(message) { }
        public ServiceRequestException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class ExchangeService
    {
        /// <summary>
        /// The requested version is ignored here, whereas the real class sends it to the server
        /// with every request. Only the time zone is kept, and a null zone falls back to the
        /// machine's local zone.
        /// </summary>
        public ExchangeService(ExchangeVersion requestedServerVersion, TimeZoneInfo timeZone)
        {
            TimeZone = timeZone ?? TimeZoneInfo.Local;
        }

        /// <summary>Kept, never called.</summary>
        public Uri Url { get; set; }

        /// <summary>Its user name is the mailbox this service acts as (the process user when unset).</summary>
        public NetworkCredential Credentials { get; set; }

        internal TimeZoneInfo TimeZone { get; private set; }

        internal string DefaultMailbox
        {
            get
            {
                string user = Credentials != null ? Credentials.UserName : null;
                if (String.IsNullOrEmpty(user)) user = Environment.UserName;
                int slash = user.LastIndexOf('\\');
                return slash >= 0 ? user.Substring(slash + 1) : user;
            }
        }

        /// <summary>
        /// The real FolderView can page through results with an offset, but this one cannot. Only
        /// the first PageSize subfolders, in ordinal name order, are ever returned.
        /// </summary>
        public FindFoldersResults FindFolders(FolderId parentFolderId, FolderView view)
        {
            return new FindFoldersResults(Store.SubFolders(this, parentFolderId.Resolve(this), view.PageSize));
        }

        public FindItemsResults<Item> FindItems(WellKnownFolderName parentFolderName, ItemView view)
        {
            return FindItems(new FolderId(parentFolderName), view);
        }

        public FindItemsResults<Item> FindItems(FolderId parentFolderId, ItemView view)
        {
            return new FindItemsResults<Item>(Store.Items(this, parentFolderId.Resolve(this), view.PageSize));
        }
    }

    public class Mailbox
    {
        public Mailbox(string smtpAddress) { Address = smtpAddress; }
        public string Address { get; private set; }
    }

    public class ItemId
    {
        public ItemId(string uniqueId) { UniqueId = uniqueId; }
        public string UniqueId { get; private set; }
    }

    /// <summary>A stored folder: its UniqueId is its path under the store, "mailbox/Inbox/Sub".</summary>
    public class FolderId
    {
        private readonly WellKnownFolderName wellKnown;
        private readonly Mailbox mailbox;

        public FolderId(WellKnownFolderName folderName) { wellKnown = folderName; }
        public FolderId(WellKnownFolderName folderName, Mailbox mailbox) { wellKnown = folderName; this.mailbox = mailbox; }
        public FolderId(string uniqueId) { UniqueId = uniqueId; }

        public string UniqueId { get; private set; }

        /// <summary>The folder's path under the store; without a mailbox, the service's own mailbox.</summary>
        internal string Resolve(ExchangeService service)
        {
            if (UniqueId != null) return Store.CheckPath(UniqueId);
            string owner = mailbox != null && !String.IsNullOrEmpty(mailbox.Address) ? mailbox.Address : service.DefaultMailbox;
            return Store.MailboxDir(owner) + "/" + Store.FolderName(wellKnown);
        }
    }

    public class FolderView
    {
        public FolderView(int pageSize)
        {
            if (pageSize <= 0) throw new ArgumentException("The page size must be positive.", "pageSize");
            PageSize = pageSize;
        }
        internal int PageSize { get; private set; }
    }

    public class ItemView
    {
        public ItemView(int pageSize)
        {
            if (pageSize <= 0) throw new ArgumentException("The page size must be positive.", "pageSize");
            PageSize = pageSize;
        }
        internal int PageSize { get; private set; }
    }

    public class PropertyDefinitionBase
    {
        internal PropertyDefinitionBase(string name) { Name = name; }
        internal string Name { get; private set; }
    }

    public static class ItemSchema
    {
        public static readonly PropertyDefinitionBase MimeContent = new PropertyDefinitionBase("MimeContent");
    }

    /// <summary>Every stored property is always loaded, so the set only documents what the caller wants.</summary>
    public class PropertySet
    {
        public PropertySet(params PropertyDefinitionBase[] additionalProperties) { }
    }

    public class Folder
    {
        private readonly ExchangeService service;

        internal Folder(ExchangeService service, string path)
        {
            this.service = service;
            Id = new FolderId(path);
            // DisplayName comes from the last segment of the stored path rather than from a server
            // property, so renaming the directory renames the folder.
            DisplayName = path.Substring(path.LastIndexOf('/') + 1);
        }

        public FolderId Id { get; private set; }
        public string DisplayName { get; private set; }

        public FindFoldersResults FindFolders(FolderView view)
        {
            return new FindFoldersResults(Store.SubFolders(service, Id.UniqueId, view.PageSize));
        }

        public FindItemsResults<Item> FindItems(ItemView view)
        {
            return new FindItemsResults<Item>(Store.Items(service, Id.UniqueId, view.PageSize));
        }
    }

    public sealed class FindFoldersResults : IEnumerable<Folder>
    {
        private readonly List<Folder> folders;
        internal FindFoldersResults(List<Folder> folders) { this.folders = folders; }
        public IEnumerator<Folder> GetEnumerator() { return folders.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public sealed class FindItemsResults<TItem> : IEnumerable<TItem> where TItem : Item
    {
        private readonly List<TItem> items;
        internal FindItemsResults(List<TItem> items) { this.items = items; }
        public IEnumerator<TItem> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The folder that stands in for the Exchange server.</summary>
    internal static class Store
    {
        internal static string Root
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("EWS_STORE");
                if (String.IsNullOrEmpty(root)) root = ConfigurationManager.AppSettings["EwsStore"];
                if (String.IsNullOrEmpty(root)) return Path.Combine(Path.GetTempPath(), "ews-store");
                return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, root));
            }
        }

        internal static string FolderName(WellKnownFolderName name)
        {
            switch (name)
            {
                case WellKnownFolderName.SentItems: return "Sent Items";
                case WellKnownFolderName.Calendar: return "Calendar";
                default: return "Inbox";
            }
        }

        /// <summary>A mailbox's folder name: its address, trimmed, lower case, file-name safe.</summary>
        internal static string MailboxDir(string address)
        {
            string name = (address ?? "").Trim().ToLowerInvariant();
            if (name.Length == 0) throw new ArgumentException("A mailbox address is required.");
            foreach (char c in Path.GetInvalidFileNameChars().Concat(new[] { '\\', '/', ':' })) name = name.Replace(c, '_');
            return name == "." || name == ".." ? "_" : name;
        }

        internal static string CheckPath(string path)
        {
            path = path.Replace('\\', '/').Trim('/');
            if (path.Length == 0 || path.Split('/').Any(p => p.Length == 0 || p == "." || p == ".."))
                throw new ArgumentException("Not a stored folder id: " + path);
            return path;
        }

        internal static string Dir(string folderPath)
        {
            return Path.Combine(Root, folderPath.Replace('/', Path.DirectorySeparatorChar));
        }

        internal static List<Folder> SubFolders(ExchangeService service, string folderPath, int pageSize)
        {
            string dir = Dir(folderPath);
            if (!Directory.Exists(dir)) return new List<Folder>();
            return Directory.GetDirectories(dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal)
                .Take(pageSize).Select(n => new Folder(service, folderPath + "/" + n)).ToList();
        }

        internal static List<Item> Items(ExchangeService service, string folderPath, int pageSize)
        {
            string dir = Dir(folderPath);
            if (!Directory.Exists(dir)) return new List<Item>();
            return Guard(() => Directory.GetFiles(dir, "*.xml").Select(f => Item.Read(service, f))
                .OrderByDescending(i => i.ReceivedUtc).Take(pageSize).ToList());
        }

        /// <summary>Writes a copy of the item under a new id into a mailbox's folder; returns its file.</summary>
        internal static string Deliver(XElement item, string mailbox, string folderName)
        {
            var copy = new XElement(item);
            // Ids here are 32 hex digits taken from a new Guid, unlike the long base64 ids
            // Exchange issues. Find accepts only hex digits, so an id copied from a real server
            // finds nothing here.
            string id = Guid.NewGuid().ToString("N");
            copy.SetAttributeValue("Id", id);
            string file = Path.Combine(Dir(MailboxDir(mailbox) + "/" + folderName), id + ".xml");
            Write(copy, file);
            return file;
        }

        internal static void Write(XElement item, string file)
        {
            Guard(() =>
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                string tmp = file + ".tmp";
                item.Save(tmp);
                if (File.Exists(file)) File.Delete(file);
                File.Move(tmp, file);
                return 0;
            });
        }

        /// <summary>The file of a stored item, wherever it now is; null when there is none.</summary>
        internal static string Find(string id)
        {
            if (String.IsNullOrEmpty(id) || !id.All(Uri.IsHexDigit) || !Directory.Exists(Root)) return null;
            return Directory.GetFiles(Root, id + ".xml", SearchOption.AllDirectories).FirstOrDefault();
        }

        /// <summary>The folder path (under the store) of a stored item's file.</summary>
        internal static string FolderOf(string file)
        {
            string root = Path.GetFullPath(Root).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetDirectoryName(Path.GetFullPath(file)).Substring(root.Length).Replace(Path.DirectorySeparatorChar, '/');
        }

        internal static T Guard<T>(Func<T> action)
        {
            try { return action(); }
            catch (IOException e) { throw new ServiceRequestException("The request failed. " + e.Message, e); }
            catch (UnauthorizedAccessException e) { throw new ServiceRequestException("The request failed. " + e.Message, e); }
        }
    }
}
