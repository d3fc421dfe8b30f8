// Stand-in for the clone engine ActiveX control EasyUI (CLSID 1ee553af-...): clones one disk of
// Disks onto another, or copies a disk into a virtual-disk file, on a worker thread in about 100
// chunks, asks the program its questions (NotifyEvent 1000, answered by request 1001) from that
// thread, and reports progress synchronously on NotifyEvent 2 when polled with dispatch 2. It
// also lists and removes the mapped network drives of Disks.MappedDrivesFile.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace DalnetorStubs
{
    [Guid("1ee553af-ed81-44b5-ada0-c6213ecb1e16")]
    public class EasyUI : EasyUILib._DEasyUI, AxHost.IConnectionPoint
    {
        private const string Ok = "<xml><err>0</err></xml>";
        private const string Refused = "<xml><err>10</err></xml>";

        private readonly List<EasyUILib._DEasyUIEvents> sinks = new List<EasyUILib._DEasyUIEvents>();
        private readonly object gate = new object();
        private bool active;      // a job started and its end not yet reported
        private bool ended;       // the worker has stopped; err holds the outcome
        private int err;
        private long done, total;
        private volatile bool cancel;
        private bool asking;
        private string answer;
        private string gptAnswer, user, pwd;

        public string LastAnswer { get; private set; }

        /// <summary>Calls NotifyEvent(cmd, xml) on every sink, on the calling thread.</summary>
        public void Raise(uint cmd, string xml)
        {
            EasyUILib._DEasyUIEvents[] all;
            lock (sinks)
                all = sinks.ToArray();
            foreach (EasyUILib._DEasyUIEvents sink in all)
                sink.NotifyEvent(cmd, xml);
        }

        public void Advise(object sink)
        {
            lock (sinks)
                sinks.Add((EasyUILib._DEasyUIEvents)sink);
        }

        public void Unadvise(object sink)
        {
            lock (sinks)
                sinks.Remove((EasyUILib._DEasyUIEvents)sink);
        }

        public string DoRequest(uint ulCmd, string strCmd)
        {
            switch (ulCmd)
            {
                case 1:
                    return StartClone(Disks.Field(strCmd, "src"), Disks.Field(strCmd, "dst"), Disks.Field(strCmd, "resize") == "2");
                case 7:
                    return StartConvert(Disks.Field(strCmd, "src"), Disks.Field(strCmd, "dst"));
                case 20:
                    return "<xml><letter>" + Disks.Escape(string.Concat(MappedDrives().Select(d => d + ";"))) + "</letter></xml>";
                case 21:
                    return RemoveDrive(Disks.Field(strCmd, "drive"));
                case 1001:
                    lock (gate)
                    {
                        LastAnswer = strCmd;
                        if (asking)
                        {
                            answer = strCmd;
                            Monitor.PulseAll(gate);
                        }
                    }
                    return Ok;
                default:
                    return Ok;
            }
        }

        public uint DoDispatch(uint ulCmd, string strCmd)
        {
            if (ulCmd == 2)
                Raise(2, Report());
            else if (ulCmd == 4)
                lock (gate)
                {
                    if (active && !ended)
                        cancel = true;
                    Monitor.PulseAll(gate);
                }
            return 0;
        }

        private string Report()
        {
            int e, progress;
            string file;
            lock (gate)
            {
                progress = total > 0 ? (int)(done * 100 / total) : 0;
                file = total > 0 ? "Copying " + Disks.MB(done) + " MB of " + Disks.MB(total) + " MB" : "";
                e = ended ? err : 0;
                if (ended && err == 0)
                    progress = 100;
                else if (progress > 99)
                    progress = 99;
                if (ended)
                {
                    active = ended = false;
                    done = total = 0;
                }
            }
            return "<xml><err>" + e + "</err><progress>" + progress + "</progress><file>" + file + "</file></xml>";
        }

        private string StartClone(string src, string dst, bool resize)
        {
            string srcPath = Disks.PathOf(src), dstPath = Disks.PathOf(dst);
            if (srcPath == null || dstPath == null || srcPath == dstPath)
                return Refused;
            return Start(() => Clone(src, dst, srcPath, dstPath, resize));
        }

        private string StartConvert(string src, string file)
        {
            string srcPath = Disks.PathOf(src);
            if (srcPath == null || file == "")
                return Refused;
            return Start(() => ConvertToFile(srcPath, file));
        }

        private string Start(Func<int> job)
        {
            lock (gate)
            {
                if (active)
                    return Refused;
                active = true;
                ended = false;
                cancel = false;
                done = total = 0;
                gptAnswer = user = pwd = null;
            }
            Thread worker = new Thread(() =>
            {
                int result;
                try
                {
                    result = job();
                }
                catch (Exception)
                {
                    result = 12;
                }
                lock (gate)
                {
                    err = cancel ? 11 : result;
                    ended = true;
                }
            });
            worker.IsBackground = true;
            worker.Start();
            return Ok;
        }

        /// <summary>Raises question xml and waits for its answer; null when the job is cancelled meanwhile.</summary>
        private string Ask(string xml)
        {
            lock (gate)
            {
                asking = true;
                answer = null;
            }
            Raise(1000, xml);
            lock (gate)
            {
                while (answer == null && !cancel)
                    Monitor.Wait(gate);
                asking = false;
                return answer;
            }
        }

        private int Clone(string src, string dst, string srcPath, string dstPath, bool resize)
        {
            if (Disks.IsGpt(src))
            {
                string a = Ask("<xml><type>5</type></xml>");
                if (a == null)
                    return 11;
                gptAnswer = Disks.Field(a, "ret");
            }
            byte[] srcHead = Disks.Head(src, 512);
            byte[] dstHead = Disks.Head(dst, 512);
            bool onlyDiffering = false;
            if (srcHead.Length == 512 && srcHead.SequenceEqual(dstHead) && srcHead.Any(b => b != 0))
            {
                string a = Ask("<xml><type>7</type></xml>");
                if (a == null)
                    return 11;
                string ret = Disks.Field(a, "ret");
                onlyDiffering = ret == "1" || ret == "2";
            }
            using (FileStream from = new FileStream(srcPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (FileStream to = new FileStream(dstPath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
                return Copy(from, to, resize ? ResizedPlan(src, from.Length) : WholePlan(from.Length), onlyDiffering);
        }

        private int ConvertToFile(string srcPath, string file)
        {
            string target = file;
            if (file.StartsWith(@"\\"))
            {
                string a = Ask("<xml><type>6</type><dst>" + Disks.Escape(file) + "</dst></xml>");
                if (a == null)
                    return 11;
                if (Disks.Field(a, "ret") != "0")
                    return 13;
                user = Disks.Field(a, "user");
                pwd = Disks.Field(a, "pwd");
                string[] parts = file.Split('\\').Where(p => p != "" && p != "." && p != "..").ToArray();
                target = Path.Combine(new[] { Disks.Home, "network" }.Concat(parts).ToArray());
            }
            string dir = Path.GetDirectoryName(Path.GetFullPath(target));
            Directory.CreateDirectory(dir);
            using (FileStream from = new FileStream(srcPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (FileStream to = new FileStream(target, FileMode.Create, FileAccess.ReadWrite))
            {
                to.SetLength(from.Length);
                return Copy(from, to, WholePlan(from.Length), false);
            }
        }

        /// <summary>A piece of the copy: Length bytes from From in the source to To in the destination,
        /// or Data written at To when set.</summary>
        private class Piece
        {
            public long From, To, Length;
            public byte[] Data;
        }

        private static List<Piece> WholePlan(long size)
        {
            return new List<Piece> { new Piece { From = 0, To = 0, Length = size } };
        }

        /// <summary>The copy with the selector's new volume sizes: MBR volumes are laid out one after
        /// another with their new sector counts; a whole-disk volume is cut to its new size.</summary>
        private static List<Piece> ResizedPlan(string src, long size)
        {
            List<Volume> vols = Disks.Volumes(src);
            if (vols[0].Entry < 0)
            {
                long mb = SelDisk.NewSize(vols[0].Name);
                return WholePlan(mb < 0 ? size : Math.Min(mb * Disks.MiB, size));
            }
            byte[] head = Disks.Head(src, (int)Disks.MiB);
            List<Piece> plan = new List<Piece> { new Piece { To = 0, Length = head.Length, Data = head } };
            long start = vols[0].Start / 512;
            foreach (Volume v in vols)
            {
                long mb = SelDisk.NewSize(v.Name);
                long sectors = mb < 0 ? v.Length / 512 : mb * 2048;
                int e = 446 + 16 * v.Entry;
                BitConverter.GetBytes((uint)start).CopyTo(head, e + 8);
                BitConverter.GetBytes((uint)sectors).CopyTo(head, e + 12);
                long length = Math.Min(Math.Min(v.Length, sectors * 512), Math.Max(0, size - v.Start));
                plan.Add(new Piece { From = v.Start, To = start * 512, Length = length });
                start += sectors;
            }
            return plan;
        }

        private int Copy(FileStream from, FileStream to, List<Piece> plan, bool onlyDiffering)
        {
            long all = plan.Sum(p => p.Length);
            long chunk = Math.Max(4096, (all / 100 + 4095) / 4096 * 4096);
            lock (gate)
                total = all;
            byte[] buf = new byte[chunk], old = new byte[chunk];
            foreach (Piece p in plan)
            {
                for (long off = 0; off < p.Length; off += chunk)
                {
                    if (cancel)
                        return 11;
                    int n = (int)Math.Min(chunk, p.Length - off);
                    if (p.Data != null)
                        Array.Copy(p.Data, off, buf, 0, n);
                    else
                    {
                        from.Position = p.From + off;
                        Fill(from, buf, n);
                    }
                    // A disk does not grow: what lies past the end of the destination is left out.
                    int m = (int)Math.Max(0, Math.Min(n, to.Length - (p.To + off)));
                    if (m > 0)
                    {
                        to.Position = p.To + off;
                        bool same = onlyDiffering && Fill(to, old, m) == m && buf.Take(m).SequenceEqual(old.Take(m));
                        if (!same)
                        {
                            to.Position = p.To + off;
                            to.Write(buf, 0, m);
                        }
                    }
                    lock (gate)
                        done += n;
                    Thread.Sleep(20);
                }
            }
            to.Flush(true);
            return 0;
        }

        private static int Fill(FileStream f, byte[] buf, int count)
        {
            int got = 0, n;
            while (got < count && (n = f.Read(buf, got, count - got)) > 0)
                got += n;
            Array.Clear(buf, got, count - got);
            return got;
        }

        private static List<string> MappedDrives()
        {
            string file = Disks.MappedDrivesFile;
            if (!File.Exists(file))
                return new List<string>();
            return File.ReadAllLines(file).Select(l => l.Trim()).Where(l => l != "").ToList();
        }

        private static string RemoveDrive(string drive)
        {
            List<string> drives = MappedDrives();
            int i = drives.FindIndex(d => string.Equals(d.TrimEnd(':'), drive.Trim().TrimEnd(':'), StringComparison.OrdinalIgnoreCase));
            if (drive.Trim() == "" || i < 0)
                return "<xml><err>14</err></xml>";
            drives.RemoveAt(i);
            File.WriteAllLines(Disks.MappedDrivesFile, drives);
            return Ok;
        }
    }
}
