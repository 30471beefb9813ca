/*
 * Binds the flat C entry points of the native PeerSDK library and adds the managed glue around
 * them: conversion helpers, destroy-with-flags helpers, callbacks that carry native events back to
 * managed Peer and PeerStream objects, and module startup and shutdown bookkeeping. Most native
 * objects live in caller-supplied storage. A Construct call fills that storage, accessors read it,
 * a Destroy call tears it down, and the `delete` binding frees the storage when flag bit 0 is set.
 * Root slots (PeerRoot, StreamRoot, StringRoot) keep a GCHandle's IntPtr in their first
 * pointer-sized field. Create must run before Set or Get, and Free must run last. Module loading
 * goes through InitializeLanguageSupport, while DomainUnload and CleanupFailedLoad share one
 * shutdown path guarded by a domain count and a reference-counted lock.
 */
using System;
using System.Reflection;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime;
using System.Runtime.Versioning;
using System.Threading;
using System.Diagnostics;
using PeerSDK.Wrapper;

[assembly: AssemblyVersion("0.0.0.0")]

internal partial class NativeMethods
{
	/// <summary>
	/// Set to 1 by DomainUnload through Interlocked.Exchange, so only the first unload call for a
	/// domain runs the exit callbacks; ResetUnloadStarted returns it to 0. FixedAddressValueType
	/// keeps this static, like the others below, at one fixed address.
	/// </summary>
	[FixedAddressValueType]
	internal static int unloadStarted;
	/// <summary>
	/// Progress of vtable setup; the only code here that touches it is ResetVtablesState, which
	/// puts it back to NotStarted.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State vtablesState;
	/// <summary>
	/// Cleared by ResetDomainEntered; no code in this class sets it to true.
	/// </summary>
	[FixedAddressValueType]
	internal static bool domainEntered;
	/// <summary>
	/// Progress of native initialization, reset to NotStarted by ResetNativeState.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State nativeState;
	/// <summary>
	/// DomainUnload does nothing while this is 0, so an unload that arrives before module
	/// initialization has finished skips the exit callbacks entirely.
	/// </summary>
	[FixedAddressValueType]
	internal static int moduleInitialized;
	/// <summary>
	/// Progress of per-process initialization, reset to NotStarted by ResetProcessState.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State processState;
	/// <summary>
	/// Progress of per-appdomain initialization, reset to NotStarted by ResetAppDomainState.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State appDomainState;
	/// <summary>
	/// Capacity of the appdomain exit list counted in 4-byte slots. _initatexit_app_domain sets it
	/// to 32, which matches its 128-byte allocation, and _atexit_helper raises it when the list
	/// grows.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;
	/// <summary>
	/// Start of the appdomain exit list, always stored in EncodePointer form; any reader must pass
	/// it through DecodePointer before dereferencing, as _atexit_helper does.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;
	/// <summary>
	/// One past the last registered entry of the appdomain exit list, also encoded. It equals the
	/// begin pointer while the list is empty.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_app_domain;
	/// <summary>
	/// Raw GCHandle value of the shared lock object, or null when no lock exists; GetLockHandle
	/// turns it back into a GCHandle.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* lockHandle;
	/// <summary>
	/// Number of AddLockRef calls not yet matched by RemoveLockRef; when it drops to 0 the lock
	/// object is freed.
	/// </summary>
	[FixedAddressValueType]
	internal static int lockRefCount;

	/// <summary>
	/// Reverses EncodePointer; _atexit_helper uses it to recover the real begin and end addresses
	/// of an exit list before reading or growing it.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("KERNEL32.dll", ExactSpelling = false, SetLastError = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "DecodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	public unsafe static extern void* DecodePointer(void* Ptr);

	/// <summary>
	/// Obscures a pointer value before it is stored; the exit-list begin and end pointers are
	/// always kept in this form between calls.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("KERNEL32.dll", ExactSpelling = false, SetLastError = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "EncodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	public unsafe static extern void* EncodePointer(void* Ptr);

	/// <summary>
	/// Returns the start of an audio event's sample bytes; the pointer only has meaning together
	/// with the byte count from AudioArgs_Length.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern byte* AudioArgs_Data(PeerSDK.AudioArrivedEventArgs* p0);

	/// <summary>
	/// Byte count that goes with AudioArgs_Data; a copy of the payload should read exactly this
	/// many bytes.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int AudioArgs_Length(PeerSDK.AudioArrivedEventArgs* p0);

	/// <summary>
	/// Tears down a native DateTime that was filled by DateTime_Construct or by one of the *_Time
	/// accessors; it does not free the storage itself.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern void DateTime_Destroy(PeerSDK.DateTime* p0);

	/// <summary>
	/// Writes the event time into the caller's DateTime storage p1 and returns that same pointer.
	/// The fields can then be read, for example by ToDateTime, before the storage is passed to
	/// DateTime_Destroy.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.DateTime* AudioArgs_Time(PeerSDK.AudioArrivedEventArgs* p0, PeerSDK.DateTime* p1);

	/// <summary>
	/// The six DateTime field getters from here down to DateTime_Year are what ToDateTime reads to
	/// build a managed DateTime.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int DateTime_Second(PeerSDK.DateTime* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int DateTime_Minute(PeerSDK.DateTime* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int DateTime_Hour(PeerSDK.DateTime* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int DateTime_Day(PeerSDK.DateTime* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int DateTime_Month(PeerSDK.DateTime* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int DateTime_Year(PeerSDK.DateTime* p0);

	/// <summary>
	/// A raw 64-bit timestamp for the audio event, separate from the calendar fields that
	/// AudioArgs_Time returns.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern long AudioArgs_Timestamp(PeerSDK.AudioArrivedEventArgs* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int AudioArgs_Channel(PeerSDK.AudioArrivedEventArgs* p0);

	/// <summary>
	/// The native return value is taken directly as the managed AudioType enum, so the two enums
	/// must keep the same underlying values.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern AudioType AudioArgs_Type(PeerSDK.AudioArrivedEventArgs* p0);

	/// <summary>
	/// MarshalAs U1 reads the return as a single byte. The default bool return marshalling would
	/// read a 4-byte BOOL and could pick up stray upper bytes, and every other bool return and
	/// parameter in this class uses the same attribute for that reason.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool ChannelScheme_IsNormalEnabled(PeerSDK.ChannelScheme* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int ChannelScheme_NormalQuality(PeerSDK.ChannelScheme* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int ChannelScheme_NormalBitrate(PeerSDK.ChannelScheme* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern double ChannelScheme_NormalFrameRate(PeerSDK.ChannelScheme* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int ChannelScheme_NormalKeyFrameInterval(PeerSDK.ChannelScheme* p0);

	/// <summary>
	/// Copies the normal-stream resolution into the caller's Resolution storage p1 and returns p1;
	/// destroy it with Resolution_Destroy or DestroyResolution afterwards.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.Resolution* ChannelScheme_NormalResolution(PeerSDK.ChannelScheme* p0, PeerSDK.Resolution* p1);

	/// <summary>
	/// Calls that return PeerResult* fill the caller's storage p1 with the outcome and return it.
	/// Check the result with PeerResult_Succeeded, fetch the text with PeerResult_Message if
	/// needed, then call PeerResult_Destroy.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* ChannelScheme_DisableNormal(PeerSDK.ChannelScheme* p0, PeerSDK.PeerResult* p1);

	/// <summary>
	/// Arguments are positional and untyped beyond their C types, so the order of the resolution,
	/// the two ints, the double, the int and the one-byte bool must match the native declaration
	/// exactly.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* ChannelScheme_SetNormal(PeerSDK.ChannelScheme* p0, PeerSDK.PeerResult* p1, PeerSDK.Resolution* p2, int p3, double p4, int p5, int p6, [MarshalAs(UnmanagedType.U1)] bool p7);

	/// <summary>
	/// Event-recording flags and settings for a channel scheme, the counterparts of the Normal*
	/// accessors above.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool ChannelScheme_IsEventEnabled(PeerSDK.ChannelScheme* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool ChannelScheme_IsEventAudioEnabled(PeerSDK.ChannelScheme* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern double ChannelScheme_EventFrameRate(PeerSDK.ChannelScheme* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int ChannelScheme_EventQuality(PeerSDK.ChannelScheme* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.Resolution* ChannelScheme_EventResolution(PeerSDK.ChannelScheme* p0, PeerSDK.Resolution* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* ChannelScheme_DisableEvent(PeerSDK.ChannelScheme* p0, PeerSDK.PeerResult* p1);

	/// <summary>
	/// Reports whether the PeerResult filled by an earlier call holds a success status.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool PeerResult_Succeeded(PeerSDK.PeerResult* p0);

	/// <summary>
	/// Tears down a PeerResult's contents; callers run it once per result storage after reading it.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern void PeerResult_Destroy(PeerSDK.PeerResult* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern void Resolution_Destroy(PeerSDK.Resolution* p0);

	/// <summary>
	/// Copies a Resolution between two storages and returns the first pointer; the copy then needs
	/// its own destroy call.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.Resolution* Resolution_Copy(PeerSDK.Resolution* p0, PeerSDK.Resolution* p1);

	/// <summary>
	/// Sets event recording with a resolution, an int, a double and a one-byte bool; its outcome
	/// comes back through the PeerResult storage p1.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* ChannelScheme_SetEvent(PeerSDK.ChannelScheme* p0, PeerSDK.PeerResult* p1, PeerSDK.Resolution* p2, int p3, double p4, [MarshalAs(UnmanagedType.U1)] bool p5);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool ChannelScheme_IsAudioEnabled(PeerSDK.ChannelScheme* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern void ChannelScheme_Destroy(PeerSDK.ChannelScheme* p0);

	/// <summary>
	/// Copies a ChannelScheme between two storages and returns the first pointer, which
	/// DestroyChannelScheme can later tear down.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.ChannelScheme* ChannelScheme_Copy(PeerSDK.ChannelScheme* p0, PeerSDK.ChannelScheme* p1);

	/// <summary>
	/// Frees storage obtained from the native allocator; each Destroy* helper below calls it only
	/// when bit 0 of its flags is set.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void delete(void* p0);

	/// <summary>
	/// The managed name is New because `new` is a C# keyword; EntryPoint maps it to the native
	/// `new` export, which returns p0 bytes of raw storage.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK", EntryPoint = "new", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void* New(uint p0);

	/// <summary>
	/// Accessors on a frame read from an IRF file, matching the AudioArgs accessors for live audio.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern byte* IrfAudioFrame_Data(PeerSDK.IrfAudioFrame* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int IrfAudioFrame_Length(PeerSDK.IrfAudioFrame* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.DateTime* IrfAudioFrame_Time(PeerSDK.IrfAudioFrame* p0, PeerSDK.DateTime* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern long IrfAudioFrame_Timestamp(PeerSDK.IrfAudioFrame* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int IrfAudioFrame_Channel(PeerSDK.IrfAudioFrame* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern AudioType IrfAudioFrame_Type(PeerSDK.IrfAudioFrame* p0);

	/// <summary>
	/// Copies item p2 of the list into the caller's String storage p1 and returns p1. Read the text
	/// with String_Chars, then destroy the string with String_Destroy.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.String* StringList_Item(PeerSDK.StringList* p0, PeerSDK.String* p1, int p2);

	/// <summary>
	/// In C# char is 16 bits, so the returned pointer is read as UTF-16 code units.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern char* String_Chars(PeerSDK.String* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int StringList_Count(PeerSDK.StringList* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern void StringList_Destroy(PeerSDK.StringList* p0);

	/// <summary>
	/// Fills the caller's StringList storage p1 with the file's channel names; walk it with
	/// StringList_Count and StringList_Item, then call StringList_Destroy.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.StringList* IrfFile_ChannelNames(PeerSDK.IrfFile* p0, PeerSDK.StringList* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int IrfFile_ChannelCount(PeerSDK.IrfFile* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int IrfFile_AudioChannelCount(PeerSDK.IrfFile* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int IrfFile_VideoChannelCount(PeerSDK.IrfFile* p0);

	/// <summary>
	/// Reads the next audio frame into p2, which must first be built with IrfAudioFrame_Construct
	/// and later torn down with IrfAudioFrame_Destroy.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* IrfFile_ReadAudioFrame(PeerSDK.IrfFile* p0, PeerSDK.PeerResult* p1, PeerSDK.IrfAudioFrame* p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern void IrfAudioFrame_Destroy(PeerSDK.IrfAudioFrame* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.IrfAudioFrame* IrfAudioFrame_Construct(PeerSDK.IrfAudioFrame* p0);

	/// <summary>
	/// Video counterpart of IrfFile_ReadAudioFrame; p2 comes from IrfVideoFrame_Construct.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* IrfFile_ReadVideoFrame(PeerSDK.IrfFile* p0, PeerSDK.PeerResult* p1, PeerSDK.IrfVideoFrame* p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern void IrfVideoFrame_Destroy(PeerSDK.IrfVideoFrame* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.IrfVideoFrame* IrfVideoFrame_Construct(PeerSDK.IrfVideoFrame* p0);

	/// <summary>
	/// Writes the kind of the next frame into p2, so the caller can choose between
	/// IrfFile_ReadAudioFrame and IrfFile_ReadVideoFrame before reading.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* IrfFile_NextFrameType(PeerSDK.IrfFile* p0, PeerSDK.PeerResult* p1, PeerSDK.IrfFrameType* p2);

	/// <summary>
	/// Closes the opened file and reports the outcome; DestroyIrfFile or IrfFile_Destroy still has
	/// to tear down the object afterwards.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* IrfFile_Close(PeerSDK.IrfFile* p0, PeerSDK.PeerResult* p1);

	/// <summary>
	/// The two String_Construct overloads differ only in pointer type. sbyte* binds to the narrow
	/// ConstructA export and char* binds to the UTF-16 ConstructW export, so overload resolution
	/// picks the encoding.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK", EntryPoint = "String_ConstructA")]
	internal unsafe static extern PeerSDK.String* String_Construct(PeerSDK.String* p0, sbyte* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK", EntryPoint = "String_ConstructW")]
	internal unsafe static extern PeerSDK.String* String_Construct(PeerSDK.String* p0, char* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern void String_Destroy(PeerSDK.String* p0);

	/// <summary>
	/// Opens the file named by the String p2 into an IrfFile built with IrfFile_Construct. The
	/// usual order is Construct, Open, read calls, Close, Destroy.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* IrfFile_Open(PeerSDK.IrfFile* p0, PeerSDK.PeerResult* p1, PeerSDK.String* p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.IrfFile* IrfFile_Construct(PeerSDK.IrfFile* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern void IrfFile_Destroy(PeerSDK.IrfFile* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern byte* IrfVideoFrame_Data(PeerSDK.IrfVideoFrame* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int IrfVideoFrame_Length(PeerSDK.IrfVideoFrame* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int IrfVideoFrame_Width(PeerSDK.IrfVideoFrame* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int IrfVideoFrame_Height(PeerSDK.IrfVideoFrame* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.DateTime* IrfVideoFrame_Time(PeerSDK.IrfVideoFrame* p0, PeerSDK.DateTime* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern long IrfVideoFrame_Timestamp(PeerSDK.IrfVideoFrame* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int IrfVideoFrame_Channel(PeerSDK.IrfVideoFrame* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern VideoType IrfVideoFrame_Type(PeerSDK.IrfVideoFrame* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool PeerSensor_IsEnabled(PeerSDK.PeerSensor* p0);

	/// <summary>
	/// Polarity and RelayPole results below are taken directly as managed enums, so their numeric
	/// values must match the native ones.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern Polarity PeerSensor_Polarity(PeerSDK.PeerSensor* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool PeerSensor_IsTriggered(PeerSDK.PeerSensor* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int PeerSensor_Id(PeerSDK.PeerSensor* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int ProgressArgs_Progress(PeerSDK.ProgressChangedEventArgs* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool CompletedArgs_Succeeded(PeerSDK.CompletedEventArgs* p0);

	/// <summary>
	/// Copies the error carried by the event into the caller's PeerResult storage p1 and returns
	/// p1; destroy it with PeerResult_Destroy after use.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* ErrorArgs_Result(PeerSDK.ErrorOccurredEventArgs* p0, PeerSDK.PeerResult* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool PeerAudio_IsAvailable(PeerSDK.PeerAudio* p0);

	/// <summary>
	/// Copies the channel name into the caller's String storage p1.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.String* PeerChannel_Name(PeerSDK.PeerChannel* p0, PeerSDK.String* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern double PeerVideo_Brightness(PeerSDK.PeerVideo* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* PeerVideo_SetBrightness(PeerSDK.PeerVideo* p0, PeerSDK.PeerResult* p1, double p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int PeerChannel_Id(PeerSDK.PeerChannel* p0);

	/// <summary>
	/// Returns the channel's audio object as a pointer instead of filling caller storage like the
	/// copy-style accessors do.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerAudio* PeerChannel_Audio(PeerSDK.PeerChannel* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerVideo* PeerChannel_Video(PeerSDK.PeerChannel* p0);

	/// <summary>
	/// These accessors return the peer's native event objects. The OnPeer* and On* callbacks
	/// further down have the matching (tag, args) shape, with tag pointing at a PeerRoot.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.SensorTriggeredEvent* Peer_SensorTriggered(PeerSDK.Peer* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.RecordStatusChangedEvent* Peer_RecordStatusChanged(PeerSDK.Peer* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.VideoMotionChangedEvent* Peer_VideoMotionChanged(PeerSDK.Peer* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.VideoLossChangedEvent* Peer_VideoLossChanged(PeerSDK.Peer* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.ErrorOccurredEvent* Peer_ErrorOccurred(PeerSDK.Peer* p0);

	/// <summary>
	/// Model, firmware and serial number use the same pattern: the text is copied into the caller's
	/// String storage, which then needs String_Destroy.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.String* Peer_Model(PeerSDK.Peer* p0, PeerSDK.String* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.String* Peer_Firmware(PeerSDK.Peer* p0, PeerSDK.String* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern byte* Memory_Data(PeerSDK.Memory* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int Memory_Length(PeerSDK.Memory* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern void Memory_Destroy(PeerSDK.Memory* p0);

	/// <summary>
	/// Fills the caller's Memory storage p1 with a snapshot. Copy Memory_Length bytes from
	/// Memory_Data, then call Memory_Destroy.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.Memory* Peer_Snapshot(PeerSDK.Peer* p0, PeerSDK.Memory* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern VideoFormat Peer_VideoFormat(PeerSDK.Peer* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern VideoFormatDetection Peer_VideoFormatDetection(PeerSDK.Peer* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.String* Peer_SerialNumber(PeerSDK.Peer* p0, PeerSDK.String* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* Peer_Logout(PeerSDK.Peer* p0, PeerSDK.PeerResult* p1);

	/// <summary>
	/// Sends p3 bytes starting at p2; the buffer must stay valid for the duration of the call.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* Peer_SendData(PeerSDK.Peer* p0, PeerSDK.PeerResult* p1, void* p2, int p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* Peer_KeepAlive(PeerSDK.Peer* p0, PeerSDK.PeerResult* p1);

	/// <summary>
	/// The answer comes back through the one-byte bool* p2, while the returned PeerResult only says
	/// whether the query itself worked; both must be checked.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* Peer_IsOnline(PeerSDK.Peer* p0, PeerSDK.PeerResult* p1, bool* p2);

	/// <summary>
	/// Push calls take the device kind and a String argument; the Is* variants report their answer
	/// through the trailing bool*.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* Peer_IsPushRegistered(PeerSDK.Peer* p0, PeerSDK.PeerResult* p1, PushNotificationDevice p2, PeerSDK.String* p3, bool* p4);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* Peer_RegisterPush(PeerSDK.Peer* p0, PeerSDK.PeerResult* p1, PushNotificationDevice p2, PeerSDK.String* p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* Peer_UnregisterPush(PeerSDK.Peer* p0, PeerSDK.PeerResult* p1, PushNotificationDevice p2, PeerSDK.String* p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* Peer_IsPushSupported(PeerSDK.Peer* p0, PeerSDK.PeerResult* p1, PushNotificationDevice p2, bool* p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* Peer_IsPushEnabled(PeerSDK.Peer* p0, PeerSDK.PeerResult* p1, bool* p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* Peer_SetVideoFormatDetection(PeerSDK.Peer* p0, PeerSDK.PeerResult* p1, VideoFormatDetection p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* Peer_IsVideoFormatDetectionSupported(PeerSDK.Peer* p0, PeerSDK.PeerResult* p1, VideoFormatDetection p2, bool* p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* Peer_Reboot(PeerSDK.Peer* p0, PeerSDK.PeerResult* p1);

	/// <summary>
	/// Returns a pointer to element p1 of the list instead of copying it into caller storage.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerHDD* HDDList_Item(PeerSDK.PeerHDDList* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int HDDList_Count(PeerSDK.PeerHDDList* p0);

	/// <summary>
	/// Fills a PeerHDDList built with HDDList_Construct; read it with HDDList_Count and
	/// HDDList_Item, then call HDDList_Destroy.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* Peer_GetHDDs(PeerSDK.Peer* p0, PeerSDK.PeerResult* p1, PeerSDK.PeerHDDList* p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern void HDDList_Destroy(PeerSDK.PeerHDDList* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerHDDList* HDDList_Construct(PeerSDK.PeerHDDList* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerLog* LogList_Item(PeerSDK.PeerLogList* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int LogList_Count(PeerSDK.PeerLogList* p0);

	/// <summary>
	/// Same construct, fill, read, destroy sequence as Peer_GetHDDs, using the LogList functions.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* Peer_GetLogs(PeerSDK.Peer* p0, PeerSDK.PeerResult* p1, PeerSDK.PeerLogList* p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern void LogList_Destroy(PeerSDK.PeerLogList* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerLogList* LogList_Construct(PeerSDK.PeerLogList* p0);

	/// <summary>
	/// The native side supplies the record-list object through the double pointer p2 instead of
	/// filling caller storage.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* Peer_GetRecordList(PeerSDK.Peer* p0, PeerSDK.PeerResult* p1, PeerSDK.PeerRecordList** p2);

	/// <summary>
	/// The managed Peer_Playback has two overloads; this one, with start and end DateTime
	/// arguments, is bound to the native Peer_PlaybackRange export. Both return the new stream
	/// through PeerStream**.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK", EntryPoint = "Peer_PlaybackRange")]
	internal unsafe static extern PeerSDK.PeerResult* Peer_Playback(PeerSDK.Peer* p0, PeerSDK.PeerResult* p1, PeerSDK.DateTime* p2, PeerSDK.DateTime* p3, PeerSDK.PeerStream** p4);

	/// <summary>
	/// Builds a native DateTime in p0 from six integer fields plus a Peer pointer; the result is
	/// later passed to DateTime_Destroy.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.DateTime* DateTime_Construct(PeerSDK.DateTime* p0, int p1, int p2, int p3, int p4, int p5, int p6, PeerSDK.Peer* p7);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* Peer_Playback(PeerSDK.Peer* p0, PeerSDK.PeerResult* p1, PeerSDK.DateTime* p2, PeerSDK.PeerStream** p3);

	/// <summary>
	/// Opens a live stream and hands it back through the double pointer p2, with the outcome in the
	/// PeerResult p1.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* Peer_Live(PeerSDK.Peer* p0, PeerSDK.PeerResult* p1, PeerSDK.PeerStream** p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerScheduler* Peer_Scheduler(PeerSDK.Peer* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerRecorder* Peer_Recorder(PeerSDK.Peer* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerSensor* SensorCollection_Item(PeerSDK.SensorCollection* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.SensorCollection* Peer_Sensors(PeerSDK.Peer* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int SensorCollection_Count(PeerSDK.SensorCollection* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerRelay* RelayCollection_Item(PeerSDK.RelayCollection* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.RelayCollection* Peer_Relays(PeerSDK.Peer* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int RelayCollection_Count(PeerSDK.RelayCollection* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerChannel* ChannelCollection_Item(PeerSDK.ChannelCollection* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.ChannelCollection* Peer_Channels(PeerSDK.Peer* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int ChannelCollection_Count(PeerSDK.ChannelCollection* p0);

	/// <summary>
	/// Arguments are a String, an int, three more Strings and a one-byte bool, in exactly this
	/// order; each String is built with String_Construct beforehand.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* Peer_Connect(PeerSDK.Peer* p0, PeerSDK.PeerResult* p1, PeerSDK.String* p2, int p3, PeerSDK.String* p4, PeerSDK.String* p5, PeerSDK.String* p6, [MarshalAs(UnmanagedType.U1)] bool p7);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.Peer* Peer_Construct(PeerSDK.Peer* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern void Peer_Destroy(PeerSDK.Peer* p0);

	/// <summary>
	/// Two ways to fill result storage: plain and default construction; either one is paired with
	/// PeerResult_Destroy.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* PeerResult_Construct(PeerSDK.PeerResult* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* PeerResult_ConstructDefault(PeerSDK.PeerResult* p0);

	/// <summary>
	/// Copies the result's message text into String storage p1.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.String* PeerResult_Message(PeerSDK.PeerResult* p0, PeerSDK.String* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern long PeerHDD_TotalSize(PeerSDK.PeerHDD* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern long PeerHDD_FreeSize(PeerSDK.PeerHDD* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int PeerLog_Channel(PeerSDK.PeerLog* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool PeerLog_IsStart(PeerSDK.PeerLog* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool PeerLog_IsRemote(PeerSDK.PeerLog* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern LogType PeerLog_Type(PeerSDK.PeerLog* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.DateTime* PeerLog_Time(PeerSDK.PeerLog* p0, PeerSDK.DateTime* p1);

	/// <summary>
	/// The managed name PeerPTZ_Enabled is bound to the native PeerPTZ_IsSupported export, so look
	/// for it under that name on the native side.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK", EntryPoint = "PeerPTZ_IsSupported")]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool PeerPTZ_Enabled(PeerSDK.PeerPTZ* p0);

	/// <summary>
	/// IndexList_Element and IndexList_Count are managed names for the native IntList_Item and
	/// IntList_Count exports.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK", EntryPoint = "IntList_Item")]
	internal unsafe static extern int IndexList_Element(PeerSDK.IntList* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK", EntryPoint = "IntList_Count")]
	internal unsafe static extern int IndexList_Count(PeerSDK.IntList* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern void IntList_Destroy(PeerSDK.IntList* p0);

	/// <summary>
	/// Fills the caller's IntList storage p1 with preset numbers; free it with IntList_Destroy.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.IntList* PeerPTZ_Presets(PeerSDK.PeerPTZ* p0, PeerSDK.IntList* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool PeerPTZ_CanPan(PeerSDK.PeerPTZ* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool PeerPTZ_CanTilt(PeerSDK.PeerPTZ* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool PeerPTZ_CanZoom(PeerSDK.PeerPTZ* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool PeerPTZ_CanFocus(PeerSDK.PeerPTZ* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool PeerPTZ_CanIris(PeerSDK.PeerPTZ* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool PeerPTZ_CanAutoPan(PeerSDK.PeerPTZ* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* PeerPTZ_GotoPreset(PeerSDK.PeerPTZ* p0, PeerSDK.PeerResult* p1, int p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* PeerPTZ_SetPreset(PeerSDK.PeerPTZ* p0, PeerSDK.PeerResult* p1, int p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* PeerPTZ_Reset(PeerSDK.PeerPTZ* p0, PeerSDK.PeerResult* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* PeerPTZ_AutoPan(PeerSDK.PeerPTZ* p0, PeerSDK.PeerResult* p1);

	/// <summary>
	/// Pan, Tilt and Zoom take one double plus a one-byte bool; Move takes two doubles plus the
	/// bool. PeerPTZ_Stop ends motion.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* PeerPTZ_Pan(PeerSDK.PeerPTZ* p0, PeerSDK.PeerResult* p1, double p2, [MarshalAs(UnmanagedType.U1)] bool p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* PeerPTZ_Tilt(PeerSDK.PeerPTZ* p0, PeerSDK.PeerResult* p1, double p2, [MarshalAs(UnmanagedType.U1)] bool p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* PeerPTZ_Zoom(PeerSDK.PeerPTZ* p0, PeerSDK.PeerResult* p1, double p2, [MarshalAs(UnmanagedType.U1)] bool p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* PeerPTZ_Move(PeerSDK.PeerPTZ* p0, PeerSDK.PeerResult* p1, double p2, double p3, [MarshalAs(UnmanagedType.U1)] bool p4);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* PeerPTZ_Stop(PeerSDK.PeerPTZ* p0, PeerSDK.PeerResult* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.DateTime* TimeRange_Start(PeerSDK.TimeRange* p0, PeerSDK.DateTime* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int TimeRangeList_Count(PeerSDK.TimeRangeList* p0);

	/// <summary>
	/// The span queries take integer date parts, with one fewer for each coarser query: minutes
	/// take five ints, hours four, days three. They fill a TimeSpanList built with
	/// TimeSpanList_Construct.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* RecordList_GetMinuteSpans(PeerSDK.PeerRecordList* p0, PeerSDK.PeerResult* p1, int p2, int p3, int p4, int p5, int p6, PeerSDK.TimeSpanList* p7);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* RecordList_GetHourSpans(PeerSDK.PeerRecordList* p0, PeerSDK.PeerResult* p1, int p2, int p3, int p4, int p5, PeerSDK.TimeSpanList* p6);

	/// <summary>
	/// Returns element p1 as a pointer; ToTimeSpan converts it using TimeSpan_Hour and
	/// TimeSpan_Minute.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.TimeSpan* TimeSpanList_Item(PeerSDK.TimeSpanList* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int TimeSpan_Minute(PeerSDK.TimeSpan* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int TimeSpan_Hour(PeerSDK.TimeSpan* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int TimeSpanList_Count(PeerSDK.TimeSpanList* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* RecordList_GetDaySpans(PeerSDK.PeerRecordList* p0, PeerSDK.PeerResult* p1, int p2, int p3, int p4, PeerSDK.TimeSpanList* p5);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern void TimeSpanList_Destroy(PeerSDK.TimeSpanList* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.TimeSpanList* TimeSpanList_Construct(PeerSDK.TimeSpanList* p0);

	/// <summary>
	/// Fills an IntList built with IntList_Construct from two integer arguments.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* RecordList_GetDays(PeerSDK.PeerRecordList* p0, PeerSDK.PeerResult* p1, int p2, int p3, PeerSDK.IntList* p4);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.IntList* IntList_Construct(PeerSDK.IntList* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.TimeRange* TimeRangeList_Item(PeerSDK.TimeRangeList* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.DateTime* TimeRange_End(PeerSDK.TimeRange* p0, PeerSDK.DateTime* p1);

	/// <summary>
	/// Returns the native DateTime as a single 64-bit tick value.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern long DateTime_Ticks(PeerSDK.DateTime* p0);

	/// <summary>
	/// Fills a TimeRangeList built with TimeRangeList_Construct; TimeRange_Start and TimeRange_End
	/// copy each bound into DateTime storage.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* RecordList_GetTimeRanges(PeerSDK.PeerRecordList* p0, PeerSDK.PeerResult* p1, PeerSDK.TimeRangeList* p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern void TimeRangeList_Destroy(PeerSDK.TimeRangeList* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.TimeRangeList* TimeRangeList_Construct(PeerSDK.TimeRangeList* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* RecordList_Refresh(PeerSDK.PeerRecordList* p0, PeerSDK.PeerResult* p1);

	/// <summary>
	/// Applies a RecordScheme; Recorder_GetScheme copies the current one into caller storage, which
	/// DestroyRecordScheme can later tear down.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* Recorder_SetScheme(PeerSDK.PeerRecorder* p0, PeerSDK.PeerResult* p1, PeerSDK.RecordScheme* p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern void RecordScheme_Destroy(PeerSDK.RecordScheme* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.RecordScheme* Recorder_GetScheme(PeerSDK.PeerRecorder* p0, PeerSDK.RecordScheme* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* Recorder_SetRecording(PeerSDK.PeerRecorder* p0, PeerSDK.PeerResult* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool Recorder_IsRecording(PeerSDK.PeerRecorder* p0);

	/// <summary>
	/// Returns element p1 of the list by value as a managed Recording, so its layout must match the
	/// native one.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern Recording RecordingList_Item(PeerSDK.RecordingList* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int RecordingList_Count(PeerSDK.RecordingList* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern void RecordingList_Destroy(PeerSDK.RecordingList* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.RecordingList* Recorder_Recordings(PeerSDK.PeerRecorder* p0, PeerSDK.RecordingList* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.Resolution* ResolutionList_Item(PeerSDK.ResolutionList* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int ResolutionList_Count(PeerSDK.ResolutionList* p0);

	/// <summary>
	/// Fills a ResolutionList built with ResolutionList_Construct, based on two integer arguments.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* Recorder_SupportedResolutions(PeerSDK.PeerRecorder* p0, PeerSDK.PeerResult* p1, int p2, int p3, PeerSDK.ResolutionList* p4);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern void ResolutionList_Destroy(PeerSDK.ResolutionList* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.ResolutionList* ResolutionList_Construct(PeerSDK.ResolutionList* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* PeerRelay_SetPole(PeerSDK.PeerRelay* p0, PeerSDK.PeerResult* p1, RelayPole p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern RelayPole PeerRelay_Pole(PeerSDK.PeerRelay* p0);

	/// <summary>
	/// Triggers the relay with one integer argument; PeerRelay_SetPole and PeerRelay_Pole write and
	/// read its pole state.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* PeerRelay_Trigger(PeerSDK.PeerRelay* p0, PeerSDK.PeerResult* p1, int p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool Scheduler_IsEnabled(PeerSDK.PeerScheduler* p0);

	/// <summary>
	/// Stream event accessors; the OnStream* callbacks below have the matching (tag, args) shape,
	/// with tag pointing at a StreamRoot.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.CompletedEvent* Stream_Completed(PeerSDK.PeerStream* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.ProgressChangedEvent* Stream_ProgressChanged(PeerSDK.PeerStream* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.AudioArrivedEvent* Stream_AudioArrived(PeerSDK.PeerStream* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.VideoArrivedEvent* Stream_VideoArrived(PeerSDK.PeerStream* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.ErrorOccurredEvent* Stream_ErrorOccurred(PeerSDK.PeerStream* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern long Stream_Position(PeerSDK.PeerStream* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* Stream_SetPosition(PeerSDK.PeerStream* p0, PeerSDK.PeerResult* p1, long p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern long Stream_Length(PeerSDK.PeerStream* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* Stream_SetSpeed(PeerSDK.PeerStream* p0, PeerSDK.PeerResult* p1, double p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern double Stream_Speed(PeerSDK.PeerStream* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool Stream_IsPaused(PeerSDK.PeerStream* p0);

	/// <summary>
	/// Sets the channel mask as a plain int; Stream_ChannelMask reads it back.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* Stream_SetChannelMask(PeerSDK.PeerStream* p0, PeerSDK.PeerResult* p1, int p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int Stream_ChannelMask(PeerSDK.PeerStream* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int Stream_AudioChannel(PeerSDK.PeerStream* p0);

	/// <summary>
	/// Writes the current stream time as a long into p2, with the call's outcome in p1.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* Stream_CurrentTime(PeerSDK.PeerStream* p0, PeerSDK.PeerResult* p1, long* p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* Stream_SeekTime(PeerSDK.PeerStream* p0, PeerSDK.PeerResult* p1, PeerSDK.DateTime* p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* Stream_Play(PeerSDK.PeerStream* p0, PeerSDK.PeerResult* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* Stream_Pause(PeerSDK.PeerStream* p0, PeerSDK.PeerResult* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* Stream_Resume(PeerSDK.PeerStream* p0, PeerSDK.PeerResult* p1);

	/// <summary>
	/// Takes two uint arguments; progress and completion are reported through the stream's event
	/// objects.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* Stream_Backup(PeerSDK.PeerStream* p0, PeerSDK.PeerResult* p1, uint p2, uint p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* Stream_Stop(PeerSDK.PeerStream* p0, PeerSDK.PeerResult* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* Stream_Close(PeerSDK.PeerStream* p0, PeerSDK.PeerResult* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* PeerVideo_SetContrast(PeerSDK.PeerVideo* p0, PeerSDK.PeerResult* p1, double p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern double PeerVideo_Contrast(PeerSDK.PeerVideo* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* PeerVideo_SetSaturation(PeerSDK.PeerVideo* p0, PeerSDK.PeerResult* p1, double p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern double PeerVideo_Saturation(PeerSDK.PeerVideo* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* PeerVideo_SetHue(PeerSDK.PeerVideo* p0, PeerSDK.PeerResult* p1, double p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern double PeerVideo_Hue(PeerSDK.PeerVideo* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerResult* PeerVideo_SetSharpness(PeerSDK.PeerVideo* p0, PeerSDK.PeerResult* p1, double p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern double PeerVideo_Sharpness(PeerSDK.PeerVideo* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern VideoFormat PeerVideo_Format(PeerSDK.PeerVideo* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool PeerVideo_IsLost(PeerSDK.PeerVideo* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool PeerVideo_HasMotion(PeerSDK.PeerVideo* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.PeerPTZ* PeerVideo_PTZ(PeerSDK.PeerVideo* p0);

	/// <summary>
	/// Copies scheme p2 of the list into ChannelScheme storage p1, which DestroyChannelScheme can
	/// later tear down.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.ChannelScheme* ChannelSchemeList_Item(PeerSDK.ChannelSchemeList* p0, PeerSDK.ChannelScheme* p1, int p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern void ChannelSchemeList_Destroy(PeerSDK.ChannelSchemeList* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.ChannelSchemeList* RecordScheme_ChannelSchemes(PeerSDK.RecordScheme* p0, PeerSDK.ChannelSchemeList* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int ChannelSchemeList_Count(PeerSDK.ChannelSchemeList* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.RecordScheme* RecordScheme_Copy(PeerSDK.RecordScheme* p0, PeerSDK.RecordScheme* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int RecordStatusArgs_Status(PeerSDK.RecordStatusChangedEventArgs* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int Resolution_Width(PeerSDK.Resolution* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int Resolution_Height(PeerSDK.Resolution* p0);

	/// <summary>
	/// These managed *_Active and *_Deactive names are bound to native exports named *_Triggered,
	/// *_Lost, *_Motion and *_Changed; the EntryPoint values give the real export names.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK", EntryPoint = "SensorArgs_Triggered")]
	internal unsafe static extern PeerSDK.IntList* SensorTriggeredEventArgs_Active(PeerSDK.SensorTriggeredEventArgs* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK", EntryPoint = "SensorArgs_Changed")]
	internal unsafe static extern PeerSDK.IntList* SensorTriggeredEventArgs_Deactive(PeerSDK.SensorTriggeredEventArgs* p0);

	/// <summary>
	/// Video event accessors, the live counterpart of the IrfVideoFrame accessors.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern byte* VideoArgs_Data(PeerSDK.VideoArrivedEventArgs* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int VideoArgs_Length(PeerSDK.VideoArrivedEventArgs* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int VideoArgs_Width(PeerSDK.VideoArrivedEventArgs* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int VideoArgs_Height(PeerSDK.VideoArrivedEventArgs* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern PeerSDK.DateTime* VideoArgs_Time(PeerSDK.VideoArrivedEventArgs* p0, PeerSDK.DateTime* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern long VideoArgs_Timestamp(PeerSDK.VideoArrivedEventArgs* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern int VideoArgs_Channel(PeerSDK.VideoArrivedEventArgs* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern VideoType VideoArgs_Type(PeerSDK.VideoArrivedEventArgs* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK", EntryPoint = "VideoLossArgs_Lost")]
	internal unsafe static extern PeerSDK.IntList* VideoLossChangedEventArgs_Active(PeerSDK.VideoLossChangedEventArgs* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK", EntryPoint = "VideoLossArgs_Changed")]
	internal unsafe static extern PeerSDK.IntList* VideoLossChangedEventArgs_Deactive(PeerSDK.VideoLossChangedEventArgs* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK", EntryPoint = "VideoMotionArgs_Motion")]
	internal unsafe static extern PeerSDK.IntList* VideoMotionChangedEventArgs_Active(PeerSDK.VideoMotionChangedEventArgs* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK", EntryPoint = "VideoMotionArgs_Changed")]
	internal unsafe static extern PeerSDK.IntList* VideoMotionChangedEventArgs_Deactive(PeerSDK.VideoMotionChangedEventArgs* p0);

	/// <summary>
	/// Runtime support exports bound from the same library; _cexit is the one used here, by
	/// UninitializeDefaultDomain.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern void* _getFiberPtrId();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void _amsg_exit(int p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK")]
	internal unsafe static extern void __security_init_cookie();

	/// <summary>
	/// The only binding in this library given StdCall explicitly; the neighbouring runtime exports
	/// use Cdecl.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal unsafe static extern void Sleep(uint p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void _cexit();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("PeerSDK", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	/// <summary>
	/// Reads year, month, day, hour, minute and second from the native DateTime and builds a
	/// managed DateTime. Anything below a second is lost. A field outside the managed range, such
	/// as month 0, makes the constructor throw ArgumentOutOfRangeException.
	/// </summary>
	internal unsafe static DateTime ToDateTime(PeerSDK.DateTime* time)
	{
		return new DateTime(DateTime_Year(time), DateTime_Month(time), DateTime_Day(time), DateTime_Hour(time), DateTime_Minute(time), DateTime_Second(time));
	}

	/// <summary>
	/// Runs the native destructor and then, only when bit 0 of flags is set, frees the storage with
	/// delete. For example, flags 1 destroys and frees, while flags 0 destroys only and leaves the
	/// storage to its owner. The returned pointer is e either way, and it no longer points to live
	/// memory when the storage was freed.
	/// </summary>
	internal unsafe static void* DestroyChannelScheme(PeerSDK.ChannelScheme* e, uint flags)
	{
		ChannelScheme_Destroy(e);
		if ((flags & 1u) != 0)
		{
			delete(e);
		}
		return e;
	}

	/// <summary>
	/// Same destroy-then-optional-free rule as DestroyChannelScheme, applied to an IrfFile.
	/// </summary>
	internal unsafe static void* DestroyIrfFile(PeerSDK.IrfFile* e, uint flags)
	{
		IrfFile_Destroy(e);
		if ((flags & 1u) != 0)
		{
			delete(e);
		}
		return e;
	}

	/// <summary>
	/// Same destroy-then-optional-free rule, applied to a native Peer.
	/// </summary>
	internal unsafe static void* DestroyPeer(PeerSDK.Peer* e, uint flags)
	{
		Peer_Destroy(e);
		if ((flags & 1u) != 0)
		{
			delete(e);
		}
		return e;
	}

	/// <summary>
	/// Treats the delegate storage as a PeerRoot, because its first field is the GCHandle slot. It
	/// releases that handle, so the managed Peer is no longer kept alive, and then frees the
	/// storage if bit 0 is set.
	/// </summary>
	internal unsafe static void* DestroyPeerDelegate(PeerSDK.Wrapper.Peer_Delegate* e, uint flags)
	{
		FreePeerRoot((PeerRoot*)e);
		if ((flags & 1u) != 0)
		{
			delete(e);
		}
		return e;
	}

	/// <summary>
	/// Releases the delegate's handle without freeing its storage.
	/// </summary>
	internal unsafe static void ReleasePeerDelegate(PeerSDK.Wrapper.Peer_Delegate* e)
	{
		FreePeerRoot((PeerRoot*)e);
	}

	/// <summary>
	/// UnmanagedCallersOnly lets native code call this through a plain function pointer. tag is the
	/// PeerRoot, and an error event is dropped when the root currently holds no Peer. An exception
	/// from a handler cannot travel back into native code, because the runtime ends the process
	/// instead.
	/// </summary>
	[UnmanagedCallersOnly]
	internal unsafe static void OnPeerErrorOccurred(void* tag, PeerSDK.ErrorOccurredEventArgs* e)
	{
		if (GetPeerFromRoot((PeerRoot*)tag) != null)
		{
			ResolvePeerRoot((PeerRoot*)tag).Raise_ErrorOccurred(new PeerSDK.Wrapper.ErrorOccurredEventArgs(e));
		}
	}

	/// <summary>
	/// Reads the root twice: once for the null test and once for the event args, which receive the
	/// Peer together with the native args.
	/// </summary>
	[UnmanagedCallersOnly]
	internal unsafe static void OnVideoLossChanged(void* tag, PeerSDK.VideoLossChangedEventArgs* e)
	{
		if (GetPeerFromRoot((PeerRoot*)tag) != null)
		{
			ResolvePeerRoot((PeerRoot*)tag).Raise_VideoLossChanged(new PeerSDK.Wrapper.VideoLossChangedEventArgs(GetPeerFromRoot((PeerRoot*)tag), e));
		}
	}

	/// <summary>
	/// Same route as OnVideoLossChanged, carrying motion changes.
	/// </summary>
	[UnmanagedCallersOnly]
	internal unsafe static void OnVideoMotionChanged(void* tag, PeerSDK.VideoMotionChangedEventArgs* e)
	{
		if (GetPeerFromRoot((PeerRoot*)tag) != null)
		{
			ResolvePeerRoot((PeerRoot*)tag).Raise_VideoMotionChanged(new PeerSDK.Wrapper.VideoMotionChangedEventArgs(GetPeerFromRoot((PeerRoot*)tag), e));
		}
	}

	/// <summary>
	/// Same route, carrying record-status changes.
	/// </summary>
	[UnmanagedCallersOnly]
	internal unsafe static void OnRecordStatusChanged(void* tag, PeerSDK.RecordStatusChangedEventArgs* e)
	{
		if (GetPeerFromRoot((PeerRoot*)tag) != null)
		{
			ResolvePeerRoot((PeerRoot*)tag).Raise_RecordStatusChanged(new PeerSDK.Wrapper.RecordStatusChangedEventArgs(GetPeerFromRoot((PeerRoot*)tag), e));
		}
	}

	/// <summary>
	/// Same route, carrying sensor trigger changes.
	/// </summary>
	[UnmanagedCallersOnly]
	internal unsafe static void OnSensorTriggered(void* tag, PeerSDK.SensorTriggeredEventArgs* e)
	{
		if (GetPeerFromRoot((PeerRoot*)tag) != null)
		{
			ResolvePeerRoot((PeerRoot*)tag).Raise_SensorTriggered(new PeerSDK.Wrapper.SensorTriggeredEventArgs(GetPeerFromRoot((PeerRoot*)tag), e));
		}
	}

	/// <summary>
	/// Allocates a GCHandle with no target and stores its IntPtr in the root's first field. The
	/// callbacks see null until SetPeerRoot supplies a Peer.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static PeerRoot* CreatePeerRoot(PeerRoot* e)
	{
		*(IntPtr*)e = GCHandle.ToIntPtr(GCHandle.Alloc(null));
		return e;
	}

	/// <summary>
	/// Allocates a handle that keeps target reachable until FreePeerRoot releases it.
	/// </summary>
	internal unsafe static PeerRoot* CreatePeerRoot(PeerRoot* e, PeerSDK.Wrapper.Peer target)
	{
		*(IntPtr*)e = GCHandle.ToIntPtr(GCHandle.Alloc(target));
		return e;
	}

	/// <summary>
	/// Copy construction: allocates a separate handle to the same target, so source and copy are
	/// each freed on their own and freeing one leaves the other usable.
	/// </summary>
	[SpecialName]
	internal unsafe static PeerRoot* CreatePeerRoot(PeerRoot* e, PeerRoot* source)
	{
		IntPtr intPtr = *(IntPtr*)source;
		GCHandle handle = (GCHandle)intPtr;
		*(IntPtr*)e = GCHandle.ToIntPtr(GCHandle.Alloc(handle.Target));
		return e;
	}

	/// <summary>
	/// Frees the handle and zeroes the slot. A second call, or any Get after it, turns a zero
	/// IntPtr back into a GCHandle and throws InvalidOperationException, so Free must be the last
	/// call on a root.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreePeerRoot(PeerRoot* e)
	{
		IntPtr intPtr = *(IntPtr*)e;
		GCHandle handle = (GCHandle)intPtr;
		handle.Free();
		*(IntPtr*)e = IntPtr.Zero;
	}

	/// <summary>
	/// Retargets the existing handle in place instead of allocating a new one, so the slot value
	/// stays the same.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static PeerRoot* SetPeerRoot(PeerRoot* e, PeerSDK.Wrapper.Peer target)
	{
		IntPtr intPtr = *(IntPtr*)e;
		GCHandle handle = (GCHandle)intPtr;
		handle.Target = target;
		return e;
	}

	/// <summary>
	/// Assignment semantics: only the target is copied from source, and each root keeps its own
	/// handle.
	/// </summary>
	internal unsafe static PeerRoot* SetPeerRoot(PeerRoot* e, PeerRoot* source)
	{
		PeerSDK.Wrapper.Peer peer = GetPeerFromRoot(source);
		IntPtr intPtr = *(IntPtr*)e;
		GCHandle handle = (GCHandle)intPtr;
		handle.Target = peer;
		return e;
	}

	/// <summary>
	/// Returns the handle's target; null for a root made by the no-target constructor, and
	/// InvalidCastException if the target is not a Peer.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static PeerSDK.Wrapper.Peer GetPeerFromRoot(PeerRoot* e)
	{
		IntPtr intPtr = *(IntPtr*)e;
		GCHandle handle = (GCHandle)intPtr;
		return (PeerSDK.Wrapper.Peer)handle.Target;
	}

	/// <summary>
	/// Same read as GetPeerFromRoot; the peer callbacks use this one to raise the event after the
	/// null test.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static PeerSDK.Wrapper.Peer ResolvePeerRoot(PeerRoot* e)
	{
		IntPtr intPtr = *(IntPtr*)e;
		GCHandle handle = (GCHandle)intPtr;
		return (PeerSDK.Wrapper.Peer)handle.Target;
	}

	/// <summary>
	/// Builds a managed TimeSpan from the hour and minute fields, with seconds fixed at 0. For
	/// example, hour 1 and minute 30 give 01:30:00, and an hour of 25 carries into days as
	/// 1.01:00:00.
	/// </summary>
	internal unsafe static TimeSpan ToTimeSpan(PeerSDK.TimeSpan* ts)
	{
		return new TimeSpan(TimeSpan_Hour(ts), TimeSpan_Minute(ts), 0);
	}

	/// <summary>
	/// Stream counterpart of DestroyPeerDelegate: releases the StreamRoot handle in the first field
	/// and frees the storage when bit 0 is set.
	/// </summary>
	internal unsafe static void* DestroyPeerStreamDelegate(PeerSDK.Wrapper.PeerStream_Delegate* e, uint flags)
	{
		FreeStreamRoot((StreamRoot*)e);
		if ((flags & 1u) != 0)
		{
			delete(e);
		}
		return e;
	}

	/// <summary>
	/// Releases the stream handle but keeps the storage.
	/// </summary>
	internal unsafe static void ReleasePeerStreamDelegate(PeerSDK.Wrapper.PeerStream_Delegate* e)
	{
		FreeStreamRoot((StreamRoot*)e);
	}

	/// <summary>
	/// The stream callbacks use the root's target without a null test, so the StreamRoot must hold
	/// a live PeerStream whenever native code can fire these events.
	/// </summary>
	[UnmanagedCallersOnly]
	internal unsafe static void OnStreamErrorOccurred(void* tag, PeerSDK.ErrorOccurredEventArgs* e)
	{
		GetStreamFromRoot((StreamRoot*)tag).Raise_ErrorOccurred(new PeerSDK.Wrapper.ErrorOccurredEventArgs(e));
	}

	/// <summary>
	/// Wraps the native video args and raises VideoArrived on the stream held by the root.
	/// </summary>
	[UnmanagedCallersOnly]
	internal unsafe static void OnStreamVideoArrived(void* tag, PeerSDK.VideoArrivedEventArgs* e)
	{
		GetStreamFromRoot((StreamRoot*)tag).Raise_VideoArrived(new PeerSDK.Wrapper.VideoArrivedEventArgs(e));
	}

	/// <summary>
	/// Wraps the native audio args and raises AudioArrived.
	/// </summary>
	[UnmanagedCallersOnly]
	internal unsafe static void OnStreamAudioArrived(void* tag, PeerSDK.AudioArrivedEventArgs* e)
	{
		GetStreamFromRoot((StreamRoot*)tag).Raise_AudioArrived(new PeerSDK.Wrapper.AudioArrivedEventArgs(e));
	}

	/// <summary>
	/// Native progress events are raised on the managed stream as BackupProgressChanged.
	/// </summary>
	[UnmanagedCallersOnly]
	internal unsafe static void OnStreamProgressChanged(void* tag, PeerSDK.ProgressChangedEventArgs* e)
	{
		GetStreamFromRoot((StreamRoot*)tag).Raise_BackupProgressChanged(new PeerSDK.Wrapper.ProgressChangedEventArgs(e));
	}

	/// <summary>
	/// Wraps the completion args, whose success flag comes from CompletedArgs_Succeeded.
	/// </summary>
	[UnmanagedCallersOnly]
	internal unsafe static void OnStreamCompleted(void* tag, PeerSDK.CompletedEventArgs* e)
	{
		GetStreamFromRoot((StreamRoot*)tag).Raise_Completed(new PeerSDK.Wrapper.CompletedEventArgs(e));
	}

	/// <summary>
	/// Stream root slots follow the same GCHandle layout and lifetime rules as the peer roots
	/// above.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static StreamRoot* CreateStreamRoot(StreamRoot* e)
	{
		*(IntPtr*)e = GCHandle.ToIntPtr(GCHandle.Alloc(null));
		return e;
	}

	internal unsafe static StreamRoot* CreateStreamRoot(StreamRoot* e, PeerSDK.Wrapper.PeerStream target)
	{
		*(IntPtr*)e = GCHandle.ToIntPtr(GCHandle.Alloc(target));
		return e;
	}

	/// <summary>
	/// Allocates a second handle to the source's target, so each root is freed on its own.
	/// </summary>
	[SpecialName]
	internal unsafe static StreamRoot* CreateStreamRoot(StreamRoot* e, StreamRoot* source)
	{
		IntPtr intPtr = *(IntPtr*)source;
		GCHandle handle = (GCHandle)intPtr;
		*(IntPtr*)e = GCHandle.ToIntPtr(GCHandle.Alloc(handle.Target));
		return e;
	}

	/// <summary>
	/// Frees the handle and zeroes the slot; any later read of this root throws.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeStreamRoot(StreamRoot* e)
	{
		IntPtr intPtr = *(IntPtr*)e;
		GCHandle handle = (GCHandle)intPtr;
		handle.Free();
		*(IntPtr*)e = IntPtr.Zero;
	}

	/// <summary>
	/// Copies only the target from source into the existing handle of e.
	/// </summary>
	internal unsafe static StreamRoot* AssignStreamRoot(StreamRoot* e, StreamRoot* source)
	{
		PeerSDK.Wrapper.PeerStream peerStream = ResolveStreamRoot(source);
		IntPtr intPtr = *(IntPtr*)e;
		GCHandle handle = (GCHandle)intPtr;
		handle.Target = peerStream;
		return e;
	}

	[SecuritySafeCritical]
	internal unsafe static PeerSDK.Wrapper.PeerStream GetStreamFromRoot(StreamRoot* e)
	{
		IntPtr intPtr = *(IntPtr*)e;
		GCHandle handle = (GCHandle)intPtr;
		return (PeerSDK.Wrapper.PeerStream)handle.Target;
	}

	/// <summary>
	/// Same read as GetStreamFromRoot.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static PeerSDK.Wrapper.PeerStream ResolveStreamRoot(StreamRoot* e)
	{
		IntPtr intPtr = *(IntPtr*)e;
		GCHandle handle = (GCHandle)intPtr;
		return (PeerSDK.Wrapper.PeerStream)handle.Target;
	}

	/// <summary>
	/// Destroy-then-optional-free for a RecordScheme, following the same flag rule as the other
	/// Destroy* helpers.
	/// </summary>
	internal unsafe static void* DestroyRecordScheme(PeerSDK.RecordScheme* e, uint flags)
	{
		RecordScheme_Destroy(e);
		if ((flags & 1u) != 0)
		{
			delete(e);
		}
		return e;
	}

	/// <summary>
	/// Destroy-then-optional-free for a Resolution.
	/// </summary>
	internal unsafe static void* DestroyResolution(PeerSDK.Resolution* e, uint flags)
	{
		Resolution_Destroy(e);
		if ((flags & 1u) != 0)
		{
			delete(e);
		}
		return e;
	}

	/// <summary>
	/// uint.MaxValue is the value that means "not inside DllMain", so any other reason code means a
	/// DllMain call is in progress.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsInDllMain()
	{
		return __native_dllmain_reason != uint.MaxValue;
	}

	/// <summary>
	/// Reason code 1 is the Windows process-attach notification.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsInProcessAttach()
	{
		return __native_dllmain_reason == 1;
	}

	/// <summary>
	/// Reason code 0 is the Windows process-detach notification.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsInProcessDetach()
	{
		return __native_dllmain_reason == 0;
	}

	/// <summary>
	/// Managed code may run outside DllMain, or inside it for reasons other than process attach or
	/// detach. For example, reason 2, thread attach, returns true, while 1 or 0 returns false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsSafeForManagedCode()
	{
		if (__native_dllmain_reason == uint.MaxValue)
		{
			return true;
		}
		return __native_dllmain_reason != 1 && __native_dllmain_reason != 0;
	}

	/// <summary>
	/// Wraps both the exception that stopped the load and the one raised while cleaning up, so
	/// neither is lost.
	/// </summary>
	internal static void ThrowNestedModuleLoadException(System.Exception innerException, System.Exception nestedException)
	{
		throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowModuleLoadException(string errorMessage)
	{
		throw new CrtImplementationDetails.ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadException(string errorMessage, System.Exception innerException)
	{
		throw new CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
	}

	/// <summary>
	/// Adds the handler to the module uninitializer's list; InitializeUninitializer uses it to hook
	/// DomainUnload.
	/// </summary>
	internal static void RegisterModuleUninitializer(EventHandler handler)
	{
		CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Reads the 16-byte Windows GUID layout in host byte order: a 4-byte field at offset 0, 2-byte
	/// fields at offsets 4 and 6, then bytes 8 through 15 one at a time.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static Guid ToGuid(_GUID* guid)
	{
		byte* bytes = (byte*)guid;
		return new Guid(*(uint*)bytes, *(ushort*)(bytes + 4), *(ushort*)(bytes + 6), bytes[8], bytes[9], bytes[10], bytes[11], bytes[12], bytes[13], bytes[14], bytes[15]);
	}

	/// <summary>
	/// Ignores the cookie and always returns 0; the KeepAlive call has no lasting effect.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static int NoOpDomainCallback(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// Initialization is needed in two cases. Either per-process initializers exist and the default
	/// domain has not run them, or native initializers exist, have not run there, and native
	/// startup is still uninitialized.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	[SecuritySafeCritical]
	internal static bool IsInitializationNeeded()
	{
		if ((HasPerProcessInitializers() && !defaultDomainPerProcessInitialized) || (HasNativeInitializers() && !defaultDomainNativeInitialized && __native_startup_state == __enative_startup_state.__uninitialized))
		{
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsPerProcessInitialized()
	{
		return perProcessInitialized;
	}

	/// <summary>
	/// The Reset* methods put each piece of startup state back to its initial value; none of them
	/// touch the others.
	/// </summary>
	internal static void ResetModuleInitialized()
	{
		moduleInitialized = 0;
	}

	internal static void ResetUnloadStarted()
	{
		unloadStarted = 0;
	}

	internal static void ResetDomainEntered()
	{
		domainEntered = false;
	}

	internal static void ResetProcessState()
	{
		processState = CrtImplementationDetails.Progress.State.NotStarted;
	}

	internal static void ResetNativeState()
	{
		nativeState = CrtImplementationDetails.Progress.State.NotStarted;
	}

	internal static void ResetAppDomainState()
	{
		appDomainState = CrtImplementationDetails.Progress.State.NotStarted;
	}

	internal static void ResetVtablesState()
	{
		vtablesState = CrtImplementationDetails.Progress.State.NotStarted;
	}

	/// <summary>
	/// Stores a step-specific message in the LanguageSupport's string root first. If
	/// InitializeDefaultDomain throws, InitializeLanguageSupport reports this message.
	/// </summary>
	[SecurityCritical]
	internal unsafe static void InitializeDefaultAppDomain(CrtImplementationDetails.LanguageSupport* e)
	{
		SetStringRoot((StringRoot*)e, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		InitializeDefaultDomain();
	}

	/// <summary>
	/// Same message-first pattern; the message applies while DomainUnload is being registered for
	/// unload events.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void InitializeUninitializer(CrtImplementationDetails.LanguageSupport* e)
	{
		SetStringRoot((StringRoot*)e, "The C++ module failed to load during registration for the unload events.\n");
		RegisterModuleUninitializer(DomainUnload);
	}

	[SecurityCritical]
	internal static void RunAppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs the exit callback and clears the default-domain flags. _cexit runs only if native
	/// startup actually began, and the startup state then goes back to uninitialized so a later
	/// load can start again. Always returns 0.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int UninitializeDefaultDomain(void* cookie)
	{
		_exit_callback();
		defaultDomainPerProcessInitialized = false;
		if (defaultDomainNativeStarted)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			defaultDomainNativeStarted = false;
		}
		defaultDomainNativeInitialized = false;
		return 0;
	}

	/// <summary>
	/// Runs at most once per domain: it needs moduleInitialized set, and the Exchange lets only the
	/// first caller past. For example, with two domains counted, the first unload drops the count
	/// to 1 and only runs the app exit callback; the second drops it to 0 and also uninitializes
	/// the default domain.
	/// </summary>
	[PrePrepareMethod]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void DomainUnload(object source, EventArgs arguments)
	{
		if (moduleInitialized != 0 && Interlocked.Exchange(ref unloadStarted, 1) == 0)
		{
			bool lastDomain = Interlocked.Decrement(ref domainCount) == 0;
			RunAppExitCallback();
			if (lastDomain)
			{
				UninitializeDefaultDomain();
			}
		}
	}

	/// <summary>
	/// Undoes the domain count taken by InitializeLanguageSupport after a failed load, following
	/// the same steps as DomainUnload. If cleanup itself throws, the cleanup error and the original
	/// error are thrown together as a nested module-load exception.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void CleanupFailedLoad(CrtImplementationDetails.LanguageSupport* e, System.Exception innerException)
	{
		try
		{
			bool lastDomain = Interlocked.Decrement(ref domainCount) == 0;
			RunAppExitCallback();
			if (lastDomain)
			{
				UninitializeDefaultDomain();
			}
		}
		catch (System.Exception nestedException)
		{
			ThrowNestedModuleLoadException(innerException, nestedException);
		}
		catch
		{
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	/// <summary>
	/// The LanguageSupport storage starts with a StringRoot slot, so construction creates an empty
	/// string handle and destruction frees it.
	/// </summary>
	[SecurityCritical]
	internal unsafe static CrtImplementationDetails.LanguageSupport* ConstructLanguageSupport(CrtImplementationDetails.LanguageSupport* e)
	{
		CreateStringRoot((StringRoot*)e);
		return e;
	}

	[SecurityCritical]
	internal unsafe static void DestroyLanguageSupport(CrtImplementationDetails.LanguageSupport* e)
	{
		FreeStringRoot((StringRoot*)e);
	}

	/// <summary>
	/// Load entry point. It sets a generic message, counts this domain, then runs InitializeModule.
	/// On any failure it undoes the count only if the count was taken, and then throws a
	/// module-load exception carrying whatever message the last step stored.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void InitializeLanguageSupport(CrtImplementationDetails.LanguageSupport* e)
	{
		// Records whether domainCount was raised, so the catch blocks never decrement a count that
		// was not incremented.
		bool domainCounted = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetStringRoot((StringRoot*)e, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				// Done inside a finally under a constrained region, so a thread abort cannot split
				// the increment from setting domainCounted.
				Interlocked.Increment(ref domainCount);
				domainCounted = true;
			}
			InitializeModule(e);
		}
		catch (System.Exception ex)
		{
			if (domainCounted)
			{
				CleanupFailedLoad(e, ex);
			}
			// Reads the message most recently stored by a step such as InitializeDefaultAppDomain,
			// so the thrown exception names the stage that failed.
			string errorMessage = GetStringFromRoot((StringRoot*)e);
			ThrowModuleLoadException(errorMessage, ex);
		}
		catch
		{
			if (domainCounted)
			{
				CleanupFailedLoad(e, null);
			}
			string errorMessage = GetStringFromRoot((StringRoot*)e);
			ThrowModuleLoadException(errorMessage, null);
		}
	}

	/// <summary>
	/// String roots use the same slot layout as peer and stream roots: one GCHandle IntPtr in the
	/// first field, created empty and filled by SetStringRoot.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static StringRoot* CreateStringRoot(StringRoot* e)
	{
		*(IntPtr*)e = GCHandle.ToIntPtr(GCHandle.Alloc(null));
		return e;
	}

	/// <summary>
	/// Frees the string handle and zeroes the slot; DestroyLanguageSupport calls it.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeStringRoot(StringRoot* e)
	{
		IntPtr intPtr = *(IntPtr*)e;
		GCHandle handle = (GCHandle)intPtr;
		handle.Free();
		*(IntPtr*)e = IntPtr.Zero;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static StringRoot* SetStringRoot(StringRoot* e, string target)
	{
		IntPtr intPtr = *(IntPtr*)e;
		GCHandle handle = (GCHandle)intPtr;
		handle.Target = target;
		return e;
	}

	/// <summary>
	/// Returns the stored message, or null if SetStringRoot never ran on this root.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static string GetStringFromRoot(StringRoot* e)
	{
		IntPtr intPtr = *(IntPtr*)e;
		GCHandle handle = (GCHandle)intPtr;
		return (string)handle.Target;
	}

	/// <summary>
	/// Returns the lock's GCHandle boxed as a ValueType, or null when lockHandle is null.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ValueType GetLockHandle()
	{
		if (lockHandle != null)
		{
			IntPtr value = new IntPtr(lockHandle);
			return GCHandle.FromIntPtr(value);
		}
		return null;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void SetLockObject(object value)
	{
		// The old raw handle is cleared before StoreLockObject records the new object.
		lockHandle = null;
		StoreLockObject(value);
	}

	/// <summary>
	/// The lock exists exactly when GetLockObject returns a non-null object.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasLock()
	{
		return GetLockObject() != null;
	}

	/// <summary>
	/// The first reference creates the lock object and sets the count to 0 before the increment.
	/// For example, the first call leaves the count at 1 and the second at 2.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void AddLockRef()
	{
		if (!HasLock())
		{
			SetLockObject(new object());
			lockRefCount = 0;
		}
		lockRefCount++;
	}

	/// <summary>
	/// Reverses AddLockRef. Going from 2 to 1 keeps the lock, while going from 1 to 0 frees it
	/// through FreeLockObject.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void RemoveLockRef()
	{
		lockRefCount--;
		if (lockRefCount == 0)
		{
			FreeLockObject();
		}
	}

	/// <summary>
	/// Monitor.Enter throws ArgumentNullException when no lock object exists, which is why callers
	/// go through TryEnterLock.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void EnterLock()
	{
		Monitor.Enter(GetLockObject());
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ExitLock()
	{
		Monitor.Exit(GetLockObject());
	}

	/// <summary>
	/// Enters the lock only if it exists and returns whether it entered, so callers know whether a
	/// matching exit is owed.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterLock()
	{
		bool result = false;
		if (HasLock())
		{
			EnterLock();
			result = true;
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static bool TryExitLock()
	{
		bool result = false;
		if (HasLock())
		{
			ExitLock();
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Adds a reference, which creates the lock if needed, and reports whether a lock now exists;
	/// the _initatexit_* methods build their lists only when this is true.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AcquireLockRef()
	{
		AddLockRef();
		return HasLock();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ReleaseLockRef()
	{
		RemoveLockRef();
	}

	/// <summary>
	/// Appends func to an exit list whose begin and end pointers are stored encoded. Returns 0 on
	/// success, or -1 when func is null, no lock exists, or memory runs out. Capacity is counted in
	/// 4-byte slots, and end advances by 4 bytes for each entry.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
	{
		delegate*<void> registered = null;
		if (func == null)
		{
			return -1;
		}
		if (TryEnterLock())
		{
			try
			{
				// The stored pointers are encoded, so both must be decoded before any arithmetic
				// or dereference.
				delegate*<void>* begin = (delegate*<void>*)DecodePointer(*__ponexitbegin_e);
				delegate*<void>* end = (delegate*<void>*)DecodePointer(*__ponexitend_e);
				int usedBytes = (int)((byte*)end - (byte*)begin);
				// The list is full when the slots in use, usedBytes shifted right by 2, exceed
				// capacity minus one. For example, with capacity 32 and 128 bytes used, 31 < 32
				// and the list grows.
				if (*__pexit_list_size - 1 < (uint)usedBytes >> 2)
				{
					try
					{
						uint currentBytes = *__pexit_list_size * 4;
						// Growth in bytes is capped at 2048. For example, 32 slots, or 128 bytes,
						// grow to 256 bytes and 64 slots, while 1024 slots, or 4096 bytes, grow by
						// 2048 bytes to 1536 slots.
						uint growBytes = currentBytes < 2048 ? currentBytes : 2048u;
						// ReAllocHGlobal may move the block, so end is rebuilt from the new base
						// plus usedBytes instead of being kept.
						IntPtr block = Marshal.ReAllocHGlobal(new IntPtr(begin), new IntPtr((int)(currentBytes + growBytes)));
						end = (delegate*<void>*)((byte*)block.ToPointer() + usedBytes);
						begin = (delegate*<void>*)block.ToPointer();
						uint count = *__pexit_list_size;
						// The slot increase mirrors the byte cap: at most 512 slots, which is 2048
						// bytes at 4 bytes per slot.
						uint added = 512 < count ? 512u : count;
						*__pexit_list_size = count + added;
					}
					catch (OutOfMemoryException)
					{
						// If the larger growth fails, it retries with just 16 more bytes, or 4
						// slots. A second failure reaches the outer catch and the helper returns
						// -1.
						IntPtr block = Marshal.ReAllocHGlobal(new IntPtr(begin), new IntPtr((int)(*__pexit_list_size * 4 + 16)));
						end = (delegate*<void>*)((byte*)block.ToPointer() + ((byte*)end - (byte*)begin));
						begin = (delegate*<void>*)block.ToPointer();
						*__pexit_list_size += 4;
					}
				}
				*end = func;
				// The pointers are re-encoded only after the entry is written, so they always
				// describe the list including func.
				end = (delegate*<void>*)((byte*)end + 4);
				registered = func;
				*__ponexitbegin_e = (delegate*<void>*)EncodePointer(begin);
				*__ponexitend_e = (delegate*<void>*)EncodePointer(end);
			}
			catch (OutOfMemoryException)
			{
			}
			finally
			{
				// Runs even after a failure, releasing the lock taken by TryEnterLock.
				TryExitLock();
			}
			// registered is set only after func has been stored, so a non-null value means the
			// append finished.
			if (registered != null)
			{
				return 0;
			}
		}
		return -1;
	}

	/// <summary>
	/// Starts an empty managed exit list of 128 bytes, which is 32 slots of 4 bytes, with begin
	/// equal to end. It returns 1 only if a lock reference was obtained.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		int result = 0;
		if (AcquireLockRef())
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			__onexitbegin_m = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			__onexitend_m = __onexitbegin_m;
			__exit_list_size_m = 32u;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Same setup for the appdomain list, but it returns 1 even when no lock was obtained and the
	/// list was not allocated.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_app_domain()
	{
		if (AcquireLockRef())
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	/// <summary>
	/// The module that contains ThisModule is the one whose metadata tokens ResolveMethod resolves.
	/// </summary>
	[DebuggerStepThrough]
	internal static ModuleHandle ThisModuleHandle()
	{
		return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Treats the pointer's value as a metadata method token, resolves it within this module, and
	/// returns the method's native entry address as a function pointer.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveMethod(delegate*<void*> methodToken)
	{
		IntPtr intPtr = default(IntPtr);
		ModuleHandle moduleHandle = ThisModuleHandle();
		RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)(void*)methodToken);
		intPtr = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>)(void*)intPtr;
	}
}
