// Stand-in for Aspose.Email (a paid library, not to be had here): only the members that
// DBXConverter calls, handing the real work on to MimeKit (messages) and MailKit (IMAP).
using MailKit;
using MailKit.Security;
using MimeKit;
using System;
using System.Collections.Generic;
using System.IO;

namespace Aspose.Email
{
    /// <summary>A message read from an .eml file.</summary>
    public class MailMessage
    {
        internal MimeMessage Mime { get; private set; }

        public static MailMessage Load(string path)
        {
            return new MailMessage { Mime = MimeMessage.Load(path) };
        }
    }

    public class SaveOptions
    {
        public static SaveOptions DefaultEml { get; } = new SaveOptions();
    }
}

namespace Aspose.Email.Mapi
{
    public interface IMapiMessageItem { }

    /// <summary>A message in MAPI terms; it keeps the MIME message it came from.</summary>
    public class MapiMessage : IMapiMessageItem
    {
        internal MimeMessage Mime { get; private set; }

        public static MapiMessage FromMailMessage(MailMessage message)
        {
            return new MapiMessage { Mime = message.Mime };
        }

        /// <summary>
        /// Always "IPM.Note" in this stub; Aspose reports the message's own stored class.
        /// </summary>
        public string MessageClass { get { return "IPM.Note"; } }

        public string Subject { get { return Mime.Subject; } }

        public DateTime DeliveryTime { get { return Mime.Date.UtcDateTime; } }

        /// <summary>The item the message holds: here always the mail message itself.</summary>
        public IMapiMessageItem ToMapiMessageItem()
        {
            // Aspose converts by message class into a contact, calendar, task or note item where
            // the class calls for one; this stub never does.
            return this;
        }

        /// <summary>
        /// The options argument is ignored and MIME is always written, whereas Aspose writes the
        /// format the options name.
        /// </summary>
        public void Save(string path, SaveOptions options)
        {
            Mime.WriteTo(path);
        }

        /// <summary>
        /// Here too the options are ignored and the stream always receives MIME.
        /// </summary>
        public void Save(Stream stream, SaveOptions options)
        {
            Mime.WriteTo(stream);
        }
    }

    // The other item kinds: only code that never runs here names them, so they only compile.
    public class MapiAttachment
    {
        public string FileName { get; set; }
        public byte[] BinaryData { get; set; }
    }

    public class MapiItem : IMapiMessageItem
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public List<MapiAttachment> Attachments { get; } = new List<MapiAttachment>();
    }

    public class MapiNote : MapiItem { }

    public class MapiTask : MapiItem
    {
        public DateTime StartDate { get; set; }
        public DateTime DueDate { get; set; }
    }

    public class MapiCalendar : MapiItem
    {
        public string Location { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }

    public class MapiContact : MapiItem
    {
        public ContactNames NameInfo { get; } = new ContactNames();
        public ContactWork ProfessionalInfo { get; } = new ContactWork();
        public ContactPersonal PersonalInfo { get; } = new ContactPersonal();
        public ContactAddresses PhysicalAddresses { get; } = new ContactAddresses();
        public ContactElectronicAddresses ElectronicAddresses { get; } = new ContactElectronicAddresses();
        public ContactTelephones Telephones { get; } = new ContactTelephones();

        public class ContactNames
        {
            public string DisplayName, GivenName, MiddleName, Surname, Initials, Nickname;
        }

        public class ContactWork
        {
            public string CompanyName, DepartmentName, ManagerName, OfficeLocation, Profession, Title, Assistant;
        }

        public class ContactPersonal
        {
            public string PersonalHomePage, BusinessHomePage, SpouseName;
        }

        public class ContactAddress
        {
            public string Address, City, Country, CountryCode, PostalCode, PostOfficeBox, StateOrProvince, Street;
        }

        public class ContactAddresses
        {
            public ContactAddress HomeAddress = new ContactAddress(), WorkAddress = new ContactAddress(), OtherAddress = new ContactAddress();
        }

        public class ContactElectronicAddress
        {
            public string DisplayName, EmailAddress, FaxNumber;
        }

        public class ContactElectronicAddresses
        {
            public ContactElectronicAddress Email1 = new ContactElectronicAddress(), Email2 = new ContactElectronicAddress(),
                Email3 = new ContactElectronicAddress(), HomeFax = new ContactElectronicAddress(), BusinessFax = new ContactElectronicAddress();
        }

        public class ContactTelephones
        {
            public string AssistantTelephoneNumber, Business2TelephoneNumber, BusinessTelephoneNumber, CallbackTelephoneNumber,
                CarTelephoneNumber, CompanyMainTelephoneNumber, Home2TelephoneNumber, HomeTelephoneNumber, IsdnNumber,
                MobileTelephoneNumber, OtherTelephoneNumber, PagerTelephoneNumber, PrimaryTelephoneNumber, RadioTelephoneNumber,
                TelexNumber, TtyTddPhoneNumber;
        }
    }
}

namespace Aspose.Email.Storage.Pst
{
    public class PersonalStorage { }

    public class FolderInfo { }
}

// The Exchange client: only code that never runs here names it, so it only compiles.
namespace Aspose.Email.Clients.Exchange
{
    public enum ExchangeFolderType { Note, Calendar, Contacts, Journal, Tasks }

    public class ExchangeFolderInfo
    {
        public string DisplayName { get; set; }
        public string Uri { get; set; }
    }
}

namespace Aspose.Email.Clients.Exchange.WebService
{
    public enum ItemChoice { SmtpAddress }

    public class ExchangeMailboxInfo
    {
        public string RootUri, CalendarUri, ContactsUri, JournalUri, TasksUri;
    }

    public interface IEWSClient
    {
        ExchangeMailboxInfo MailboxInfo { get; }
        ExchangeMailboxInfo GetMailboxInfo(string mailbox);
        void ImpersonateUser(ItemChoice itemChoice, string itemValue);
        ExchangeFolderInfo GetFolderInfo(string folderUri);
        List<ExchangeFolderInfo> ListSubFolders(ExchangeFolderInfo folder);
        ExchangeFolderInfo CreateFolder(string parentUri, string folderName, ExchangeFolderType folderType);
    }
}

namespace Aspose.Email.Clients.Imap
{
    /// <summary>A folder of the IMAP account; Name is its full path.</summary>
    public class ImapFolderInfo
    {
        internal ImapFolderInfo(IMailFolder folder)
        {
            Name = folder.FullName;
        }

        public string Name { get; private set; }
    }

    public class ImapFolderInfoCollection : List<ImapFolderInfo> { }

    /// <summary>An IMAP connection, opened and signed in on construction.</summary>
    public class ImapClient
    {
        readonly MailKit.Net.Imap.ImapClient client = new MailKit.Net.Imap.ImapClient();

        public ImapClient(string host, int port, string username, string password)
        {
            client.Connect(host, port, SecureSocketOptions.Auto);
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

        /// <summary>Creates the folder inside its parent, which must exist already.</summary>
        public void CreateFolder(string folderName)
        {
            IMailFolder root = client.GetFolder(client.PersonalNamespaces[0]);
            int split = folderName.LastIndexOf(root.DirectorySeparator);
            IMailFolder parent = split < 0 ? root : client.GetFolder(folderName.Substring(0, split));
            parent.Create(folderName.Substring(split + 1), true);
        }

        public ImapFolderInfo GetFolderInfo(string folderName)
        {
            return new ImapFolderInfo(client.GetFolder(folderName));
        }

        public void SelectFolder(string folderName)
        {
            IMailFolder folder = client.GetFolder(folderName);
            folder.Open(FolderAccess.ReadWrite);
            CurrentFolder = new ImapFolderInfo(folder);
        }

        public void SubscribeFolder(string folderName)
        {
            client.GetFolder(folderName).Subscribe();
        }

        public void AppendMessage(string folderName, string emlPath)
        {
            client.GetFolder(folderName).Append(MimeMessage.Load(emlPath));
        }
    }
}
