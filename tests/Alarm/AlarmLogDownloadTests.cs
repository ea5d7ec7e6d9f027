/*
 * Runs the alarm-log path against the shared running server: an ALMLOG folder without an .aog file
 * gets an error reply. A listing then reports only the .aog file, with its byte length and
 * ten-character name. Fetching that file frame by frame and joining the payloads must rebuild it
 * byte for byte.
 */
using System;
using System.IO;
using System.Text;
using NSServer;
using Tests.Server;
using Xunit;

namespace Tests.Alarm
{
    // A mobile client lists the project's alarm logs (ALMLOG\<yyyyMMddHH>.aog) and
    // downloads one, from the running server (MobileServer DownAlarmFileListProc, DownAlarmFileProc).
    [Collection(ServerCollection.Name)]
    public class AlarmLogDownloadTests
    {
        readonly ServerFixture fx;
        public AlarmLogDownloadTests(ServerFixture fx) { this.fx = fx; }

        [Fact]
        public void MobileClientListsAlarmLogsAndDownloadsOne()
        {
            Directory.CreateDirectory(fx.Project.Dir + "ALMLOG");
            Assert.Equal((byte)IMDOWNCOMMAND.ERROR, fx.Request(Frame.Down(IMDOWNCOMMAND.ALMFILES, ""))[2]);   // no log yet

            byte[] aog = Encoding.ASCII.GetBytes("<?xml version=\"1.0\" encoding=\"euc-kr\"?>\r\n<ALMLOGHDR>\r\n"
                + "  <ALMLOG hour=\"3\" min=\"4\" sec=\"5\" name=\"P.TEMP\" status=\"1\" value=\"90\" msg=\"" + new string('x', 1000) + "\" />\r\n</ALMLOGHDR>");
            fx.Project.WriteFile("ALMLOG/2026010203.aog", aog);
            // The non-.aog file beside the log must stay out of the listing, which the count of 1
            // below checks.
            fx.Project.WriteFile("ALMLOG/notes.txt", new byte[5]);
            byte[] r = fx.Request(Frame.Down(IMDOWNCOMMAND.ALMFILES, ""));
            Assert.Equal(1, r[3]);
            Assert.Equal(1, BitConverter.ToUInt16(r, 5));
            Assert.Equal((uint)aog.Length, BitConverter.ToUInt32(r, 7));
            Assert.Equal("2026010203", Frame.Text(r, 11, 10));

            MemoryStream got = new MemoryStream();
            // The 1000-character message makes the file longer than 1016 bytes but shorter than
            // 2032. So seq 0 carries a full 1016-byte payload from offset 7, and seq 1 only the
            // remaining aog.Length - 1016 bytes.
            for (int seq = 0; seq < 2; seq++)                          // ceil(length / 1016) frames
            {
                byte[] f = fx.Request(Frame.Down(IMDOWNCOMMAND.ALMFILE, "2026010203,2," + seq));
                Assert.Equal(2, BitConverter.ToUInt16(f, 3));
                got.Write(f, 7, Math.Min(1016, aog.Length - seq * 1016));
            }
            Assert.Equal(aog, got.ToArray());
        }
    }
}
