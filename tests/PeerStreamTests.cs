/*
 * Plays recorded streams from a device folder of timestamped files and checks the order of the
 * events raised. Play attaches its handlers before Start, then collects every event until
 * Completed; it fails if Completed takes over ten seconds. Video checks one frame's channel, time,
 * PTS and size, and compares its bytes with a Jpeg built from the same arguments.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using PeerSDK.Wrapper;
using Xunit;

namespace PeerSDK.Tests
{
    public class PeerStreamTests
    {
        static readonly DateTime From = new DateTime(2019, 5, 2, 12, 0, 0);

        // Starts the stream, waits for Completed, disposes it and returns all that it raised.
        static List<EventArgs> Play(PeerStream stream)
        {
            List<EventArgs> events = new List<EventArgs>();
            using ManualResetEventSlim completed = new ManualResetEventSlim();
            stream.VideoArrived += (s, e) => events.Add(e);
            stream.AudioArrived += (s, e) => events.Add(e);
            stream.ErrorOccurred += (s, e) => events.Add(e);
            stream.Completed += (s, e) => { events.Add(e); completed.Set(); };
            stream.Start();
            Assert.True(completed.Wait(10000));
            stream.Dispose();
            return events;
        }

        static void Video(EventArgs e, int channel, int second, int width, int height, byte tag)
        {
            VideoArrivedEventArgs video = Assert.IsType<VideoArrivedEventArgs>(e);
            // PTS is in milliseconds from From, so second 3 gives 3000.
            Assert.Equal((channel, From.AddSeconds(second), second * 1000L, width, height), (video.Channel, video.Time, video.PTS, video.Width, video.Height));
            Assert.Equal(Dvr.Jpeg(width, height, tag), video.Buffer);
        }

        [Fact]
        public void PlaysTheActiveChannelsFramesInTimeOrder()
        {
            using Dvr dvr = new Dvr();
            // This frame is one second before From, outside the range, and is never played.
            dvr.Add("0/20190502115959.jpg", Dvr.Jpeg(1, 1, 1));
            dvr.Add("0/20190502120000_0.jpg", Dvr.Jpeg(320, 240, 2));
            dvr.Add("0/20190502120000_1.jpg", Dvr.Jpeg(320, 240, 3));
            dvr.Add("0/20190502120001.pcm", new byte[] { 1, 2, 3, 4 });
            dvr.Add("1/20190502120001.jpg", Dvr.Jpeg(1, 1, 4));
            dvr.Add("2/20190502120003.jpg", Dvr.Jpeg(640, 480, 5));
            // This frame falls at From plus five seconds, the range's end, and is not played: the
            // range excludes its end.
            dvr.Add("0/20190502120005.jpg", Dvr.Jpeg(1, 1, 6));
            using Peer peer = dvr.Connect();
            PeerStream stream = peer.CreateRecordedStream(From, From.AddSeconds(5));
            // 0b101 keeps channels 0 and 2, so channel 1's frame at 12:00:01 is skipped.
            stream.Active = 0b101;

            Assert.Collection(Play(stream),
                e => Video(e, 0, 0, 320, 240, 2),
                e => Video(e, 0, 0, 320, 240, 3),
                e =>
                {
                    AudioArrivedEventArgs audio = Assert.IsType<AudioArrivedEventArgs>(e);
                    // A .pcm file arrives as 16-bit LPCM audio at 8000 Hz, on its channel and at
                    // its second.
                    Assert.Equal((AudioType.LPCM_16Bits_8000Hz, 0, From.AddSeconds(1), 1000L), (audio.Type, audio.Channel, audio.Time, audio.PTS));
                    Assert.Equal(new byte[] { 1, 2, 3, 4 }, audio.Buffer);
                },
                e => Video(e, 2, 3, 640, 480, 5),
                e => Assert.False(Assert.IsType<CompletedEventArgs>(e).IsTerminated));
        }

        [Fact]
        public void AnUnreadableFrameRaisesErrorOccurredAndPlaybackGoesOn()
        {
            using Dvr dvr = new Dvr();
            dvr.Add("0/20190502120000.jpg", Dvr.Jpeg(8, 8, 1));
            // A directory with a frame's name can't be read as a file. That frame raises
            // ErrorOccurred, and the frame after it still plays.
            string unreadable = Directory.CreateDirectory(Path.Combine(dvr.Folder, "0", "20190502120001.jpg")).FullName;
            dvr.Add("0/20190502120002.jpg", Dvr.Jpeg(8, 8, 2));
            using Peer peer = dvr.Connect();

            Assert.Collection(Play(peer.CreateRecordedStream(From, From.AddSeconds(5))),
                e => Video(e, 0, 0, 8, 8, 1),
                e => Assert.Contains("cannot read " + unreadable, Assert.IsType<ErrorOccurredEventArgs>(e).Error.Message),
                e => Video(e, 0, 2, 8, 8, 2),
                e => Assert.IsType<CompletedEventArgs>(e));
        }

        [Fact]
        public void ActiveStartsAsTheChannelsWithFootageInRange()
        {
            using Dvr dvr = new Dvr();
            dvr.Add("1/20190502120000.jpg");
            dvr.Add("3/20190502120004.pcm");
            dvr.Add("4/20190502120005.jpg");
            using Peer peer = dvr.Connect();
            using PeerStream stream = peer.CreateRecordedStream(From, From.AddSeconds(5));

            // Channels 1 and 3 have footage in the range, audio-only included, which sets bits 1
            // and 3 for 0b1010. Channel 4's file sits at the end and doesn't count. Active starts
            // equal to Available, and setting Active leaves Available unchanged.
            Assert.Equal((0b1010, 0b1010), (stream.Available, stream.Active));
            stream.Active = 0b10;
            Assert.Equal((0b1010, 0b10), (stream.Available, stream.Active));
        }
    }
}
