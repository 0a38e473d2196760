// Stand-in declarations for the C++/CLI runtime support that a mixed-mode GeoServiceInteropWpf carries (021's
// Module1): module load/unload plumbing and the nested enum of the native GeoClassInfo. Declarations only;
// nothing in the project runs Module1 (the missing native host calls it).
using System;
using System.Runtime.CompilerServices;

internal enum Progress
{
    _NoProgress
}

internal enum __scrt_native_startup_state
{
    uninitialized,
    initializing,
    initialized
}

internal partial struct GeoClassInfo
{
    internal enum ClassTypeSpec
    {
    }
}

/// <summary>The type whose module is this assembly's module.</summary>
internal class ThisModule
{
}

internal class ModuleLoadException : Exception
{
    public ModuleLoadException(string message) : base(message)
    {
    }

    public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
    {
    }
}

internal class ModuleLoadExceptionHandlerException : ModuleLoadException
{
    public Exception NestedException;

    public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
    {
        NestedException = nestedException;
    }
}

internal class ModuleUninitializer
{
    internal static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

    /// <summary>The handler runs when the application domain unloads or the process exits.</summary>
    internal void AddHandler(EventHandler handler)
    {
        AppDomain.CurrentDomain.DomainUnload += handler;
        AppDomain.CurrentDomain.ProcessExit += handler;
    }
}

internal unsafe partial class Module1
{
    // The CRT's vector constructor/destructor iterators, taking the element count as a 64-bit value.
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void __ehvec_dtor(void* ptr, ulong size, ulong count, delegate*<void*, void> destructor);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void __ehvec_ctor(void* ptr, ulong size, ulong count, delegate*<void*, void> constructor, delegate*<void*, void> destructor);
}
