using System;
using System.IO;
using System.Runtime.InteropServices;
using PeerSDK.Wrapper;
using Xunit;

// The stand-in reads its device folder from the process environment: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PeerSDK.Tests
{
    // A device folder for the stand-in DVR (stubs/PeerSDK), made for one test and removed after it.
    sealed class Dvr : IDisposable
    {
        /// <summary>
        /// Native code reads the variable through getenv, so it is set in the native environment.
        /// </summary>
        [DllImport("libc", EntryPoint = "setenv")]
        static extern int SetEnv(string name, string value, int overwrite);

        public readonly string Folder = Directory.CreateTempSubdirectory("dvr").FullName;

        public Dvr()
        {
            // An overwrite of 1 replaces the folder left by an earlier Dvr.
            SetEnv("PEERSDK_DVR", Folder, 1);
        }

        public string Add(string file, byte[] bytes = null)
        {
            string path = Path.Combine(Folder, file);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // A null argument writes an empty file; the tests use such files as markers like
            // "motion" or "sensor1".
            File.WriteAllBytes(path, bytes ?? new byte[0]);
            return path;
        }

        public Peer Connect()
        {
            Peer peer = new Peer();
            peer.Connect("127.0.0.1", 80, "admin", "", "", true);
            return peer;
        }

        // The start of a JPEG: its start-of-frame segment gives the size; tag tells frames apart.
        public static byte[] Jpeg(int width, int height, byte tag)
        {
            // Sizes go high byte first: height 240 is 0, 240. The segment length 11 covers the two
            // length bytes, precision, height, width and one three-byte component.
            return new byte[] { 0xFF, 0xD8, 0xFF, 0xC0, 0, 11, 8, (byte)(height >> 8), (byte)height, (byte)(width >> 8), (byte)width, 1, 1, 0x11, 0, tag, 0xFF, 0xD9 };
        }

        public void Dispose()
        {
            // Checked first because some tests delete the folder themselves.
            if (Directory.Exists(Folder))
            {
                Directory.Delete(Folder, true);
            }
        }
    }
}
