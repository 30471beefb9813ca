/*
 * Writes small IRF headers to temp files and checks that IrfFile reads them, both through the path
 * constructor and through Open. It also checks that missing, short or wrongly marked files throw a
 * PeerException naming the path.
 */
using System;
using System.IO;
using System.Linq;
using PeerSDK.Wrapper;
using Xunit;

namespace PeerSDK.Tests
{
    public class IrfFileTests
    {
        static string Write(params byte[][] parts)
        {
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, parts.SelectMany(p => p).ToArray());
            return path;
        }

        [Fact]
        public void OpenReadsTheHeader()
        {
            // The header is the four-byte mark, then version, video count and audio count as
            // 4-byte ints in the machine's byte order: 16 bytes in all.
            string path = Write("IRF\0"u8.ToArray(), BitConverter.GetBytes(3), BitConverter.GetBytes(16), BitConverter.GetBytes(4));
            using (IrfFile file = new IrfFile(path))
            {
                Assert.Equal((3, 16, 4), (file.Version, file.VideoCount, file.AudioCount));
            }
            using (IrfFile file = new IrfFile())
            {
                file.Open(path);
                Assert.Equal(16, file.VideoCount);
            }
            File.Delete(path);
        }

        [Fact]
        public void OpenRefusesMissingAndMalformedFiles()
        {
            // A new Guid name gives a path that does not exist.
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".irf");
            // This stops after the version, at 8 bytes, short of the two counts.
            string shortFile = Write("IRF\0"u8.ToArray(), BitConverter.GetBytes(3));
            string wrongMark = Write("IRX\0"u8.ToArray(), BitConverter.GetBytes(3), BitConverter.GetBytes(16), BitConverter.GetBytes(4));

            Assert.Contains("cannot open " + missing, Assert.Throws<PeerException>(() => new IrfFile(missing)).Message);
            Assert.Contains(shortFile + " is not an IRF file", Assert.Throws<PeerException>(() => new IrfFile(shortFile)).Message);
            Assert.Contains(wrongMark + " is not an IRF file", Assert.Throws<PeerException>(() => new IrfFile(wrongMark)).Message);
            File.Delete(shortFile);
            File.Delete(wrongMark);
        }
    }
}
