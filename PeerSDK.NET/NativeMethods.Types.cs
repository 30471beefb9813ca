// NativeMethods' other part: the native SDK's types as the wrapper sees them, the wrapper's own native
// helpers (the GC-handle holders and their copy/destroy), the members that the C runtime
// start-up code in NativeMethods.cs names, and the SDK functions that the wrapper calls beside that table.

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace PeerSDK
{
    // Sizes are those of the stand-in's C structs (stubs/PeerSDK/PeerSDK.c) where C# allocates them;
    // the other types are only handled through pointers.
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct Peer { }
    /// <summary>
    /// Each empty struct with an explicit Size is an opaque block of that many bytes. C# can hold
    /// one as a local and pass its address to an SDK function, but it cannot see any fields.
    /// PeerResult's 16 bytes are the block that ThrowIfFailed receives a pointer to.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=16)]
    internal struct PeerResult { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct String { }
    /// <summary>
    /// Inside namespace PeerSDK, the bare names DateTime, String and TimeSpan mean these structs,
    /// not the System types. Code outside the namespace has to write PeerSDK.String and the like,
    /// as ToNativeString does.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=24)]
    internal struct DateTime { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=12)]
    internal struct IrfFile { }

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct AudioArrivedEvent { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct AudioArrivedEventArgs { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct ChannelCollection { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct ChannelScheme { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct ChannelSchemeList { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct CompletedEvent { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct CompletedEventArgs { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct ErrorOccurredEvent { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct ErrorOccurredEventArgs { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct IntList { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct IrfAudioFrame { }
    /// <summary>
    /// IrfFrameType is 4 bytes wide, where the structs around it are 8.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=4)]
    internal struct IrfFrameType { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct IrfVideoFrame { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct Memory { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct PeerAudio { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct PeerChannel { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct PeerHDD { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct PeerHDDList { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct PeerLog { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct PeerLogList { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct PeerPTZ { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct PeerRecordList { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct PeerRecorder { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct PeerRelay { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct PeerScheduler { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct PeerSensor { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct PeerStream { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct PeerVideo { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct ProgressChangedEvent { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct ProgressChangedEventArgs { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct RecordScheme { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct RecordStatusChangedEvent { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct RecordStatusChangedEventArgs { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct RecordingList { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct RelayCollection { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct ResolutionList { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct SensorCollection { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct SensorTriggeredEvent { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct SensorTriggeredEventArgs { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct StringList { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct TimeRange { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct TimeRangeList { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct TimeSpan { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct TimeSpanList { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct VideoArrivedEvent { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct VideoArrivedEventArgs { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct VideoLossChangedEvent { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct VideoLossChangedEventArgs { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct VideoMotionChangedEvent { }
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=8)]
    internal struct VideoMotionChangedEventArgs { }
}

namespace PeerSDK.Wrapper
{
    // The native delegates that the SDK's events call back with as tag: a GC handle to the wrapper object.
    [NativeCppClass, StructLayout(LayoutKind.Sequential)]
    internal struct Peer_Delegate
    {
        /// <summary>
        /// root is the only field, so it sits at offset zero. That is what lets a pointer to the
        /// whole struct be cast to PeerRoot*, the same cast that DelegateBase_Copy and
        /// DelegateBase_Destroy make.
        /// </summary>
        internal PeerRoot root;
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential)]
    internal struct PeerStream_Delegate
    {
        /// <summary>
        /// This has the same one-handle layout as Peer_Delegate; only the struct type of the handle
        /// differs.
        /// </summary>
        internal StreamRoot root;
    }
}

namespace CrtImplementationDetails
{
    internal class Progress
    {
        internal enum State
        {
            NotStarted,
            Started,
            Finished
        }
    }

    [NativeCppClass, StructLayout(LayoutKind.Sequential)]
    internal struct LanguageSupport
    {
        /// <summary>
        /// LanguageSupport also starts with a GC handle. InitializeModule takes a pointer to it and
        /// does nothing with it.
        /// </summary>
        internal StringRoot root;
    }

    internal class ModuleLoadException : Exception
    {
        /// <summary>
        /// Both constructors pass straight to Exception, and the type adds no state of its own.
        /// </summary>
        public ModuleLoadException(string message) : base(message)
        {
        }

        public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
        {
        }
    }

    internal class ThisModule
    {
    }
}

// The GC handles at the start of Peer_Delegate, PeerStream_Delegate and LanguageSupport.
[NativeCppClass, StructLayout(LayoutKind.Sequential)]
internal struct PeerRoot
{
    /// <summary>
    /// A nonzero handle means a GC handle is held and zero means none is held. DelegateBase_Destroy
    /// checks for zero before freeing.
    /// </summary>
    private IntPtr handle;
}

[NativeCppClass, StructLayout(LayoutKind.Sequential)]
internal struct StreamRoot
{
    /// <summary>
    /// StreamRoot has the same shape as PeerRoot.
    /// </summary>
    private IntPtr handle;
}

[NativeCppClass, StructLayout(LayoutKind.Sequential)]
internal struct StringRoot
{
    /// <summary>
    /// StringRoot has the same shape as PeerRoot.
    /// </summary>
    private IntPtr handle;
}

/// <summary>
/// _GUID is 16 bytes, the size of a GUID.
/// </summary>
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=16)]
internal struct _GUID { }

/// <summary>
/// EXCEPTION_POINTERS holds two pointers, which is 16 bytes in a 64-bit process.
/// </summary>
[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=16)]
internal struct _EXCEPTION_POINTERS { }

/// <summary>
/// __uninitialized is 0, so it is the starting value of __native_startup_state.
/// </summary>
internal enum __enative_startup_state
{
    __uninitialized,
    __initializing,
    __initialized
}

internal partial class NativeMethods
{
	// The C runtime start-up code's state. It is not started: the SDK is a separate native library, so
	// this image has no native C runtime to initialise.
	internal static bool defaultDomainPerProcessInitialized;
	/// <summary>
	/// Static bools start false and ints start at 0, and none of the methods below change these
	/// fields.
	/// </summary>
	internal static bool perProcessInitialized;
	internal static bool defaultDomainNativeInitialized;
	internal static bool defaultDomainNativeStarted;
	internal static int domainCount;
	internal static uint __exit_list_size_m;
	/// <summary>
	/// __onexitbegin_m and __onexitend_m start null, as static pointer fields do.
	/// </summary>
	internal static unsafe delegate*<void>* __onexitbegin_m;
	internal static unsafe delegate*<void>* __onexitend_m;
	/// <summary>
	/// This starts at uint.MaxValue rather than 0, because 0 is itself a DllMain reason code
	/// (DLL_PROCESS_DETACH).
	/// </summary>
	internal static uint __native_dllmain_reason = uint.MaxValue;
	internal static __enative_startup_state __native_startup_state;

	/// <summary>
	/// Both checks report no initializers, so a caller that asks first finds nothing to run.
	/// </summary>
	internal static bool HasPerProcessInitializers() { return false; }

	internal static bool HasNativeInitializers() { return false; }

	/// <summary>
	/// These bodies are empty, so calling them in any order, or more than once, has no effect.
	/// </summary>
	internal static void InitializeDefaultDomain() { }

	internal static unsafe void InitializeModule(CrtImplementationDetails.LanguageSupport* e) { }

	internal static void UninitializeDefaultDomain() { }

	internal static void _app_exit_callback() { }

	internal static void _exit_callback() { }

	internal static unsafe void StoreLockObject(object value)
	{
		// GCHandle.Alloc makes a normal handle, which keeps value alive with no other references
		// until FreeLockObject frees it. The handle's IntPtr is kept in lockHandle as a raw
		// pointer.
		lockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
	}

	internal static unsafe object GetLockObject()
	{
		// A null lockHandle means nothing is stored. In that case null is returned instead of
		// calling FromIntPtr on zero.
		return lockHandle == null ? null : GCHandle.FromIntPtr(new IntPtr(lockHandle)).Target;
	}

	internal static unsafe void FreeLockObject()
	{
		// This expects a handle stored by StoreLockObject. Once freed, the IntPtr no longer names
		// a handle, so the field is cleared and GetLockObject returns null from then on.
		GCHandle.FromIntPtr(new IntPtr(lockHandle)).Free();
		lockHandle = null;
	}

	// DelegateBase and NativeObject hold a GC handle, as Peer_Delegate and PeerStream_Delegate do.
	internal unsafe static void DelegateBase_Copy(DelegateBase* destination, DelegateBase* source)
	{
		// Both pointers are reinterpreted as PeerRoot, the one-handle layout they share at their
		// start, and CreatePeerRoot does the work.
		CreatePeerRoot((PeerRoot*)destination, (PeerRoot*)source);
	}

	internal unsafe static void DelegateBase_Destroy(DelegateBase* value)
	{
		// The first IntPtr is the handle, and zero means none is held. Destroying a zeroed value
		// therefore frees nothing.
		if (*(IntPtr*)value != IntPtr.Zero)
		{
			FreePeerRoot((PeerRoot*)value);
		}
	}

	internal unsafe static void NativeObject_Copy(NativeObject* destination, NativeObject* source)
	{
		// NativeObject starts with the same handle, so copy and destroy just forward to the
		// DelegateBase versions.
		DelegateBase_Copy((DelegateBase*)destination, (DelegateBase*)source);
	}

	internal unsafe static void NativeObject_Destroy(NativeObject* value)
	{
		DelegateBase_Destroy((DelegateBase*)value);
	}

	internal unsafe static PeerSDK.String* ToNativeString(PeerSDK.String* result, string value)
	{
		// fixed pins value so the GC can't move its chars while String_Construct reads them. chars
		// is valid only inside this block, and for a null value it is a null pointer.
		fixed (char* chars = value)
		{
			return String_Construct(result, chars);
		}
	}

	// Throws the result's error as a PeerException; destroys the result either way.
	internal unsafe static void ThrowIfFailed(PeerSDK.PeerResult* result)
	{
		// The exception is built from result before PeerResult_Destroy runs, while the result can
		// still be read. Throwing only after the destroy means a failed result is destroyed too.
		PeerSDK.Wrapper.PeerException error = PeerResult_Succeeded(result) ? null : new PeerSDK.Wrapper.PeerException(result);
		PeerResult_Destroy(result);
		if (error != null)
		{
			throw error;
		}
	}

	// Hands a native event the callback (an [UnmanagedCallersOnly] On* method) and the delegate as its tag.
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern void Event_Subscribe(void* p0, void* p1, void* p2);

	/// <summary>
	/// This returns an int. PeerStreamTests read the wrapper's Available as a channel bitmask, for
	/// example 0b1010 for channels 1 and 3.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int PeerStream_Available(PeerSDK.PeerStream* p0);

	/// <summary>
	/// U1 marshals the return as a one-byte bool. The default for bool is the four-byte Win32 BOOL,
	/// which would also read three bytes the native side did not set.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool PeerStream_CanSeek(PeerSDK.PeerStream* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern long PeerStream_DownloadLimit(PeerSDK.PeerStream* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern long PeerStream_DownloadRate(PeerSDK.PeerStream* p0);

	/// <summary>
	/// This uses the same one-byte bool return as PeerStream_CanSeek; so do CanAutoIris and
	/// CanPreset.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool PeerPTZ_CanAutoFocus(PeerSDK.PeerPTZ* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool PeerPTZ_CanAutoIris(PeerSDK.PeerPTZ* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool PeerPTZ_CanPreset(PeerSDK.PeerPTZ* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int ChannelScheme_EventPreAlarm(PeerSDK.ChannelScheme* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int ChannelScheme_EventPostAlarm(PeerSDK.ChannelScheme* p0);

	/// <summary>
	/// This returns the channel as a bare int. In PeerTests, the wrapper's
	/// RecordStatusChangedEventArgs.Channel is a PeerChannel.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int RecordStatusChangedEventArgs_Channel(PeerSDK.RecordStatusChangedEventArgs* p0);

	/// <summary>
	/// This returns an int. IrfFileTests expect a header holding version 3 to read back as Version
	/// 3.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int IrfFile_GetVersion(PeerSDK.IrfFile* p0);
}
