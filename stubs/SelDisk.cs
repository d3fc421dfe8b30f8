// Stand-in for the disk-selector ActiveX control SelDisk (CLSID b08e57d9-...): a plain panel that
// lists the disks of Disks (source and destination lists, or the volumes of the chosen source
// with their new sizes) and answers the wizard's requests with the same XML as the control.
// The chosen pair and the new volume sizes are static, because every wizard page makes its own
// selector; the clone engine reads the new sizes through NewSize.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DalnetorStubs
{
    [Guid("b08e57d9-a56c-40ff-931f-a8e05dc2bc06")]
    public class SelDisk : UserControl, SelDiskLib._DSelDisk, AxHost.IConnectionPoint
    {
        private const string Ok = "<xml><err>0</err></xml>";

        private static string chosenSrc;
        private static string chosenDst;
        private static readonly Dictionary<string, long> newSizes = new Dictionary<string, long>();

        private readonly List<SelDiskLib._DSelDiskEvents> sinks = new List<SelDiskLib._DSelDiskEvents>();
        private readonly Label lblSource = new Label { Name = "lblSource", Text = "Source", Location = new Point(10, 8), Size = new Size(320, 18) };
        private readonly Label lblDestination = new Label { Name = "lblDestination", Text = "Destination", Location = new Point(350, 8), Size = new Size(320, 18) };
        private readonly ListBox lstSource = new ListBox { Name = "lstSource" };
        private readonly ListBox lstDestination = new ListBox { Name = "lstDestination" };
        private readonly ListView lvVolumes = new ListView { Name = "lvVolumes", View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
        private readonly Button btnResize = new Button { Name = "btnResize", Text = "Resize...", Location = new Point(10, 420), Size = new Size(100, 26) };
        private string[] ids = new string[0];
        private int mode;

        public SelDisk()
        {
            Size = new Size(680, 460);
            lvVolumes.Columns.Add("Volume", 300);
            lvVolumes.Columns.Add("Size (MB)", 150);
            lvVolumes.Columns.Add("New size (MB)", 150);
            btnResize.Click += (s, e) =>
            {
                if (lvVolumes.SelectedItems.Count > 0)
                    AskResize(lvVolumes.SelectedItems[0].Text);
            };
            Controls.AddRange(new Control[] { lblSource, lblDestination, lstSource, lstDestination, lvVolumes, btnResize });
            ShowMode(0);
        }

        /// <summary>The new size in MB of a volume of the chosen source, or -1 when it keeps its size.</summary>
        public static long NewSize(string volName)
        {
            lock (newSizes)
                return newSizes.ContainsKey(volName) ? newSizes[volName] : -1;
        }

        public string DoRequest(int lCmd, string strInfo)
        {
            if (lCmd == 1)
            {
                int type;
                int.TryParse(Disks.Field(strInfo, "type"), out type);
                ShowMode(type);
                return Ok;
            }
            if (lCmd == 2)
                return Choose();
            if (lCmd == 3)
            {
                long size;
                if (long.TryParse(Disks.Field(strInfo, "size"), out size))
                {
                    lock (newSizes)
                        newSizes[Disks.Field(strInfo, "vol")] = size;
                    if (mode == 5)
                        FillVolumes();
                }
                return Ok;
            }
            return Ok;
        }

        /// <summary>Asks the program (NotifyEvent 1) for a new size of volume vol of the chosen source.</summary>
        public void AskResize(string vol)
        {
            long others = Volumes().Where(v => v.Name != vol).Sum(v => PlannedMB(v));
            long max = Disks.MB(Disks.Size(chosenDst)) - 1 - others;
            Notify(1, "<xml><vol>" + Disks.Escape(vol) + "</vol><maxsize>" + max + "</maxsize><minsize>1</minsize></xml>");
        }

        public void Advise(object sink)
        {
            lock (sinks)
                sinks.Add((SelDiskLib._DSelDiskEvents)sink);
        }

        public void Unadvise(object sink)
        {
            lock (sinks)
                sinks.Remove((SelDiskLib._DSelDiskEvents)sink);
        }

        private void Notify(int cmd, string xml)
        {
            SelDiskLib._DSelDiskEvents[] all;
            lock (sinks)
                all = sinks.ToArray();
            foreach (SelDiskLib._DSelDiskEvents sink in all)
                sink.NotifyEvent(cmd, xml);
        }

        private void ShowMode(int type)
        {
            mode = type;
            lblSource.Visible = lstSource.Visible = type == 1 || type == 2;
            lblDestination.Visible = lstDestination.Visible = type == 1;
            lvVolumes.Visible = btnResize.Visible = type == 5;
            ids = Disks.Ids();
            string[] texts = ids.Select(id => Disks.Name(id) + " (" + Disks.MB(Disks.Size(id)) + " MB)").ToArray();
            lstSource.Items.Clear();
            lstSource.Items.AddRange(texts);
            lstDestination.Items.Clear();
            lstDestination.Items.AddRange(texts);
            FillVolumes();
            PerformLayout();
        }

        /// <summary>Fits the lists, or the volume list with Resize... under it, to the size the host gives.</summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int width = ClientSize.Width - 20, half = (width - 20) / 2, top = lblSource.Bottom + 2;
            lstSource.SetBounds(10, top, mode == 2 ? width : half, ClientSize.Height - top - 10);
            lstDestination.SetBounds(half + 30, top, half, ClientSize.Height - top - 10);
            lblDestination.Left = lstDestination.Left;
            btnResize.Top = ClientSize.Height - btnResize.Height - 10;
            lvVolumes.SetBounds(10, 10, width, btnResize.Top - 20);
        }

        private void FillVolumes()
        {
            lvVolumes.Items.Clear();
            foreach (Volume v in Volumes())
                lvVolumes.Items.Add(new ListViewItem(new[] { v.Name, Disks.MB(v.Length).ToString(), PlannedMB(v).ToString() }));
        }

        private static List<Volume> Volumes()
        {
            return Disks.PathOf(chosenSrc) == null ? new List<Volume>() : Disks.Volumes(chosenSrc);
        }

        private static long PlannedMB(Volume v)
        {
            long size = NewSize(v.Name);
            return size >= 0 ? size : Disks.MB(v.Length);
        }

        private string Selected(ListBox list)
        {
            int i = list.SelectedIndex;
            return i >= 0 && i < ids.Length && Disks.PathOf(ids[i]) != null ? ids[i] : null;
        }

        private string Choose()
        {
            if (mode == 1)
            {
                string src = Selected(lstSource), dst = Selected(lstDestination);
                if (src == null)
                    return "<xml><err>1</err></xml>";
                if (dst == null)
                    return "<xml><err>2</err></xml>";
                if (src == dst)
                    return "<xml><err>3</err></xml>";
                if (Disks.Size(dst) < Disks.Size(src))
                    return "<xml><err>4</err></xml>";
                chosenSrc = src;
                chosenDst = dst;
                lock (newSizes)
                    newSizes.Clear();
                return "<xml><type>" + (Disks.IsBlank(dst) ? 1 : 2) + "</type><srcsize>" + Disks.MB(Disks.Size(src))
                    + "</srcsize><dstsize>" + Disks.MB(Disks.Size(dst)) + "</dstsize><src>" + Disks.Escape(src)
                    + "</src><srcname>" + Disks.Escape(Disks.Name(src)) + "</srcname><dst>" + Disks.Escape(dst)
                    + "</dst><dstname>" + Disks.Escape(Disks.Name(dst)) + "</dstname></xml>";
            }
            if (mode == 2)
            {
                string src = Selected(lstSource);
                if (src == null)
                    return "<xml><err>1</err></xml>";
                return "<xml><src>" + Disks.Escape(src) + "</src><srcname>" + Disks.Escape(Disks.Name(src)) + "</srcname><srcsize>"
                    + Disks.MB(Disks.Size(src)) + "</srcsize><gpt>" + (Disks.IsGpt(src) ? 1 : 0) + "</gpt></xml>";
            }
            if (mode == 5)
            {
                if (Disks.PathOf(chosenSrc) == null)
                    return "<xml><err>1</err></xml>";
                long need = Volumes().Sum(v => PlannedMB(v)) + 1;
                return need <= Disks.MB(Disks.Size(chosenDst)) ? Ok : "<xml><err>5</err></xml>";
            }
            return Ok;
        }
    }
}
