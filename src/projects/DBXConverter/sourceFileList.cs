/*
 * Plain property bags for a mail converter: a source file holds its folders, and each folder holds
 * Aspose MAPI messages, header rows and mbox or MIME file lists, alongside classes for export
 * choices and save-progress counts. None of these classes has behavior or initializes its lists,
 * so every list stays null until a caller assigns one.
 */
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using System.Collections.Generic;

namespace DradeZa.projects.DBXConverter
{
    public class sourceFileList
    {
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public string tempPath { get; set; }
        /// <summary>
        /// Ties the data to a Windows Forms tree, so these objects are bound to the UI thread's
        /// controls.
        /// </summary>
        public System.Windows.Forms.TreeNode RootNode { get; set; }
        public string Status { get; set; }
        public string Mailbox { get; set; }
        public List<clsFolderList> FolderList { get; set; }
    }

    public class clsMessageHeader
    {
        public int szNo { get; set; }
        public string cPath { get; set; }

        public string szATTSTAT { get; set; }
        public string szTYPE { get; set; }
        public string szFrom { get; set; }
        public string szSubject { get; set; }
        /// <summary>
        /// The date is kept as text, so any ordering on it compares strings, not times.
        /// </summary>
        public string szDate { get; set; }
        public string szTO { get; set; }
        public string szCC { get; set; }
        public string szBCC { get; set; }
    }

    public class clsFolderList
    {
        public FolderInfo folderInfo { get; set; }
        public System.Windows.Forms.TreeNode TreeNode { get; set; }
        public string type { get; set; }
        public List<MapiMessage> MessageList { get; set; }
        public List<clsMessageHeader> MessageHeaderList { get; set; }
        public List<string> MboxFileList { get; set; }
        public List<string> MimeFileList { get; set; }
        public string FullPath { get; set; }
    }

    public class ExportDataOption
    {
        public string ExportOption { get; set; }
        public string ExportDesc { get; set; }
        public bool exportcheck { get; set; }
    }

    public class savingLogProgress
    {
        public string mailbox_name { get; set; }
        public string folder_path { get; set; }
        /// <summary>
        /// Loaded and saved counts are separate 64-bit totals that a caller can compare.
        /// </summary>
        public long loaded_message_count { get; set; }
        public long saved_message_count { get; set; }
    }
}
