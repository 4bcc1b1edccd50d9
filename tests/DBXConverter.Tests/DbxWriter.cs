/*
 * Builds each file in one growing byte list that starts as a zeroed header; every later object is
 * appended at the end, so its index in the list is its file offset, and objects refer to each
 * other by those offsets. Write lays down the blocks of the listed messages, then those of the
 * deleted ones, then one info object per listed message, then the child and root nodes. It fills
 * the header's count and root fields last, once those offsets are known.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DBXConverter.Tests
{
    /// <summary>
    /// Writes small .dbx message files laid out as the format facts describe: the header, each
    /// message's text in 0x200-byte blocks, an info object per listed message and a tree of two
    /// nodes (a child holding the first half of the values). Deleted messages keep their blocks
    /// but are in no tree.
    /// </summary>
    static class DbxWriter
    {
        public static string Message(int i, int bodyLines = 3)
        {
            // Header and body lines end in CRLF, with a blank line between them: Message(1) is 289
            // bytes and fits one block, while Message(1, 20) is 1149 bytes and spans three.
            var text = new StringBuilder("From: sender" + i + "@example.com\r\nTo: user@example.com\r\nSubject: Message " + i
                + "\r\nMessage-ID: <m" + i + "@example.com>\r\nDate: Mon, 1 Mar 2004 10:00:00 +0000\r\n\r\n");
            for (int line = 0; line < bodyLines; line++)
            {
                text.Append("Line " + line + " of message " + i + ", long enough to fill blocks.\r\n");
            }
            return text.ToString();
        }

        /// <summary>
        /// Writes files given as name, message count, ... into dir: the messages of the file at
        /// position f are numbered from f * 100, and its deleted one is f * 100 + 99.
        /// </summary>
        public static IEnumerable<string> Files(string dir, object[] files)
        {
            // f steps by 2 over name and count pairs, so numbering uses the array index. For {
            // "a.dbx", 2, "b.dbx", 1 }, a.dbx holds messages 0 and 1 with 99 deleted, and b.dbx
            // holds 200 with 299 deleted. Files are written only as the sequence is enumerated.
            for (int f = 0; f < files.Length; f += 2)
            {
                string path = Path.Combine(dir, (string)files[f]);
                var messages = new List<string>();
                for (int i = 0; i < (int)files[f + 1]; i++)
                {
                    messages.Add(Message(f * 100 + i));
                }
                Write(path, messages, new[] { Message(f * 100 + 99) });
                yield return path;
            }
        }

        public static void Write(string path, IList<string> messages, IList<string> deleted = null)
        {
            // The 0x24BC zero bytes form the header, so the first block starts at that offset.
            var file = new List<byte>(new byte[0x24BC]);
            Put(file, 0x00, unchecked((int)0xFE12ADCF));
            Put(file, 0x04, 0x6F74FDC5);
            var firstBlocks = new List<int>();
            foreach (string message in messages)
            {
                firstBlocks.Add(Blocks(file, message));
            }
            foreach (string message in deleted ?? new string[0])
            {
                Blocks(file, message);
            }
            var infos = firstBlocks.ConvertAll(block => Info(file, block));
            // Five infos give half = 2, so the child holds the first two and the root holds the
            // other three plus the child's offset. One info gives half = 0, so no child is written
            // and child stays 0; with no messages the root holds no values.
            int half = infos.Count / 2;
            int child = half > 0 ? Node(file, infos.GetRange(0, half), 0) : 0;
            int root = Node(file, infos.GetRange(half, infos.Count - half), child);
            if (child != 0)
            {
                // The child gets the root's offset at +0x0C, which can only be written once the
                // root exists.
                Put(file, child + 0x0C, root);
            }
            Put(file, 0xC4, infos.Count);
            Put(file, 0xE4, root);
            File.WriteAllBytes(path, file.ToArray());
        }

        static int Blocks(List<byte> file, string message)
        {
            byte[] text = Encoding.ASCII.GetBytes(message);
            int first = file.Count;
            // Each block is 0x210 bytes: a 0x10-byte header (its own offset, the size 0x200, the
            // bytes used, and the next block's offset or 0 on the last), then the text. A 700-byte
            // message gives blocks using 512 and 188 bytes; an empty one gives no block, and the
            // returned offset is just the list's end.
            for (int at = 0; at < text.Length; at += 0x200)
            {
                int used = Math.Min(0x200, text.Length - at);
                int offset = file.Count;
                file.AddRange(new byte[0x210]);
                Put(file, offset, offset);
                Put(file, offset + 0x04, 0x200);
                Put(file, offset + 0x08, used);
                Put(file, offset + 0x0C, at + used < text.Length ? offset + 0x210 : 0);
                for (int k = 0; k < used; k++)
                {
                    file[offset + 0x10 + k] = text[at + k];
                }
            }
            return first;
        }

        static int Info(List<byte> file, int firstBlock)
        {
            int offset = file.Count;
            file.AddRange(new byte[0x10]);
            Put(file, offset, offset);
            Put(file, offset + 0x04, 4);
            file[offset + 0x0A] = 1;
            // The first block's offset is stored shifted left by 8 with 0x84 in the low byte, so
            // it must fit in 24 bits to survive.
            Put(file, offset + 0x0C, firstBlock << 8 | 0x84);
            return offset;
        }

        static int Node(List<byte> file, List<int> values, int child)
        {
            int offset = file.Count;
            file.AddRange(new byte[0x27C]);
            Put(file, offset, offset);
            Put(file, offset + 0x08, child);
            // The value count is one byte and values sit 12 bytes apart from +0x18, so a
            // 0x27C-byte node holds at most 51; a 52nd would be written past the list's end and
            // throw.
            file[offset + 0x11] = (byte)values.Count;
            for (int k = 0; k < values.Count; k++)
            {
                Put(file, offset + 0x18 + 12 * k, values[k]);
            }
            return offset;
        }

        static void Put(List<byte> file, int offset, int value)
        {
            // BitConverter uses the machine's byte order, so the fields come out little-endian on
            // x86 and x64.
            byte[] bytes = BitConverter.GetBytes(value);
            for (int k = 0; k < 4; k++)
            {
                file[offset + k] = bytes[k];
            }
        }
    }
}
