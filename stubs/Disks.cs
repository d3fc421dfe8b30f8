// Stand-in for the machine's physical disks, as the clone engine EasyUI and the disk selector
// SelDisk see them: every regular file in the disks folder (DALNETOR_DISKS, default "disks"
// beside the exe) is one disk, named by its file name. A disk is GPT when bytes 512..519 read
// "EFI PART", blank when all its bytes are zero, and its volumes are its MBR partition entries
// (or the whole disk when it has none). The mapped network drives are the lines of
// mapped-drives.txt in the parent folder of the disks folder. Sizes are shown in whole MB.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Xml;

namespace DalnetorStubs
{
    /// <summary>One volume of a disk: an MBR partition entry (Entry 0..3) or the whole disk (Entry -1).</summary>
    public class Volume
    {
        public string Name;
        public int Entry;
        public long Start;
        public long Length;
    }

    public static class Disks
    {
        public const long MiB = 1048576;

        public static string Folder
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("DALNETOR_DISKS");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "disks");
                return Path.GetFullPath(dir).TrimEnd(Path.DirectorySeparatorChar);
            }
        }

        /// <summary>The parent folder of the disks folder (holds mapped-drives.txt and network/).</summary>
        public static string Home
        {
            get { return Path.GetDirectoryName(Folder); }
        }

        public static string MappedDrivesFile
        {
            get { return Path.Combine(Home, "mapped-drives.txt"); }
        }

        /// <summary>The ids of all disks, sorted by name.</summary>
        public static string[] Ids()
        {
            if (!Directory.Exists(Folder))
                return new string[0];
            return Directory.GetFiles(Folder).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        /// <summary>The file of disk id, or null when there is no such disk.</summary>
        public static string PathOf(string id)
        {
            if (string.IsNullOrEmpty(id) || id != Path.GetFileName(id) || id == "." || id == "..")
                return null;
            string path = Path.Combine(Folder, id);
            return File.Exists(path) ? path : null;
        }

        public static string Name(string id)
        {
            return id;
        }

        public static long Size(string id)
        {
            string path = PathOf(id);
            return path == null ? 0 : new FileInfo(path).Length;
        }

        /// <summary>Whole MB, rounded down, at least 1 when not empty.</summary>
        public static long MB(long bytes)
        {
            return bytes <= 0 ? 0 : Math.Max(1, bytes / MiB);
        }

        public static bool IsGpt(string id)
        {
            byte[] head = Head(id, 520);
            return head.Length >= 520 && Encoding.ASCII.GetString(head, 512, 8) == "EFI PART";
        }

        public static bool IsBlank(string id)
        {
            string path = PathOf(id);
            if (path == null)
                return false;
            byte[] buf = new byte[1 << 20];
            using (FileStream f = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                int n;
                while ((n = f.Read(buf, 0, buf.Length)) > 0)
                    for (int i = 0; i < n; i++)
                        if (buf[i] != 0)
                            return false;
            }
            return true;
        }

        public static List<Volume> Volumes(string id)
        {
            List<Volume> vols = new List<Volume>();
            byte[] mbr = Head(id, 512);
            if (mbr.Length == 512 && mbr[510] == 0x55 && mbr[511] == 0xAA)
            {
                for (int i = 0; i < 4; i++)
                {
                    int e = 446 + 16 * i;
                    if (mbr[e + 4] == 0)
                        continue;
                    vols.Add(new Volume
                    {
                        Name = "Volume " + (vols.Count + 1),
                        Entry = i,
                        Start = BitConverter.ToUInt32(mbr, e + 8) * 512L,
                        Length = BitConverter.ToUInt32(mbr, e + 12) * 512L
                    });
                }
            }
            if (vols.Count == 0)
                vols.Add(new Volume { Name = "Volume 1", Entry = -1, Start = 0, Length = Size(id) });
            return vols;
        }

        /// <summary>Up to count bytes from the start of disk id (fewer when it is shorter or missing).</summary>
        public static byte[] Head(string id, int count)
        {
            string path = PathOf(id);
            if (path == null)
                return new byte[0];
            using (FileStream f = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                byte[] buf = new byte[Math.Min(count, f.Length)];
                int done = 0, n;
                while (done < buf.Length && (n = f.Read(buf, done, buf.Length - done)) > 0)
                    done += n;
                return buf;
            }
        }

        /// <summary>Text escaped for an XML element.</summary>
        public static string Escape(string s)
        {
            return SecurityElement.Escape(s ?? "");
        }

        /// <summary>The text of child element tag of the root of xml, or "" when absent or not XML.</summary>
        public static string Field(string xml, string tag)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xml);
                XmlNode node = doc.DocumentElement.SelectSingleNode(tag);
                return node == null ? "" : node.InnerText;
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
