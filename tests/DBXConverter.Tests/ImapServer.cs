/*
 * Starts a local IMAP server through a bash script on construction and stops it on Dispose; each
 * call waits for the script to exit and throws if it fails. In between, Subjects signs in with
 * MailKit to read back what a test stored. Each instance gets its own port and a random temporary
 * folder.
 */
using MailKit;
using MailKit.Net.Imap;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace DBXConverter.Tests
{
    /// <summary>
    /// Runs the project's IMAP stand-in (stubs/imap-server.sh) for one test on a loopback port.
    /// </summary>
    sealed class ImapServer : IDisposable
    {
        /// <summary>
        /// Ports start from a base picked by process id, 10 apart per process: process 4321 starts
        /// at 20143 + 321 * 10 = 23353, and each new server takes the next port.
        /// </summary>
        static int nextPort = 20143 + Process.GetCurrentProcess().Id % 1000 * 10;

        public const string User = "alice@example.com";
        public const string Password = "secret";
        public readonly int Port = nextPort++;
        readonly string dir = Path.Combine(Path.GetTempPath(), "imap-" + Path.GetRandomFileName());

        /// <param name="messages">The most messages the account holds; 0 for no limit.</param>
        public ImapServer(int messages = 0)
        {
            Script("start", dir, Port.ToString(), User, Password, messages.ToString());
        }

        public static string RepoPath(string relative)
        {
            var at = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Climbs from the test binaries' folder through its parents until the relative path
            // exists there, so the script is found wherever the build output lies.
            while (!File.Exists(Path.Combine(at.FullName, relative)))
            {
                at = at.Parent;
            }
            return Path.Combine(at.FullName, relative);
        }

        /// <summary>The subjects in a folder, or null when there is no such folder.</summary>
        public string[] Subjects(string folderName)
        {
            using (var client = new ImapClient())
            {
                // A plain connection with no TLS, signing in as the account the script was started
                // with.
                client.Connect("127.0.0.1", Port, MailKit.Security.SecureSocketOptions.None);
                client.Authenticate(User, Password);
                IMailFolder folder;
                try
                {
                    folder = client.GetFolder(folderName);
                }
                catch (FolderNotFoundException)
                {
                    return null;
                }
                folder.Open(FolderAccess.ReadOnly);
                // Fetching 0 to -1 takes every message in the folder, loading only envelopes.
                return folder.Fetch(0, -1, MessageSummaryItems.Envelope).Select(m => m.Envelope.Subject).ToArray();
            }
        }

        void Script(params string[] args)
        {
            var start = new ProcessStartInfo("bash", "\"" + RepoPath("stubs/imap-server.sh") + "\" " + string.Join(" ", args)) { UseShellExecute = false };
            using (var process = Process.Start(start))
            {
                process.WaitForExit();
                // A non-zero exit becomes an exception naming the start or stop command that
                // failed.
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException("imap-server.sh " + args[0] + " failed");
                }
            }
        }

        public void Dispose()
        {
            Script("stop", dir);
        }
    }
}
