// Stands in for the camera SDK's native GenApi (GenApi_3_2_Beltevio::INode / INodeMap): simulated camera
// feature nodes with ranges, selectors, availability and values that read back what was written.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using BeltevioSim;

namespace GenApi_3_2_Beltevio
{
    public enum EInterfaceType { intfIValue, intfIBase, intfIInteger, intfIBoolean, intfICommand, intfIFloat, intfIString, intfIRegister, intfICategory, intfIEnumeration, intfIEnumEntry, intfIPort }

    public unsafe struct INodeMap
    {
        IntPtr h;
        SimNodeMap S => SimObject.From<SimNodeMap>(h);
        /// <summary>Null when the map has no node of that name.</summary>
        public INode* GetNode(string name) { SimNode n = S.Find(name); return n == null ? null : (INode*)n.P; }
    }

    public unsafe struct INode
    {
        IntPtr h;
        SimNode S => SimObject.From<SimNode>(h);
        public string GetName() => S.Name;
        public EInterfaceType GetPrincipalInterfaceType() => S.Kind;
        public bool IsAvailable() => S.IsAvailable;
        public bool IsReadable() => S.IsAvailable && S.Kind != EInterfaceType.intfICommand;
        public bool IsWritable() => S.IsWritable;
        public double GetValue() => S.Value;
        public double GetMin() => S.Min;
        public double GetMax() => S.Max;
        /// <summary>False when the node is not writable or the value is out of range / no entry.</summary>
        public bool SetValue(double v) => S.Set(v);
        public string GetValueString() => S.ValueString();
        public bool FromString(string s) => S.FromString(s);
        /// <summary>
        /// Here Execute, like SetValue, returns false for a node it cannot act on, whereas GenApi's
        /// command and value interfaces throw an access or range exception.
        /// </summary>
        public bool Execute() => S.Run();
        public int GetChildCount() => S.Children.Count;
        public INode* GetChild(int i) => (INode*)S.Children[i].P;
        public INode* GetCurrentEntry() { SimNode e = S.Current; return e == null ? null : (INode*)e.P; }
    }
}

namespace BeltevioSim
{
    using GenApi_3_2_Beltevio;

    internal sealed class SimNode : SimObject
    {
        public readonly string Name;
        public readonly EInterfaceType Kind;
        public readonly List<SimNode> Children = new List<SimNode>();
        public double Min, Max;
        public SimNode Selector;
        public Func<double> Compute;
        public Func<bool> Available = () => true, Writable = () => true;
        public Action Execute;
        public bool Ip;
        public string Text;
        readonly double def;
        readonly Dictionary<string, double> vals = new Dictionary<string, double>();

        public SimNode(string name, EInterfaceType kind, double value, double min, double max)
        { Name = name; Kind = kind; def = value; Min = min; Max = max; }

        string Key => Selector == null ? "" : Selector.Current?.Name ?? "";
        public bool IsAvailable => Available();
        public bool IsWritable => IsAvailable && Compute == null && Text == null && Kind != EInterfaceType.intfICategory && Kind != EInterfaceType.intfIEnumEntry && Writable();
        public double Value
        {
            get { lock (vals) return Compute != null ? Compute() : vals.TryGetValue(Key, out double v) ? v : def; }
        }
        /// <summary>The value stored for one entry of the selector, whatever the selector's current entry.</summary>
        public double ValueFor(SimNode selector, int entry) { lock (vals) return vals.TryGetValue(selector.Children[entry].Name, out double v) ? v : def; }
        public SimNode Current => Children.FirstOrDefault(e => e.Kind == EInterfaceType.intfIEnumEntry && e.def == Value);

        public bool Set(double v)
        {
            if (!IsWritable || Kind == EInterfaceType.intfICommand) return false;
            if (Kind == EInterfaceType.intfIEnumeration ? !Children.Any(e => e.def == v && e.IsAvailable) : v < Min || v > Max) return false;
            lock (vals) vals[Key] = Kind == EInterfaceType.intfIFloat ? v : Math.Round(v);
            return true;
        }

        public bool Run()
        {
            if (Kind != EInterfaceType.intfICommand || !IsWritable) return false;
            Execute();
            return true;
        }

        public string ValueString()
        {
            switch (Kind)
            {
                case EInterfaceType.intfIString: return Text;
                case EInterfaceType.intfIEnumeration: return Current?.Name ?? "";
                case EInterfaceType.intfIBoolean: return Value != 0 ? "true" : "false";
                case EInterfaceType.intfIInteger:
                    return Ip ? new IPAddress(Enumerable.Reverse(BitConverter.GetBytes((uint)Value)).ToArray()).ToString() : ((long)Value).ToString(CultureInfo.InvariantCulture);
                case EInterfaceType.intfIFloat: return Value.ToString(CultureInfo.InvariantCulture);
                default: return Name;
            }
        }

        public bool FromString(string s)
        {
            double v;
            s = (s ?? "").Trim();
            switch (Kind)
            {
                case EInterfaceType.intfIEnumeration:
                    SimNode e = Children.FirstOrDefault(c => c.Name == s);
                    return e != null && Set(e.def);
                case EInterfaceType.intfIBoolean:
                    bool b;
                    if (bool.TryParse(s, out b)) return Set(b ? 1 : 0);
                    return (s == "0" || s == "1") && Set(s == "1" ? 1 : 0);
                case EInterfaceType.intfIInteger:
                    IPAddress ip;
                    if (Ip && s.Contains('.') && IPAddress.TryParse(s, out ip)) return Set(BitConverter.ToUInt32(Enumerable.Reverse(ip.GetAddressBytes()).ToArray(), 0));
                    long l;
                    return long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out l) && Set(l);
                case EInterfaceType.intfIFloat:
                    return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v) && Set(v);
                default:
                    return false;
            }
        }

        public Dictionary<string, double> Save() { lock (vals) return new Dictionary<string, double>(vals); }
        public void Load(Dictionary<string, double> saved) { lock (vals) { vals.Clear(); foreach (var kv in saved) vals[kv.Key] = kv.Value; } }
    }

    /// <summary>A camera's (remote or local) node map: the features by name, under the category "Root".</summary>
    internal sealed class SimNodeMap : SimObject
    {
        readonly Dictionary<string, SimNode> nodes = new Dictionary<string, SimNode>();
        public readonly SimNode Root;
        SimNode category;

        public SimNodeMap() { Root = category = Add(new SimNode("Root", EInterfaceType.intfICategory, 0, 0, 0)); }

        public SimNode Find(string name) { SimNode n; return name != null && nodes.TryGetValue(name, out n) ? n : null; }
        public IEnumerable<SimNode> All => nodes.Values;

        SimNode Add(SimNode n)
        {
            nodes.Add(n.Name, n);
            if (category != null) category.Children.Add(n);
            return n;
        }
        public SimNode Category(string name)
        {
            category = Root;
            return category = Add(new SimNode(name, EInterfaceType.intfICategory, 0, 0, 0));
        }
        public SimNode Float(string name, double value, double min, double max) => Add(new SimNode(name, EInterfaceType.intfIFloat, value, min, max));
        public SimNode Int(string name, long value, long min, long max) => Add(new SimNode(name, EInterfaceType.intfIInteger, value, min, max));
        public SimNode Bool(string name, bool value) => Add(new SimNode(name, EInterfaceType.intfIBoolean, value ? 1 : 0, 0, 1));
        public SimNode Str(string name, string text) => Add(new SimNode(name, EInterfaceType.intfIString, 0, 0, 0) { Text = text });
        public SimNode Command(string name, Action run) => Add(new SimNode(name, EInterfaceType.intfICommand, 0, 0, 0) { Execute = run });
        /// <summary>An enumeration whose entries have the values 0, 1, 2, ... in the given order.</summary>
        public SimNode Enum(string name, int value, params string[] entries)
        {
            SimNode n = Add(new SimNode(name, EInterfaceType.intfIEnumeration, value, 0, 0));
            for (int i = 0; i < entries.Length; i++)
                n.Children.Add(new SimNode(entries[i], EInterfaceType.intfIEnumEntry, i, i, i) { Available = () => n.IsAvailable });
            return n;
        }
    }
}
