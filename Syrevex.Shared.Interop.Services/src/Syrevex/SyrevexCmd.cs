/*
 * Copies a managed command name into a natively allocated string, gates each Execute overload on
 * Validate, and raises a static macro-state event. A failed Validate returns CMD_FAILED without
 * calling Execute_. FreeName releases the native name on both the Dispose and finalizer paths.
 */
using Syrevex;
using System;
using System.Collections; // GetEnumerator
using Syrevex.Shared.Interop.Converters;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Syrevex {
namespace Shared {
namespace Interop{
namespace Services{

/// <summary>
/// Syrevex Studio internal command implementation. 
/// You must derive from this class even if you do not need to provide
/// custom Validate and Execute programs.
/// </summary>
public partial class SyrevexCmd : IDisposable
{
	/// <summary>
	/// Backing delegate shared by all instances, since the event is static.
	/// </summary>
	static MacroCommandState OnMacroCmdStateChanged_ ;
	unsafe GeoCString* _name;

	public unsafe SyrevexCmd(String @ref)
	{		
		StringToAnsi ansi = new StringToAnsi(@ref);
		// The 16-byte size must match the size passed to NativeHeap.Free in FreeName and below.
		GeoCString* buffer = (GeoCString*)NativeHeap.Allocate(16);
		GeoCString* created = null;
		// The flag stays false only if Construct throws; the finally block then frees the buffer.
		// On success, _name owns it. If allocation returned null, _name is null.
		bool constructed = false;
		try
		{
			if (buffer != null)
			{
				created = GeoCString.Construct(buffer, ansi.value ());
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				NativeHeap.Free(buffer, 16);
			}
		}
		_name = created;
	}
	~SyrevexCmd()
	{
Dispose(false)	;	}

	unsafe void FreeName()
	{
		GeoCString* name = _name;
		// The null check and the reset below make a second call do nothing, which prevents a
		// double free.
		if (name != null)
		{
			GeoCString.Destruct(name);
			NativeHeap.Free(name, 16);
		}
		_name = null;
	}
	
	public unsafe String RefName
	{		
		get
		{
			return new String (_name->c_str());
		}
	}

	public virtual int Execute (String menuText, [MarshalAs(UnmanagedType.U1)] bool controlPressed)
	{
		if (!Validate ()) { return (int)COMMAND_RESULT.CMD_FAILED; }
		return Execute_ (menuText, controlPressed);
	}

	public virtual int Execute (int parameter)
	{
		if (!Validate ()) { return (int)COMMAND_RESULT.CMD_FAILED; }
		return Execute_ (parameter);
	}

	public virtual int Execute ()
	{
		if (!Validate ()) { return (int)COMMAND_RESULT.CMD_FAILED; }
		// The parameterless form forwards 0 as the parameter.
		return Execute_ (0);
	}
	
	public static event MacroCommandState OnMacroCmdStateChanged {
		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized) ]
		add { OnMacroCmdStateChanged_ = (MacroCommandState) Delegate.Combine (OnMacroCmdStateChanged_, value); }
		[ System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized) ]
		remove { OnMacroCmdStateChanged_ = (MacroCommandState) Delegate.Remove (OnMacroCmdStateChanged_, value); }
	}

	[ System.Runtime.CompilerServices.SpecialName] 
	protected static void raise_OnMacroCmdStateChanged ( Object value0, Enum value1)
	{
		// Copying to a local keeps a concurrent remove from nulling the delegate between the check
		// and the call.
		MacroCommandState eh = OnMacroCmdStateChanged_;
		if (eh != null) {eh.Invoke(value0, value1);}
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			// Called by user
			FreeName();
		}
		else
		{
			// Called by the finalizer
			FreeName();
		}
	}
	public void Dispose()
	{
		Dispose(true);
		// The name is already freed, so the finalizer is skipped.
		GC.SuppressFinalize(this);
	}
}
}
}
}
}
