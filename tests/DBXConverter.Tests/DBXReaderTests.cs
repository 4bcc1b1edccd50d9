/*
 * Checks DBXReader against files that DbxWriter builds. Parse must count only the messages listed
 * in the tree, Extract must give each back by index in tree order, and RecoverMail must also
 * return the deleted message after the listed ones and remove its files on Dispose. Files that are
 * no message store, are missing or have a broken tree must give 0.
 */
using DradeZa.code;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace DBXConverter.Tests
{
    public class DBXReaderTests
    {
        /// <summary>
        /// xUnit makes a new instance per test, so every test writes into its own random temporary
        /// folder.
        /// </summary>
        readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dbxreader-" + Path.GetRandomFileName())).FullName;

        [Fact]
        public void ParseAndExtractGiveBackEveryListedMessageInTreeOrder()
        {
            var messages = Enumerable.Range(0, 5).Select(i => DbxWriter.Message(i, i * 10)).ToList();
            string dbx = Path.Combine(dir, "inbox.dbx");
            // The deleted Message(99) has blocks but no tree entry, so Parse counts 5, not 6.
            DbxWriter.Write(dbx, messages, new[] { DbxWriter.Message(99) });

            using (var reader = new DBXReader())
            {
                Assert.Equal(5, reader.Parse(dbx));
                for (int i = 0; i < messages.Count; i++)
                {
                    string eml = Path.Combine(dir, i + ".eml");
                    DBXReader.Extract(i, eml);
                    Assert.Equal(messages[i], File.ReadAllText(eml));
                }
            }
        }

        [Fact]
        public void RecoverMailAlsoFindsTheDeletedMessage()
        {
            var messages = new List<string> { DbxWriter.Message(1, 20), DbxWriter.Message(2) };
            string deleted = DbxWriter.Message(3, 15);
            string dbx = Path.Combine(dir, "inbox.dbx");
            DbxWriter.Write(dbx, messages, new[] { deleted });

            var reader = new DBXReader { recover_temp_dir = dir };
            Assert.Equal(3, reader.RecoverMail(dbx));
            Assert.Equal(messages.Concat(new[] { deleted }), reader.eml_files.Select(File.ReadAllText));
            var written = reader.eml_files.ToList();
            reader.Dispose();
            Assert.DoesNotContain(written, File.Exists);
        }

        [Fact]
        public void FilesThatAreNoMessageDbxGiveNothing()
        {
            string text = Path.Combine(dir, "notes.dbx");
            // 0x3000 bytes is longer than the 0x24BC-byte header, so its length alone does not set
            // it apart from a real store.
            File.WriteAllText(text, new string('x', 0x3000));
            string folders = Path.Combine(dir, "Folders.dbx");
            DbxWriter.Write(folders, new[] { DbxWriter.Message(1) });
            byte[] data = File.ReadAllBytes(folders);
            // Raises by one the low byte of the second header word that DbxWriter writes at 0x04,
            // so the file no longer carries the value given to message files.
            data[4] = 0xC6;
            File.WriteAllBytes(folders, data);

            var reader = new DBXReader { recover_temp_dir = dir };
            Assert.Equal(0, reader.Parse(text));
            Assert.Equal(0, reader.Parse(folders));
            Assert.Equal(0, reader.Parse(Path.Combine(dir, "missing.dbx")));
            Assert.Equal(0, reader.RecoverMail(folders));
        }

        [Fact]
        public void ABrokenTreeGivesNothingRatherThanPartOfTheFile()
        {
            string dbx = Path.Combine(dir, "inbox.dbx");
            DbxWriter.Write(dbx, new[] { DbxWriter.Message(1), DbxWriter.Message(2) });
            byte[] data = File.ReadAllBytes(dbx);
            // Moves the root-node offset stored at 0xE4 by 4 through its low byte, so it no longer
            // points at the start of any node.
            data[0xE4] += 4;
            File.WriteAllBytes(dbx, data);

            Assert.Equal(0, new DBXReader().Parse(dbx));
        }
    }
}
