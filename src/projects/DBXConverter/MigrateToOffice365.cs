/*
 * Uploads the messages of DBX mail files into Office 365 or Exchange Online mailboxes over
 * Exchange Web Services, from a Windows Forms dialog. On load it pairs each source file with a
 * mailbox by comparing the part of the file name before '@' with the part of each address before
 * '@'. It also flattens the caller's folder tree so that checked roots can be looked up by path.
 * Import Now runs LoadData on a BackgroundWorker, which reads or recovers each file's messages
 * into EML files, resolves a destination folder through O365_Lib with retries, uploads each
 * message and sets the row's Status. Flags shared between the UI thread and the worker carry the
 * run's state: cancel_process from the Cancel button, upload_failed per file, and ews_refresh
 * while RefreshTokan renews the OAuth token, which every ReportingMessage call triggers. The
 * remaining import helpers build EWS contacts, appointments, notes and tasks from Aspose MAPI
 * objects through the form's own exservices.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System;
using System.IO;
using Microsoft.Exchange.WebServices.Data;
using vsoftware_comman_api;
using Aspose.Email.Storage.Pst;
using Aspose.Email.Mapi;
using Aspose.Email;
using Microsoft.Identity.Client;
using System.Security.AccessControl;
using System.Windows.Forms;
using System.Threading.Tasks;
using Aspose.Email.Clients.Exchange.WebService;
using FolderInfo = Aspose.Email.Storage.Pst.FolderInfo;
using ExchangeFolderInfo = Aspose.Email.Clients.Exchange.ExchangeFolderInfo;
using ExchangeFolderType = Aspose.Email.Clients.Exchange.ExchangeFolderType;
using MessageBody = Microsoft.Exchange.WebServices.Data.MessageBody;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.Security.Cryptography;
using DradeZa.code;



namespace DradeZa.projects.DBXConverter
{
    /// <summary>
    /// Dialog holding the file-to-mailbox grid, the per-file progress log and the token label. The
    /// caller sets the public properties before showing it. Load reads sourceFileListData and
    /// treeView outside any try block, so both must be set by then.
    /// </summary>
    public class MigrateToOffice365 : Form
    {
        /// <summary>
        /// Any value other than "Full" caps each file at 31 uploaded messages in LoadData, indexes
        /// 0 to 30.
        /// </summary>
        public string SoftwareAs { get; set; }
        /// <summary>
        /// GDI imports used by the constructor to clip panelDesktop to rounded corners and then
        /// free the region handle.
        /// </summary>
        [DllImport("Gdi32.dll")]
        private static extern IntPtr CreateRoundRectRgn
            (
               int nLeftRect,     // x-coordinate of upper-left corner
               int nTopRect,      // y-coordinate of upper-left corner
               int nRightRect,    // x-coordinate of lower-right corner
               int nBottomRect,   // y-coordinate of lower-right corner
               int nWidthEllipse, // width of ellipse
               int nHeightEllipse // height of ellipse
            );
        [DllImport("Gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);
        public Product pd { get; set; }
        public List<clsFolderList> FolderList { get; set; }
        /// <summary>
        /// Mailbox that Load gives to any source file whose name matches no entry of MailBoxList.
        /// </summary>
        public string defaultusername { get; set; }
        /// <summary>
        /// Any value other than "User" makes the Aspose-based InitFolderPathID impersonate the
        /// target mailbox before it reads that mailbox's folders.
        /// </summary>
        public string usertype { get; set; }
        /// <summary>
        /// Working directory for the extracted EML files named by message index, for the output of
        /// recovered mail, and for the temporary files of ImportMailItems.
        /// </summary>
        public string tempPath { get; set; }
        /// <summary>
        /// Source folder tree. Load flattens it into ListTreeNode, and the Checked flag of each
        /// file's root node then decides in CheckFolderForSave whether that file is uploaded.
        /// </summary>
        public TreeView treeView { get; set; }
        /// <summary>
        /// One row per source file in the upper grid. Load fills in Mailbox and Status,
        /// ColumnMapping edits Mailbox, and LoadData processes the rows in list order.
        /// </summary>
        public List<sourceFileList> sourceFileListData { get; set; }

        /// <summary>
        /// Set when the folder-mapping box is ticked and handed to the mapping editor as
        /// FolderMapping.ini under the local application data folder.
        /// </summary>
        private string MappingPath = "";
        /// <summary>
        /// Source-to-destination text replacements that getFolderPath applies while the mapping box
        /// is ticked. _addMappingFolder keeps them unique by source_folder.
        /// </summary>
        private List<MappingFolderReplace> _mappingFolders = new List<MappingFolderReplace>();
        /// <summary>
        /// LoadData creates a new one for each source file, bound to that file's mailbox.
        /// RefreshTokan pushes a renewed service into the current one.
        /// </summary>
        private O365_Lib o365_Lib;
        /// <summary>
        /// Addresses the user can map files to. While it is empty, Load gives every unmapped file
        /// defaultusername, ChangeMappingField does nothing and ColumnMapping does not open the
        /// picker.
        /// </summary>
        public List<string> MailBoxList { get; set; }
        public bool connecting_thread { get; set; }
        sourceFileList CurrentSource;
        /// <summary>
        /// Mirrors checkBoxRecoverMail: Load copies it into the box, and the box's handler copies
        /// it back.
        /// </summary>
        public bool recover_mail { get; set; }
        /// <summary>
        /// EWS connection used for uploads. When it is null, LoadData takes the one saved in
        /// _access_paramiter or waits for RefreshTokan to build one.
        /// </summary>
        public ExchangeService exservices { get; set; }
        /// <summary>
        /// Set by the Cancel button on the UI thread and read by the worker before each message and
        /// between upload retries. LoadData clears it at the start of every run.
        /// </summary>
        private bool cancel_process = false;
        /// <summary>
        /// Cleared for each source file. A message or folder that fails makes the file's row end as
        /// Failed, unless the run was cancelled.
        /// </summary>
        private bool upload_failed = false;
        /// <summary>
        /// Non-null while the mailbox picker is open, which keeps ColumnMapping from opening a
        /// second picker.
        /// </summary>
        private EWS_Mapping szFrmMapping;
        private System.ComponentModel.IContainer components = null;
        private PersonalStorage personalStorage;
        private string currentmailbox = "";
        private PersonalStorage pst;
        /// <summary>
        /// Target folder for ImportOffice365Server, which does nothing while this is null.
        /// </summary>
        private Folder CurrentFolder = null;
        private FolderInfo currentFolder;
        private Folder ContactCurrentFolder = null;
        private Folder CalendarCurrentFolder = null;
        private Folder TaskCurrentFolder = null;
        private Folder NotesCurrentFolder = null;
        /// <summary>
        /// Every node of treeView in pre-order. Load builds it, and CheckFolderForSave searches it
        /// by full path.
        /// </summary>
        private List<System.Windows.Forms.TreeNode> ListTreeNode = new List<System.Windows.Forms.TreeNode>();

        List<savingLogProgress> MessageLog;
        /// <summary>
        /// Log row for the file being uploaded. Progress_Step1 replaces it, and LoadData writes
        /// saved_message_count on it before each message.
        /// </summary>
        savingLogProgress tempLog;

        /// <summary>
        /// Name of the top folder that each file's messages go under. LoadData sets it to
        /// "DBXFileData", and Progress_Step1 records it as the log row's mailbox name.
        /// </summary>
        private string DestinationStoreName = "";
        private string SourceOSTPath = "";
        private string foldername = "";
        /// <summary>
        /// Login and token state. RefreshTokan reads its login type and session expiry, and stores
        /// renewed services and tokens in it.
        /// </summary>
        public AccessParameters _access_paramiter { get; set; }

        ExchangeFolderInfo IEWSCurrentFolder;
        ExchangeFolderInfo IEWSContactCurrentFolder;
        ExchangeFolderInfo IEWSCalendarCurrentFolder;
        ExchangeFolderInfo IEWSTaskCurrentFolder;
        ExchangeFolderInfo IEWSNotesCurrentFolder;


        /// <summary>
        /// True while RefreshTokan is obtaining a token. When no service exists yet, LoadData polls
        /// it once a second before starting.
        /// </summary>
        bool ews_refresh = false;

        public MigrateToOffice365()
        {
            InitializeComponent();

            // Clips the panel to a rectangle with 4-pixel rounded corners. The region is sized
            // once from the panel's size at construction, so later resizes of the panel are not
            // reflected in the clip. The Region keeps its own copy, so the GDI handle is freed.
            IntPtr roundRect = CreateRoundRectRgn(0, 0, panelDesktop.Width, panelDesktop.Height, 4, 4);
            panelDesktop.Region = System.Drawing.Region.FromHrgn(roundRect);
            DeleteObject(roundRect);
        }

        private void MigrateToOffice365_Load(object sender, EventArgs e)
        {
            try
            {
                foreach (var item in sourceFileListData)
                {
                    if (String.IsNullOrEmpty(item.Mailbox))
                    {
                        try
                        {
                            // Only rows without a mailbox are reset to Pending. Rows that are
                            // already mapped keep their mailbox and status.
                            item.Status = "Pending";
                            bool matchmailbox = false;
                            string filename = item.FileName;
                            string[] dataname = filename.Split('@');
                            if (dataname.Count() > 1)
                            {
                                filename = dataname[0];
                            }
                            foreach (var mailboxitem in MailBoxList)
                            {
                                try
                                {
                                    string mailboxname = "";
                                    // An address without '@' leaves mailboxname empty, so it can
                                    // match only a file name that begins with '@'.
                                    string[] datamailbox = mailboxitem.Split('@');
                                    if (datamailbox.Count() > 1)
                                    {
                                        mailboxname = datamailbox[0];
                                    }
                                    if (filename.ToLower() == mailboxname.ToLower())
                                    {
                                        matchmailbox = true;
                                        item.Mailbox = mailboxitem;
                                        break;
                                    }
                                }
                                catch { }
                            }
                            if (matchmailbox == false)
                            {
                                item.Mailbox = defaultusername;
                            }

                        }
                        catch { }
                    }
                }


            }
            catch { }

            if (recover_mail)
            {
                checkBoxRecoverMail.Checked = true;
            }
            else 
            {
                checkBoxRecoverMail.Checked = false;
            }

            // The rows are added after matching, so the grid shows the filled-in mailboxes from
            // the start.
            objectListView1.AddObjects(sourceFileListData);

            // Each root is added and then its descendants depth first, so ListTreeNode ends up
            // holding the whole tree in pre-order.
            foreach (System.Windows.Forms.TreeNode nodex in treeView.Nodes)
            {
                ListTreeNode.Add(nodex);
                BuildTreeNodeList(ListTreeNode, nodex);
            }
        }
        /// <summary>
        /// Appends every descendant of Node to Nodes, each parent before its children. The caller
        /// adds Node itself.
        /// </summary>
        public void BuildTreeNodeList(List<System.Windows.Forms.TreeNode> Nodes, System.Windows.Forms.TreeNode Node)
        {

            foreach (System.Windows.Forms.TreeNode node in Node.Nodes)
            {
                Nodes.Add(node);
                BuildTreeNodeList(Nodes, node);
            }
        }
        /// <summary>
        /// The button reads "Cancel" only while LoadData runs, and then a click just sets the flag
        /// that the worker polls. Otherwise the button reads "Exit" and closes the form.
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
        /// Returns the row whose FilePath equals filepath exactly, taking the first one found. With
        /// no match it returns a new empty row rather than null.
        /// </summary>
        public sourceFileList getSourceFileNode(string filepath)
        {
            sourceFileList filelist = new sourceFileList();
            foreach (var item in sourceFileListData)
            {
                try
                {
                    if (item.FilePath == filepath)
                    {
                        filelist = item;
                        break;
                    }
                }
                catch { }
            }
            return filelist;
        }
        /// <summary>
        /// Sets the mailbox on every row with that file path and redraws each changed row. Nothing
        /// happens while MailBoxList is empty.
        /// </summary>
        public void ChangeMappingField(string source, string destination)
        {
            if (MailBoxList.Count > 0)
            {
                foreach (var item in sourceFileListData)
                {
                    if (item.FilePath == source)
                    {
                        item.Mailbox = destination;
                        objectListView1.RefreshObject(item);
                    }
                }
            }
        }
        /// <summary>
        /// Opens the mailbox picker for the selected row and selects the first row when none is
        /// selected. The row's first cell is its file path and its second its mailbox, following
        /// the column order set in InitializeComponent. The picker is modal. Its closed handler
        /// applies the choice through ChangeMappingField only when the picker reports a change. The
        /// handler then clears szFrmMapping so that the next click can open a new picker.
        /// </summary>
        public void ColumnMapping()
        {
            if (objectListView1.Items.Count > 0)
            {

                if (objectListView1.SelectedItem == null)
                {
                    // Selecting the first row lets the Click Here button, or a click on an empty
                    // grid area, still open the picker.
                    objectListView1.Items[0].Selected = true;
                    objectListView1.Select();
                }
                if (objectListView1.SelectedItem != null)
                {
                    string currentcolumntxt = objectListView1.SelectedItem.Text;
                    string currentmapping = objectListView1.SelectedItem.SubItems[1].Text;
                    // No picker opens for an empty path, an empty mailbox list, or while a picker
                    // is already open.
                    if (currentcolumntxt != "" && MailBoxList.Count > 0 && (szFrmMapping == null))
                    {
                        sourceFileList filelist = getSourceFileNode(currentcolumntxt);

                        szFrmMapping = new EWS_Mapping();
                        szFrmMapping.Owner = this;
                        szFrmMapping.CurrentPSTFile = currentcolumntxt;
                        szFrmMapping.OutlookMappingText = currentmapping;
                        szFrmMapping.MailBoxList = MailBoxList;
                        szFrmMapping.exservices = exservices;
                        szFrmMapping.StartPosition = FormStartPosition.CenterParent;
                        // The handler reads the picker's fields before it clears szFrmMapping.
                        // Clearing it first would lose the chosen mailbox.
                        szFrmMapping.FormClosed += delegate (object _, FormClosedEventArgs arg)
                        {
                            if (szFrmMapping != null)
                            {

                                if (szFrmMapping.changeAction)
                                {
                                    ChangeMappingField(szFrmMapping.CurrentPSTFile, szFrmMapping.OutlookMappingText);
                                }
                            }

                            szFrmMapping = null;
                            this.Enabled = true;
                        };
                        // ShowDialog blocks until the picker closes, so the closed handler has run
                        // by the time this call returns.
                        szFrmMapping.ShowDialog();
                    }
                }
            }
        }
        private void objectListView1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Pressing Enter in the grid acts like a click and opens the picker for the selected
            // row.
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
        /// Both bounds are exclusive: a time equal to start or end is not between them.
        /// </summary>
        bool IsBetween(DateTime toTest, DateTime start, DateTime end)
        {
            return toTest > start && toTest < end;
        }

        /// <summary>
        /// Looks up a node by exact FullPath, and the first match decides: checked gives true,
        /// unchecked gives false. With no match the result is false, so a file whose root node is
        /// not in the tree is not read.
        /// </summary>
        private bool CheckFolderForSave(string fullpath)
        {
            bool CanSave = false;
            foreach (var item in ListTreeNode)
            {
                if (item.FullPath == fullpath)
                {
                    if (item.Checked)
                    {
                        CanSave = true;
                        break;
                    }
                    else
                    {
                        CanSave = false;
                        break;
                    }
                }
            }
            return CanSave;
        }
        /// <summary>
        /// Appends each non-empty backslash-separated piece of append to sourcePath with
        /// Path.Combine, so leading or doubled backslashes add nothing. For example, "DBXFileData"
        /// and @"\Inbox\\Old" give DBXFileData\Inbox\Old. A null or empty append returns sourcePath
        /// unchanged, and an empty sourcePath gives the pieces alone.
        /// </summary>
        private string PathCombine(string sourcePath,string append)
        {
            if (!String.IsNullOrEmpty(append))
            {
                foreach (var data in append.Split('\\'))
                {
                    if (!String.IsNullOrEmpty(data))
                    {
                        sourcePath = Path.Combine(sourcePath, data);
                    }
                }
            }
            return sourcePath;
        }

        /// <summary>
        /// Deletes every file in folderPath, then with recursive set each subdirectory the same
        /// way, then the folder itself. Failures on single files or folders are swallowed. A true
        /// result therefore means only that the folder existed when the call began. False means it
        /// did not exist, or an error escaped the inner handlers.
        /// </summary>
        static public bool EraseDirectory(String folderPath, Boolean recursive)
        {
            try
            {
                if (!Directory.Exists(folderPath)) return false;

                try
                {
                    foreach (String f in Directory.GetFiles(folderPath))
                    {
                        try
                        {
                            File.Delete(f);
                        }
                        catch { }
                    }
                }
                catch { }

                if (recursive)
                {
                    try
                    {
                        foreach (String d in Directory.GetDirectories(folderPath))
                        {
                            try
                            {
                                EraseDirectory(d, recursive);
                            }
                            catch { }
                        }
                    }
                    catch { }

                }
                try
                {
                    // A non-recursive Directory.Delete fails while anything is still inside, and
                    // that failure is swallowed here.
                    Directory.Delete(folderPath);
                }
                catch { }
            }
            catch { return (false); }
            return (true);
        }
        /// <summary>
        /// Returns the text after the last backslash or slash and ignores trailing separators, so
        /// "a\b/c\" gives "c". A path made only of separators gives null.
        /// </summary>
        public string GetLastPathSegment(string path)
        {
            return path.Split(new[] { "\\", "/" }, StringSplitOptions.RemoveEmptyEntries).LastOrDefault();
        }
        /// <summary>
        /// Resolves a folder in a mailbox through the Aspose EWS client, starting at the mailbox
        /// root. Before that it impersonates currentmailbox unless usertype is "User". For the
        /// calendar, contacts, journal and tasks types it returns the mailbox's well-known folder
        /// as soon as that folder can be read. Otherwise it matches each non-empty path segment,
        /// ignoring case, against the current folder's subfolders. A missing segment is created
        /// with FolderType. The result is null when the root cannot be read or an error escapes.
        /// </summary>
        private ExchangeFolderInfo InitFolderPathID(Aspose.Email.Clients.Exchange.WebService.IEWSClient dest_exchange_client, String folderPath, ExchangeFolderType FolderType,string currentmailbox)
        {
            try
            {
                // StringSplitOptions.None keeps empty pieces, and the walk below skips them, so
                // @"\Inbox\\Old" walks Inbox and then Old.
                String[] folders = folderPath.Split(new[] { "\\", "/" }, StringSplitOptions.None);
                ExchangeFolderInfo currentFolder = null;

                try 
                {
                    if (!String.IsNullOrEmpty(currentmailbox))
                    {
                        try
                        {
                            // An impersonation failure is only logged, and the root lookup below
                            // is still tried.
                            if (usertype != "User")
                            {
                                dest_exchange_client.ImpersonateUser(ItemChoice.SmtpAddress, currentmailbox);
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.Message);
                        }
                        // With a mailbox named, the root URI comes from that mailbox's info.
                        // Otherwise it comes from the client's own mailbox.
                        currentFolder = dest_exchange_client.GetFolderInfo(dest_exchange_client.GetMailboxInfo(currentmailbox).RootUri);
                    }
                    else
                    {
                        currentFolder = dest_exchange_client.GetFolderInfo(dest_exchange_client.MailboxInfo.RootUri);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }

                if (currentFolder != null)
                {

                    // Set only when a well-known folder was read for a special type. In that case
                    // the path segments are not walked.
                    bool checkFolderExits = false;
                    try
                    {
                        if (FolderType == ExchangeFolderType.Calendar)
                        {
                            try
                            {
                                if (!String.IsNullOrEmpty(currentmailbox))
                                {
                                    currentFolder = dest_exchange_client.GetFolderInfo(dest_exchange_client.GetMailboxInfo(currentmailbox).CalendarUri);
                                }
                                else
                                {
                                    currentFolder = dest_exchange_client.GetFolderInfo(dest_exchange_client.MailboxInfo.CalendarUri);
                                }
                                checkFolderExits = true;

                            }
                            catch { }
                        }
                        else if (FolderType == ExchangeFolderType.Contacts)
                        {
                            try
                            {
                                if (!String.IsNullOrEmpty(currentmailbox))
                                {
                                    currentFolder = dest_exchange_client.GetFolderInfo(dest_exchange_client.GetMailboxInfo(currentmailbox).ContactsUri);
                                }
                                else
                                {
                                    currentFolder = dest_exchange_client.GetFolderInfo(dest_exchange_client.MailboxInfo.ContactsUri);
                                }
                                checkFolderExits = true;
                            }
                            catch { }
                        }
                        else if (FolderType == ExchangeFolderType.Journal)
                        {
                            try
                            {
                                if (!String.IsNullOrEmpty(currentmailbox))
                                {
                                    currentFolder = dest_exchange_client.GetFolderInfo(dest_exchange_client.GetMailboxInfo(currentmailbox).JournalUri);
                                }
                                else
                                {
                                    currentFolder = dest_exchange_client.GetFolderInfo(dest_exchange_client.MailboxInfo.JournalUri);
                                }
                                checkFolderExits = true;

                            }
                            catch { }
                        }
                        else if (FolderType == ExchangeFolderType.Tasks)
                        {
                            try
                            {
                                if (!String.IsNullOrEmpty(currentmailbox))
                                {
                                    currentFolder = dest_exchange_client.GetFolderInfo(dest_exchange_client.GetMailboxInfo(currentmailbox).TasksUri);
                                }
                                else
                                {
                                    currentFolder = dest_exchange_client.GetFolderInfo(dest_exchange_client.MailboxInfo.TasksUri);
                                }
                                checkFolderExits = true;

                            }
                            catch { }
                        }
                        // When the special folder was read, it is returned at once. Otherwise the
                        // walk below starts from the mailbox root.
                        if (checkFolderExits)
                        {
                            return currentFolder;
                        }
                    }
                    catch { }

                    // Walks the path one level at a time, so currentFolder always holds the
                    // deepest folder reached so far.
                    foreach (var item in folders)
                    {
                        if (!string.IsNullOrEmpty(item) && dest_exchange_client != null)
                        {
                            {
                                try
                                {
                                    // A failure at one level is logged and the walk continues from
                                    // the previous folder, so later segments land one level higher
                                    // than the path says.
                                    var folderCollection = dest_exchange_client.ListSubFolders(currentFolder);
                                    checkFolderExits = false;
                                    foreach (var folder in folderCollection)
                                    {
                                        // The loop does not stop at a name match, so for ordinary
                                        // folder types the last matching subfolder listed is used.
                                        if (folder.DisplayName.ToLower() == item.ToLower())
                                        {
                                            checkFolderExits = true;
                                            currentFolder = folder;
                                        }
                                        // For the special types the first subfolder listed is
                                        // taken whatever its name, and the search stops. This
                                        // branch is reached only when the well-known lookup above
                                        // failed.
                                        if (FolderType == ExchangeFolderType.Calendar)
                                        {
                                            checkFolderExits = true;
                                            currentFolder = folder;
                                            break;

                                        }
                                        else if (FolderType == ExchangeFolderType.Contacts)
                                        {
                                            checkFolderExits = true;
                                            currentFolder = folder;
                                            break;
                                        }
                                        else if (FolderType == ExchangeFolderType.Journal)
                                        {
                                            checkFolderExits = true;
                                            currentFolder = folder;
                                            break;
                                        }
                                        else if (FolderType == ExchangeFolderType.Tasks)
                                        {
                                            checkFolderExits = true;
                                            currentFolder = folder;
                                            break;
                                        }
                                    }
                                    // A segment that was not found is created under the current
                                    // folder and becomes the parent of the next segment.
                                    if (!checkFolderExits)
                                    {
                                        currentFolder = dest_exchange_client.CreateFolder(currentFolder.Uri, item, FolderType);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Console.WriteLine(ex.Message);
                                }
                            }

                        }
                    }
                }
                return currentFolder;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Starts the log row for one file: a new savingLogProgress with the loaded count and zero
        /// saved is appended to the log grid and scrolled into view. The bar's maximum is counter +
        /// 1, so every message index from 0 to counter - 1 fits as a value. For example, 40
        /// messages give a maximum of 41.
        /// </summary>
        private void Progress_Step1(string path, int counter)
        {
            tempLog = new savingLogProgress();
            tempLog.mailbox_name = DestinationStoreName;
            tempLog.folder_path = path;
            tempLog.loaded_message_count = counter;
            tempLog.saved_message_count = 0;
            // The worker calls this off the UI thread, so the control updates go through Invoke.
            // The else branch covers a call made on the UI thread.
            if (progressBar1.InvokeRequired)
            {
                progressBar1.Invoke(new MethodInvoker(delegate
                {
                    progressBar1.Maximum = counter + 1;
                    toolStripStatusL1.Text = "Loading Message : ( " + path + " )";
                    if(tempLog != null)
                    {
                        this.fastObjectListView1.AddObject(tempLog);
                        this.fastObjectListView1.RefreshObject(tempLog);
                        this.fastObjectListView1.EnsureVisible(this.fastObjectListView1.GetItemCount() - 1);
                    }

                }));
            }
            else
            {
                if (tempLog != null)
                {
                    this.fastObjectListView1.AddObject(tempLog);
                    this.fastObjectListView1.RefreshObject(tempLog);
                    this.fastObjectListView1.EnsureVisible(this.fastObjectListView1.GetItemCount() - 1);
                }
                toolStripStatusL1.Text = "Loading Message : ( " + path + " )";
                progressBar1.Maximum = counter + 1;
            }
        }
        /// <summary>
        /// Shows "Saving Message i/counter" with the subject and redraws the current log row. A
        /// null subject leaves the text and the row alone. The bar moves to i only on the Invoke
        /// path. A direct call from the UI thread changes only the text and the row.
        /// </summary>
        private void Progress_Step2(int i,int counter,string Subject)
        {
            if (buttonMigration.InvokeRequired)
            {
                buttonMigration.Invoke(new MethodInvoker(delegate
                {
                    progressBar1.Value = i;
                    if (Subject != null)
                    {
                        toolStripStatusL1.Text = "Saving Message " + i.ToString() + "/" + counter.ToString() + ": ( " + Subject + " )";
                        if (tempLog != null)
                        {
                            this.fastObjectListView1.RefreshObject(tempLog);
                        }
                    }

                }));
            }
            else
            {
                if (Subject != null)
                {
                    toolStripStatusL1.Text = "Saving Message " + i.ToString() + "/" + counter.ToString() + ": ( " + Subject + " )";
                    if (tempLog != null)
                    {
                        this.fastObjectListView1.RefreshObject(tempLog);
                    }
                }
            }
        }
        /// <summary>
        /// Keeps the EWS token current for MFA logins; for other login types it does nothing. When
        /// a service already exists, it computes the minutes left until session_expire_time. Below
        /// 10 minutes it asks _access_paramiter for a refreshed token and installs it as new OAuth
        /// credentials on that service. With no service yet, it obtains a token, full or silent as
        /// _delete_action chooses, and builds a new service for the Office 365 EWS endpoint. Last,
        /// labelTokan shows the mailbox, the expiry and the minutes left. Because the method is
        /// async void, callers do not wait for it, so LoadData watches ews_refresh instead.
        /// </summary>
        private async void RefreshTokan()
        {
            string TokanStatus = "Please wait ....";
            // If reading the expiry throws, minute stays 0, which is below 10 and forces a
            // refresh.
            double minute = 0;
            var dt = DateTime.Now;
            if (_access_paramiter != null && _access_paramiter._login_type == "MFA")
            {
                if (_access_paramiter.exservices != null)
                {
                    try
                    {
                        TokanStatus = _access_paramiter.currentmailbox + " Tokan Expire Time : " + _access_paramiter.session_expire_time.LocalDateTime.ToString();
                        // Minutes from now to the expiry in local time. An expiry 25 minutes away
                        // gives 25 and no refresh, and one 8 minutes away gives a refresh. An
                        // expired token gives a negative number and is refreshed too.
                        minute = _access_paramiter.session_expire_time.LocalDateTime.Subtract(dt).TotalMinutes;
                        TokanStatus = TokanStatus + " (Minute :" + minute.ToString() + ")";
                    }
                    catch { }
                    try
                    {
                        if (minute < 10)
                        {
                            // Raised before the request, so anything polling the flag can tell
                            // that a token request is in progress.
                            ews_refresh = true;

                            if (labelTokan.InvokeRequired)
                            {
                                labelTokan.Invoke(new MethodInvoker(delegate
                                {
                                    labelTokan.Text = "Please wait -- refresh access token";
                                }));
                            }
                            else
                            {
                                labelTokan.Text = "Please wait -- refresh access token";
                            }
                            if (_access_paramiter != null)
                            {
                                try
                                {
                                    AuthenticationResult oAuthToken = null;

                                    try
                                    {
                                        // The first await can return control to the caller. The
                                        // rest of this branch may therefore finish after
                                        // ReportingMessage or LoadData has already moved on.
                                        oAuthToken = await _access_paramiter.RefreshAccessToken(oAuthToken, _access_paramiter);
                                        if (oAuthToken != null)
                                        {
                                            // Only the credentials are swapped. The service
                                            // object, its URL and its headers stay the same, and
                                            // exservices is pointed at that service again.
                                            _access_paramiter.exservices.Credentials = new OAuthCredentials(oAuthToken.AccessToken);
                                            exservices = _access_paramiter.exservices;
                                        }

                                       
                                        if (labelTokan.InvokeRequired)
                                        {
                                            labelTokan.Invoke(new MethodInvoker(delegate
                                            {
                                                labelTokan.Text = "Refresh tokan Successfully: " +  _access_paramiter.authResult.Account.Username;
                                            }));
                                        }
                                        else
                                        {
                                            labelTokan.Text = "Refresh tokan Successfully: " + _access_paramiter.authResult.Account.Username;
                                        }
                                        ews_refresh = false;
                                    }
                                    catch (MsalException msalex)
                                    {
                                        labelTokan.Invoke(new MethodInvoker(delegate { labelTokan.Text = "Error acquiring access token: " + msalex.Message; }));
                                    }
                                }
                                catch (Exception ex)
                                {
                                    labelTokan.Invoke(new MethodInvoker(delegate { labelTokan.Text = ex.Message; }));
                                }

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        labelTokan.Invoke(new MethodInvoker(delegate { labelTokan.Text = ex.Message; }));
                    }
                }
                else
                {
                    try
                    {
                        if (labelTokan.InvokeRequired)
                        {
                            labelTokan.Invoke(new MethodInvoker(delegate
                            {
                                labelTokan.Text = "Please wait -- refresh access token";
                            }));
                        }
                        else
                        {
                            labelTokan.Text = "Please wait -- refresh access token";
                        }
                        if (_access_paramiter == null)
                        {
                            _access_paramiter = new AccessParameters();
                        }
                        try
                        {
                            AuthenticationResult oAuthToken = null;
                            try
                            {
                                ews_refresh = true;
                                // Client application built from the enterprise client and tenant
                                // ids with the common authority. The token itself comes from the
                                // _access_paramiter calls below.
                                var publicClientApplicationOptions = new PublicClientApplicationOptions()
                                {
                                    ClientId = _access_paramiter.enterprise_client_id,
                                    TenantId = _access_paramiter.enterprise_tenant_id
                                };

                                string tenant_type = "common";
                                _access_paramiter.Tenant_type = tenant_type;

                                var publicClientAppication = PublicClientApplicationBuilder
                                .CreateWithApplicationOptions(publicClientApplicationOptions)
                                .WithAuthority(AzureCloudInstance.AzurePublic, tenant_type, true)
                                .Build();

                                // _delete_action selects a full token acquisition instead of a
                                // silent refresh. GetResult blocks this thread until the token
                                // call finishes and throws its MsalException unwrapped.
                                if (_access_paramiter._delete_action)
                                {
                                     oAuthToken =  _access_paramiter.GetAccessToken(_access_paramiter).GetAwaiter().GetResult();
                                }
                                else
                                {
                                     oAuthToken =  _access_paramiter.RefreshAccessToken(oAuthToken, _access_paramiter).GetAwaiter().GetResult();
                                }
                                var accounts = publicClientAppication.GetAccountsAsync().Result;
                                ews_refresh = false;
                            }
                            catch (MsalException msalex)
                            {
                                MessageBox.Show("Error acquiring access token: " + msalex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            try
                            {
                                if (oAuthToken != null)
                                {
                                    // A new service replaces any earlier one. Its URL is the
                                    // Exchange Online EWS endpoint, the token goes in as an OAuth
                                    // credential, and the anchor-mailbox header routes its
                                    // requests to the signed-in account's mailbox.
                                    _access_paramiter.exservices = new ExchangeService();

                                    _access_paramiter.exservices.Url = new Uri("https://outlook.office365.com/EWS/Exchange.asmx");
                                    _access_paramiter.exservices.Credentials = new OAuthCredentials(oAuthToken.AccessToken);

                                    _access_paramiter.exservices.HttpHeaders.Add("X-AnchorMailbox", oAuthToken.Account.Username);
                                    try
                                    {
                                        // Lists the root's folders once as a connection check. A
                                        // failure is shown to the user, but the service is still
                                        // kept. The timeout of 900000 ms, 15 minutes, is set only
                                        // when the check succeeds.
                                        FolderView fv1 = new FolderView(int.MaxValue);
                                        var folders = _access_paramiter.exservices.FindFolders(WellKnownFolderName.MsgFolderRoot, fv1);
                                        _access_paramiter.exservices.Timeout = 900000;
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                            }
                            catch (MsalException msalex)
                            {
                                MessageBox.Show("Error acquiring access token: " + msalex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                          
                            

                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                        // The attempt is over, failed or not, so LoadData stops waiting on it.
                        ews_refresh = false;

                        // Publishes the service to the form and to the current O365_Lib, so that
                        // uploads already running use it.
                        if (_access_paramiter.exservices != null)
                        {
                            exservices = _access_paramiter.exservices;
                            if(o365_Lib != null)
                            {
                                o365_Lib.exservices = exservices;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                    try
                    {
                        // Recomputes the status text after the token request, because the expiry
                        // may have moved.
                        TokanStatus = _access_paramiter.currentmailbox + " Tokan Expire Time : " + _access_paramiter.session_expire_time.LocalDateTime.ToString();
                        minute = _access_paramiter.session_expire_time.LocalDateTime.Subtract(dt).TotalMinutes;
                        TokanStatus = TokanStatus + " (Minute :" + minute.ToString() + ")";
                    }
                    catch { }
                }
                // For MFA logins the label ends with TokanStatus and overwrites the progress texts
                // set above. If the expiry could not be read, the label still reads "Please wait
                // ....".
                if (labelTokan.InvokeRequired)
                {
                    labelTokan.Invoke(new MethodInvoker(delegate
                    {
                        labelTokan.Text = TokanStatus;
                    }));
                }
                else
                {
                    labelTokan.Text = TokanStatus;
                }
            }
        }
        /// <summary>
        /// Reports worker progress. It first checks the token through RefreshTokan. It then shows
        /// message in the status line when message is not null, moves the bar to index when index
        /// is positive and within Maximum, and redraws the given log row. Any exception is
        /// swallowed, so a reporting error does not end the upload loop that called it.
        /// </summary>
        private void ReportingMessage(string message,int index,savingLogProgress tempLog)
        {
            try
            {
                RefreshTokan();

                // The worker calls this off the UI thread, so the updates run through Invoke. The
                // else branch serves calls made on the UI thread.
                if (toolStripStatusL1.InvokeRequired)
                {
                    toolStripStatusL1.Invoke(new MethodInvoker(delegate
                    {
                        if (message != null)
                        {
                            toolStripStatusL1.Text = message;
                            toolStripStatusL1.Refresh();
                        }
                        // Index 0 leaves the bar where it is. LoadData passes 0 while retrying
                        // folder creation and for the first message.
                        if(index > 0)
                        {
                            if(progressBar1.Maximum >= index)
                            {
                                progressBar1.Value = index;
                            }
                        }
                        if (tempLog != null)
                        {
                            this.fastObjectListView1.RefreshObject(tempLog);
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
                        this.fastObjectListView1.RefreshObject(tempLog);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Turns a source folder path into the relative folder path used in the mailbox. With
        /// folder mapping on, each mapping's source_folder text is replaced by its
        /// destination_folder wherever it occurs, in list order. The store-root labels are then
        /// removed and empty segments dropped. For example, "Top of Personal Folders\{Inbox}\Old",
        /// with a mapping from "{Inbox}" to "Inbox", gives "Inbox\Old". If a later step throws,
        /// folderPath is returned as far as it was processed.
        /// </summary>
        private string getFolderPath(string folderPath)
        {
            try
            {
                try
                {
                    if(checkBoxMappingFolder.Checked && _mappingFolders != null && _mappingFolders.Count > 0)
                    {
                        foreach (var data in _mappingFolders) 
                        {
                            if(!string.IsNullOrEmpty(data.source_folder)) 
                            {
                                // Replace is a plain, case-sensitive substring swap, so a short
                                // source text also changes longer names that contain it. Entries
                                // with an empty source are skipped.
                                folderPath = folderPath.Replace(data.source_folder, data.destination_folder);
                            }
                        }
                    }
                }
                catch
                {

                }
                folderPath = folderPath.Replace("Top of Personal Folders", "");
                folderPath = folderPath.Replace("Top of Information Store", "");
                // Splitting on backslashes and rejoining through PathCombine removes the empty
                // pieces left where the store labels were.
                var folderpath_data = folderPath.Split(new[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
                string search_folderpath = "";
                foreach (var data in folderpath_data)
                {
                    search_folderpath = PathCombine(search_folderpath, data);
                }
                return search_folderpath;
            }
            catch { }
            return folderPath;
        }


        /// <summary>
        /// The worker body behind "Import Now". For each source file it reads the mailbox file,
        /// resolves the destination folder, and uploads the messages one by one. It then marks the
        /// row "Completed", "Cancel" when the cancel flag is set, or "Failed" when a message or its
        /// folder could not be put in the mailbox. All UI access goes through Invoke when needed.
        /// </summary>
        private async void LoadData(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            // A cancel ends only the run it was pressed in.
            cancel_process = false;
            // Without a service it takes the one saved in _access_paramiter. Failing that, it
            // starts RefreshTokan and polls ews_refresh once a second, pumping window messages,
            // until the token attempt ends.
            if (exservices == null)
            {
                if (_access_paramiter.exservices != null)
                {
                    exservices = _access_paramiter.exservices;
                }
                else
                {
                    RefreshTokan();
                    while (ews_refresh)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        System.Threading.Thread.Sleep(1000);
                    }
                }
            }

            // Locks the source grid and turns the Exit button into a Cancel button for the run.
            if (buttonMigration.InvokeRequired)
            {
                buttonMigration.Invoke(new MethodInvoker(delegate
                {
                    objectListView1.Enabled = false;
                    buttonCancel.Text = "Cancel";
                }));
            }
            else
            {
                objectListView1.Enabled = false;
                buttonCancel.Text = "Cancel";
            }
            if (sourceFileListData.Count > 0)
            {
                try
                {
                    // Every file's messages go under a top folder of this name, in a subfolder
                    // named after the file.
                    DestinationStoreName = "DBXFileData";
                    try
                    {
                        foreach (var sofList in sourceFileListData)
                        {
                            // Per-file state: the failure flag is cleared and a new O365_Lib is
                            // bound to the row's mailbox, so each file can go to a different
                            // mailbox.
                            upload_failed = false;
                            currentmailbox = sofList.Mailbox;
                            o365_Lib = new O365_Lib( exservices,_access_paramiter, currentmailbox);

                            if (buttonMigration.InvokeRequired)
                            {
                                buttonMigration.Invoke(new MethodInvoker(delegate
                                {
                                    buttonMigration.Enabled = false;
                                    sofList.Status = "Running";
                                    objectListView1.RefreshObject(sofList);
                                }));
                            }
                            else
                            {
                                buttonMigration.Enabled = false;
                                sofList.Status = "Running";
                                objectListView1.RefreshObject(sofList);
                            }

                            // A file with no root node, or whose root is unchecked in the tree, is
                            // not read. Its row still ends as Completed unless the run was
                            // cancelled.
                            if (sofList.RootNode != null && CheckFolderForSave(sofList.RootNode.FullPath) == true)
                            {
                                string filename = sofList.FileName;
                                int counter = 0;
                                // For example, FileName "inbox.dbx" gives DBXFileData\inbox.dbx.
                                // getFolderPath keeps that path as it is unless a mapping matches
                                // part of it.
                                string folderpath = PathCombine(DestinationStoreName, filename);

                                // The reader is disposed at the end of each file, after every
                                // message has been taken from it.
                                using (DBXReader dBXReader = new DBXReader())
                                {
                                    // Recovery mode is used when the box is ticked or the reader
                                    // already has recover_mail set. In that mode the reader writes
                                    // its output under tempPath and lists the files in eml_files.
                                    // Both branches return a message count, and a count of 0 skips
                                    // the upload, so the row ends as Completed.
                                    if (checkBoxRecoverMail.Checked || dBXReader.recover_mail)
                                    {
                                        dBXReader.recover_mail = true;
                                        dBXReader.recover_temp_dir = tempPath;
                                        dBXReader.ExecutablePath = Application.ExecutablePath;
                                        counter = dBXReader.RecoverMail(sofList.FilePath);
                                    }
                                    else
                                    {
                                        counter = dBXReader.Parse(sofList.FilePath);

                                    }
                                    if (counter > 0)
                                    {
                                        try
                                        {
                            
                                            int tryconnect = 0;
                                            // Tries to resolve the destination folder up to 6
                                            // times, with the attempt count running 0 to 5.
                                            // Between attempts it sleeps about 10 seconds and
                                            // raises the request timeout to 800000 ms, about 13
                                            // minutes. It gives up leaving EWS_CurrentFolder null,
                                            // and the file's messages are then skipped and the
                                            // file marked Failed.
                                            while (true)
                                            {
                                                if (exservices != null)
                                                {
                                                    // Resolves or creates the file's folder path in the
                                                    // current mailbox and keeps the result on O365_Lib
                                                    // for the uploads below.
                                                    o365_Lib.EWS_CurrentFolder = o365_Lib.InitFolderPathID(getFolderPath(folderpath), "");
                                                }
                                                if (o365_Lib.EWS_CurrentFolder != null || tryconnect >= 5)
                                                {
                                                    break;
                                                }
                                                tryconnect++;
                                                exservices.Timeout = 800000;
                                                ReportingMessage("Please wait - Creating Folders", 0, null);
                                                System.Threading.Thread.Sleep(9999);
                                            }
                                            
                                            if (o365_Lib.EWS_CurrentFolder != null)
                                            {
                                                // Starts the log row and sets the bar's range before
                                                // the first message.
                                                Progress_Step1(filename, counter);
                                                if (counter > 0)
                                                {
                                                    for (int i = 0; i < counter; i++)
                                                    {
                                                        // Cancel stops this file at its next message, and
                                                        // because the flag stays set, every later file in
                                                        // the run stops at its first message. Outside "Full"
                                                        // mode the loop ends once i passes 30, so at most 31
                                                        // messages are uploaded per file. Such a file still
                                                        // ends as Completed.
                                                        if(cancel_process == true || (SoftwareAs != "Full" && i > 30)) 
                                                        {
                                                            break;
                                                        }
                                                        // Records the index about to be uploaded, which
                                                        // equals the number of messages handled before this
                                                        // one.
                                                        tempLog.saved_message_count = i;
                                                        try
                                                        {
                                                            // Extracted files are named by their index padded to
                                                            // eight digits, so message 7 becomes 00000007.eml in
                                                            // tempPath. In recovery mode this name is replaced
                                                            // by the reader's own file at index i.
                                                            string eml_file = Path.Combine(tempPath, i.ToString("D8") + ".eml");

                                                            try
                                                            {
                                                                if (dBXReader.recover_mail)
                                                                {
                                                                    eml_file = dBXReader.eml_files[i];
                                                                }
                                                                else
                                                                {
                                                                    DBXReader.Extract(i, eml_file);
                                                                }
                                                            }
                                                            catch { }
                                                            // If extraction failed, Load fails here. The outer
                                                            // catch then skips only this message and marks the
                                                            // file Failed.
                                                            MailMessage mailMessage = MailMessage.Load(eml_file);
                                                            if (mailMessage != null)
                                                            {
                                                                // Converted to MAPI form because the upload call
                                                                // below takes a MapiMessage.
                                                                Aspose.Email.Mapi.MapiMessage mapiMessage = Aspose.Email.Mapi.MapiMessage.FromMailMessage(mailMessage);
                                                                if (mapiMessage != null)
                                                                {
                                                                    try
                                                                    {
                                                                        string upload_result = "";
                                                                        int tryupload = 0;
                                                                        // An upload is retried, every 10 seconds until Cancel
                                                                        // is pressed, only while the result text contains both
                                                                        // "error" and the server-busy phrase. Any other
                                                                        // result, including other errors, ends the loop
                                                                        // after the first try.
                                                                        while (true)
                                                                        {
                                                                            if (o365_Lib.EWS_CurrentFolder != null)
                                                                            {
                                                                                // The upload result comes back as text, and the
                                                                                // retry test and failure check below scan that text.
                                                                                upload_result = o365_Lib.ImportMailItems(o365_Lib.EWS_CurrentFolder.Id, mapiMessage);
                                                                            }
                                                                            if (cancel_process || !upload_result.ToLower().Contains("error") || !upload_result.ToLower().Contains("the server cannot service this request right now"))
                                                                            {
                                                                                break;
                                                                            }
                                                                            tryupload++;
                                                                            // The retry report shows the attempt number and the
                                                                            // server's text, with each "--" turned into a line
                                                                            // break.
                                                                            var reportingMessage = "Please wait - uploading again - Attept - " + tryupload.ToString() + Environment.NewLine;
                                                                            reportingMessage += upload_result.Replace("--", Environment.NewLine);
                                                                            ReportingMessage(reportingMessage, i, null);
                                                                            System.Threading.Thread.Sleep(10000);
                                                                        }
                                                                        // After the retries, any result containing "error"
                                                                        // in any case marks the file as Failed. The result
                                                                        // is still shown with the message number and
                                                                        // subject.
                                                                        if (upload_result.ToLower().Contains("error"))
                                                                        {
                                                                            upload_failed = true;
                                                                        }
                                                                        var ProcessMessage = upload_result + " - " + "Saving Message " + i.ToString() + "/" + counter.ToString() + ": ( " + mapiMessage.Subject + " )";
                                                                        ReportingMessage(ProcessMessage, i, tempLog);

                                                                    }
                                                                    catch
                                                                    {
                                                                    }

                                                                }
                                                            }
                                                        }
                                                        catch { upload_failed = true; }

                                                    }
                                                }

                                            }
                                            else
                                            {
                                                // The folder could not be resolved after the
                                                // retries, so none of this file's messages are
                                                // uploaded.
                                                upload_failed = true;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            Console.WriteLine(ex.Message);
                                            upload_failed = true;
                                        }
                                    }
                                }





                            }
                            // Row status follows this order: a cancel outranks a failure, and a
                            // failure outranks Completed.
                            if (buttonMigration.InvokeRequired)
                            {
                                buttonMigration.Invoke(new MethodInvoker(delegate
                                {
                                    if (cancel_process == true)
                                    {
                                        sofList.Status = "Cancel";
                                    }
                                    else if (upload_failed)
                                    {
                                        sofList.Status = "Failed";
                                    }
                                    else
                                    {
                                        sofList.Status = "Completed";
                                    }
                                    objectListView1.RefreshObject(sofList);
                                }));
                            }
                            else
                            {
                                if (cancel_process == true)
                                {
                                    sofList.Status = "Cancel";
                                }
                                else if (upload_failed)
                                {
                                    sofList.Status = "Failed";
                                }
                                else
                                {
                                    sofList.Status = "Completed";
                                }
                                objectListView1.RefreshObject(sofList);
                            }
                        }
                    }
                    catch
                    {
                    }
                    // Re-enables Import Now and resets the bar. The status line reads as completed
                    // whatever each row's outcome, and that outcome is shown in the Status column.
                    if (buttonMigration.InvokeRequired)
                    {
                        buttonMigration.Invoke(new MethodInvoker(delegate
                        {
                            buttonMigration.Enabled = true;
                            progressBar1.Value = 0;
                            toolStripStatusL1.Text = "Saving process has been completed successfully";
                        }));
                    }
                    else
                    {
                        buttonMigration.Enabled = true;
                        progressBar1.Value = 0;
                        toolStripStatusL1.Text = "Saving process has been completed successfully";
                    }
                }
                catch
                {
                    
                }

            }

            // Runs even when there are no source files. It unlocks the grid and turns the Cancel
            // button back into Exit.
            if (buttonMigration.InvokeRequired)
            {
                buttonMigration.Invoke(new MethodInvoker(delegate
                {
                    objectListView1.Enabled = true;
                    buttonCancel.Text = "Exit";
                }));
            }
            else
            {
                objectListView1.Enabled = true;
                buttonCancel.Text = "Exit";
            }
        }
        /// <summary>
        /// Resolves a folder path through the form's exservices, in currentmailbox, or in the
        /// service's own mailbox when currentmailbox is empty. Short type names are mapped to
        /// folder classes, for example "calendar" to IPF.Appointment. A path that contains
        /// "contact", "calendar" or "task" anywhere, ignoring case, returns that well-known folder
        /// at once, so "Inbox\Taskforce" goes to Tasks. Otherwise each non-empty segment is looked
        /// up among the current folder's direct children by exact name, or created with the folder
        /// class under it. Errors give null.
        /// </summary>
        private Folder CreateFolder(string folderPath, string FolderType)
        {
            try
            {
                bool isContactFolder = false;
                bool isCalendarFolder = false;
                String[] folders = folderPath.Split(new[] { "\\", "/" }, StringSplitOptions.None);

                // Type names not listed here pass through unchanged and are used as the folder
                // class as given.
                if (FolderType == "Appointment" || FolderType == "calendar")
                    FolderType = "IPF.Appointment";
                else if (FolderType == "Activity" || FolderType == "journal")
                    FolderType = "IPF.Activity";
                else if (FolderType == "Task" || FolderType == "task")
                    FolderType = "IPF.Task";
                else if (FolderType == "Notes" || FolderType == "note")
                    FolderType = "IPF.StickyNote";
                else if (FolderType == "Contact" || FolderType == "contact")
                    FolderType = "IPF.Contact";

                if (folderPath.ToLower().Contains("contact"))
                {
                    isContactFolder = true;
                }
                else if (folderPath.ToLower().Contains("calendar"))
                {
                    isCalendarFolder = true;
                }

                Folder currentfolder = null;
                FolderId currentfolderId = null;

                // With a mailbox named, the root is addressed by a FolderId that names that
                // mailbox, without a bind. Otherwise the root is bound so that its id can be read.
                if (!String.IsNullOrEmpty(currentmailbox))
                {
                    currentfolderId = new FolderId(WellKnownFolderName.MsgFolderRoot, currentmailbox);
                }
                else
                {
                    currentfolder = Folder.Bind(exservices, WellKnownFolderName.MsgFolderRoot);
                    currentfolderId = currentfolder.Id;
                }




                // Binds the three well-known folders into the shared fields. A bind failure here
                // reaches the outer catch, and the method returns null.
                if (!String.IsNullOrEmpty(currentmailbox))
                {
                    ContactCurrentFolder = Folder.Bind(exservices, new FolderId(WellKnownFolderName.Contacts, currentmailbox));
                    CalendarCurrentFolder = Folder.Bind(exservices, new FolderId(WellKnownFolderName.Calendar, currentmailbox));
                    TaskCurrentFolder = Folder.Bind(exservices, new FolderId(WellKnownFolderName.Tasks, currentmailbox));
                }
                else
                {
                    ContactCurrentFolder = Folder.Bind(exservices, WellKnownFolderName.Contacts);
                    CalendarCurrentFolder = Folder.Bind(exservices, WellKnownFolderName.Calendar);
                    TaskCurrentFolder = Folder.Bind(exservices, WellKnownFolderName.Tasks);
                }


                if (folderPath.ToLower().Contains("contact"))
                {
                    {
                        if (!String.IsNullOrEmpty(currentmailbox))
                        {
                            currentfolderId = new FolderId(WellKnownFolderName.Contacts, currentmailbox);
                            currentfolder = Folder.Bind(exservices, currentfolderId);
                            return currentfolder;
                        }
                        else
                        {
                            currentfolder = Folder.Bind(exservices, WellKnownFolderName.Contacts);
                            return currentfolder;
                        }
                       
                    }
                }
                else if (folderPath.ToLower().Contains("calendar"))
                {
                    {
                        if (!String.IsNullOrEmpty(currentmailbox))
                        {
                            currentfolderId = new FolderId(WellKnownFolderName.Calendar, currentmailbox);
                            currentfolder = Folder.Bind(exservices, currentfolderId);
                            return currentfolder;
                        }
                        else
                        {
                            currentfolder = Folder.Bind(exservices, WellKnownFolderName.Calendar);
                            return currentfolder;
                        }
                    
                    }
                }
                else if (folderPath.ToLower().Contains("task"))
                {
                    {
                        if (!String.IsNullOrEmpty(currentmailbox))
                        {
                            currentfolderId = new FolderId(WellKnownFolderName.Tasks, currentmailbox);
                            currentfolder = Folder.Bind(exservices, currentfolderId);
                            return currentfolder;
                        }
                        else
                        {
                            currentfolder = Folder.Bind(exservices, WellKnownFolderName.Tasks);
                            return currentfolder;
                        }
                    
                    }
                }


                foreach (var item in folders)
                {
                    if (!string.IsNullOrEmpty(item) && exservices != null)
                    {

                        try
                        {
                            // FolderView(int.MaxValue) asks for all children in one page, and
                            // FindFolders returns only the direct children of currentfolderId.
                            FolderView fv = new FolderView(int.MaxValue);
                            var folderList = exservices.FindFolders(currentfolderId, fv);
                            bool checkFolderExits = false;

                            foreach (var folder in folderList)
                            {
                                if (isContactFolder)
                                {
                                    if (folder.FolderClass == "IPF.Contact")
                                    {
                                        ContactCurrentFolder = folder;
                                    }
                                }
                                else if (isCalendarFolder)
                                {
                                    if (folder.FolderClass == "IPF.Appointment")
                                    {
                                        CalendarCurrentFolder = folder;
                                    }
                                }
                                // Names are compared exactly, case included, and there is no break
                                // on a match, so when several children share a name the last one
                                // listed is used.
                                if (folder.DisplayName == item)
                                {
                                    checkFolderExits = true;
                                    currentfolder = folder;
                                    currentfolderId = folder.Id;
                                }
                            }
                            if (!checkFolderExits)
                            {
                                // With no type given, the first folder created takes its class
                                // from its name: Inbox, Contacts, Calendar, Journal, Notes or
                                // Tasks, and IPF.Note for any other name. FolderType then keeps
                                // that class for every later segment. For example, "Journal\Old"
                                // creates Journal as IPF.Activity and Old as IPF.Activity too.
                                if (FolderType == "")
                                {
                                    if (item == "Inbox")
                                        FolderType = "IPF.Note";
                                    else if (item == "Contacts")
                                        FolderType = "IPF.Contact";
                                    else if (item == "Calendar")
                                        FolderType = "IPF.Appointment";
                                    else if (item == "Journal")
                                        FolderType = "IPF.Activity";
                                    else if (item == "Notes")
                                        FolderType = "IPF.StickyNote";
                                    else if (item == "Tasks")
                                        FolderType = "IPF.Task";
                                    else
                                        FolderType = "IPF.Note";
                                }

                                // The new folder is saved under the current folder and becomes the
                                // parent of the next segment.
                                Folder newFolder = new Folder(exservices);
                                newFolder.DisplayName = item;
                                newFolder.FolderClass = FolderType;
                                newFolder.Save(currentfolderId);
                                currentfolder = newFolder;
                                currentfolderId = newFolder.Id;

                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.Message);
                        }
                    }
                }
                // Null when a mailbox was named and the path had no non-empty segments, because
                // the root was addressed by id and never bound.
                return currentfolder;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// EWS counterpart of the Aspose-based overload. It returns CreateFolder's result. If that
        /// call throws, it shows the message and binds the Inbox of the service's own mailbox
        /// instead.
        /// </summary>
        private Folder InitFolderPathID(string folderpath, string folderType)
        {
            try
            {
                return CreateFolder(folderpath, folderType);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return Microsoft.Exchange.WebServices.Data.Folder.Bind(exservices, Microsoft.Exchange.WebServices.Data.WellKnownFolderName.Inbox);
            }
        }
        /// <summary>
        /// Uploads a MAPI message into the shared CurrentFolder through ImportMailItems. Nothing
        /// happens while that field is null, and every error is swallowed.
        /// </summary>
        private void ImportOffice365Server(string itemType, Aspose.Email.Mapi.MapiMessage message)
        {
            try
            { 
                if (CurrentFolder !=null)
                {
                     try
                    {
                        ImportMailItems(CurrentFolder.Id, message);
                    }
                    catch(Exception ex)
                    {
                        
                    }
                }
            }
            catch { }
        }

       

        /// <summary>
        /// Uploads one message as MIME. The message is written as EML to a temporary file in
        /// tempPath with a random hex name, read back whole into an EmailMessage's MimeContent,
        /// stamped with extended properties and saved into folder. The temporary file is deleted
        /// only after a successful save; a failed save is swallowed and leaves the file in place.
        /// Errors before the save are shown in a message box.
        /// </summary>
        private void ImportMailItems(FolderId folder, Aspose.Email.Mapi.MapiMessage message)
        {
            try
            {
                string tempFile = tempPath + "\\temp" + GetFormNumber() + ".eml";
                message.Save(tempFile, SaveOptions.DefaultEml);
                EmailMessage emailMessage = new EmailMessage(exservices);
                using (System.IO.FileStream fileStream = new System.IO.FileStream(tempFile, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    // Reads in a loop because one Read may return fewer bytes than requested. A
                    // zero return ends the loop early and leaves the rest of the buffer as zeros.
                    byte[] mimeBuffer = new byte[fileStream.Length];
                    int bytesRemaining = (int)fileStream.Length;
                    int bytesRead = 0, offset = 0;

                    while (bytesRemaining > 0)
                    {
                        bytesRead = fileStream.Read(mimeBuffer, offset, bytesRemaining);
                        if (bytesRead == 0)
                        {
                            break;
                        }
                        offset += bytesRead;
                        bytesRemaining -= bytesRead;
                    }
                    emailMessage.MimeContent = new MimeContent("UTF-8", mimeBuffer);
                    fileStream.Close();
                }

                var PidTagMessageFlags = new ExtendedPropertyDefinition(0x0E07, Microsoft.Exchange.WebServices.Data.MapiPropertyType.Integer);

                // Assume a delivery date stored in Aspose message.
                emailMessage.SetExtendedProperty(new ExtendedPropertyDefinition(0x0E06, Microsoft.Exchange.WebServices.Data.MapiPropertyType.SystemTime), message.DeliveryTime);
                emailMessage.SetExtendedProperty(PidTagMessageFlags, 1);
                try
                {
                    emailMessage.Save(folder);
                    System.IO.File.Delete(tempFile);
                }
                catch(Exception ex)
                {
                }
                emailMessage = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Builds a short random id by XOR-ing the four 32-bit words of a new GUID and formatting
        /// the result as uppercase hex without padding, so the id is 1 to 8 characters long. For
        /// example, words 0x1, 0x2, 0x4 and 0x8 would give "F".
        /// </summary>
        public string GetFormNumber()
        {
            //convert bytes to uint seperataly and xor them
            byte[] tmp = Guid.NewGuid().ToByteArray();
            uint num = BitConverter.ToUInt32(tmp, 0) ^ BitConverter.ToUInt32(tmp, 4) ^ BitConverter.ToUInt32(tmp, 8) ^ BitConverter.ToUInt32(tmp, 12);

            //return a hex encoded version
            return num.ToString("X");
        }

        /// <summary>
        /// Copies an Aspose MapiContact into a new EWS Contact and saves it in folder. A field is
        /// copied only when it is non-empty. Each group of fields has its own try block: names,
        /// work and address data, e-mail addresses, and phones with the remaining text. A failure
        /// in one group therefore leaves the others intact. File-as is set to last name, comma,
        /// first name, and save errors are written to the console.
        /// </summary>
        private void ImportContactItems(FolderId folder, Aspose.Email.Mapi.MapiContact mContact)
        {
            try
            {
                Microsoft.Exchange.WebServices.Data.Contact contact = new Microsoft.Exchange.WebServices.Data.Contact(exservices);

                Microsoft.Exchange.WebServices.Data.PhysicalAddressEntry homeAddress = new PhysicalAddressEntry();
                Microsoft.Exchange.WebServices.Data.PhysicalAddressEntry busnessAddress = new PhysicalAddressEntry();
                Microsoft.Exchange.WebServices.Data.PhysicalAddressEntry otherAddress = new PhysicalAddressEntry();

                Microsoft.Exchange.WebServices.Data.EmailAddress PrimaryEmailAddresses = new Microsoft.Exchange.WebServices.Data.EmailAddress();
                Microsoft.Exchange.WebServices.Data.EmailAddress SecoundEmailAddresses = new Microsoft.Exchange.WebServices.Data.EmailAddress();
                Microsoft.Exchange.WebServices.Data.EmailAddress ThirdEmailAddresses = new Microsoft.Exchange.WebServices.Data.EmailAddress();



                // The display name is set on its own, so a contact with only a display name still
                // gets one when the later groups fail.
                string DisplayName = mContact.NameInfo.DisplayName;
                if (!String.IsNullOrEmpty(DisplayName))
                {
                    try
                    {
                        contact.DisplayName = DisplayName;

                    }
                    catch { }
                }
                try
                {



                    contact.GivenName = mContact.NameInfo.GivenName;
                    contact.MiddleName = mContact.NameInfo.MiddleName;
                    contact.Surname = mContact.NameInfo.Surname;
                    contact.FileAsMapping = Microsoft.Exchange.WebServices.Data.FileAsMapping.LastCommaFirst;
                }
                catch { }
                try
                {
                    string CompanyName = mContact.ProfessionalInfo.CompanyName;
                    if (!String.IsNullOrEmpty(CompanyName))
                    {
                        contact.CompanyName = CompanyName;
                    }

                    string DepartmentName = mContact.ProfessionalInfo.DepartmentName;
                    if (!String.IsNullOrEmpty(DepartmentName))
                    {
                        contact.Department = DepartmentName;
                    }
                    string ManagerName = mContact.ProfessionalInfo.ManagerName;
                    if (!String.IsNullOrEmpty(ManagerName))
                    {
                        contact.Manager = ManagerName;
                    }

                    string OfficeLocation = mContact.ProfessionalInfo.OfficeLocation;
                    if (!String.IsNullOrEmpty(OfficeLocation))
                    {
                        contact.OfficeLocation = OfficeLocation;
                    }
                    string Profession = mContact.ProfessionalInfo.Profession;
                    if (!String.IsNullOrEmpty(Profession))
                    {
                        contact.Profession = Profession;
                    }
                    string Title = mContact.ProfessionalInfo.Title;
                    if (!String.IsNullOrEmpty(Title))
                    {
                        contact.JobTitle = Title;
                    }
                    string Assistant = mContact.ProfessionalInfo.Assistant;
                    if (!String.IsNullOrEmpty(Assistant))
                    {
                        contact.AssistantName = Assistant;
                    }
                    string PersonalHomePage = mContact.PersonalInfo.PersonalHomePage;
                    if (!String.IsNullOrEmpty(PersonalHomePage))
                    {
                    }
                    string BusinessHomePage = mContact.PersonalInfo.BusinessHomePage;
                    if (!String.IsNullOrEmpty(BusinessHomePage))
                    {
                        contact.BusinessHomePage = BusinessHomePage;
                    }
                    string SpouseName = mContact.PersonalInfo.SpouseName;
                    if (!String.IsNullOrEmpty(SpouseName))
                    {
                        contact.SpouseName = SpouseName;
                    }

                    // Street is first taken from the combined Address text and is then overwritten
                    // by Street when that field is present.
                    string HomeAddress = mContact.PhysicalAddresses.HomeAddress.Address;
                    if (!String.IsNullOrEmpty(HomeAddress))
                    {
                        homeAddress.Street = HomeAddress;
                    }
                    string HomeCity = mContact.PhysicalAddresses.HomeAddress.City;
                    if (!String.IsNullOrEmpty(HomeCity))
                    {
                        homeAddress.City = HomeCity;
                    }

                    string HomeCountry = mContact.PhysicalAddresses.HomeAddress.Country;
                    if (!String.IsNullOrEmpty(HomeCountry))
                    {
                        homeAddress.CountryOrRegion = HomeCountry;
                    }
                    string HomeCountryCode = mContact.PhysicalAddresses.HomeAddress.CountryCode;
                    if (!String.IsNullOrEmpty(HomeCountryCode))
                    {
                        // The country code stands in only for a missing country. For example,
                        // "Germany" and "DE" give "Germany", and "DE" alone gives "DE".
                        homeAddress.CountryOrRegion = String.IsNullOrEmpty(homeAddress.CountryOrRegion) ? HomeCountryCode : homeAddress.CountryOrRegion;
                    }
                    string HomePostalCode = mContact.PhysicalAddresses.HomeAddress.PostalCode;
                    if (!String.IsNullOrEmpty(HomePostalCode))
                    {
                        homeAddress.PostalCode = HomePostalCode;
                    }
                    string HomePostOfficeBox = mContact.PhysicalAddresses.HomeAddress.PostOfficeBox;
                    if (!String.IsNullOrEmpty(HomePostOfficeBox))
                    {
                    }
                    string HomeStateOrProvince = mContact.PhysicalAddresses.HomeAddress.StateOrProvince;
                    if (!String.IsNullOrEmpty(HomeStateOrProvince))
                    {
                        homeAddress.State = HomeStateOrProvince;
                    }
                    string HomeStreet = mContact.PhysicalAddresses.HomeAddress.Street;
                    if (!String.IsNullOrEmpty(HomeStreet))
                    {
                        homeAddress.Street = HomeStreet;
                    }

                    string WorkAddress = mContact.PhysicalAddresses.WorkAddress.Address;
                    if (!String.IsNullOrEmpty(WorkAddress))
                    {
                        busnessAddress.Street = WorkAddress;
                    }
                    string WorkCity = mContact.PhysicalAddresses.WorkAddress.City;
                    if (!String.IsNullOrEmpty(WorkCity))
                    {
                        busnessAddress.City = WorkCity;
                    }

                    string WorkCountry = mContact.PhysicalAddresses.WorkAddress.Country;
                    if (!String.IsNullOrEmpty(WorkCountry))
                    {
                        busnessAddress.CountryOrRegion = WorkCountry;
                    }

                    string WorkCountryCode = mContact.PhysicalAddresses.WorkAddress.CountryCode;
                    if (!String.IsNullOrEmpty(WorkCountryCode))
                    {
                    }
                    string WorkPostalCode = mContact.PhysicalAddresses.WorkAddress.PostalCode;
                    if (!String.IsNullOrEmpty(WorkPostalCode))
                    {
                        busnessAddress.PostalCode = WorkPostalCode;
                    }
                    string WorkPostOfficeBox = mContact.PhysicalAddresses.WorkAddress.PostOfficeBox;
                    if (!String.IsNullOrEmpty(WorkPostOfficeBox))
                    {
                    }
                    string WorkStateOrProvince = mContact.PhysicalAddresses.WorkAddress.StateOrProvince;
                    if (!String.IsNullOrEmpty(WorkStateOrProvince))
                    {
                        busnessAddress.State = WorkStateOrProvince;
                    }
                    string WorkStreet = mContact.PhysicalAddresses.WorkAddress.Street;
                    if (!String.IsNullOrEmpty(WorkStreet))
                    {
                        busnessAddress.Street = WorkStreet;
                    }

                    string OtherAddress = mContact.PhysicalAddresses.OtherAddress.Address;
                    if (!String.IsNullOrEmpty(OtherAddress))
                    {
                        otherAddress.Street = OtherAddress;
                    }
                    string OtherCity = mContact.PhysicalAddresses.OtherAddress.City;
                    if (!String.IsNullOrEmpty(OtherCity))
                    {
                        otherAddress.City = OtherCity;
                    }

                    string OtherCountry = mContact.PhysicalAddresses.OtherAddress.Country;
                    if (!String.IsNullOrEmpty(OtherCountry))
                    {
                        otherAddress.CountryOrRegion = OtherCountry;
                    }

                    string OtherCountryCode = mContact.PhysicalAddresses.OtherAddress.CountryCode;
                    if (!String.IsNullOrEmpty(OtherCountryCode))
                    {
                    }
                    string OtherPostalCode = mContact.PhysicalAddresses.OtherAddress.PostalCode;
                    if (!String.IsNullOrEmpty(OtherPostalCode))
                    {
                        otherAddress.PostalCode = OtherPostalCode;
                    }
                    string OtherPostOfficeBox = mContact.PhysicalAddresses.OtherAddress.PostOfficeBox;
                    if (!String.IsNullOrEmpty(OtherPostOfficeBox))
                    {
                    }
                    string OtherStateOrProvince = mContact.PhysicalAddresses.OtherAddress.StateOrProvince;
                    if (!String.IsNullOrEmpty(OtherStateOrProvince))
                    {
                        otherAddress.State = OtherStateOrProvince;
                    }
                    string OtherStreet = mContact.PhysicalAddresses.OtherAddress.Street;
                    if (!String.IsNullOrEmpty(OtherStreet))
                    {
                        otherAddress.Street = OtherStreet;
                    }
                    // All three address entries are attached, including any left empty.
                    contact.PhysicalAddresses[PhysicalAddressKey.Home] = homeAddress;
                    contact.PhysicalAddresses[PhysicalAddressKey.Business] = busnessAddress;
                    contact.PhysicalAddresses[PhysicalAddressKey.Other] = otherAddress;
                }
                catch { }

                try
                {
                    bool primartEmailCheck = false;
                    string Email1DisplayName = mContact.ElectronicAddresses.Email1.DisplayName;
                    if (!String.IsNullOrEmpty(Email1DisplayName))
                    {
                        PrimaryEmailAddresses.Name = Email1DisplayName;
                        primartEmailCheck = true;
                    }

                    string Email1EmailAddress = mContact.ElectronicAddresses.Email1.EmailAddress;
                    if (!String.IsNullOrEmpty(Email1EmailAddress))
                    {
                        PrimaryEmailAddresses.Address = Email1EmailAddress;
                        primartEmailCheck = true;

                    }

                    bool Email2Check = false;
                    string Email2DisplayName = mContact.ElectronicAddresses.Email2.DisplayName;
                    if (!String.IsNullOrEmpty(Email2DisplayName))
                    {
                        SecoundEmailAddresses.Name = Email2DisplayName;
                        Email2Check = true;
                    }
                    string Email2EmailAddress = mContact.ElectronicAddresses.Email2.EmailAddress;
                    if (!String.IsNullOrEmpty(Email2EmailAddress))
                    {
                        SecoundEmailAddresses.Address = Email2EmailAddress;
                        Email2Check = true;
                    }
                    bool Email3Check = false;
                    string Email3DisplayName = mContact.ElectronicAddresses.Email3.DisplayName;
                    if (!String.IsNullOrEmpty(Email3DisplayName))
                    {
                        ThirdEmailAddresses.Name = Email3DisplayName;
                        Email3Check = true;
                    }

                    string Email3EmailAddress = mContact.ElectronicAddresses.Email3.EmailAddress;
                    if (!String.IsNullOrEmpty(Email3EmailAddress))
                    {
                        ThirdEmailAddresses.Address = Email3EmailAddress;
                        Email3Check = true;
                    }
                    // An e-mail slot is filled only when an address exists. A display name without
                    // an address is not saved.
                    if (primartEmailCheck && PrimaryEmailAddresses.Address != null)
                    {
                        contact.EmailAddresses[Microsoft.Exchange.WebServices.Data.EmailAddressKey.EmailAddress1] = PrimaryEmailAddresses;
                    }
                    if (Email2Check && SecoundEmailAddresses.Address != null)
                    {
                        contact.EmailAddresses[Microsoft.Exchange.WebServices.Data.EmailAddressKey.EmailAddress2] = SecoundEmailAddresses;
                    }
                    if (Email3Check && ThirdEmailAddresses.Address != null)
                    {
                        contact.EmailAddresses[Microsoft.Exchange.WebServices.Data.EmailAddressKey.EmailAddress3] = ThirdEmailAddresses;
                    }
                }
                catch { }
                try
                {

                    string AssistantTelephoneNumber = mContact.Telephones.AssistantTelephoneNumber;
                    if (!String.IsNullOrEmpty(AssistantTelephoneNumber))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.AssistantPhone] = AssistantTelephoneNumber;
                    }

                    string Business2TelephoneNumber = mContact.Telephones.Business2TelephoneNumber;
                    if (!String.IsNullOrEmpty(Business2TelephoneNumber))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.BusinessPhone2] = Business2TelephoneNumber;
                    }

                    string BusinessTelephoneNumber = mContact.Telephones.BusinessTelephoneNumber;
                    if (!String.IsNullOrEmpty(BusinessTelephoneNumber))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.BusinessPhone] = BusinessTelephoneNumber;
                    }

                    string CallbackTelephoneNumber = mContact.Telephones.CallbackTelephoneNumber;
                    if (!String.IsNullOrEmpty(CallbackTelephoneNumber))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.Callback] = CallbackTelephoneNumber;
                    }

                    string HomeFax = mContact.ElectronicAddresses.HomeFax.FaxNumber;
                    if (!String.IsNullOrEmpty(HomeFax))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.HomeFax] = HomeFax;
                    }


                    string BusinessFax = mContact.ElectronicAddresses.BusinessFax.FaxNumber;
                    if (!String.IsNullOrEmpty(BusinessFax))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.BusinessFax] = BusinessFax;
                    }

                    string CarTelephoneNumber = mContact.Telephones.CarTelephoneNumber;
                    if (!String.IsNullOrEmpty(CarTelephoneNumber))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.CarPhone] = CarTelephoneNumber;
                    }

                    string CompanyMainTelephoneNumber = mContact.Telephones.CompanyMainTelephoneNumber;
                    if (!String.IsNullOrEmpty(CompanyMainTelephoneNumber))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.CompanyMainPhone] = CompanyMainTelephoneNumber;
                    }

                    string Home2TelephoneNumber = mContact.Telephones.Home2TelephoneNumber;
                    if (!String.IsNullOrEmpty(Home2TelephoneNumber))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.HomePhone2] = Home2TelephoneNumber;
                    }

                    string HomeTelephoneNumber = mContact.Telephones.HomeTelephoneNumber;
                    if (!String.IsNullOrEmpty(HomeTelephoneNumber))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.HomePhone] = HomeTelephoneNumber;
                    }

                    string IsdnNumber = mContact.Telephones.IsdnNumber;
                    if (!String.IsNullOrEmpty(IsdnNumber))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.Isdn] = IsdnNumber;
                    }

                    string MobileTelephoneNumber = mContact.Telephones.MobileTelephoneNumber;
                    if (!String.IsNullOrEmpty(MobileTelephoneNumber))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.MobilePhone] = MobileTelephoneNumber;
                    }

                    string OtherTelephoneNumber = mContact.Telephones.OtherTelephoneNumber;
                    if (!String.IsNullOrEmpty(OtherTelephoneNumber))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.OtherTelephone] = OtherTelephoneNumber;
                    }

                    string PagerTelephoneNumber = mContact.Telephones.PagerTelephoneNumber;
                    if (!String.IsNullOrEmpty(PagerTelephoneNumber))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.Pager] = PagerTelephoneNumber;
                    }

                    string PrimaryTelephoneNumber = mContact.Telephones.PrimaryTelephoneNumber;
                    if (!String.IsNullOrEmpty(PrimaryTelephoneNumber))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.PrimaryPhone] = PrimaryTelephoneNumber;
                    }

                    string RadioTelephoneNumber = mContact.Telephones.RadioTelephoneNumber;
                    if (!String.IsNullOrEmpty(RadioTelephoneNumber))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.RadioPhone] = RadioTelephoneNumber;
                    }

                    string TelexNumber = mContact.Telephones.TelexNumber;
                    if (!String.IsNullOrEmpty(TelexNumber))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.Telex] = TelexNumber;
                    }

                    string TtyTddPhoneNumber = mContact.Telephones.TtyTddPhoneNumber;
                    if (!String.IsNullOrEmpty(TtyTddPhoneNumber))
                    {
                        contact.PhoneNumbers[Microsoft.Exchange.WebServices.Data.PhoneNumberKey.TtyTddPhone] = TtyTddPhoneNumber;
                    }

                    string Initials = mContact.NameInfo.Initials;
                    if (!String.IsNullOrEmpty(Initials))
                    {
                        contact.Initials = Initials;
                    }

                    string nicname = mContact.NameInfo.Nickname;
                    if (!String.IsNullOrEmpty(nicname))
                    {
                        contact.NickName = nicname;
                    }

                    string Body = mContact.Body;
                    if (!String.IsNullOrEmpty(Body))
                    {
                        contact.Body = Body;
                    }
                }
                catch { }
                try
                {
                    contact.Save(folder);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Creates an EWS Appointment from a MapiCalendar with body, attachments, start, subject,
        /// location and end, then saves it in folder. An exception while copying stops the
        /// remaining assignments, but the save is still tried. Save errors are ignored.
        /// </summary>
        private void ImportAppointmentItems(FolderId folder, Aspose.Email.Mapi.MapiCalendar mAppointment)
        {
            try
            {
                Microsoft.Exchange.WebServices.Data.Appointment appoinment = new Microsoft.Exchange.WebServices.Data.Appointment(exservices);
                try
                {
                    appoinment.Body = mAppointment.Body;
                    if (mAppointment.Attachments.Count > 0)
                    {
                        foreach (MapiAttachment attachment in mAppointment.Attachments)
                        {
                            try
                            {
                                // Each attachment is added from its file name and bytes, and one
                                // that fails is skipped.
                                appoinment.Attachments.AddFileAttachment(attachment.FileName, attachment.BinaryData);
                            }
                            catch { }
                        }
                    }
                    appoinment.Start = mAppointment.StartDate;
                    appoinment.Subject = mAppointment.Subject;
                    appoinment.Location = mAppointment.Location;
                    appoinment.End = mAppointment.EndDate;
                }
                catch { }
                try
                {
                    appoinment.Save(folder);
                }
                catch (Exception ex)
                {

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Saves a MapiNote as an EmailMessage with item class IPM.StickyNote, a plain-text body
        /// and the note's subject. All errors are ignored.
        /// </summary>
        private void ImportStickyNoteItems(FolderId folder, Aspose.Email.Mapi.MapiNote message)
        {
            try
            {
                EmailMessage stickyNote = new EmailMessage(exservices);
                try
                {
                    stickyNote.Body = new MessageBody(BodyType.Text, message.Body);
                    stickyNote.ItemClass = "IPM.StickyNote";
                    stickyNote.Subject = message.Subject;
                }
                catch { }
                try
                {
                    stickyNote.Save(folder);
                }
                catch (Exception ex)
                {

                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Static variant that takes the service as a parameter. It converts the message to its
        /// typed item and casts that to MapiTask. When the message is not a task the cast throws
        /// and nothing is saved. Otherwise it copies body, attachments, start, subject and due date
        /// and saves the task in folder.
        /// </summary>
        private static void ImportActivityItems(ExchangeService service, FolderId folder, Aspose.Email.Mapi.MapiMessage message)
        {
            try
            {
                Microsoft.Exchange.WebServices.Data.Task task = new Microsoft.Exchange.WebServices.Data.Task(service);
                Aspose.Email.Mapi.MapiTask mTask = (Aspose.Email.Mapi.MapiTask)message.ToMapiMessageItem();
                try
                {
                    task.Body = mTask.Body;
                    if (mTask.Attachments.Count > 0)
                    {
                        foreach (MapiAttachment attachment in mTask.Attachments)
                        {
                            try
                            {
                                task.Attachments.AddFileAttachment(attachment.FileName, attachment.BinaryData);
                            }
                            catch { }
                        }
                    }
                    task.StartDate = mTask.StartDate;
                    task.Subject = mTask.Subject;
                    task.DueDate = mTask.DueDate;
                }
                catch { }
                try
                {
                    task.Save(folder);
                }
                catch (Exception ex)
                {

                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Creates an EWS Task from a MapiTask with body, attachments, start, subject and due date,
        /// then saves it in folder. An error while copying stops the copy but not the save, and all
        /// errors are ignored.
        /// </summary>
        private void ImportTaskItems(FolderId folder, Aspose.Email.Mapi.MapiTask mMapiTask)
        {
            try
            {
                Microsoft.Exchange.WebServices.Data.Task task = new Microsoft.Exchange.WebServices.Data.Task(exservices);
                try
                {
                    task.Body = mMapiTask.Body;
                    if (mMapiTask.Attachments.Count > 0)
                    {
                        foreach (MapiAttachment attachment in mMapiTask.Attachments)
                        {
                            try
                            {
                                task.Attachments.AddFileAttachment(attachment.FileName, attachment.BinaryData);
                            }
                            catch { }
                        }
                    }
                    task.StartDate = mMapiTask.StartDate;
                    task.Subject = mMapiTask.Subject;
                    task.DueDate = mMapiTask.DueDate;
                }
                catch { }
                try
                {
                    task.Save(folder);
                }
                catch (Exception ex)
                {

                }
            }
            catch (Exception ex)
            {

            }
        }
        

        /// <summary>
        /// Starts LoadData on a new BackgroundWorker so the form stays responsive, which is why
        /// LoadData sends its UI work through Invoke. LoadData disables this button once the first
        /// file starts, which blocks a second run while one is going.
        /// </summary>
        private void buttonMigration_Click(object sender, EventArgs e)
        {
            try
            {
                if (buttonMigration.Text == "Import Now")
                {
                    BackgroundWorker backgroundWorker = new BackgroundWorker();
                    backgroundWorker.DoWork += LoadData;
                    backgroundWorker.RunWorkerAsync();
                }
                else
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {

            }
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps recover_mail in step with the box. LoadData reads the box directly.
        /// </summary>
        private void checkBoxRecoverMail_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxRecoverMail.Checked)
            {
                recover_mail = true;
            }
            else
            {
                recover_mail = false;
            }
        }

        /// <summary>
        /// Adds a mapping unless one with the same source_folder, compared exactly, is already in
        /// the list. The first destination given for a source therefore wins.
        /// </summary>
        private void _addMappingFolder(MappingFolderReplace items)
        {
            if (_mappingFolders == null)
            {
                _mappingFolders = new List<MappingFolderReplace>();
            }
            bool FolderExits = false;
            foreach (var data in _mappingFolders)
            {
                if (data.source_folder == items.source_folder)
                {
                    FolderExits = true;
                    break;
                }
            }
            if (FolderExits == false)
            {
                _mappingFolders.Add(items);
            }
        }

        /// <summary>
        /// Ticking the box seeds the mapping list from every source file's folder tree and opens
        /// the mapping editor. Unticking leaves the list as it is, and getFolderPath ignores it
        /// while the box is clear. Each folder path has the file path removed and is split on
        /// backslashes. Every segment maps to itself with $, {, }, ( and ) removed, so "Sent (Old)"
        /// maps to "Sent Old".
        /// </summary>
        private void checkBoxMappingFolder_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxMappingFolder.Checked)
            {
                if (_mappingFolders == null)
                {
                    _mappingFolders = new List<MappingFolderReplace>();
                }
                MappingPath = PathCombine(Environment.ExpandEnvironmentVariables("%LOCALAPPDATA%"), "FolderMapping.ini");

                if (_mappingFolders == null)
                {
                    _mappingFolders = new List<MappingFolderReplace>();
                }
                try
                {
                    if (sourceFileListData != null)
                    {
                        foreach (var item in sourceFileListData)
                        {
                            if (item.FolderList != null)
                            {
                                foreach (var folderlistnode in item.FolderList)
                                {
                                    // The empty segment left by a leading backslash is also added,
                                    // but getFolderPath skips entries with an empty source.
                                    if (folderlistnode.TreeNode != null && folderlistnode.FullPath != null && folderlistnode.FullPath != null)
                                    {
                                        foreach (var subfolder in folderlistnode.FullPath.Replace(item.FilePath, "").Split('\\'))
                                        {
                                            string destSubFolder = subfolder;
                                            destSubFolder = destSubFolder.Replace("$", "");
                                            destSubFolder = destSubFolder.Replace("{", "");
                                            destSubFolder = destSubFolder.Replace("}", "");
                                            destSubFolder = destSubFolder.Replace("(", "");
                                            destSubFolder = destSubFolder.Replace(")", "");
                                            MappingFolderReplace items = new MappingFolderReplace();
                                            items.source_folder = subfolder;
                                            items.destination_folder = destSubFolder;
                                            _addMappingFolder(items);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch { }



                FolderMappingReplace folderMappingForm = new FolderMappingReplace();
                folderMappingForm._mappingFolders = _mappingFolders;
                folderMappingForm.MappingPath = MappingPath;
                folderMappingForm.StartPosition = FormStartPosition.CenterParent;
                // The list the editor holds when it closes replaces the form's list, so edits made
                // there are what getFolderPath applies.
                folderMappingForm.FormClosed += delegate (object _, FormClosedEventArgs arg)
                {

                    try
                    {
                        _mappingFolders = folderMappingForm._mappingFolders;
                    }
                    catch { }
                };
                folderMappingForm.ShowDialog();
            }
        }
        /// <summary>
        /// The Click Here button opens the same mailbox picker as a click on the grid.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            ColumnMapping();
        }

        private void panel3_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Opens a help page through the shell in the default browser.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.help-portal.example/setting/disable-ews-throttling-in-exchange-online.html");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The upper grid binds its columns to the FilePath, Mailbox and Status
        /// properties of the source rows, so a row's first cell is the file path that ColumnMapping
        /// reads. The lower grid binds to folder_path, loaded_message_count and saved_message_count
        /// of the log rows. Both grids run in virtual mode and are redrawn with RefreshObject after
        /// each change. The button texts "Import Now" and "Exit" set here are the values the click
        /// handlers test.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MigrateToOffice365));
            objectListView1 = new BrightIdeasSoftware.FastObjectListView();
            FilePath = new BrightIdeasSoftware.OLVColumn();
            olvColumn2 = new BrightIdeasSoftware.OLVColumn();
            olvColumn1 = new BrightIdeasSoftware.OLVColumn();
            fastObjectListView1 = new BrightIdeasSoftware.FastObjectListView();
            olvColumn3 = new BrightIdeasSoftware.OLVColumn();
            olvColumn4 = new BrightIdeasSoftware.OLVColumn();
            olvColumn5 = new BrightIdeasSoftware.OLVColumn();
            buttonCancel = new Button();
            buttonMigration = new Button();
            toolStripStatusL1 = new Label();
            progressBar1 = new ProgressBar();
            panelDesktop = new Panel();
            metroTabControl1 = new MetroFramework.Controls.MetroTabControl();
            metroTabPage1 = new MetroFramework.Controls.MetroTabPage();
            panel1 = new Panel();
            checkBoxRecoverMail = new CheckBox();
            button1 = new Button();
            label2 = new Label();
            panel3 = new Panel();
            metroLabel1 = new MetroFramework.Controls.MetroLabel();
            groupBox1 = new GroupBox();
            button2 = new Button();
            label1 = new Label();
            labelTokan = new Label();
            checkBoxMappingFolder = new CheckBox();
            ((System.ComponentModel.ISupportInitialize)objectListView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)fastObjectListView1).BeginInit();
            panelDesktop.SuspendLayout();
            metroTabControl1.SuspendLayout();
            metroTabPage1.SuspendLayout();
            panel1.SuspendLayout();
            panel3.SuspendLayout();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // objectListView1
            // 
            objectListView1.AllColumns.Add(FilePath);
            objectListView1.AllColumns.Add(olvColumn2);
            objectListView1.AllColumns.Add(olvColumn1);
            objectListView1.AllowColumnReorder = true;
            objectListView1.AllowDrop = true;
            objectListView1.BorderStyle = BorderStyle.FixedSingle;
            objectListView1.Columns.AddRange(new ColumnHeader[] { FilePath, olvColumn2, olvColumn1 });
            objectListView1.Cursor = Cursors.Default;
            objectListView1.Dock = DockStyle.Top;
            objectListView1.FullRowSelect = true;
            objectListView1.GridLines = true;
            objectListView1.HeaderWordWrap = true;
            objectListView1.HideSelection = false;
            objectListView1.IncludeColumnHeadersInCopy = true;
            objectListView1.Location = new System.Drawing.Point(0, 0);
            objectListView1.Name = "objectListView1";
            objectListView1.RowHeight = 20;
            objectListView1.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.Submenu;
            objectListView1.ShowGroups = false;
            objectListView1.ShowImagesOnSubItems = true;
            objectListView1.Size = new System.Drawing.Size(578, 82);
            objectListView1.TabIndex = 4;
            objectListView1.UseCompatibleStateImageBehavior = false;
            objectListView1.UseSubItemCheckBoxes = true;
            objectListView1.View = View.Details;
            objectListView1.VirtualMode = true;
            objectListView1.Click += objectListView1_Click;
            objectListView1.KeyPress += objectListView1_KeyPress;
            // 
            // FilePath
            // 
            FilePath.AspectName = "FilePath";
            FilePath.CellPadding = null;
            FilePath.Text = "File Path";
            FilePath.Width = 215;
            // 
            // olvColumn2
            // 
            olvColumn2.AspectName = "Mailbox";
            olvColumn2.CellPadding = null;
            olvColumn2.Text = "User Mailbox";
            olvColumn2.Width = 189;
            // 
            // olvColumn1
            // 
            olvColumn1.AspectName = "Status";
            olvColumn1.CellPadding = null;
            olvColumn1.Text = "Status";
            olvColumn1.Width = 64;
            // 
            // fastObjectListView1
            // 
            fastObjectListView1.AllColumns.Add(olvColumn3);
            fastObjectListView1.AllColumns.Add(olvColumn4);
            fastObjectListView1.AllColumns.Add(olvColumn5);
            fastObjectListView1.AllowColumnReorder = true;
            fastObjectListView1.AllowDrop = true;
            fastObjectListView1.BorderStyle = BorderStyle.FixedSingle;
            fastObjectListView1.Columns.AddRange(new ColumnHeader[] { olvColumn3, olvColumn4, olvColumn5 });
            fastObjectListView1.Cursor = Cursors.Default;
            fastObjectListView1.FullRowSelect = true;
            fastObjectListView1.GridLines = true;
            fastObjectListView1.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            fastObjectListView1.HeaderWordWrap = true;
            fastObjectListView1.HideSelection = false;
            fastObjectListView1.IncludeColumnHeadersInCopy = true;
            fastObjectListView1.Location = new System.Drawing.Point(0, 213);
            fastObjectListView1.Name = "fastObjectListView1";
            fastObjectListView1.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.Submenu;
            fastObjectListView1.ShowGroups = false;
            fastObjectListView1.ShowImagesOnSubItems = true;
            fastObjectListView1.Size = new System.Drawing.Size(578, 115);
            fastObjectListView1.TabIndex = 7;
            fastObjectListView1.UseCompatibleStateImageBehavior = false;
            fastObjectListView1.UseExplorerTheme = true;
            fastObjectListView1.UseFiltering = true;
            fastObjectListView1.View = View.Details;
            fastObjectListView1.VirtualMode = true;
            // 
            // olvColumn3
            // 
            olvColumn3.AspectName = "folder_path";
            olvColumn3.CellPadding = null;
            olvColumn3.FillsFreeSpace = true;
            olvColumn3.Text = "Folder Path";
            olvColumn3.Width = 181;
            // 
            // olvColumn4
            // 
            olvColumn4.AspectName = "loaded_message_count";
            olvColumn4.CellPadding = null;
            olvColumn4.Text = "Folders Item";
            olvColumn4.Width = 120;
            // 
            // olvColumn5
            // 
            olvColumn5.AspectName = "saved_message_count";
            olvColumn5.CellPadding = null;
            olvColumn5.Text = "Saved Item";
            olvColumn5.Width = 120;
            // 
            // buttonCancel
            // 
            buttonCancel.BackColor = Color.Gray;
            buttonCancel.FlatStyle = FlatStyle.Flat;
            buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            buttonCancel.ForeColor = Color.White;
            buttonCancel.Location = new System.Drawing.Point(300, 3);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(96, 38);
            buttonCancel.TabIndex = 74;
            buttonCancel.Text = "Exit";
            buttonCancel.UseVisualStyleBackColor = false;
            buttonCancel.Click += buttonCancel_Click;
            // 
            // buttonMigration
            // 
            buttonMigration.BackColor = Color.FromArgb(0, 140, 186);
            buttonMigration.FlatStyle = FlatStyle.Flat;
            buttonMigration.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            buttonMigration.ForeColor = Color.White;
            buttonMigration.Location = new System.Drawing.Point(167, 3);
            buttonMigration.Name = "buttonMigration";
            buttonMigration.Size = new System.Drawing.Size(127, 38);
            buttonMigration.TabIndex = 73;
            buttonMigration.Text = "Import Now";
            buttonMigration.UseVisualStyleBackColor = false;
            buttonMigration.Click += buttonMigration_Click;
            // 
            // toolStripStatusL1
            // 
            toolStripStatusL1.BackColor = Color.White;
            toolStripStatusL1.Dock = DockStyle.Bottom;
            toolStripStatusL1.FlatStyle = FlatStyle.Flat;
            toolStripStatusL1.Location = new System.Drawing.Point(0, 441);
            toolStripStatusL1.Margin = new Padding(2, 0, 2, 0);
            toolStripStatusL1.Name = "toolStripStatusL1";
            toolStripStatusL1.Size = new System.Drawing.Size(608, 30);
            toolStripStatusL1.TabIndex = 72;
            toolStripStatusL1.Text = "-------";
            toolStripStatusL1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBar1
            // 
            progressBar1.Dock = DockStyle.Bottom;
            progressBar1.Location = new System.Drawing.Point(0, 436);
            progressBar1.Margin = new Padding(2);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new System.Drawing.Size(608, 5);
            progressBar1.TabIndex = 71;
            // 
            // panelDesktop
            // 
            panelDesktop.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelDesktop.BackColor = Color.White;
            panelDesktop.Controls.Add(metroTabControl1);
            panelDesktop.Location = new System.Drawing.Point(4, 47);
            panelDesktop.Name = "panelDesktop";
            panelDesktop.Size = new System.Drawing.Size(598, 384);
            panelDesktop.TabIndex = 77;
            // 
            // metroTabControl1
            // 
            metroTabControl1.Controls.Add(metroTabPage1);
            metroTabControl1.Location = new System.Drawing.Point(6, 7);
            metroTabControl1.Name = "metroTabControl1";
            metroTabControl1.SelectedIndex = 0;
            metroTabControl1.Size = new System.Drawing.Size(586, 368);
            metroTabControl1.TabIndex = 80;
            // 
            // metroTabPage1
            // 
            metroTabPage1.Controls.Add(checkBoxMappingFolder);
            metroTabPage1.Controls.Add(groupBox1);
            metroTabPage1.Controls.Add(panel1);
            metroTabPage1.Controls.Add(fastObjectListView1);
            metroTabPage1.Controls.Add(objectListView1);
            metroTabPage1.HorizontalScrollbarBarColor = true;
            metroTabPage1.Location = new System.Drawing.Point(4, 35);
            metroTabPage1.Name = "metroTabPage1";
            metroTabPage1.Size = new System.Drawing.Size(578, 329);
            metroTabPage1.TabIndex = 0;
            metroTabPage1.Text = "        Mapping File to Office 365 Mailbox        ";
            metroTabPage1.VerticalScrollbarBarColor = true;
            // 
            // panel1
            // 
            panel1.BackColor = Color.White;
            panel1.Controls.Add(checkBoxRecoverMail);
            panel1.Controls.Add(button1);
            panel1.Controls.Add(label2);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 82);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(578, 35);
            panel1.TabIndex = 9;
            // 
            // checkBoxRecoverMail
            // 
            checkBoxRecoverMail.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxRecoverMail.AutoSize = true;
            checkBoxRecoverMail.Location = new System.Drawing.Point(3, 9);
            checkBoxRecoverMail.Margin = new Padding(2);
            checkBoxRecoverMail.Name = "checkBoxRecoverMail";
            checkBoxRecoverMail.Size = new System.Drawing.Size(129, 17);
            checkBoxRecoverMail.TabIndex = 71;
            checkBoxRecoverMail.Text = "Recover Deleted Mail";
            checkBoxRecoverMail.UseVisualStyleBackColor = true;
            checkBoxRecoverMail.CheckedChanged += checkBoxRecoverMail_CheckedChanged;
            // 
            // button1
            // 
            button1.FlatAppearance.BorderColor = Color.Black;
            button1.FlatStyle = FlatStyle.Flat;
            button1.Location = new System.Drawing.Point(458, 3);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(101, 26);
            button1.TabIndex = 1;
            button1.Text = "Click Here";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(224, 9);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(218, 13);
            label2.TabIndex = 0;
            label2.Text = "Click on File for Mapping File to User Mailbox";
            label2.Click += label2_Click;
            // 
            // panel3
            // 
            panel3.BackColor = Color.White;
            panel3.Controls.Add(buttonCancel);
            panel3.Controls.Add(buttonMigration);
            panel3.Dock = DockStyle.Bottom;
            panel3.Location = new System.Drawing.Point(0, 471);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(608, 45);
            panel3.TabIndex = 1;
            panel3.Paint += panel3_Paint;
            // 
            // metroLabel1
            // 
            metroLabel1.AutoSize = true;
            metroLabel1.BackColor = SystemColors.Control;
            metroLabel1.ForeColor = Color.Black;
            metroLabel1.Location = new System.Drawing.Point(9, 18);
            metroLabel1.Name = "metroLabel1";
            metroLabel1.Size = new System.Drawing.Size(499, 19);
            metroLabel1.Style = MetroFramework.MetroColorStyle.Default;
            metroLabel1.TabIndex = 81;
            metroLabel1.Text = "Steps : First Mapping File to Office 365 Mailbox Then Click on Import Now Button   ";
            metroLabel1.Theme = MetroFramework.MetroThemeStyle.Light;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(button2);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(labelTokan);
            groupBox1.FlatStyle = FlatStyle.Flat;
            groupBox1.Location = new System.Drawing.Point(0, 143);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(578, 64);
            groupBox1.TabIndex = 75;
            groupBox1.TabStop = false;
            groupBox1.Text = "Import Notes :";
            // 
            // button2
            // 
            button2.FlatAppearance.BorderColor = Color.Gray;
            button2.FlatStyle = FlatStyle.Flat;
            button2.Location = new System.Drawing.Point(475, 11);
            button2.Name = "button2";
            button2.Size = new System.Drawing.Size(84, 26);
            button2.TabIndex = 84;
            button2.Text = "Click Here";
            button2.UseVisualStyleBackColor = true;
            button2.Click += button2_Click;
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label1.AutoSize = true;
            label1.BackColor = Color.Transparent;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Pixel, 254);
            label1.ForeColor = Color.IndianRed;
            label1.Location = new System.Drawing.Point(11, 22);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(458, 12);
            label1.TabIndex = 83;
            label1.Text = "If Error Message Found : The server cannot service this request right now. Try again later";
            // 
            // labelTokan
            // 
            labelTokan.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            labelTokan.AutoSize = true;
            labelTokan.BackColor = Color.Transparent;
            labelTokan.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 254);
            labelTokan.ForeColor = Color.Goldenrod;
            labelTokan.Location = new System.Drawing.Point(12, 43);
            labelTokan.Name = "labelTokan";
            labelTokan.Size = new System.Drawing.Size(111, 13);
            labelTokan.TabIndex = 82;
            labelTokan.Text = "--------------------------";
            // 
            // checkBoxMappingFolder
            // 
            checkBoxMappingFolder.AutoSize = true;
            checkBoxMappingFolder.BackColor = Color.Transparent;
            checkBoxMappingFolder.FlatAppearance.BorderColor = Color.IndianRed;
            checkBoxMappingFolder.FlatStyle = FlatStyle.System;
            checkBoxMappingFolder.ForeColor = SystemColors.ControlText;
            checkBoxMappingFolder.ImeMode = ImeMode.NoControl;
            checkBoxMappingFolder.Location = new System.Drawing.Point(0, 119);
            checkBoxMappingFolder.Name = "checkBoxMappingFolder";
            checkBoxMappingFolder.Size = new System.Drawing.Size(253, 18);
            checkBoxMappingFolder.TabIndex = 79;
            checkBoxMappingFolder.Text = "Replace && Mapping Folder to Exchaneg Online";
            checkBoxMappingFolder.UseVisualStyleBackColor = false;
            checkBoxMappingFolder.CheckedChanged += checkBoxMappingFolder_CheckedChanged;
            // 
            // MigrateToOffice365
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new System.Drawing.Size(608, 516);
            Controls.Add(progressBar1);
            Controls.Add(toolStripStatusL1);
            Controls.Add(metroLabel1);
            Controls.Add(panel3);
            Controls.Add(panelDesktop);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MigrateToOffice365";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Migrate To Office 365 or Exchange Server";
            Load += MigrateToOffice365_Load;
            ((System.ComponentModel.ISupportInitialize)objectListView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)fastObjectListView1).EndInit();
            panelDesktop.ResumeLayout(false);
            metroTabControl1.ResumeLayout(false);
            metroTabPage1.ResumeLayout(false);
            metroTabPage1.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panel3.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private BrightIdeasSoftware.FastObjectListView objectListView1;
        private BrightIdeasSoftware.OLVColumn FilePath;
        private BrightIdeasSoftware.OLVColumn olvColumn2;
        private BrightIdeasSoftware.OLVColumn olvColumn1;
        private BrightIdeasSoftware.FastObjectListView fastObjectListView1;
        private BrightIdeasSoftware.OLVColumn olvColumn3;
        private BrightIdeasSoftware.OLVColumn olvColumn4;
        private BrightIdeasSoftware.OLVColumn olvColumn5;
        private Button buttonCancel;
        private Button buttonMigration;
        private Label toolStripStatusL1;
        private ProgressBar progressBar1;
        private Panel panelDesktop;
        private Panel panel3;
        private Panel panel1;
        private Button button1;
        private Label label2;
        private MetroFramework.Controls.MetroLabel metroLabel1;
        private MetroFramework.Controls.MetroTabControl metroTabControl1;
        private MetroFramework.Controls.MetroTabPage metroTabPage1;
        private CheckBox checkBoxRecoverMail;
        private GroupBox groupBox1;
        private Button button2;
        private Label label1;
        private Label labelTokan;
        private CheckBox checkBoxMappingFolder;
    }
   
}
