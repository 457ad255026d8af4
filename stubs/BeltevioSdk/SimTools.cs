// Stands in for the camera SDK's native pixel format info, pixel format converter and display windows
// (StApi::IStPixelFormatInfo, IStPixelFormatConverter, IStNodeMapDisplayWnd) as plain managed code and WinForms.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using GenApi_3_2_Beltevio;

namespace BeltevioSim
{
    internal sealed class SimPixelFormat : SimObject
    {
        public readonly uint Code;
        public SimPixelFormat(uint code) { Code = code; }
    }

    /// <summary>Converts Mono8 and BayerRG8 images to Mono8 or BGR8; the result lives until the next conversion.</summary>
    internal sealed class SimConverter : SimObject
    {
        const uint BGR8 = 0x02180015;
        public uint Destination = BGR8;
        SimBuffer result;

        public SimBuffer Convert(SimBuffer src)
        {
            if ((src.PixelFormat != SimCamera.Mono8 && src.PixelFormat != SimCamera.BayerRG8) || (Destination != SimCamera.Mono8 && Destination != BGR8)) return null;
            int w = (int)src.Width, h = (int)src.Height;
            var raw = new byte[src.Size];
            Marshal.Copy(src.Data, raw, 0, raw.Length);
            var bgr = new byte[w * h * 3];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    int i = (y * w + x) * 3;
                    if (src.PixelFormat == SimCamera.Mono8)
                    {
                        bgr[i] = bgr[i + 1] = bgr[i + 2] = raw[y * w + x];
                        continue;
                    }
                    // Each 2x2 cell of the RG pattern (R G / G B) gives the colour of its four pixels.
                    int o = (y & ~1) * w + (x & ~1);
                    bgr[i + 2] = raw[o];
                    bgr[i + 1] = (byte)((raw[o + 1] + raw[o + w]) / 2);
                    bgr[i] = raw[o + w + 1];
                }
            byte[] data = bgr;
            if (Destination == SimCamera.Mono8)
            {
                data = new byte[w * h];
                for (int p = 0; p < data.Length; p++) data[p] = (byte)(bgr[p * 3] * 0.114 + bgr[p * 3 + 1] * 0.587 + bgr[p * 3 + 2] * 0.299 + 0.5);
            }
            result?.Free();
            result = new SimBuffer(src.Stream, Destination, data, src.Timestamp);
            Raise(2);
            return result;
        }

        public override void Free()
        {
            result?.Free();
            base.Free();
        }
    }

    /// <summary>A display window; the node map window lists the registered node trees with their values and can set them.</summary>
    internal sealed class SimWnd : SimObject
    {
        readonly bool nodeMap;
        public Rectangle? Bounds;
        public readonly List<KeyValuePair<SimNode, string>> Nodes = new List<KeyValuePair<SimNode, string>>();

        public SimWnd(bool nodeMap) { this.nodeMap = nodeMap; }

        public void Show(bool modal)
        {
            if (modal) { using (Form f = Build()) f.ShowDialog(); return; }
            var t = new Thread(() => Application.Run(Build())) { IsBackground = true };
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }

        Form Build()
        {
            var f = new Form { Text = nodeMap ? "Node map" : "Image", Width = 480, Height = 640 };
            if (Bounds != null) { f.StartPosition = FormStartPosition.Manual; f.Bounds = Bounds.Value; }
            if (!nodeMap) return f;
            var tree = new TreeView { Dock = DockStyle.Fill };
            var edit = new TextBox { Dock = DockStyle.Fill };
            var set = new Button { Text = "Set", Dock = DockStyle.Right };
            var bar = new Panel { Dock = DockStyle.Bottom, Height = 26 };
            bar.Controls.Add(edit);
            bar.Controls.Add(set);
            f.Controls.Add(tree);
            f.Controls.Add(bar);
            Action refresh = () =>
            {
                tree.BeginUpdate();
                tree.Nodes.Clear();
                foreach (var kv in Nodes) tree.Nodes.Add(Item(kv.Key, kv.Value));
                tree.ExpandAll();
                tree.EndUpdate();
            };
            tree.AfterSelect += (s, e) => { var n = e.Node.Tag as SimNode; edit.Text = n != null && n.IsAvailable ? n.ValueString() : ""; };
            set.Click += (s, e) =>
            {
                var n = tree.SelectedNode?.Tag as SimNode;
                if (n == null) return;
                bool ok = n.Kind == EInterfaceType.intfICommand ? n.Run() : n.FromString(edit.Text);
                if (!ok) MessageBox.Show(f, n.Name + ": not set");
                refresh();
            };
            refresh();
            return f;
        }

        static TreeNode Item(SimNode n, string name)
        {
            string text = n.Kind == EInterfaceType.intfICategory ? name
                : !n.IsAvailable ? name + " (not available)"
                : n.Kind == EInterfaceType.intfICommand ? name + " [command]"
                : name + " = " + n.ValueString() + (n.IsWritable ? "" : " (read only)");
            var t = new TreeNode(text) { Tag = n };
            if (n.Kind == EInterfaceType.intfICategory)
                foreach (SimNode c in n.Children) t.Nodes.Add(Item(c, c.Name));
            return t;
        }
    }
}
