using Aspose.Email.Clients.Imap;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace DradeZa.projects.DBXConverter
{
    /// <summary>
    /// The start: builds the source list and tree from the .dbx paths given and opens one
    /// migration form with its collaborators.
    /// </summary>
    public static class Program
    {
        const string Usage = "usage: DBXConverter.exe gmail <host> <port> <user> <password> <file.dbx>...";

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
            if (args.Length < 6 || args[0] != "gmail" || !int.TryParse(args[2], out port))
            {
                return null;
            }
            TreeView treeView = new TreeView();
            MigrateToGmail form = new MigrateToGmail();
            form.treeView = treeView;
            form.sourceFileListData = SourceFiles(treeView, args, 5);
            form.MailBoxList = new List<string> { args[3] };
            form.defaultusername = args[3];
            form.tempPath = TempPath();
            form.imapclientservices = new ImapClient(args[1], port, args[3], args[4]);
            return form;
        }

        /// <summary>
        /// One checked root node and one source entry for each path from args[first] on.
        /// </summary>
        static List<sourceFileList> SourceFiles(TreeView treeView, string[] args, int first)
        {
            List<sourceFileList> sources = new List<sourceFileList>();
            for (int i = first; i < args.Length; i++)
            {
                string path = Path.GetFullPath(args[i]);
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
            return sources;
        }

        static string TempPath()
        {
            string tempPath = Path.Combine(Path.GetTempPath(), "DBXConverter", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(tempPath);
            return tempPath;
        }
    }
}
