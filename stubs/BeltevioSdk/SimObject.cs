// Stands in for the camera SDK's native runtime: each native object is a small block of unmanaged memory
// holding a GCHandle to its simulation object, so the wrapper can keep and test native pointers as it would.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace BeltevioSim
{
    internal abstract class SimObject
    {
        IntPtr ptr;
        static long registrations;
        readonly List<KeyValuePair<Beltevio.StApiDotNET.StApi.NativeCallback, IntPtr>> callbacks = new List<KeyValuePair<Beltevio.StApiDotNET.StApi.NativeCallback, IntPtr>>();

        /// <summary>The native pointer of this object (allocated on first use, freed by Free).</summary>
        public IntPtr Ptr
        {
            get
            {
                lock (callbacks)
                {
                    if (ptr == IntPtr.Zero)
                    {
                        ptr = Marshal.AllocHGlobal(IntPtr.Size);
                        Marshal.WriteIntPtr(ptr, GCHandle.ToIntPtr(GCHandle.Alloc(this)));
                    }
                    return ptr;
                }
            }
        }
        public unsafe void* P => Ptr.ToPointer();

        public void ClearCallbacks() { lock (callbacks) callbacks.Clear(); }

        public virtual void Free()
        {
            lock (callbacks)
            {
                callbacks.Clear();
                if (ptr == IntPtr.Zero) return;
                GCHandle.FromIntPtr(Marshal.ReadIntPtr(ptr)).Free();
                Marshal.FreeHGlobal(ptr);
                ptr = IntPtr.Zero;
            }
        }

        public static T From<T>(IntPtr h) where T : class { return (T)GCHandle.FromIntPtr(h).Target; }
        public static unsafe SimObject At(void* p) { return From<SimObject>(*(IntPtr*)p); }

        public IntPtr AddCallback(Beltevio.StApiDotNET.StApi.NativeCallback fn, IntPtr context)
        {
            lock (callbacks) callbacks.Add(new KeyValuePair<Beltevio.StApiDotNET.StApi.NativeCallback, IntPtr>(fn, context));
            return new IntPtr(System.Threading.Interlocked.Increment(ref registrations));
        }

        /// <summary>Calls every registered callback with a native parameter object for this event.</summary>
        public void Raise(int type)
        {
            KeyValuePair<Beltevio.StApiDotNET.StApi.NativeCallback, IntPtr>[] list;
            lock (callbacks) list = callbacks.ToArray();
            if (list.Length == 0) return;
            var e = new SimEvent(type);
            try { foreach (var c in list) c.Key(e.Ptr, c.Value); }
            finally { e.Free(); }
        }
    }

    /// <summary>A native callback parameter.</summary>
    internal sealed class SimEvent : SimObject
    {
        public readonly int Type;
        public SimEvent(int type) { Type = type; }
    }

    /// <summary>Native objects that are only created and released here (filers, filters, image windows).</summary>
    internal sealed class SimPlain : SimObject
    {
        public readonly int Kind;
        public SimPlain(int kind) { Kind = kind; }
    }
}
