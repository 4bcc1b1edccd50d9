// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data, not served here): the
// members DBXConverter uses. Exchange itself is a host that can't be had, so this keeps each
// mailbox as a folder tree on this machine, under the folder that ExchangeService.Url names (a
// file: URI): one sub-folder per EWS folder, its class in a ".FolderClass" file, and one .eml
// per saved message with its extended properties in a ".props" file beside it. Contact,
// Appointment and Task are only used by code that never runs here: they only compile.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum WellKnownFolderName { MsgFolderRoot, Inbox, Contacts, Calendar, Tasks, Notes, Journal }

    public enum MapiPropertyType { Integer, SystemTime, String, Boolean }

    public enum BodyType { HTML, Text }

    public abstract class ExchangeCredentials { }

    public class OAuthCredentials : ExchangeCredentials
    {
        public OAuthCredentials(string token)
        {
            Token = token;
        }

        public string Token { get; private set; }
    }

    public class Mailbox
    {
        public Mailbox(string smtpAddress)
        {
            Address = smtpAddress;
        }

        public string Address { get; private set; }
    }

    public class ExchangeService
    {
        public Uri Url { get; set; }
        public ExchangeCredentials Credentials { get; set; }
        public Dictionary<string, string> HttpHeaders { get; } = new Dictionary<string, string>();
        public int Timeout { get; set; } = 100000;

        public FindFoldersResults FindFolders(WellKnownFolderName parentFolderName, FolderView view)
        {
            return FindFolders(new FolderId(parentFolderName), view);
        }

        public FindFoldersResults FindFolders(FolderId parentFolderId, FolderView view)
        {
            return new FindFoldersResults(Directory.GetDirectories(PathOf(parentFolderId)).OrderBy(dir => dir)
                .Take(view.PageSize).Select(dir => Folder.Load(this, dir)));
        }

        /// <summary>
        /// The folder of an id. A well-known folder lies in the mailbox's folder, which stands
        /// for its message-folder root; without a mailbox the X-AnchorMailbox header's is meant.
        /// </summary>
        internal string PathOf(FolderId id)
        {
            if (id.UniqueId != null)
            {
                return id.UniqueId;
            }
            // Without a mailbox in the id, the X-AnchorMailbox header must have been set, or the
            // dictionary lookup throws KeyNotFoundException; Exchange itself would take the
            // signed-in user's mailbox.
            string mailbox = id.Mailbox != null ? id.Mailbox.Address : HttpHeaders["X-AnchorMailbox"];
            string path = Path.Combine(Url.LocalPath, mailbox.ToLowerInvariant());
            if (id.FolderName != WellKnownFolderName.MsgFolderRoot)
            {
                path = Path.Combine(path, id.FolderName.ToString());
            }
            Directory.CreateDirectory(path);
            return path;
        }
    }

    public class FolderId
    {
        public FolderId(string uniqueId)
        {
            UniqueId = uniqueId;
        }

        public FolderId(WellKnownFolderName folderName)
        {
            FolderName = folderName;
        }

        public FolderId(WellKnownFolderName folderName, Mailbox mailbox)
        {
            FolderName = folderName;
            Mailbox = mailbox;
        }

        public FolderId(WellKnownFolderName folderName, string smtpAddress) : this(folderName, new Mailbox(smtpAddress)) { }

        public string UniqueId { get; private set; }
        public WellKnownFolderName FolderName { get; private set; }
        public Mailbox Mailbox { get; private set; }
    }

    public class FolderView
    {
        public FolderView(int pageSize)
        {
            PageSize = pageSize;
        }

        public int PageSize { get; private set; }
    }

    public class FindFoldersResults : IEnumerable<Folder>
    {
        readonly List<Folder> folders;

        internal FindFoldersResults(IEnumerable<Folder> folders)
        {
            this.folders = folders.ToList();
        }

        public IEnumerator<Folder> GetEnumerator() { return folders.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class Folder
    {
        const string ClassFile = ".FolderClass";
        readonly ExchangeService service;

        public Folder(ExchangeService service)
        {
            this.service = service;
        }

        public FolderId Id { get; private set; }
        public string DisplayName { get; set; }
        public string FolderClass { get; set; }

        public static Folder Bind(ExchangeService service, WellKnownFolderName name)
        {
            return Bind(service, new FolderId(name));
        }

        public static Folder Bind(ExchangeService service, FolderId id)
        {
            return Load(service, service.PathOf(id));
        }

        internal static Folder Load(ExchangeService service, string path)
        {
            string classFile = Path.Combine(path, ClassFile);
            return new Folder(service)
            {
                Id = new FolderId(path),
                DisplayName = Path.GetFileName(path),
                FolderClass = File.Exists(classFile) ? File.ReadAllText(classFile) : null
            };
        }

        /// <summary>Creates the folder inside the parent folder.</summary>
        public void Save(FolderId parentFolderId)
        {
            // A name already taken inside the parent is reused here, with its class file
            // rewritten, whereas Exchange rejects such a save with a folder-exists error.
            string path = Path.Combine(service.PathOf(parentFolderId), DisplayName);
            Directory.CreateDirectory(path);
            File.WriteAllText(Path.Combine(path, ClassFile), FolderClass ?? "");
            Id = new FolderId(path);
        }
    }

    public class MimeContent
    {
        public MimeContent(string characterSet, byte[] content)
        {
            CharacterSet = characterSet;
            Content = content;
        }

        public string CharacterSet { get; private set; }
        public byte[] Content { get; private set; }
    }

    public class MessageBody
    {
        public MessageBody(BodyType bodyType, string text)
        {
            BodyType = bodyType;
            Text = text;
        }

        public BodyType BodyType { get; private set; }
        public string Text { get; private set; }

        public static implicit operator MessageBody(string textBody)
        {
            return new MessageBody(BodyType.HTML, textBody);
        }
    }

    public class ExtendedPropertyDefinition
    {
        public ExtendedPropertyDefinition(int tag, MapiPropertyType mapiType)
        {
            Tag = tag;
            MapiType = mapiType;
        }

        public int Tag { get; private set; }
        public MapiPropertyType MapiType { get; private set; }
    }

    public class AttachmentCollection
    {
        /// <summary>
        /// The body is empty, so attachments are dropped and never stored, unlike EWS, which keeps
        /// them and saves them with the item.
        /// </summary>
        public void AddFileAttachment(string name, byte[] content) { }
    }

    public class Item
    {
        readonly List<string> properties = new List<string>();

        public Item(ExchangeService service) { }

        public MessageBody Body { get; set; }
        public string Subject { get; set; }
        public string ItemClass { get; set; }
        public MimeContent MimeContent { get; set; }
        public AttachmentCollection Attachments { get; } = new AttachmentCollection();

        /// <summary>
        /// Each call appends a line, so setting one property twice keeps both values in the .props
        /// file, whereas EWS replaces the earlier value of the same property.
        /// </summary>
        public void SetExtendedProperty(ExtendedPropertyDefinition definition, object value)
        {
            string text = value is DateTime ? ((DateTime)value).ToString("o") : Convert.ToString(value);
            properties.Add(string.Format("0x{0:X4} {1} {2}", definition.Tag, definition.MapiType, text));
        }

        /// <summary>
        /// Stores the item's MIME content as the folder's next numbered .eml; an item without
        /// MIME content can't be stored here.
        /// </summary>
        public void Save(FolderId parentFolderId)
        {
            if (MimeContent == null)
            {
                throw new NotSupportedException("Only items with MIME content are stored here.");
            }
            // Only an id carrying a UniqueId, as given by Bind, FindFolders or Folder.Save, works
            // here; a well-known id leaves folder null and Path.Combine throws
            // ArgumentNullException, whereas EWS accepts it. Subject, Body, ItemClass and
            // attachments are not stored, only the MIME bytes and the properties.
            string folder = parentFolderId.UniqueId;
            string name = Path.Combine(folder, (Directory.GetFiles(folder, "*.eml").Length + 1).ToString("D8"));
            File.WriteAllBytes(name + ".eml", MimeContent.Content);
            File.WriteAllLines(name + ".props", properties);
        }
    }

    public class EmailMessage : Item
    {
        public EmailMessage(ExchangeService service) : base(service) { }
    }

    public class Appointment : Item
    {
        public Appointment(ExchangeService service) : base(service) { }

        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public string Location { get; set; }
    }

    public class Task : Item
    {
        public Task(ExchangeService service) : base(service) { }

        public DateTime? StartDate { get; set; }
        public DateTime? DueDate { get; set; }
    }

    public enum PhysicalAddressKey { Business, Home, Other }

    public enum EmailAddressKey { EmailAddress1, EmailAddress2, EmailAddress3 }

    public enum PhoneNumberKey
    {
        AssistantPhone, BusinessFax, BusinessPhone, BusinessPhone2, Callback, CarPhone, CompanyMainPhone, HomeFax,
        HomePhone, HomePhone2, Isdn, MobilePhone, OtherFax, OtherTelephone, Pager, PrimaryPhone, RadioPhone, Telex, TtyTddPhone
    }

    public enum FileAsMapping { None, LastCommaFirst }

    public class PhysicalAddressEntry
    {
        public string Street { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string CountryOrRegion { get; set; }
        public string PostalCode { get; set; }
    }

    public class EmailAddress
    {
        public string Name { get; set; }
        public string Address { get; set; }
    }

    public class Contact : Item
    {
        public Contact(ExchangeService service) : base(service) { }

        public string DisplayName { get; set; }
        public string GivenName { get; set; }
        public string MiddleName { get; set; }
        public string Surname { get; set; }
        public string Initials { get; set; }
        public string NickName { get; set; }
        public FileAsMapping FileAsMapping { get; set; }
        public string CompanyName { get; set; }
        public string Department { get; set; }
        public string Manager { get; set; }
        public string OfficeLocation { get; set; }
        public string Profession { get; set; }
        public string JobTitle { get; set; }
        public string AssistantName { get; set; }
        public string BusinessHomePage { get; set; }
        public string SpouseName { get; set; }
        public Dictionary<PhysicalAddressKey, PhysicalAddressEntry> PhysicalAddresses { get; } = new Dictionary<PhysicalAddressKey, PhysicalAddressEntry>();
        public Dictionary<EmailAddressKey, EmailAddress> EmailAddresses { get; } = new Dictionary<EmailAddressKey, EmailAddress>();
        public Dictionary<PhoneNumberKey, string> PhoneNumbers { get; } = new Dictionary<PhoneNumberKey, string>();
    }
}
