/*
 * Connects a Peer to a device folder whose files set the device state: timestamped footage in
 * channel folders, a motion file inside a channel folder, and sensor files at the top. The tests
 * check the state read on connect, the events raised while connecting, the messages Connect throws
 * when it refuses, and that a disposed peer refuses use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PeerSDK.Wrapper;
using Xunit;

namespace PeerSDK.Tests
{
    public class PeerTests
    {
        [Fact]
        public void ConnectReadsTheDeviceState()
        {
            using Dvr dvr = new Dvr();
            dvr.Add("0/20190502120000.jpg");
            dvr.Add("0/motion");
            dvr.Add("1/20190502120000.pcm");
            dvr.Add("sensor1");
            using Peer peer = dvr.Connect();

            // There are always sixteen channels, indexed 0 to 15, whatever folders exist.
            Assert.Equal(Enumerable.Range(0, 16), peer.Channels.Select(c => c.Index));
            // Channel 2 has no folder and reports video loss. Channel 1's audio-only footage still
            // counts as no loss.
            Assert.Equal(new[] { false, false, true }, peer.Channels.Take(3).Select(c => c.Video.IsLoss));
            // The motion file marks channel 0 only.
            Assert.Equal(new[] { true, false, false }, peer.Channels.Take(3).Select(c => c.Video.IsMotion));
            Assert.Equal(new[] { false, true, false }, peer.Channels.Take(3).Select(c => c.Audio.IsPresent));
            PeerVideo video = peer.Channels[0].Video;
            Assert.Equal(VideoFormat.NTSC, video.Format);
            Assert.Equal(new[] { 0.5, 0.5, 0.5, 0.5, 0.5 }, new[] { video.Sharpness, video.Brightness, video.Contrast, video.Saturation, video.Hue });
            PeerPTZ ptz = video.PTZ;
            Assert.False(ptz.Enabled || ptz.CanZoom || ptz.CanFocus || ptz.CanIris || ptz.CanAutoFocus || ptz.CanAutoIris || ptz.CanPreset);
            Assert.Equal(new[] { RelayPole.NO, RelayPole.NO, RelayPole.NO, RelayPole.NO }, peer.Relays.Select(r => r.Pole));
            Assert.Equal(new[] { 0, 1, 2, 3 }, peer.Sensors.Select(s => s.Index));
            // sensor1 triggers the sensor at index 1 only.
            Assert.Equal(new[] { false, true, false, false }, peer.Sensors.Select(s => s.IsTriggered));
            Assert.All(peer.Sensors, s => Assert.True(s.Enabled && s.SensorPolarity == Polarity.NO));
            Assert.True(peer.Recorder.Enabled);
            Assert.False(peer.Scheduler.Enabled);
            Assert.Equal(VideoFormatDetection.Auto, peer.VideoFormatDetectMethod);
            Assert.Equal(VideoFormat.NTSC, peer.OutputVideoFormat);
        }

        [Fact]
        public void EventsCarryThePeersOwnChannelsAndSensors()
        {
            using Dvr dvr = new Dvr();
            dvr.Add("0/20190502120000.jpg");
            dvr.Add("0/motion");
            dvr.Add("1/20190502120000.pcm");
            dvr.Add("sensor3");
            using Peer peer = new Peer();
            List<object> senders = new List<object>();
            VideoLossChangedEventArgs loss = null;
            VideoMotionChangedEventArgs motion = null;
            SensorTriggeredEventArgs sensor = null;
            List<PeerChannel> recording = new List<PeerChannel>();
            List<string> errors = new List<string>();
            peer.VideoLossChanged += (s, e) => { senders.Add(s); loss = e; };
            peer.VideoMotionChanged += (s, e) => { senders.Add(s); motion = e; };
            peer.SensorTriggered += (s, e) => { senders.Add(s); sensor = e; };
            peer.RecordStatusChanged += (s, e) => { senders.Add(s); recording.Add(e.Channel); };
            peer.ErrorOccurred += (s, e) => { senders.Add(s); errors.Add(e.Error.Message); };
            peer.Connect("127.0.0.1", 80, "admin", "", "", true);

            Assert.Equal(peer.Channels.Skip(2), loss.Active);
            Assert.Empty(loss.Deactive);
            // Assert.Same shows that the event hands out the peer's own PeerChannel object, not a
            // copy.
            Assert.Same(peer.Channels[0], Assert.Single(motion.Active));
            Assert.Empty(motion.Deactive);
            Assert.Same(peer.Sensors[3], Assert.Single(sensor.Active));
            Assert.Empty(sensor.Deactive);
            // Channels 0 and 1, the ones with footage, report recording status, in index order.
            Assert.Equal(peer.Channels.Take(2), recording);
            Assert.Empty(errors);

            // With the folder gone, CreateRecordedStream both throws and raises ErrorOccurred with
            // the same message. Every event's sender is the peer.
            Directory.Delete(dvr.Folder, true);
            DateTime from = new DateTime(2019, 5, 2, 12, 0, 0);
            PeerException error = Assert.Throws<PeerException>(() => peer.CreateRecordedStream(from, from.AddMinutes(5)));
            Assert.Contains(dvr.Folder, error.Message);
            Assert.Equal(error.Message, Assert.Single(errors));
            Assert.All(senders, s => Assert.Same(peer, s));
        }

        [Fact]
        public void ConnectRefusalsThrowTheDevicesMessage()
        {
            using Dvr dvr = new Dvr();
            string Refusal(string address, string username)
            {
                using Peer peer = new Peer();
                return Assert.Throws<PeerException>(() => peer.Connect(address, 80, username, "", "", true)).Message;
            }

            Assert.Contains("the address is empty", Refusal("", "admin"));
            Assert.Contains("192.0.2.1 is not this machine", Refusal("192.0.2.1", "admin"));
            Assert.Contains("the user name is empty", Refusal("127.0.0.1", ""));
            // The folder holds no files at this point, so a non-recursive Delete succeeds.
            Directory.Delete(dvr.Folder);
            Assert.Contains("no DVR folder at " + dvr.Folder, Refusal("127.0.0.1", "admin"));
        }

        [Fact]
        public void DisposeFreesTheNativePeer()
        {
            using Dvr dvr = new Dvr();
            Peer peer = dvr.Connect();
            peer.Dispose();
            // After Dispose, properties throw InvalidOperationException, and Peer.Delete on the
            // disposed peer must not throw.
            Assert.Throws<InvalidOperationException>(() => peer.OutputVideoFormat);
            Peer.Delete(peer);
        }
    }
}
