/*
 * Uploads the messages of DBX mail files to an IMAP account, one file at a time, and shows
 * per-file status and per-folder progress. On load, each file without a mailbox gets one by
 * matching the part of its file name before '@' against MailBoxList, and the caller's TreeView is
 * flattened into ListTreeNode. Import Now starts a BackgroundWorker running LoadData. For each
 * file whose tree node is checked, LoadData has a DBXReader parse or recover the messages into
 * .eml files under tempPath, creates a nested folder under "DBXFileData" and appends each message
 * through imapclientservices. The worker and the UI thread share cancel_process, upload_failed,
 * tempLog and CurrentFolder, and every control update from the worker goes through Invoke. The
 * caller sets sourceFileListData, MailBoxList, treeView, imapclientservices and tempPath before
 * the form loads, because Load and LoadData read them.
 */
using Aspose.Email.Clients.Imap;
using Aspose.Email.Storage.Pst;
using BrightIdeasSoftware;
using DradeZa.code;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using vsoftware_comman_api;
using Aspose.Email.Mapi;

namespace DradeZa.projects.DBXConverter
{
    public partial class MigrateToGmail : System.Windows.Forms.Form
    {
        /// <summary>
        /// Compared with "Full" in LoadData. Any other value, null included, stops each file's
        /// upload loop once the message index passes 30.
        /// </summary>
        public string SoftwareAs { get; set; }
        public vsoftware_comman_api.Product pd { get; set; }
        public List<clsFolderList> FolderList { get; set; }
        /// <summary>
        /// Connected IMAP client owned by the caller. Every folder check, folder creation, folder
        /// selection and append in this form goes through it.
        /// </summary>
        public ImapClient imapclientservices { get; set; }
        /// <summary>
        /// Mailbox given at load to a file whose name matches no entry in MailBoxList.
        /// </summary>
        public string defaultusername { get; set; }
        public string usertype { get; set; }
        /// <summary>
        /// Rows of the upper list. Load fills Mailbox and Status on them, and LoadData changes
        /// Status to Running and then to Completed, Cancel or Failed.
        /// </summary>
        public List<sourceFileList> sourceFileListData { get; set; }
        /// <summary>
        /// Directory that receives the per-index .eml files, the recovery output and the
        /// random-named files written just before an append.
        /// </summary>
        public string tempPath { get; set; }
        /// <summary>
        /// Folder tree whose check boxes decide which files are uploaded. It is read through
        /// ListTreeNode, which Load builds from it.
        /// </summary>
        public TreeView treeView { get; set; }
        string rootFolder = "Inbox";
        /// <summary>
        /// Set on the UI thread by the Cancel button and read by the worker before each message.
        /// LoadData clears it only when a run starts, so after a cancel every later file in the
        /// same run breaks at index 0 and is also marked Cancel.
        /// </summary>
        bool cancel_process;
        /// <summary>
        /// Reset for each file. It is set when a message throws in LoadData, when an append fails
        /// in ImportMailItems, or when no folder is found. Status uses it only if no cancel was
        /// made.
        /// </summary>
        bool upload_failed;

        /// <summary>
        /// Read only as the place to look for a folder named "Inbox" when folder creation gives
        /// nothing. While it is null, no fallback is made.
        /// </summary>
        ImapFolderInfoCollection folderInfoColl = null;
        PersonalStorage personalStorage;
        PersonalStorage pst;
        /// <summary>
        /// Target folder of the current file, set by InitFolderPathID. ImportImapServer sends
        /// nothing while it is null.
        /// </summary>
        ImapFolderInfo CurrentFolder;
        FolderInfo currentFolder;
        /// <summary>
        /// Set to "DBXFileData" by LoadData. It becomes the top IMAP folder that holds one
        /// subfolder per file, and the mailbox_name of every log row.
        /// </summary>
        private string DestinationStoreName = "";
        private string SourceOSTPath = "";
        /// <summary>
        /// Flat preorder list of all nodes in treeView, so that CheckFolderForSave can find a node
        /// by FullPath without walking the tree.
        /// </summary>
        List<TreeNode> ListTreeNode = new List<TreeNode>();
        public List<string> MailBoxList { get; set; }
        List<savingLogProgress> MessageLog;
        public bool recover_mail { get; set; }
        /// <summary>
        /// Log row for the file being uploaded. Progress_Step1 creates it, LoadData writes
        /// saved_message_count on it, and Progress_Step2 refreshes it.
        /// </summary>
        savingLogProgress tempLog;
        public bool connecting_thread { get; set; }

        public MigrateToGmail()
        {
            InitializeComponent();
        }


        [System.Runtime.InteropServices.DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        private static extern IntPtr CreateRoundRectRgn(
            int nLeftRect,
            int nTopRect,
            int nRightRect,
            int nBottomRect,
            int nWidthEllipse,
            int nHeightEllipse);




        /// <summary>
        /// One button does both jobs. During a run LoadData sets its text to "Cancel", so a click
        /// only raises the flag that the worker checks. Otherwise the click closes the form.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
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
        /// Starts the upload off the UI thread. Each click creates a new worker. LoadData disables
        /// the Import button once it reaches the first file, and the button stays disabled until
        /// the run ends.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                System.ComponentModel.BackgroundWorker bw = new System.ComponentModel.BackgroundWorker();
                bw.DoWork += new System.ComponentModel.DoWorkEventHandler(LoadData);
                bw.RunWorkerAsync();
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// Gives a mailbox to each file that has none, mirrors recover_mail into the check box,
        /// fills the upper list and flattens the tree. Files that already have a mailbox keep their
        /// status and are not set to Pending.
        /// </summary>
        private void MigrateToGmail_Load(object sender, EventArgs e)
        {
            try
            {
                foreach (sourceFileList sfl in sourceFileListData)
                {
                    if (string.IsNullOrEmpty(sfl.Mailbox))
                    {
                        try
                        {
                            sfl.Status = "Pending";
                            bool Mailbox_Found = false;
                            string username = sfl.FileName;
                            string[] spliting_data = username.Split(new char[] { '@' });
                            if (spliting_data.Count() > 1)
                            {
                                username = spliting_data[0];
                            }
                            foreach (string Mail in MailBoxList)
                            {
                                try
                                {
                                    string username2 = "";
                                    // An entry without '@' leaves username2 empty, so it can only
                                    // match a file name that is empty before its '@'.
                                    string[] spliting_data2 = Mail.Split(new char[] { '@' });
                                    if (spliting_data2.Count() > 1)
                                    {
                                        username2 = spliting_data2[0];
                                    }
                                    if (username.ToLower() == username2.ToLower())
                                    {
                                        Mailbox_Found = true;
                                        sfl.Mailbox = Mail;
                                        break;
                                    }
                                }
                                catch
                                {
                                }
                            }
                            // If MailBoxList is null, the foreach throws into the inner catch
                            // before this point, and the file keeps an empty mailbox.
                            if (!Mailbox_Found)
                            {
                                sfl.Mailbox = defaultusername;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch { }
            if (recover_mail)
            {
                // Setting Checked raises CheckedChanged only when the value changes. That handler
                // writes the same value back to recover_mail.
                checkBoxRecoverMail.Checked = true;
            }
            else
            {
                checkBoxRecoverMail.Checked = false;
            }
            objectListView1.AddObjects(sourceFileListData);
            // Each root is added before its descendants, which gives a depth-first preorder list.
            foreach (TreeNode root in treeView.Nodes)
            {
                ListTreeNode.Add(root);
                BuildTreeNodeList(ListTreeNode, root);
            }
        }
        public void BuildTreeNodeList(List<TreeNode> Nodes, TreeNode Node)
        {
            foreach (TreeNode tn in Node.Nodes)
            {
                Nodes.Add(tn);
                BuildTreeNodeList(Nodes, tn);
            }
        }
        /// <summary>
        /// Creates each level of the path in turn, so that parent folders exist before their
        /// children. IMAP names are joined with '/' whatever separator the input used. FolderType
        /// is not read.
        /// </summary>
        private ImapFolderInfo CreateFolder(string folderPath, string FolderType)
        {
            try
            {
                ImapFolderInfo currentFolder = null;
                string vfolderPath = "";
                if (!String.IsNullOrEmpty(folderPath))
                {
                    try
                    {
                        // Both separators split the path. "DBXFileData\\Inbox.dbx" first creates
                        // "DBXFileData" and then "DBXFileData/Inbox.dbx".
                        string[] path_data = folderPath.Split(new string[] { "\\", "/" }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string path in path_data)
                        {
                            try
                            {
                                if (!String.IsNullOrEmpty(path))
                                {
                                    vfolderPath = vfolderPath + path;
                                    if (!imapclientservices.ExistFolder(vfolderPath))
                                    {
                                        imapclientservices.CreateFolder(vfolderPath);
                                    }
                                    // A trailing '/' is kept for the next level and trimmed below.
                                    // After the last level vfolderPath is
                                    // "DBXFileData/Inbox.dbx/".
                                    vfolderPath = vfolderPath + "/";
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch
                    {
                    }
                    // If every segment was empty, vfolderPath is "", Substring(0, -1) throws, and
                    // the outer catch returns null.
                    folderPath = vfolderPath.Substring(0, vfolderPath.Length - 1);
                    if (imapclientservices.ExistFolder(folderPath))
                    {
                        currentFolder = imapclientservices.GetFolderInfo(folderPath);

                    }
                    else
                    {
                        imapclientservices.CreateFolder(folderPath);
                        currentFolder = imapclientservices.GetFolderInfo(folderPath);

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
        /// Wraps CreateFolder with a fallback. If it returns null or throws, the first folder in
        /// folderInfoColl whose Name is exactly "Inbox" is used, with case counted.
        /// </summary>
        private ImapFolderInfo InitFolderPathID(string folderpath, string folderType)
        {
            ImapFolderInfo folder = null;
            try
            {
                folder = CreateFolder(folderpath, folderType);
                if (folder == null && folderInfoColl != null)
                {
                    foreach (ImapFolderInfo imapFolderInfo in folderInfoColl)
                    {
                        if (imapFolderInfo.Name == "Inbox")
                        {
                            folder = imapFolderInfo;
                            break;
                        }
                    }
                }

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                if (folderInfoColl != null)
                {
                    foreach (ImapFolderInfo imapFolderInfo in folderInfoColl)
                    {
                        if (imapFolderInfo.Name == "Inbox")
                        {
                            folder = imapFolderInfo;
                            break;
                        }
                    }
                }
            }
            return folder;
        }
        /// <summary>
        /// Splits append on backslashes only and drops empty segments. For example ("DBXFileData",
        /// "a\\b.dbx") gives "DBXFileData\\a\\b.dbx" on Windows. A '/' inside append stays in its
        /// segment, and CreateFolder splits there later. A null or empty append returns sourcePath
        /// unchanged.
        /// </summary>
        private string PathCombine(string sourcePath, string append)
        {
            if (!String.IsNullOrEmpty(append))
            {
                string[] split_append = append.Split(new char[] { '\\' });
                foreach (string sa in split_append)
                {
                    if (!String.IsNullOrEmpty(sa))
                    {
                        sourcePath = Path.Combine(sourcePath, sa);
                    }
                }
            }
            return sourcePath;
        }
        /// <summary>
        /// Starts a new log row for the file. When called from the worker, it adds the row and
        /// scrolls to it on the UI thread. Maximum is counter + 1, so the indices 0 to counter - 1
        /// written by Progress_Step2 always fit.
        /// </summary>
        private void Progress_Step1(string path, int counter)
        {
            // Replaced for each file. LoadData and Progress_Step2 keep writing to and refreshing
            // this shared instance until the next call.
            tempLog = new savingLogProgress();
            tempLog.mailbox_name = DestinationStoreName;
            tempLog.folder_path = path;
            tempLog.loaded_message_count = counter;
            tempLog.saved_message_count = 0;
            if (progressBar1.InvokeRequired)
            {
                progressBar1.Invoke(new MethodInvoker(delegate
                {
                    progressBar1.Maximum = counter + 1;
                    toolStripStatusL1.Text = "Loading Message : ( " + path + " )";
                    if (tempLog != null)
                    {
                        fastObjectListView1.AddObject(tempLog);
                        fastObjectListView1.RefreshObject(tempLog);
                        fastObjectListView1.EnsureVisible(fastObjectListView1.GetItemCount() - 1);
                    }
                }));
            }
            else
            {
                if (tempLog != null)
                {
                    fastObjectListView1.AddObject(tempLog);
                    fastObjectListView1.RefreshObject(tempLog);
                    fastObjectListView1.EnsureVisible(fastObjectListView1.GetItemCount() - 1);
                }
                toolStripStatusL1.Text = "Loading Message : ( " + path + " )";
                progressBar1.Maximum = counter + 1;
            }
        }

        /// <summary>
        /// Moves the progress bar to message index i and shows the subject. label1 is only used to
        /// test for the UI thread. A null subject updates the bar but not the status text or the
        /// log row.
        /// </summary>
        private void Progress_Step2(int i, int counter, string Subject)
        {
            if (label1.InvokeRequired)
            {
                label1.Invoke(new MethodInvoker(delegate
                {
                    progressBar1.Value = i;
                    if (Subject != null)
                    {
                        toolStripStatusL1.Text = "Saving Message " + i.ToString() + "/" + counter.ToString() + ": ( " + Subject + " )";
                        if (tempLog != null)
                        {

                            fastObjectListView1.RefreshObject(tempLog);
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

                        fastObjectListView1.RefreshObject(tempLog);
                    }
                }
            }
        }
        /// <summary>
        /// Splits on both separators and returns the last non-empty segment. For example "a\\b/"
        /// gives "b". A path with no segments gives null.
        /// </summary>
        public string GetLastPathSegment(string path)
        {
            string[] segments = path.Split(new string[] { "\\", "/" }, StringSplitOptions.RemoveEmptyEntries);
            return segments.LastOrDefault();
        }



        /// <summary>
        /// Files are processed one at a time. Each file is parsed or recovered, given its own IMAP
        /// folder, and then uploaded message by message, with its status set to Running and then to
        /// Completed, Cancel, or Failed when a message or its folder could not be put on the server.
        /// </summary>
        private void LoadData(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            // A cancel ends only the run it was pressed in.
            cancel_process = false;
            // LoadData runs on the worker thread, so control changes are sent to the UI thread
            // whenever InvokeRequired is true.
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
            // With an empty list, no file is processed, and only the final step that restores the
            // list and the Exit text runs.
            if (sourceFileListData.Count > 0)
            {
                try
                {
                    DestinationStoreName = "DBXFileData";
                    try
                    {
                        foreach (sourceFileList sofList in sourceFileListData)
                        {
                            // Cleared for each file, so a failure marks only the file it happened
                            // in.
                            upload_failed = false;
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
                            // A file with no RootNode, or whose node is unchecked or not in
                            // ListTreeNode, uploads nothing. With no cancel and no failure it is
                            // still marked Completed.
                            if (sofList.RootNode != null)
                            {
                                if (CheckFolderForSave(sofList.RootNode.FullPath))
                                {
                                    string filename = sofList.FileName;
                                    int counter = 0;
                                    // Per-file folder path. File name "Inbox.dbx" gives
                                    // "DBXFileData\\Inbox.dbx", which CreateFolder turns into
                                    // "DBXFileData/Inbox.dbx".
                                    string TempFolder = PathCombine(DestinationStoreName, filename);
                                    using (DBXReader dBXReader = new DBXReader())
                                    {
                                        // Recovery runs if the box is ticked or the reader already
                                        // has its recover_mail flag set. counter is the number of
                                        // messages it reports. Zero skips the file without marking
                                        // it Failed.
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
                                                // If no folder can be made, this falls back to a
                                                // folder named "Inbox" from folderInfoColl, when
                                                // that collection is set. A null result skips the
                                                // file's messages and marks the file Failed.
                                                CurrentFolder = InitFolderPathID(TempFolder, "folder");
                                                if (CurrentFolder != null)
                                                {
                                                    try
                                                    {
                                                        // Selecting the folder matters because
                                                        // ImportMailItems appends to
                                                        // imapclientservices.CurrentFolder, not to the local
                                                        // CurrentFolder. A failed select or subscribe is
                                                        // ignored, and appends then go to whatever folder
                                                        // was selected before.
                                                        imapclientservices.SelectFolder(CurrentFolder.Name);
                                                        imapclientservices.SubscribeFolder(imapclientservices.CurrentFolder.Name);
                                                    }
                                                    catch (Exception)
                                                    {
                                                    }

                                                    Progress_Step1(filename, counter);

                                                    if (counter > 0)
                                                    {
                                                        for (int i = 0; i < counter; i++)
                                                        {
                                                            // When SoftwareAs is not "Full", the loop breaks at
                                                            // i = 31, so at most 31 messages (indices 0 to 30)
                                                            // are uploaded per file.
                                                            if (cancel_process || (SoftwareAs != "Full" && i > 30))
                                                            {
                                                                break;
                                                            }
                                                            // Holds the index of the message now being sent,
                                                            // which is the number attempted before it, not a
                                                            // count of confirmed appends.
                                                            tempLog.saved_message_count = i;
                                                            try
                                                            {
                                                                // Default location for message i when not
                                                                // recovering. i = 5 gives "00000005.eml" in
                                                                // tempPath.
                                                                string maildata_FilePath = Path.Combine(tempPath, i.ToString("D8") + ".eml");
                                                                try
                                                                {
                                                                    // In recover mode the reader has already written the
                                                                    // .eml files, so its own path list is used instead
                                                                    // of extracting by index. An extract or lookup
                                                                    // failure is swallowed, and the Load below then
                                                                    // fails for this message, which is skipped and
                                                                    // marks the file Failed.
                                                                    if (dBXReader.recover_mail)
                                                                    {
                                                                        maildata_FilePath = dBXReader.eml_files[i];
                                                                    }
                                                                    else
                                                                    {
                                                                        DBXReader.Extract(i, maildata_FilePath);
                                                                    }
                                                                }
                                                                catch { }
                                                                // If the load throws, the outer catch marks the file
                                                                // Failed and the loop moves on to the next index.
                                                                var message = Aspose.Email.MailMessage.Load(maildata_FilePath);
                                                                if (message != null)
                                                                {
                                                                    var mapiMessage = Aspose.Email.Mapi.MapiMessage.FromMailMessage(message);
                                                                    if (mapiMessage != null)
                                                                    {
                                                                        try
                                                                        {
                                                                            // An exception here skips the progress update for
                                                                            // this message and does not set upload_failed. A
                                                                            // failed append still sets it inside
                                                                            // ImportMailItems.
                                                                            ImportImapServer(mapiMessage.MessageClass, mapiMessage);
                                                                            Progress_Step2(i, counter, mapiMessage.Subject);
                                                                        }
                                                                        catch
                                                                        {

                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            catch
                                                            {
                                                                upload_failed = true;
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    upload_failed = true;
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                // A failure while getting the folder is only logged
                                                // here. Status then depends on the flags set up to
                                                // that point.
                                                Console.WriteLine(ex.Message);
                                            }
                                        }
                                    }
                                }
                            }
                            // Precedence is Cancel, then Failed, then Completed, so a cancelled
                            // file that also had failures shows Cancel.
                            if (buttonMigration.InvokeRequired)
                            {
                                buttonMigration.Invoke(new MethodInvoker(delegate
                                {
                                    if (cancel_process)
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
                                if (cancel_process)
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
                    catch { }
                    // Runs after the file loop, even when it ended through the swallowed
                    // exception. The success text appears whatever statuses the files got.
                    if (buttonMigration.InvokeRequired)
                    {
                        buttonMigration.Invoke(new MethodInvoker(delegate
                        {
                            buttonMigration.Enabled = true;
                            progressBar1.Value = 0;
                            toolStripStatusL1.Text = "Gmail or IMAP Account Import process has been completed successfully";
                        }));
                    }
                    else
                    {
                        buttonMigration.Enabled = true;
                        progressBar1.Value = 0;
                        toolStripStatusL1.Text = "Gmail or IMAP Account Import process has been completed successfully";
                    }
                }
                catch { }
            }

            // Always runs, even for an empty list, so the upper list is re-enabled and the button
            // goes back to closing the form.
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
        /// Both the note classes and every other message class go to ImportMailItems. Whether
        /// anything is sent depends only on CurrentFolder being non-null.
        /// </summary>
        private void ImportImapServer(string itemType, MapiMessage message)
        {
            try
            {
                if (CurrentFolder != null)
                {
                    try
                    {
                        if ((itemType == "IPF.Note") || (itemType == "IPM.Note"))
                        {
                            ImportMailItems(message);
                        }
                        else
                        {
                            ImportMailItems(message);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Writes the message to a random-named .eml file in tempPath and appends it to the folder
        /// now selected on the client. The file is deleted only after a successful append. If the
        /// client has no selected folder or its name is empty, nothing is sent and no failure is
        /// flagged.
        /// </summary>
        private void ImportMailItems(Aspose.Email.Mapi.MapiMessage message)
        {
            try
            {

                string filename = PathCombine(tempPath, GetFormNumber() + ".eml");
                message.Save(filename, Aspose.Email.SaveOptions.DefaultEml);
                try
                {
                    if (imapclientservices.CurrentFolder != null)
                    {
                        if (!String.IsNullOrEmpty(imapclientservices.CurrentFolder.Name))
                        {
                            imapclientservices.AppendMessage(imapclientservices.CurrentFolder.Name, filename);
                            File.Delete(filename);
                        }
                    }
                }
                catch (Exception)
                {
                    // Marks the whole current file Failed. LoadData reads this flag when it sets
                    // the status.
                    upload_failed = true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// XORs the four 32-bit words of a new GUID and formats the result as hex without padding,
        /// which gives one to eight characters. It is used as a temporary file name.
        /// </summary>
        public string GetFormNumber()
        {
            byte[] buffer = Guid.NewGuid().ToByteArray();

            uint iRoot = BitConverter.ToUInt32(buffer, 0)
                          ^ BitConverter.ToUInt32(buffer, 4)
                          ^ BitConverter.ToUInt32(buffer, 8)
                          ^ BitConverter.ToUInt32(buffer, 12);
            return iRoot.ToString("X");
        }
        /// <summary>
        /// Returns the Checked state of the first node in ListTreeNode whose FullPath equals
        /// fullpath, or false when none matches. Later nodes with the same path are never looked
        /// at.
        /// </summary>
        private bool CheckFolderForSave(string fullpath)
        {
            bool FolderCheck = false;
            foreach (TreeNode tn in ListTreeNode)
            {
                if (tn.FullPath == fullpath)
                {
                    if (tn.Checked)
                    {
                        FolderCheck = true;
                        break;
                    }
                    else
                    {
                        FolderCheck = false;
                        break;
                    }
                }
            }
            return FolderCheck;
        }

        /// <summary>
        /// Keeps the public recover_mail property equal to the box's state. LoadData reads the box
        /// itself.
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
    }
}
