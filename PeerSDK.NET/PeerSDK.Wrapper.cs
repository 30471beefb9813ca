/*
 * Wraps native objects in managed classes. Peer and IrfFile each hold a pointer to a native
 * object: its memory comes from NativeMethods.New, a native constructor builds it in place, and
 * FinalizeNative releases it with the matching destroy call and then delete. Peer.Connect converts
 * its arguments to native strings, checks the result with ThrowIfFailed, wraps the peer's native
 * collections in managed channel, relay and sensor objects, and subscribes native events. Those
 * events carry the Peer_Delegate root made in the constructor, and Peer's internal Raise_ methods
 * forward them to managed handlers. A static stack of handlers runs when the app domain unloads or
 * the process exits.
 */
namespace PeerSDK
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Declared as four bytes with sequential layout, so it takes the same space as the native
    /// value it stands for. Its contents are never read in managed code.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=4)]
    internal struct Resolution
    {
        /// <summary>
        /// Passes both pointers unchanged to the native copy routine. Managed code copies no bytes
        /// itself, so the native side decides what a copy means.
        /// </summary>
        [SpecialName]
        public unsafe static void CopyConstruct(PeerSDK.Resolution* destination, PeerSDK.Resolution* source)
        {
            NativeMethods.Resolution_Copy(destination, source);
        }

        /// <summary>
        /// Runs only the native destroy routine and frees no storage, so whoever allocated the
        /// memory at value still owns it.
        /// </summary>
        [SpecialName]
        public unsafe static void Destruct(PeerSDK.Resolution* value)
        {
            NativeMethods.Resolution_Destroy(value);
        }
    }
}

namespace PeerSDK.Wrapper
{
    using PeerSDK;
    using System;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Runtime.ConstrainedExecution;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;
    using System.Security;
    using System.Security.Permissions;
    using System.Threading;
    using DateTime = System.DateTime;

    /// <summary>
    /// Holds one audio frame as read-only properties over private fields. Buffer returns the stored
    /// array itself rather than a copy, so a caller that writes into it changes what every other
    /// holder of this frame sees.
    /// </summary>
    public sealed class IrfAudioFrame
    {
        private AudioType m_type;
        private int m_channel;
        /// <summary>
        /// Raw frame bytes. How they are encoded is given by m_type, and None (0) is the value an
        /// unset field holds.
        /// </summary>
        private byte[] m_buffer;
        private long m_pts;
        private DateTime m_time;

        public byte[] Buffer
        {
            get
            {
                return this.m_buffer;
            }
        }

        public int Channel
        {
            get
            {
                return this.m_channel;
            }
        }

        public long PTS
        {
            get
            {
                return this.m_pts;
            }
        }

        public DateTime Time
        {
            get
            {
                return this.m_time;
            }
        }

        public AudioType Type
        {
            get
            {
                return this.m_type;
            }
        }
    }

    public sealed partial class IrfFile : IDisposable
    {
        /// <summary>
        /// Null until Open succeeds and again after FinalizeNative. AudioCount, Version and
        /// VideoCount pass it straight to native code without testing for null, so call them only
        /// while a file is open.
        /// </summary>
        private unsafe PeerSDK.IrfFile* m_file;

        private void DisposeManaged()
        {
            this.FinalizeNative();
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeManaged();
            }
            else
            {
                this.FinalizeNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Runs after the native memory is already released, telling the runtime that no
            // finalization call is needed for this instance.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Repeated calls are harmless: the field is set to null at the end, so a second call finds
        /// null and skips the release. Destroy runs before delete because delete frees the memory
        /// the destroy routine works on.
        /// </summary>
        private unsafe void FinalizeNative()
        {
            PeerSDK.IrfFile* file = this.m_file;
            if (file != null)
            {
                NativeMethods.IrfFile_Destroy(file);
                NativeMethods.delete(file);
            }
            this.m_file = null;
        }

        public unsafe IrfFile()
        {
            // Leaves no file open, so Open must succeed before the count or version properties are
            // read.
            this.m_file = null;
        }

        public unsafe IrfFile(string path)
        {
            this.m_file = null;
            // If Open throws, the exception passes straight out of the constructor and m_file
            // stays null.
            this.Open(path);
        }

        /// <summary>
        /// Builds a new native file object first and opens path into it, keeping any file already
        /// held untouched. The old file is released and replaced only after the new open succeeds.
        /// On failure the new object is discarded and the exception rethrown, so the instance keeps
        /// the file it had before the call.
        /// </summary>
        public unsafe void Open(string path)
        {
            PeerSDK.IrfFile* file = NativeMethods.IrfFile_Construct((PeerSDK.IrfFile*) NativeMethods.New((uint) sizeof(PeerSDK.IrfFile)));
            PeerSDK.String nativePath;
            PeerSDK.PeerResult result;
            NativeMethods.IrfFile_Open(file, &result, NativeMethods.ToNativeString(&nativePath, path));
            // The temporary native path is destroyed before the result is checked, so it is
            // released on the failure path as well as on success.
            NativeMethods.String_Destroy(&nativePath);
            try
            {
                NativeMethods.ThrowIfFailed(&result);
            }
            catch
            {
                // Releases only the object just built in this call; m_file still refers to
                // whatever was open before.
                NativeMethods.DestroyIrfFile(file, 1);
                throw;
            }
            // Release the previous file only now, once the new one is known to be open; reopening
            // therefore swaps one file for the other.
            this.FinalizeNative();
            this.m_file = file;
        }

        public unsafe int AudioCount
        {
            get
            {
                // Asked of the native file on every read; nothing is cached here.
                return NativeMethods.IrfFile_AudioChannelCount(this.m_file);
            }
        }

        public unsafe int Version
        {
            get
            {
                return NativeMethods.IrfFile_GetVersion(this.m_file);
            }
        }

        public unsafe int VideoCount
        {
            get
            {
                return NativeMethods.IrfFile_VideoChannelCount(this.m_file);
            }
        }
    }

    /// <summary>
    /// Holds one video frame in the same read-only way as IrfAudioFrame, adding Width and Height.
    /// Buffer again returns the stored array itself, not a copy.
    /// </summary>
    public sealed class IrfVideoFrame
    {
        private VideoType m_type;
        private int m_channel;
        private byte[] m_buffer;
        private long m_pts;
        private DateTime m_time;
        private int m_width;
        /// <summary>
        /// Width and Height are kept as the frame reported them; nothing here derives them from the
        /// buffer's length.
        /// </summary>
        private int m_height;

        public byte[] Buffer
        {
            get
            {
                return this.m_buffer;
            }
        }

        public int Channel
        {
            get
            {
                return this.m_channel;
            }
        }

        public int Height
        {
            get
            {
                return this.m_height;
            }
        }

        public long PTS
        {
            get
            {
                return this.m_pts;
            }
        }

        public DateTime Time
        {
            get
            {
                return this.m_time;
            }
        }

        public VideoType Type
        {
            get
            {
                return this.m_type;
            }
        }

        public int Width
        {
            get
            {
                return this.m_width;
            }
        }
    }

    public delegate void AudioArrivedHandler(object sender, AudioArrivedEventArgs e);

    public enum AudioType
    {
        None,
        IMA_ADPCM_16Bits_8000Hz,
        LPCM_16Bits_8000Hz,
        LPCM_8Bits_8000Hz
    }

    public delegate void CompletedHandler(object sender, CompletedEventArgs e);

    public delegate void ErrorOccurredHandler(object sender, ErrorOccurredEventArgs e);

    /// <summary>
    /// Values follow declaration order: None = 0, Video = 1, Audio = 2, EOF = 3.
    /// </summary>
    public enum IrfFrameType
    {
        None,
        Video,
        Audio,
        EOF
    }

    /// <summary>
    /// Members take implicit values from 0 (PowerOn) to 25 (Reboot) in declaration order. Inserting
    /// or reordering a member renumbers every member after it.
    /// </summary>
    public enum LogType
    {
        PowerOn,
        RecordCH,
        VLoss,
        Sensor,
        Motion,
        Login,
        Logout,
        ConfigExport,
        ConfigDefault,
        ConfigImport,
        LogExport,
        LogClear,
        ChangeDateTime,
        ChangeRecordSetting,
        HDDFormat,
        HDDSet,
        Upgrade,
        Backup,
        ChangeAdminPass,
        NoHDD,
        HDDFull,
        HDDError,
        MCUError,
        SystemError,
        WriteError,
        Reboot
    }

    public enum Polarity
    {
        NO,
        NC
    }

    public delegate void ProgressChangedHandler(object sender, ProgressChangedEventArgs e);

    public sealed partial class Peer : IDisposable
    {
        /// <summary>
        /// Native peer owned by this instance, built in the constructor and released in
        /// FinalizeNative. Once it is null, the video-format properties throw.
        /// </summary>
        private unsafe PeerSDK.Peer* m_peer;
        /// <summary>
        /// Native root that CreatePeerRoot ties to this managed object. Every event subscription in
        /// Connect passes it as the callback context.
        /// </summary>
        private unsafe Peer_Delegate* m_delegate;
        /// <summary>
        /// Null until Connect succeeds; after that, one wrapper for each item in the native channel
        /// collection.
        /// </summary>
        private PeerChannel[] m_channels;
        private PeerRelay[] m_relays;
        private PeerSensor[] m_sensors;
        private PeerRecorder m_recorder;
        private PeerScheduler m_scheduler;
        private ErrorOccurredHandler m_errorOccurred;
        private VideoLossChangedHandler m_videoLossChanged;
        private VideoMotionChangedHandler m_videoMotionChanged;
        private RecordStatusChangedHandler m_recordStatusChanged;
        private SensorTriggeredHandler m_sensorTriggered;

        /// <summary>
        /// Allocates the native peer and raw memory for the delegate root, then has CreatePeerRoot
        /// initialise that root with a reference to this, so native event callbacks can reach the
        /// managed instance.
        /// </summary>
        public unsafe Peer()
        {
            this.m_peer = NativeMethods.Peer_Construct((PeerSDK.Peer*) NativeMethods.New((uint) sizeof(PeerSDK.Peer)));
            this.m_delegate = (Peer_Delegate*) NativeMethods.New((uint) sizeof(Peer_Delegate));
            NativeMethods.CreatePeerRoot((PeerRoot*) this.m_delegate, this);
        }

        private void DisposeManaged()
        {
            this.FinalizeNative();
        }

        /// <summary>
        /// Converts the four strings to native form for the call and destroys them before checking
        /// the result, so they are released even when the connect fails. On failure the method
        /// throws before building any wrapper, leaving earlier arrays in place. On success the
        /// channel, relay and sensor arrays and the recorder and scheduler are rebuilt from the
        /// native peer, and then the five events are subscribed.
        /// </summary>
        public unsafe void Connect(string address, int port, string username, string password, string option, bool enabled)
        {
            PeerSDK.String nativeAddress, nativeUsername, nativePassword, nativeOption;
            PeerSDK.PeerResult result;
            NativeMethods.Peer_Connect(this.m_peer, &result, NativeMethods.ToNativeString(&nativeAddress, address), port, NativeMethods.ToNativeString(&nativeUsername, username),
                NativeMethods.ToNativeString(&nativePassword, password), NativeMethods.ToNativeString(&nativeOption, option), enabled);
            NativeMethods.String_Destroy(&nativeAddress);
            NativeMethods.String_Destroy(&nativeUsername);
            NativeMethods.String_Destroy(&nativePassword);
            NativeMethods.String_Destroy(&nativeOption);
            NativeMethods.ThrowIfFailed(&result);
            PeerSDK.ChannelCollection* channels = NativeMethods.Peer_Channels(this.m_peer);
            // The array is sized from the native count, so a count of 0 gives an empty array
            // rather than null.
            this.m_channels = new PeerChannel[NativeMethods.ChannelCollection_Count(channels)];
            for (int i = 0; i < this.m_channels.Length; i++)
            {
                // Each wrapper gets the native item pointer at index i, taken from the peer's
                // collection.
                this.m_channels[i] = new PeerChannel(NativeMethods.ChannelCollection_Item(channels, i));
            }
            PeerSDK.RelayCollection* relays = NativeMethods.Peer_Relays(this.m_peer);
            this.m_relays = new PeerRelay[NativeMethods.RelayCollection_Count(relays)];
            for (int i = 0; i < this.m_relays.Length; i++)
            {
                this.m_relays[i] = new PeerRelay(NativeMethods.RelayCollection_Item(relays, i));
            }
            PeerSDK.SensorCollection* sensors = NativeMethods.Peer_Sensors(this.m_peer);
            this.m_sensors = new PeerSensor[NativeMethods.SensorCollection_Count(sensors)];
            for (int i = 0; i < this.m_sensors.Length; i++)
            {
                this.m_sensors[i] = new PeerSensor(NativeMethods.SensorCollection_Item(sensors, i));
            }
            this.m_recorder = new PeerRecorder(NativeMethods.Peer_Recorder(this.m_peer));
            this.m_scheduler = new PeerScheduler(NativeMethods.Peer_Scheduler(this.m_peer));
            // Subscribed once the channels and sensors are held: the events' arguments index into them.
            NativeMethods.Event_Subscribe(NativeMethods.Peer_ErrorOccurred(this.m_peer), (delegate* unmanaged<void*, PeerSDK.ErrorOccurredEventArgs*, void>) &NativeMethods.OnPeerErrorOccurred, this.m_delegate);
            // All five subscriptions pass the same m_delegate context, the root that the
            // constructor tied to this instance.
            NativeMethods.Event_Subscribe(NativeMethods.Peer_VideoLossChanged(this.m_peer), (delegate* unmanaged<void*, PeerSDK.VideoLossChangedEventArgs*, void>) &NativeMethods.OnVideoLossChanged, this.m_delegate);
            NativeMethods.Event_Subscribe(NativeMethods.Peer_VideoMotionChanged(this.m_peer), (delegate* unmanaged<void*, PeerSDK.VideoMotionChangedEventArgs*, void>) &NativeMethods.OnVideoMotionChanged, this.m_delegate);
            NativeMethods.Event_Subscribe(NativeMethods.Peer_SensorTriggered(this.m_peer), (delegate* unmanaged<void*, PeerSDK.SensorTriggeredEventArgs*, void>) &NativeMethods.OnSensorTriggered, this.m_delegate);
            NativeMethods.Event_Subscribe(NativeMethods.Peer_RecordStatusChanged(this.m_peer), (delegate* unmanaged<void*, PeerSDK.RecordStatusChangedEventArgs*, void>) &NativeMethods.OnRecordStatusChanged, this.m_delegate);
        }

        /// <summary>
        /// Builds native dates from the two arguments, asks the native peer for a playback stream
        /// over that range, and wraps the stream pointer together with the peer pointer in a
        /// PeerStream.
        /// </summary>
        public unsafe PeerStream CreateRecordedStream(DateTime from, DateTime to)
        {
            PeerSDK.DateTime nativeFrom, nativeTo;
            PeerSDK.PeerStream* stream = null;
            PeerSDK.PeerResult result;
            // Only whole fields from year to second are copied; milliseconds and DateTime.Kind are
            // dropped. For example, 10:15:30.750 becomes 10:15:30.
            NativeMethods.DateTime_Construct(&nativeFrom, from.Year, from.Month, from.Day, from.Hour, from.Minute, from.Second, this.m_peer);
            NativeMethods.DateTime_Construct(&nativeTo, to.Year, to.Month, to.Day, to.Hour, to.Minute, to.Second, this.m_peer);
            NativeMethods.Peer_Playback(this.m_peer, &result, &nativeFrom, &nativeTo, &stream);
            NativeMethods.DateTime_Destroy(&nativeFrom);
            // Both native dates are destroyed before the result check, so they are released even
            // when playback fails.
            NativeMethods.DateTime_Destroy(&nativeTo);
            NativeMethods.ThrowIfFailed(&result);
            return new PeerStream(this.m_peer, stream);
        }

        /// <summary>
        /// Releases in this order: the delegate root through ReleasePeerDelegate, then the native
        /// peer (destroy, then delete), then the root's base destroy and free. m_delegate stays set
        /// until the last step, so the same pointer reaches both ReleasePeerDelegate and
        /// DelegateBase_Destroy. Each field ends as null, so a repeated call does nothing.
        /// </summary>
        private unsafe void FinalizeNative()
        {
            Peer_Delegate* _delegate = this.m_delegate;
            if (_delegate != null)
            {
                NativeMethods.ReleasePeerDelegate(_delegate);
            }
            PeerSDK.Peer* peer = this.m_peer;
            if (peer != null)
            {
                NativeMethods.Peer_Destroy(peer);
                NativeMethods.delete(peer);
            }
            this.m_peer = null;
            Peer_Delegate* delegateToFree = this.m_delegate;
            if (delegateToFree != null)
            {
                NativeMethods.DelegateBase_Destroy((DelegateBase*) delegateToFree);
                NativeMethods.delete(delegateToFree);
            }
            this.m_delegate = null;
        }

        /// <summary>
        /// Static factory matched by Delete; equivalent to calling the constructor.
        /// </summary>
        public static Peer New()
        {
            return new Peer();
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeManaged();
            }
            else
            {
                this.FinalizeNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Accepts null and does nothing for it; otherwise the same as calling Dispose.
        /// </summary>
        public static void Delete(Peer peer)
        {
            if (peer != null)
            {
                peer.Dispose();
            }
        }

        public event ErrorOccurredHandler ErrorOccurred
        {
            // Synchronized on an instance accessor locks this object, so concurrent adds and
            // removes cannot lose one another's handler changes.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_errorOccurred += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_errorOccurred -= value;
            }
        }

        [SpecialName]
        protected void raise_ErrorOccurred(object sender, ErrorOccurredEventArgs e)
        {
            // Copies the handler to a local before the null test, so a removal on another thread
            // between the test and the call cannot leave a null to invoke. The caller chooses the
            // sender.
            ErrorOccurredHandler errorOccurred = this.m_errorOccurred;
            if (errorOccurred != null)
            {
                errorOccurred(sender, e);
            }
        }

        [SpecialName]
        protected void raise_VideoLossChanged(object sender, VideoLossChangedEventArgs e)
        {
            VideoLossChangedHandler videoLossChanged = this.m_videoLossChanged;
            if (videoLossChanged != null)
            {
                videoLossChanged(sender, e);
            }
        }

        [SpecialName]
        protected void raise_VideoMotionChanged(object sender, VideoMotionChangedEventArgs e)
        {
            VideoMotionChangedHandler videoMotionChanged = this.m_videoMotionChanged;
            if (videoMotionChanged != null)
            {
                videoMotionChanged(sender, e);
            }
        }

        [SpecialName]
        protected void raise_RecordStatusChanged(object sender, RecordStatusChangedEventArgs e)
        {
            RecordStatusChangedHandler recordStatusChanged = this.m_recordStatusChanged;
            if (recordStatusChanged != null)
            {
                recordStatusChanged(sender, e);
            }
        }

        [SpecialName]
        protected void raise_SensorTriggered(object sender, SensorTriggeredEventArgs e)
        {
            SensorTriggeredHandler sensorTriggered = this.m_sensorTriggered;
            if (sensorTriggered != null)
            {
                sensorTriggered(sender, e);
            }
        }

        /// <summary>
        /// Same pattern as the protected raise_ forms, but the sender is always this Peer.
        /// </summary>
        internal void Raise_ErrorOccurred(ErrorOccurredEventArgs e)
        {
            ErrorOccurredHandler errorOccurred = this.m_errorOccurred;
            if (errorOccurred != null)
            {
                errorOccurred(this, e);
            }
        }

        internal void Raise_RecordStatusChanged(RecordStatusChangedEventArgs e)
        {
            RecordStatusChangedHandler recordStatusChanged = this.m_recordStatusChanged;
            if (recordStatusChanged != null)
            {
                recordStatusChanged(this, e);
            }
        }

        internal void Raise_SensorTriggered(SensorTriggeredEventArgs e)
        {
            SensorTriggeredHandler sensorTriggered = this.m_sensorTriggered;
            if (sensorTriggered != null)
            {
                sensorTriggered(this, e);
            }
        }

        internal void Raise_VideoLossChanged(VideoLossChangedEventArgs e)
        {
            VideoLossChangedHandler videoLossChanged = this.m_videoLossChanged;
            if (videoLossChanged != null)
            {
                videoLossChanged(this, e);
            }
        }

        internal void Raise_VideoMotionChanged(VideoMotionChangedEventArgs e)
        {
            VideoMotionChangedHandler videoMotionChanged = this.m_videoMotionChanged;
            if (videoMotionChanged != null)
            {
                videoMotionChanged(this, e);
            }
        }

        public event RecordStatusChangedHandler RecordStatusChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_recordStatusChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_recordStatusChanged -= value;
            }
        }

        public event SensorTriggeredHandler SensorTriggered
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_sensorTriggered += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_sensorTriggered -= value;
            }
        }

        public event VideoLossChangedHandler VideoLossChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_videoLossChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_videoLossChanged -= value;
            }
        }

        public event VideoMotionChangedHandler VideoMotionChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_videoMotionChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_videoMotionChanged -= value;
            }
        }

        /// <summary>
        /// Read from the native peer on every access. Throws InvalidOperationException once
        /// FinalizeNative has cleared m_peer, for example after Dispose.
        /// </summary>
        public unsafe VideoFormatDetection VideoFormatDetectMethod
        {
            get
            {
                PeerSDK.Peer* peer = this.m_peer;
                if (peer == null)
                {
                    throw new InvalidOperationException();
                }
                return NativeMethods.Peer_VideoFormatDetection(peer);
            }
        }

        /// <summary>
        /// Values follow VideoFormat's positional numbering, None = 0 to _1080p60 = 14, so the
        /// enum's order must stay as declared.
        /// </summary>
        public unsafe VideoFormat OutputVideoFormat
        {
            get
            {
                PeerSDK.Peer* peer = this.m_peer;
                if (peer == null)
                {
                    throw new InvalidOperationException();
                }
                return NativeMethods.Peer_VideoFormat(peer);
            }
        }

        /// <summary>
        /// Null before a successful Connect. Returns the stored array itself, so writing into it
        /// changes the Peer's own copy.
        /// </summary>
        public PeerChannel[] Channels
        {
            get
            {
                return this.m_channels;
            }
        }

        public PeerRelay[] Relays
        {
            get
            {
                return this.m_relays;
            }
        }

        public PeerSensor[] Sensors
        {
            get
            {
                return this.m_sensors;
            }
        }

        public PeerRecorder Recorder
        {
            get
            {
                return this.m_recorder;
            }
        }

        public PeerScheduler Scheduler
        {
            get
            {
                return this.m_scheduler;
            }
        }
    }

    public enum PushNotificationDevice
    {
        Unknown,
        iOS,
        Android
    }

    public delegate void RecordStatusChangedHandler(object sender, RecordStatusChangedEventArgs e);

    public enum Recording
    {
        None,
        Regular,
        Event
    }

    public enum RelayPole
    {
        Legacy,
        Auto,
        NO,
        NC
    }

    public delegate void SensorTriggeredHandler(object sender, SensorTriggeredEventArgs e);

    public delegate void VideoArrivedHandler(object sender, VideoArrivedEventArgs e);

    public enum VideoFormat
    {
        None,
        NTSC,
        PAL,
        _720p24,
        _720p25,
        _720p30,
        _720p50,
        _720p60,
        _1080i50,
        _1080i60,
        _1080p24,
        _1080p25,
        _1080p30,
        _1080p50,
        _1080p60
    }

    public enum VideoFormatDetection
    {
        Auto,
        FixedNTSC,
        FixedPAL,
        DIP
    }

    public delegate void VideoLossChangedHandler(object sender, VideoLossChangedEventArgs e);

    public delegate void VideoMotionChangedHandler(object sender, VideoMotionChangedEventArgs e);

    /// <summary>
    /// H265_IFrame is set explicitly to 11, so the values 3 to 10 belong to no member, and
    /// H265_PFrame follows at 12.
    /// </summary>
    public enum VideoType
    {
        None,
        H264_IFrame,
        H264_PFrame,
        H265_IFrame = 11,
        H265_PFrame = 12
    }
}

namespace CrtImplementationDetails
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.ConstrainedExecution;
    using System.Runtime.Serialization;
    using System.Security;
    using System.Threading;

    /// <summary>
    /// Carries no data. The protected constructor lets the exception be rebuilt from serialized
    /// form.
    /// </summary>
    [Serializable]
    internal class OpenMPWithMultipleAppdomainsException : Exception
    {
        public OpenMPWithMultipleAppdomainsException()
        {
        }

        protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>
    /// A Stack of EventHandler delegates with one static instance. Handlers added through
    /// AddHandler run when the app domain unloads or the process exits. Stack enumerates from the
    /// top, so the handler added last runs first.
    /// </summary>
    internal class ModuleUninitializer : Stack
    {
        internal static ModuleUninitializer _ModuleUninitializer;
        /// <summary>
        /// Shared lock for adding and running handlers. The static constructor creates it before
        /// the instance, so it is never null when used.
        /// </summary>
        private static object @lock;

        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            EventHandler handler = new EventHandler(this.SingletonDomainUnload);
            // One method is hooked to both events. SingletonDomainUnload never pops entries, so
            // each firing of either event walks the whole stack again.
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }

        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                // The ref overload sets lockTaken only when the lock is actually acquired, so the
                // finally block exits only a lock this call holds.
                Monitor.Enter(@lock, ref lockTaken);
                // Prepares the handler's code ahead of time so that it can run later during unload
                // or exit.
                RuntimeHelpers.PrepareDelegate(handler);
                this.Push(handler);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(@lock);
                }
            }
        }

        [SecurityCritical, PrePrepareMethod]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                // The lock is held while every handler runs, so a call to AddHandler from another
                // thread waits until all handlers have finished.
                Monitor.Enter(@lock, ref lockTaken);
                IEnumerator enumerator = this.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        ((EventHandler)enumerator.Current)(source, arguments);
                    }
                }
                finally
                {
                    // The as-cast is needed because the stack's enumerator is typed only as
                    // IEnumerator and may not implement IDisposable.
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(@lock);
                }
            }
        }

        [SecurityCritical]
        static ModuleUninitializer()
        {
            @lock = new object();
            // Runs after the lock is assigned, because the constructor registers handlers that
            // later take that lock.
            _ModuleUninitializer = new ModuleUninitializer();
        }
    }
}

[System.Runtime.CompilerServices.NativeCppClass, System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=4)]
internal struct DelegateBase
{
    [System.Runtime.CompilerServices.SpecialName]
    public unsafe static void CopyConstruct(DelegateBase* destination, DelegateBase* source)
    {
        NativeMethods.DelegateBase_Copy(destination, source);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public unsafe static void Destruct(DelegateBase* value)
    {
        // Only destroys; the memory at value is freed, if at all, by the caller.
        NativeMethods.DelegateBase_Destroy(value);
    }
}

/// <summary>
/// Follows the same pattern: copy and destroy go to the native NativeObject routines, and no
/// storage is freed here.
/// </summary>
[System.Runtime.CompilerServices.NativeCppClass, System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=4)]
internal struct NativeObject
{
    [System.Runtime.CompilerServices.SpecialName]
    public unsafe static void CopyConstruct(NativeObject* destination, NativeObject* source)
    {
        NativeMethods.NativeObject_Copy(destination, source);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public unsafe static void Destruct(NativeObject* value)
    {
        NativeMethods.NativeObject_Destroy(value);
    }
}
