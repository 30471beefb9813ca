/*
 * Records a five-minute span of recorded video from a peer into sixteen mp4 files, with one ffmpeg
 * process per channel reading frames from its standard input. Main loads a placeholder image,
 * starts the encoders, connects, starts the recorded stream, and then spins while the event
 * handlers do the work. Each arriving frame first pads any channel lagging more than a second with
 * placeholder frames, then goes to its own channel's encoder. Completion closes every encoder's
 * input and exits.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace ConsoleApp1
{
    class Program
    {
        static PeerSDK.Wrapper.Peer peer = new PeerSDK.Wrapper.Peer();
        static PeerSDK.Wrapper.PeerStream stream = null;

        /// <summary>
        /// Indexed by channel 0–15: timestamp is the last time written to each channel, and count
        /// is placeholder frames per padded second.
        /// </summary>
        static Process[] process = new Process[16];
        static DateTime[] timestamp = new DateTime[16];
        static DateTime time = new DateTime(2019, 5, 2, 12, 0, 0);
        static int[] count = new int[16];
        static byte[] no_motion = new byte[0];

        static void Main(string[] args)
        {
            // 모션 없을 때 이미지 로드
            using (FileStream fileStream = new FileStream(Path.Combine(AppContext.BaseDirectory, "lib", "NoMotion.jpg"), FileMode.Open, FileAccess.Read))
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    fileStream.CopyTo(memoryStream);
                    no_motion = memoryStream.ToArray();
                }
            }

            // Process 실행
            for (int i = 0; i < process.Length; i++)
            {
                process[i] = new Process()
                {
                    StartInfo = new ProcessStartInfo()
                    {
                        FileName = "ffmpeg",
                        Arguments = string.Format("-y -framerate {0} -i - -c copy -r {1} {2}.mp4", 10, 10, i),
                        UseShellExecute = false,
                        CreateNoWindow = true,
                        RedirectStandardInput = true
                    }
                };
                process[i].Start();
                timestamp[i] = time;
                count[i] = 10;
            }

            // 연결
            peer.Connect(args.Length > 0 ? args[0] : "192.168.5.198", 80, "USERNAME", "PASSWORD", "", true);
            stream = peer.CreateRecordedStream(time, time.AddMinutes(5));
            // One bit per process: 16 channels give 0xFFFF, which activates channels 0–15.
            stream.Active = (1 << process.Length) - 1;
            stream.Completed += Stream_Completed;
            stream.ErrorOccurred += Stream_ErrorOccurred;
            stream.VideoArrived += Stream_VideoArrived;
            stream.Start();
            // Keeps the process alive; the program only ends via Environment.Exit in
            // Stream_Completed.
            while (true)
                ;
        }

        private static void Stream_VideoArrived(object sender, PeerSDK.Wrapper.VideoArrivedEventArgs e)
        {
            Console.WriteLine(string.Format("Time: {0} \t\t {1}", timestamp[e.Channel], e.Time));

            // 비어진 초 만큼 기본 이미지 보내기
            for (int i = 0; i < process.Length; i++)
            {
                // Example: a channel at 12:00:00 and a frame at 12:00:02.5 get two padded seconds,
                // leaving the channel at 12:00:02, with 10 images per second written 100 ms apart.
                for (int j = 0; e.Time > timestamp[i].AddSeconds(1); j++)
                {
                    for (int k = 0; k < count[i]; k++)
                    {
                        System.Threading.Thread.Sleep(100);
                        process[i].StandardInput.BaseStream.Write(no_motion, 0, no_motion.Length);
                        process[i].StandardInput.BaseStream.Flush();
                        Console.WriteLine(string.Format("Channel: {0} \t Buffer: {1} \t Time: {2}", i, no_motion.Length, timestamp[i].AddSeconds(1)));
                    }
                    timestamp[i] = timestamp[i].AddSeconds(1);
                }
            }

            // 데이터 보내기
            process[e.Channel].StandardInput.BaseStream.Write(e.Buffer, 0, e.Buffer.Length);
            process[e.Channel].StandardInput.BaseStream.Flush();
            // The assignment inside the format call stores this frame's time as the channel's
            // timestamp.
            Console.WriteLine(string.Format("Channel: {0} \t Buffer: {1} \t Time: {2}", e.Channel, e.Buffer.Length, timestamp[e.Channel] = e.Time));
        }

        private static void Stream_ErrorOccurred(object sender, PeerSDK.Wrapper.ErrorOccurredEventArgs e)
        {
            Console.WriteLine(e.Error.Message);
        }

        private static void Stream_Completed(object sender, PeerSDK.Wrapper.CompletedEventArgs e)
        {
            // 입력을 닫아 mp4 파일 마무리
            for (int i = 0; i < process.Length; i++)
            {
                // Closing stdin ends ffmpeg's input so it can finish the mp4 before WaitForExit
                // returns.
                process[i].StandardInput.Close();
                process[i].WaitForExit();
            }
            Environment.Exit(0);
        }
    }
}
