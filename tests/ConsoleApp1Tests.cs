/*
 * Runs the ConsoleApp1 program as a child dotnet process against a small device folder, then
 * counts the packets in each channel's MP4 with ffprobe. The test needs both dotnet and ffprobe on
 * the PATH. The program runs in a fresh temp folder, which is where every mp4 it checks is found.
 * Both output pipes are gathered, so a nonzero exit code shows what the program printed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

namespace PeerSDK.Tests
{
    public class ConsoleApp1Tests
    {
        static int Frames(string mp4)
        {
            // With -count_packets and nb_read_packets, ffprobe prints one line per stream, and
            // csv=p=0 drops the section name. So int.Parse works only when the file has exactly
            // one stream; Trim removes the trailing newline.
            ProcessStartInfo start = new ProcessStartInfo("ffprobe", "-v error -count_packets -show_entries stream=nb_read_packets -of csv=p=0 " + mp4) { RedirectStandardOutput = true };
            using Process ffprobe = Process.Start(start);
            // The output is read to the end before WaitForExit, so a full pipe can't stall ffprobe
            // while this waits.
            string count = ffprobe.StandardOutput.ReadToEnd();
            ffprobe.WaitForExit();
            return int.Parse(count.Trim());
        }

        [Fact]
        public void ExportsEachChannelToAnMp4AndEnds()
        {
            using Dvr dvr = new Dvr();
            byte[] frame = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "lib", "NoMotion.jpg"));
            // Two frames in the same second on channel 0 are told apart by the _0 and _1 suffixes.
            dvr.Add("0/20190502120000_0.jpg", frame);
            dvr.Add("0/20190502120000_1.jpg", frame);
            dvr.Add("0/20190502120002.jpg", frame);
            dvr.Add("1/20190502120001.jpg", frame);
            string work = Directory.CreateTempSubdirectory("export").FullName;
            File.WriteAllBytes(Path.Combine(work, "0.mp4"), new byte[0]);   // an earlier export is replaced
            ProcessStartInfo start = new ProcessStartInfo("dotnet") { WorkingDirectory = work, RedirectStandardOutput = true, RedirectStandardError = true };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "ConsoleApp1.dll"));
            start.ArgumentList.Add("127.0.0.1");
            // The child's variables come from ProcessStartInfo.Environment, so the folder is set
            // here as well rather than relying on Dvr's setenv.
            start.Environment["PEERSDK_DVR"] = dvr.Folder;
            StringBuilder output = new StringBuilder();
            using Process program = Process.Start(start);
            // The two handlers can run on different threads, so each one locks output.
            program.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            program.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            program.BeginOutputReadLine();
            program.BeginErrorReadLine();
            if (!program.WaitForExit(120000))
            {
                program.Kill(true);
            }
            // After Kill, the parameterless WaitForExit also waits for both redirected streams to
            // end, so output is complete before the assertion.
            program.WaitForExit();
            Assert.True(program.ExitCode == 0, output.ToString());

            // Every channel is Active. When 12:00:02 arrives, every channel's seconds after its last
            // frame, up to 12:00:01, get ten NoMotion frames each: channel 1 has its frame at 12:00:01.
            Assert.Equal(3 + 10, Frames(Path.Combine(work, "0.mp4")));
            Assert.Equal(1, Frames(Path.Combine(work, "1.mp4")));
            // Channels 2 to 15 have no footage, so each of their files holds only the ten filler
            // frames.
            for (int i = 2; i < 16; i++)
            {
                Assert.Equal(10, Frames(Path.Combine(work, i + ".mp4")));
            }
            Directory.Delete(work, true);
        }
    }
}
