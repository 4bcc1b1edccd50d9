using DradeZa.projects.DBXConverter;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DBXConverter.Tests
{
    public class MigrateToGmailTests : IDisposable
    {
        /// <summary>
        /// Not readonly because the refusing-server test swaps in another server; Dispose then
        /// closes whichever one is current.
        /// </summary>
        ImapServer server = new ImapServer();
        /// <summary>
        /// A unique folder per test instance keeps generated names like inbox.dbx from clashing
        /// between tests.
        /// </summary>
        readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "gmail-" + Path.GetRandomFileName())).FullName;
        Form form;

        /// <summary>Starts the program's gmail form on files of the given message counts.</summary>
        MigrateToGmail Start(params object[] files)
        {
            // Order is mode, host, port, user, password, then file paths; the port is taken from
            // the running server so the form talks to this instance.
            var args = new[] { "gmail", "127.0.0.1", server.Port.ToString(), ImapServer.User, ImapServer.Password }.ToList();
            // files holds name and message-count pairs, as in ("inbox.dbx", 3, "sent.dbx", 2).
            args.AddRange(DbxWriter.Files(dir, files));
            form = Program.CreateForm(args.ToArray());
            return (MigrateToGmail)form;
        }

        string[] Statuses()
        {
            // Column 2 of each row holds the status text, such as Pending, Completed, Cancel or
            // Failed.
            return FormDriver.Rows(form, "objectListView1").Select(row => row[2]).ToArray();
        }

        void Import()
        {
            FormDriver.Click(form, "buttonMigration");
            // Waits until every row reads Completed, so a row ending Failed would keep this
            // waiting; the refusing-server test uses its own wait.
            FormDriver.WaitFor(() => Statuses().All(status => status == "Completed"));
        }

        [Fact]
        public void OnOpenEachFileGetsTheMailboxOfItsNameOrTheDefault()
        {
            Start("BOB@old.dbx", 1, "inbox.dbx", 1).MailBoxList.Add("bob@example.com");
            form.Show();

            var rows = FormDriver.Rows(form, "objectListView1");
            Assert.Equal(new[] { Path.Combine(dir, "BOB@old.dbx"), "bob@example.com", "Pending" }, rows[0]);
            Assert.Equal(new[] { Path.Combine(dir, "inbox.dbx"), ImapServer.User, "Pending" }, rows[1]);
        }

        [Fact]
        public void ImportNowPutsEachFilesMessagesIntoItsOwnFolder()
        {
            Start("inbox.dbx", 3, "sent.dbx", 2).Show();
            Import();

            Assert.Equal(new[] { "Message 0", "Message 1", "Message 2" }, server.Subjects("DBXFileData/inbox.dbx"));
            Assert.Equal(new[] { "Message 200", "Message 201" }, server.Subjects("DBXFileData/sent.dbx"));
            var log = FormDriver.Rows(form, "fastObjectListView1");
            // The log list gives one row per file: its name, then its message count.
            Assert.Equal(new[] { "inbox.dbx", "sent.dbx" }, log.Select(row => row[0]));
            Assert.Equal(new[] { "3", "2" }, log.Select(row => row[1]));
        }

        [Fact]
        public void RecoverDeletedMailAlsoUploadsTheDeletedMessage()
        {
            Start("inbox.dbx", 2).Show();
            FormDriver.Find<CheckBox>(form, "checkBoxRecoverMail").Checked = true;
            Import();

            Assert.Equal(new[] { "Message 0", "Message 1", "Message 99" }, server.Subjects("DBXFileData/inbox.dbx"));
        }

        [Fact]
        public void ATrialCopyUploadsNoMoreThan31MessagesAFile()
        {
            Start("inbox.dbx", 35).Show();
            Import();

            Assert.Equal(31, server.Subjects("DBXFileData/inbox.dbx").Length);
        }

        [Fact]
        public void CancelMarksTheFilesNotDoneCancelImportNowRunsAgainAndExitCloses()
        {
            Start("inbox.dbx", 5, "sent.dbx", 5).Show();
            FormDriver.ImportAndCancel(form);

            Assert.Equal(new[] { "Cancel", "Cancel" }, Statuses());
            Assert.Empty(server.Subjects("DBXFileData/inbox.dbx").Concat(server.Subjects("DBXFileData/sent.dbx")));

            // A new Import Now runs in full.
            Import();
            Assert.Equal(5, server.Subjects("DBXFileData/sent.dbx").Length);
            FormDriver.Click(form, "buttonCancel");
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void AFileWhoseMessagesTheServerRefusesIsMarkedFailed()
        {
            // The old server is disposed before the field is replaced so it is not left running.
            server.Dispose();
            server = new ImapServer(2);
            Start("inbox.dbx", 1, "sent.dbx", 2).Show();
            FormDriver.Click(form, "buttonMigration");
            // Failed is accepted as a final state here, since Import's wait would never end on a
            // failed file.
            FormDriver.WaitFor(() => Statuses().All(status => status == "Completed" || status == "Failed"));

            Assert.Equal(new[] { "Completed", "Failed" }, Statuses());
            Assert.Equal(new[] { "Message 200" }, server.Subjects("DBXFileData/sent.dbx"));
        }

        [Fact]
        public void BadArgumentsStartNothing()
        {
            // A non-numeric port yields no form.
            Assert.Null(Program.CreateForm(new[] { "gmail", "127.0.0.1", "imap", ImapServer.User, ImapServer.Password, "inbox.dbx" }));
            // Arguments with no DBX files also yield no form.
            Assert.Null(Program.CreateForm(new[] { "gmail", "127.0.0.1", "143", ImapServer.User, ImapServer.Password }));
        }

        public void Dispose()
        {
            // form stays null when a test never calls Start, as in the bad-arguments test.
            form?.Dispose();
            server.Dispose();
        }
    }
}
