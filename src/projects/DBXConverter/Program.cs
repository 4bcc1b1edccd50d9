/*
 * Picks the target from the first argument. "gmail" opens an IMAP connection; "office365" signs in
 * and builds an Exchange Web Services client. Each path from the argument index given on becomes
 * one checked tree root and one source entry. These, the mailbox list, the user name and a fresh
 * temporary folder are handed to the matching migration form, which Main then runs. Arguments that
 * fit neither shape print the usage.
 */
using Aspose.Email.Clients.Imap;
using Microsoft.Exchange.WebServices.Data;
using Microsoft.Identity.Client;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using vsoftware_comman_api;

namespace DradeZa.projects.DBXConverter
{
    /// <summary>
    /// The start: builds the source list and tree from the .dbx paths given and opens one
    /// migration form with its collaborators.
    /// </summary>
    public static class Program
    {
        const string Usage = "usage: DBXConverter.exe gmail <host> <port> <user> <password> <file.dbx>...\n"
            + "       DBXConverter.exe office365 <store file: URI> <user> <mailbox>[,<mailbox>...] <file.dbx>...";

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for dialogs and
        /// drag-and-drop.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Form form = CreateForm(args);
            if (form == null)
            {
                Console.WriteLine(Usage);
                return;
            }
            Application.Run(form);
        }

        /// <summary>
        /// Returns the form the arguments ask for, or null when they don't fit the usage.
        /// </summary>
        public static Form CreateForm(string[] args)
        {
            int port;
            Uri store;
            TreeView treeView = new TreeView();
            // Needs mode, host, port, user, password and at least one file, with a numeric port.
            // For example, "gmail host 993 user pass a.dbx" has six arguments, and files start at
            // index 5. A non-numeric port falls through to the next check.
            if (args.Length >= 6 && args[0] == "gmail" && int.TryParse(args[2], out port))
            {
                MigrateToGmail form = new MigrateToGmail();
                form.treeView = treeView;
                form.sourceFileListData = SourceFiles(treeView, args, 5);
                form.MailBoxList = new List<string> { args[3] };
                form.defaultusername = args[3];
                form.tempPath = TempPath();
                // Any exception from constructing the client is not caught here and ends Main
                // before a form exists.
                form.imapclientservices = new ImapClient(args[1], port, args[3], args[4]);
                return form;
            }
            // The store must parse as an absolute file: URI; any other scheme or a relative path
            // makes the arguments not fit. Files start at index 4.
            if (args.Length >= 5 && args[0] == "office365" && Uri.TryCreate(args[1], UriKind.Absolute, out store) && store.IsFile)
            {
                // The folder mapping keeps its file in %LOCALAPPDATA%, which only Windows sets, and always to a folder that exists.
                if (Environment.GetEnvironmentVariable("LOCALAPPDATA") == null)
                {
                    // CreateDirectory returns the folder whether or not it already existed. The
                    // variable is changed for this process only.
                    Environment.SetEnvironmentVariable("LOCALAPPDATA", Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)).FullName);
                }
                AccessParameters access = new AccessParameters { _login_type = "MFA", currentmailbox = args[2] };
                // Result blocks until sign-in finishes; a failure surfaces as an
                // AggregateException out of CreateForm.
                AuthenticationResult token = access.GetAccessToken(access).Result;
                access.exservices = new ExchangeService { Url = store, Credentials = new OAuthCredentials(token.AccessToken) };
                // Tells Exchange Online to route requests to the signed-in account's mailbox.
                access.exservices.HttpHeaders.Add("X-AnchorMailbox", token.Account.Username);
                MigrateToOffice365 form = new MigrateToOffice365();
                form._access_paramiter = access;
                form.exservices = access.exservices;
                form.treeView = treeView;
                form.sourceFileListData = SourceFiles(treeView, args, 4);
                // Mailboxes are split on commas without trimming, so "a, b" yields " b" with its
                // leading space.
                form.MailBoxList = new List<string>(args[3].Split(','));
                form.defaultusername = args[2];
                form.tempPath = TempPath();
                return form;
            }
            return null;
        }

        /// <summary>
        /// One checked root node and one source entry for each path from args[first] on.
        /// </summary>
        static List<sourceFileList> SourceFiles(TreeView treeView, string[] args, int first)
        {
            List<sourceFileList> sources = new List<sourceFileList>();
            for (int i = first; i < args.Length; i++)
            {
                // Relative paths resolve against the current directory; whether the file exists is
                // not checked here.
                string path = Path.GetFullPath(args[i]);
                // The node text is the bare file name, so two files with the same name in
                // different folders get equal nodes. Only FilePath tells them apart.
                TreeNode node = treeView.Nodes.Add(Path.GetFileName(path));
                node.Checked = true;
                sources.Add(new sourceFileList
                {
                    FilePath = path,
                    FileName = node.Text,
                    RootNode = node,
                    FolderList = new List<clsFolderList> { new clsFolderList { TreeNode = node, FullPath = node.FullPath } }
                });
            }
            // Each entry's folder list starts with just its root node, whose FullPath is the file
            // name.
            return sources;
        }

        static string TempPath()
        {
            // A new 32-digit GUID folder per run keeps runs from sharing temporary files; nothing
            // here deletes it.
            string tempPath = Path.Combine(Path.GetTempPath(), "DBXConverter", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(tempPath);
            return tempPath;
        }
    }
}
