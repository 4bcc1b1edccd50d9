/*
 * Drives the program's office365 form against a folder-backed store passed as a file URI, so each
 * imported message lands as an .eml file under store/<mailbox>/DBXFileData/<folder>. The
 * constructor clears LOCALAPPDATA and points XDG_DATA_HOME at a folder that does not exist yet.
 * The folder-mapping test then expects FolderMapping.ini to be written there. Start disposes any
 * earlier form before creating and showing a new one, so one test can reopen the form and see what
 * was kept. Subjects reads the store back so assertions can compare saved message subjects with
 * the generated ones.
 */
using DradeZa.projects.DBXConverter;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DBXConverter.Tests
{
    public class MigrateToOffice365Tests : IDisposable
    {
        const string User = "alice@example.com";
        readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "o365-" + Path.GetRandomFileName())).FullName;
        /// <summary>
        /// Everything the form writes goes below this folder, which Subjects reads back.
        /// </summary>
        string Store { get { return Path.Combine(dir, "store"); } }
        MigrateToOffice365 form;

        public MigrateToOffice365Tests()
        {
            // As on a new account: no LOCALAPPDATA, and the data folder the start falls back on isn't there yet.
            Environment.SetEnvironmentVariable("LOCALAPPDATA", null);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(dir, "data"));
        }

        /// <summary>Starts the program's office365 form on files of the given message counts.</summary>
        MigrateToOffice365 Start(params object[] files)
        {
            // Arguments are mode, store URI ending in a slash, the signed-in user, then a
            // comma-separated mailbox list, followed by the DBX file paths.
            var args = new[] { "office365", new Uri(Store + "/").AbsoluteUri, User, User + ",bob@example.com" }.ToList();
            args.AddRange(DbxWriter.Files(dir, files));
            // Disposing the earlier form lets a test open a second one, as the folder-mapping test
            // does.
            form?.Dispose();
            form = (MigrateToOffice365)Program.CreateForm(args.ToArray());
            form.Show();
            return form;
        }

        string[] Column(int column)
        {
            // Column 1 holds the mailbox and column 2 the status.
            return FormDriver.Rows(form, "objectListView1").Select(row => row[column]).ToArray();
        }

        void Import()
        {
            FormDriver.Click(form, "buttonMigration");
            FormDriver.WaitFor(() => Column(2).All(status => status == "Completed"));
        }

        /// <summary>The subjects stored in a mailbox folder, in the order they were saved.</summary>
        string[] Subjects(string mailbox, string folder)
        {
            string path = Path.Combine(Store, mailbox, "DBXFileData", folder);
            // A missing folder gives an empty array instead of throwing, so tests can assert that
            // nothing was written.
            return Directory.Exists(path)
                ? Directory.GetFiles(path, "*.eml").OrderBy(eml => eml).Select(eml => MimeKit.MimeMessage.Load(eml).Subject).ToArray()
                : new string[0];
        }

        [Fact]
        public void ImportNowPutsEachFilesMessagesIntoItsMailbox()
        {
            Start("inbox.dbx", 3, "BOB@sent.dbx", 2);
            Assert.Equal(new[] { User, "bob@example.com" }, Column(1));
            Import();

            Assert.Equal(new[] { "Message 0", "Message 1", "Message 2" }, Subjects(User, "inbox.dbx"));
            Assert.Equal(new[] { "Message 200", "Message 201" }, Subjects("bob@example.com", "BOB@sent.dbx"));
            // Each saved message also gets a .props file beside its .eml; the test checks two
            // property lines in the first one.
            string props = File.ReadAllText(Path.Combine(Store, User, "DBXFileData", "inbox.dbx", "00000001.props"));
            Assert.Contains("0x0E07 Integer 1", props);
            Assert.Contains("0x0E06 SystemTime 2004-03-01T10:00:00", props);
        }

        [Fact]
        public void RecoverDeletedMailAlsoUploadsTheDeletedMessage()
        {
            Start("inbox.dbx", 2);
            FormDriver.Find<CheckBox>(form, "checkBoxRecoverMail").Checked = true;
            Import();

            Assert.Equal(new[] { "Message 0", "Message 1", "Message 99" }, Subjects(User, "inbox.dbx"));
        }

        [Fact]
        public void ATrialCopyUploadsNoMoreThan31MessagesAFile()
        {
            Start("inbox.dbx", 35);
            Import();

            Assert.Equal(31, Subjects(User, "inbox.dbx").Length);
        }

        [Fact]
        public void CancelMarksTheFilesNotDoneCancelAndImportNowRunsAgain()
        {
            Start("inbox.dbx", 5, "sent.dbx", 5);
            FormDriver.ImportAndCancel(form);

            // Both files end as Cancel and neither folder receives any message.
            Assert.Equal(new[] { "Cancel", "Cancel" }, Column(2));
            Assert.Empty(Subjects(User, "inbox.dbx").Concat(Subjects(User, "sent.dbx")));

            // A new Import Now runs in full.
            Import();
            Assert.Equal(5, Subjects(User, "sent.dbx").Length);
        }

        [Fact]
        public void AnotherMailboxChosenInTheMappingDialogGetsTheImport()
        {
            Start("inbox.dbx", 2);
            // The handler is set up before the click that opens the dialog, because the test can
            // only act on the dialog once it is shown.
            FormDriver.WhenShown<EWS_Mapping>(dialog =>
            {
                var mailboxes = FormDriver.Find<ComboBox>(dialog, "comboBoxMailbox");
                // The dialog is expected to preselect the signed-in user.
                Assert.Equal(User, mailboxes.SelectedItem);
                mailboxes.SelectedItem = "bob@example.com";
                FormDriver.Click(dialog, "buttonOK");
            });
            FormDriver.Click(form, "button1");

            Assert.Equal(new[] { "bob@example.com" }, Column(1));
            Import();
            Assert.Equal(new[] { "Message 0", "Message 1" }, Subjects("bob@example.com", "inbox.dbx"));
            Assert.Empty(Subjects(User, "inbox.dbx"));
        }

        [Fact]
        public void AFolderMappingRenamesTheDestinationAndIsKeptForTheNextOpen()
        {
            Start("inbox.dbx", 2);
            // Records whether Save showed an error, so the check runs on the test thread after the
            // dialog has closed.
            bool failed = false;
            FormDriver.WhenShown<FolderMappingReplace>(dialog =>
            {
                var grid = FormDriver.Find<DataGridView>(dialog, "dataGridViewMapping");
                Assert.Equal("inbox.dbx", grid.Rows[0].Cells["source_folder"].Value);
                grid.CurrentCell = grid.Rows[0].Cells["destination_folder"];
                Assert.True(grid.BeginEdit(true));
                grid.EditingControl.Text = "Old Inbox";
                failed = FormDriver.ClickClosingMessageBoxes(dialog, "buttonSave");
                // On an error the dialog is closed here so the test reaches the assert instead of
                // waiting on an open dialog.
                if (failed)
                {
                    dialog.Close();
                }
            });
            // Checking this box is what brings up the mapping dialog handled above.
            FormDriver.Find<CheckBox>(form, "checkBoxMappingFolder").Checked = true;
            Assert.False(failed, "Save showed an error");
            Import();
            Assert.Equal(new[] { "Message 0", "Message 1" }, Subjects(User, "Old Inbox"));
            // With LOCALAPPDATA cleared, the mapping file is expected under the XDG_DATA_HOME
            // folder set in the constructor.
            Assert.True(File.Exists(Path.Combine(dir, "data", "FolderMapping.ini")));

            // A second form must show the saved destination, proving the mapping outlives the
            // first form.
            Start("inbox.dbx", 1);
            string destination = null;
            FormDriver.WhenShown<FolderMappingReplace>(dialog =>
            {
                destination = (string)FormDriver.Find<DataGridView>(dialog, "dataGridViewMapping").Rows[0].Cells["destination_folder"].Value;
                dialog.Close();
            });
            FormDriver.Find<CheckBox>(form, "checkBoxMappingFolder").Checked = true;
            Assert.Equal("Old Inbox", destination);
        }

        [Fact]
        public void ATokenAboutToExpireIsRenewedDuringTheImport()
        {
            Start("inbox.dbx", 2);
            var access = form._access_paramiter;
            // An expiry five minutes ahead makes the token count as about to expire during the
            // import.
            access.session_expire_time = DateTimeOffset.Now.AddMinutes(5);
            string oldToken = access.authResult.AccessToken;
            Import();

            Assert.NotEqual(oldToken, access.authResult.AccessToken);
            // The renewed expiry must be at least fifty minutes ahead.
            Assert.True(access.session_expire_time > DateTimeOffset.Now.AddMinutes(50));
            // The new token must also reach the EWS service credentials, not only the stored
            // result.
            Assert.Equal(access.authResult.AccessToken, ((Microsoft.Exchange.WebServices.Data.OAuthCredentials)form.exservices.Credentials).Token);
            Assert.StartsWith(User + " Tokan Expire Time : " + access.session_expire_time.LocalDateTime, FormDriver.Find<Label>(form, "labelTokan").Text);
        }

        public void Dispose()
        {
            // Only the form needs closing; this class starts no server.
            form?.Dispose();
        }
    }
}
