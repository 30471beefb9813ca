/*
 * Holds one log entry's time, type, playback flag and optional channel as plain fields, returned
 * by read-only properties.
 */
using System;
using System.Runtime.InteropServices;

namespace PeerSDK.Wrapper
{
    using DateTime = System.DateTime;

    public sealed class PeerLog
    {
        /// <summary>
        /// The namespace alias makes DateTime mean System.DateTime rather than PeerSDK.DateTime.
        /// </summary>
        DateTime m_time;
        LogType m_type;
        bool m_playable;
        /// <summary>
        /// Nullable, so an entry can carry no channel at all.
        /// </summary>
        int? m_channel;

        public DateTime Time
        {
            get
            {
                return m_time;
            }
        }

        public LogType Type
        {
            get
            {
                return m_type;
            }
        }

        public bool Playable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_playable;
            }
        }

        public int? Channel
        {
            get
            {
                return m_channel;
            }
        }
    }
}
