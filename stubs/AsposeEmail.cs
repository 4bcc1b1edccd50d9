// Stand-in for Aspose.Email (a paid library, not to be had here): only the members that
// DBXConverter calls, handing the real work on to MimeKit (messages) and MailKit (IMAP).
using MailKit;
using MailKit.Security;
using MimeKit;
using System;
using System.Collections.Generic;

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
    /// <summary>A message in MAPI terms; it keeps the MIME message it came from.</summary>
    public class MapiMessage
    {
        internal MimeMessage Mime { get; private set; }

        public static MapiMessage FromMailMessage(MailMessage message)
        {
            return new MapiMessage { Mime = message.Mime };
        }

        public string MessageClass { get { return "IPM.Note"; } }

        public string Subject { get { return Mime.Subject; } }

        public void Save(string path, SaveOptions options)
        {
            Mime.WriteTo(path);
        }
    }
}

namespace Aspose.Email.Storage.Pst
{
    public class PersonalStorage { }

    public class FolderInfo { }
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
    public class ImapClient : IDisposable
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

        public void Dispose()
        {
            client.Dispose();
        }
    }
}
