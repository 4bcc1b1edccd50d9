using System;
using System.Collections.Generic;
using System.IO;

namespace DradeZa.code
{
    /// <summary>
    /// Reads the messages of an Outlook Express .dbx message file. Parse walks the file's message
    /// tree and Extract then writes one of those messages as an .eml; RecoverMail instead scans the
    /// whole file for message text, so messages deleted from the tree come back too.
    /// </summary>
    public class DBXReader : IDisposable
    {
        const int HeaderSize = 0x24BC;
        const int BlockBodySize = 0x200;

        public bool recover_mail { get; set; }
        public string recover_temp_dir { get; set; }
        public string ExecutablePath { get; set; }
        public List<string> eml_files { get; set; } = new List<string>();

        // Extract is called on the type, so the file last parsed and the offsets of its messages'
        // first text blocks are kept here.
        static byte[] parsedData;
        static List<int> parsedMessages = new List<int>();

        /// <summary>
        /// Returns the number of messages in the file's message tree, or 0 when the file is not a
        /// message .dbx or can't be read.
        /// </summary>
        public int Parse(string path)
        {
            parsedData = null;
            parsedMessages = new List<int>();
            try
            {
                byte[] data = File.ReadAllBytes(path);
                if (!IsMessageFile(data))
                {
                    return 0;
                }
                List<int> messages = new List<int>();
                WalkTree(data, ReadInt(data, 0xE4), messages, 0);
                parsedData = data;
                parsedMessages = messages;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return parsedMessages.Count;
        }

        /// <summary>
        /// Writes message index of the file last parsed to emlPath, its text exactly as stored.
        /// </summary>
        public static void Extract(int index, string emlPath)
        {
            File.WriteAllBytes(emlPath, ReadChain(parsedData, parsedMessages[index]));
        }

        /// <summary>
        /// Scans the file for chains of message blocks that nothing else points to, writes each
        /// message to recover_temp_dir, lists the paths in eml_files and returns their count.
        /// </summary>
        public int RecoverMail(string path)
        {
            eml_files.Clear();
            try
            {
                byte[] data = File.ReadAllBytes(path);
                if (!IsMessageFile(data))
                {
                    return 0;
                }
                List<int> found = new List<int>();
                for (int offset = HeaderSize; offset + 0x10 <= data.Length; offset += 4)
                {
                    if (IsMessageBlock(data, offset))
                    {
                        found.Add(offset);
                    }
                }
                // A block counts when its next is 0 or another block; a chain starts at a block
                // that no other block points to.
                HashSet<int> all = new HashSet<int>(found);
                List<int> blocks = found.FindAll(block => ReadInt(data, block + 0x0C) == 0 || all.Contains(ReadInt(data, block + 0x0C)));
                HashSet<int> pointedTo = new HashSet<int>();
                foreach (int block in blocks)
                {
                    pointedTo.Add(ReadInt(data, block + 0x0C));
                }
                foreach (int block in blocks)
                {
                    if (!pointedTo.Contains(block))
                    {
                        string emlPath = Path.Combine(recover_temp_dir, "recover" + eml_files.Count.ToString("D8") + ".eml");
                        File.WriteAllBytes(emlPath, ReadChain(data, block));
                        eml_files.Add(emlPath);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return eml_files.Count;
        }

        /// <summary>
        /// Deletes the .eml files that RecoverMail wrote.
        /// </summary>
        public void Dispose()
        {
            foreach (string emlPath in eml_files)
            {
                try
                {
                    File.Delete(emlPath);
                }
                catch { }
            }
            eml_files.Clear();
        }

        static bool IsMessageFile(byte[] data)
        {
            return data.Length >= HeaderSize && (uint)ReadInt(data, 0) == 0xFE12ADCF && ReadInt(data, 4) == 0x6F74FDC5;
        }

        static int ReadInt(byte[] data, int offset)
        {
            return BitConverter.ToInt32(data, offset);
        }

        /// <summary>
        /// In order: the subtree before the node's entries, then each entry's value followed by its
        /// own subtree. Each value is a message info object; its index 0x04 gives the first block.
        /// </summary>
        static void WalkTree(byte[] data, int node, List<int> messages, int depth)
        {
            if (node == 0)
            {
                return;
            }
            if (depth > 64 || node < 0 || node + 0x18 > data.Length || ReadInt(data, node) != node)
            {
                throw new InvalidDataException("Bad tree node at 0x" + node.ToString("X"));
            }
            WalkTree(data, ReadInt(data, node + 0x08), messages, depth + 1);
            int entries = data[node + 0x11];
            for (int k = 0; k < entries; k++)
            {
                int entry = node + 0x18 + 12 * k;
                messages.Add(FirstBlock(data, ReadInt(data, entry)));
                WalkTree(data, ReadInt(data, entry + 4), messages, depth + 1);
            }
        }

        static int FirstBlock(byte[] data, int info)
        {
            if (ReadInt(data, info) != info)
            {
                throw new InvalidDataException("Bad message info at 0x" + info.ToString("X"));
            }
            int count = data[info + 0x0A];
            int dataArea = info + 0x0C + 4 * count;
            for (int k = 0; k < count; k++)
            {
                int entry = info + 0x0C + 4 * k;
                int value = data[entry + 1] | data[entry + 2] << 8 | data[entry + 3] << 16;
                if ((data[entry] & 0x7F) == 0x04)
                {
                    return (data[entry] & 0x80) != 0 ? value : ReadInt(data, dataArea + value);
                }
            }
            return 0;
        }

        static bool IsMessageBlock(byte[] data, int offset)
        {
            if (offset < HeaderSize || offset + 0x10 > data.Length || ReadInt(data, offset) != offset
                || ReadInt(data, offset + 0x04) != BlockBodySize)
            {
                return false;
            }
            int used = ReadInt(data, offset + 0x08);
            return used >= 0 && used <= BlockBodySize && offset + 0x10 + used <= data.Length;
        }

        /// <summary>
        /// Joins the used text of each block along the chain; a block met twice ends it.
        /// </summary>
        static byte[] ReadChain(byte[] data, int block)
        {
            MemoryStream text = new MemoryStream();
            HashSet<int> seen = new HashSet<int>();
            while (block != 0 && seen.Add(block) && IsMessageBlock(data, block))
            {
                text.Write(data, block + 0x10, ReadInt(data, block + 0x08));
                block = ReadInt(data, block + 0x0C);
            }
            return text.ToArray();
        }
    }
}
