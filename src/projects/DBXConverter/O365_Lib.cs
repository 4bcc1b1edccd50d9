using Microsoft.Exchange.WebServices.Data;
using System;
using System.IO;
using vsoftware_comman_api;

namespace DradeZa.projects.DBXConverter
{
    /// <summary>
    /// Uploads into one mailbox through its own ExchangeService: resolves or creates a folder path
    /// and saves messages there as MIME. The import creates one for each source file.
    /// </summary>
    public class O365_Lib
    {
        public ExchangeService exservices { get; set; }
        public Folder EWS_CurrentFolder { get; set; }
        private AccessParameters access_paramiter;
        private string currentmailbox;

        public O365_Lib(ExchangeService exservices, AccessParameters access_paramiter, string mailbox)
        {
            this.exservices = exservices;
            this.access_paramiter = access_paramiter;
            currentmailbox = mailbox;
        }

        /// <summary>
        /// A path naming contacts, calendar or tasks gives that well-known folder. Any other path
        /// is walked from the message-folder root, segment by segment, matching display names
        /// exactly and creating a missing segment with the folder class of the type (or of the
        /// first missing segment's name). Returns null when the root can't be bound.
        /// </summary>
        public Folder InitFolderPathID(string folderPath, string folderType)
        {
            try
            {
                if (folderType == "Appointment" || folderType == "calendar")
                    folderType = "IPF.Appointment";
                else if (folderType == "Activity" || folderType == "journal")
                    folderType = "IPF.Activity";
                else if (folderType == "Task" || folderType == "task")
                    folderType = "IPF.Task";
                else if (folderType == "Notes" || folderType == "note")
                    folderType = "IPF.StickyNote";
                else if (folderType == "Contact" || folderType == "contact")
                    folderType = "IPF.Contact";

                string lowerPath = folderPath.ToLower();
                if (lowerPath.Contains("contact"))
                    return Folder.Bind(exservices, MailboxFolder(WellKnownFolderName.Contacts));
                if (lowerPath.Contains("calendar"))
                    return Folder.Bind(exservices, MailboxFolder(WellKnownFolderName.Calendar));
                if (lowerPath.Contains("task"))
                    return Folder.Bind(exservices, MailboxFolder(WellKnownFolderName.Tasks));

                Folder currentfolder = Folder.Bind(exservices, MailboxFolder(WellKnownFolderName.MsgFolderRoot));
                foreach (string item in folderPath.Split(new[] { "\\", "/" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    Folder found = null;
                    foreach (Folder folder in exservices.FindFolders(currentfolder.Id, new FolderView(int.MaxValue)))
                    {
                        if (folder.DisplayName == item)
                        {
                            found = folder;
                        }
                    }
                    if (found == null)
                    {
                        if (folderType == "")
                        {
                            if (item == "Contacts")
                                folderType = "IPF.Contact";
                            else if (item == "Calendar")
                                folderType = "IPF.Appointment";
                            else if (item == "Journal")
                                folderType = "IPF.Activity";
                            else if (item == "Notes")
                                folderType = "IPF.StickyNote";
                            else if (item == "Tasks")
                                folderType = "IPF.Task";
                            else
                                folderType = "IPF.Note";
                        }
                        found = new Folder(exservices);
                        found.DisplayName = item;
                        found.FolderClass = folderType;
                        found.Save(currentfolder.Id);
                    }
                    currentfolder = found;
                }
                return currentfolder;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// A well-known folder of this mailbox; with no mailbox, of the signed-in account.
        /// </summary>
        private FolderId MailboxFolder(WellKnownFolderName name)
        {
            return String.IsNullOrEmpty(currentmailbox) ? new FolderId(name) : new FolderId(name, currentmailbox);
        }

        /// <summary>
        /// Saves the message as MIME, marked read (0x0E07 = 1) and keeping its delivery time
        /// (0x0E06). Returns what happened; when the save fails, the error's text.
        /// </summary>
        public string ImportMailItems(FolderId folder, Aspose.Email.Mapi.MapiMessage message)
        {
            try
            {
                MemoryStream mime = new MemoryStream();
                message.Save(mime, Aspose.Email.SaveOptions.DefaultEml);
                EmailMessage emailMessage = new EmailMessage(exservices);
                emailMessage.MimeContent = new MimeContent("UTF-8", mime.ToArray());
                emailMessage.SetExtendedProperty(new ExtendedPropertyDefinition(0x0E06, MapiPropertyType.SystemTime), message.DeliveryTime);
                emailMessage.SetExtendedProperty(new ExtendedPropertyDefinition(0x0E07, MapiPropertyType.Integer), 1);
                emailMessage.Save(folder);
                return "Message saved";
            }
            catch (Exception ex)
            {
                return "Error: " + ex.Message;
            }
        }
    }
}
