// Stand-in for the native core's memory and string plumbing that the managed interop layer calls:
// the core's CString (GeoCString), its heap, the ANSI string converter, and the native pointer
// types the interop files name, here opaque structs. Not the core itself: see README "Stand-ins".
using System;
using System.Runtime.InteropServices;

namespace Syrevex
{
    /// <summary>The core's 16-byte string: a pointer to UTF-16 text, then its length.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    public unsafe struct GeoCString
    {
        private char* _text;
        private int _length;

        /// <summary>Builds the string in place in buffer from ANSI text; returns buffer.</summary>
        public static GeoCString* Construct(GeoCString* buffer, sbyte* ansi)
        {
            string text = Marshal.PtrToStringAnsi(new IntPtr(ansi)) ?? "";
            buffer->_text = (char*)Marshal.StringToHGlobalUni(text);
            buffer->_length = text.Length;
            return buffer;
        }

        public static void Destruct(GeoCString* str)
        {
            Marshal.FreeHGlobal(new IntPtr(str->_text));
            str->_text = null;
            str->_length = 0;
        }

        public char* c_str()
        {
            return _text;
        }
    }

    public static unsafe class NativeHeap
    {
        public static void* Allocate(int size)
        {
            return Marshal.AllocHGlobal(size).ToPointer();
        }

        public static void Free(void* block, int size)
        {
            Marshal.FreeHGlobal(new IntPtr(block));
        }
    }

    /// <summary>
    /// Native objects that the core hands out as pointers: a pointer-sized block holding a handle
    /// to the managed object that does the work.
    /// </summary>
    public static unsafe class NativeObject
    {
        public static T* Create<T>(object target) where T : unmanaged
        {
            IntPtr* block = (IntPtr*)Marshal.AllocHGlobal(Math.Max(sizeof(T), IntPtr.Size));
            *block = GCHandle.ToIntPtr(GCHandle.Alloc(target));
            return (T*)block;
        }

        public static object Target(void* native)
        {
            return native == null ? null : GCHandle.FromIntPtr(*(IntPtr*)native).Target;
        }

        public static void Free(void* native)
        {
            if (native != null)
            {
                GCHandle.FromIntPtr(*(IntPtr*)native).Free();
                Marshal.FreeHGlobal(new IntPtr(native));
            }
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct IGeoDataReceiver { private long _data; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct IGeoRegIter { private long _data; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct CppScriptCmd { private long _data; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct ICommandLicenseTable { private long _data; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct IGfxCanvasMvi { private long _data; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct IGfxRenderer { private long _data; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct IGfxForeignViewMgrHelper { private long _data; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct IGfxViewMgr { private long _data; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct GfxViewMgr { private long _data; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct IEventService { private long _data; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct NativeDeviceContext { private long _data; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct NativeGlContext { private long _data; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct NativeWindowHandle { private long _data; }
}

namespace Syrevex.Shared.Interop.Converters
{
    /// <summary>An ANSI copy of a managed string, freed with this object.</summary>
    public unsafe class StringToAnsi : IDisposable
    {
        private IntPtr _ansi;

        public StringToAnsi(string text)
        {
            _ansi = Marshal.StringToHGlobalAnsi(text);
        }

        ~StringToAnsi()
        {
            Dispose();
        }

        public sbyte* value()
        {
            return (sbyte*)_ansi;
        }

        public void Dispose()
        {
            Marshal.FreeHGlobal(_ansi);
            _ansi = IntPtr.Zero;
            GC.SuppressFinalize(this);
        }
    }
}
