// Jobs of MobileServer's download family (MobileServer.cs DownPingProc, DownFileListProc,
// DownFileProc), the start and the close, through the running server (ServerFixture).
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using NSServer;
using Xunit;

namespace Tests.Server
{
    [Collection(ServerCollection.Name)]
    public class DownloadTests
    {
        /// <summary>
        /// A shared server fixture; the tests that stop the server launch it again in finally, so
        /// later tests in the collection find it running.
        /// </summary>
        readonly ServerFixture fx;
        public DownloadTests(ServerFixture fx) { this.fx = fx; }

        [Fact]
        public void StartedServerAnswersAndASecondStartBringsNoSecondServer()
        {
            // The fixture's server answered a PING on 127.0.0.1:5400+downport (the .nml's downip).
            Process second = fx.Start();
            // The second start must exit on its own within 20 seconds while the fixture's server
            // keeps running and answering.
            Assert.True(second.WaitForExit(20000));
            Assert.False(fx.Server.HasExited);
            Assert.NotNull(fx.Request(Frame.Down(IMDOWNCOMMAND.PING, ServerFixture.Node + "\0")));
        }

        [Fact]
        public void PingIsAcceptedForAListedNodeAndRefusedForAnother()
        {
            byte[] ok = fx.Request(Frame.Down(IMDOWNCOMMAND.PING, ServerFixture.Node + "\0"));
            Assert.Equal((byte)IMDOWNCOMMAND.PING, ok[2]);
            Assert.Equal(7, ok[3]);                                    // protocol version

            byte[] refused = fx.Request(Frame.Down(IMDOWNCOMMAND.PING, "OTHER-PHONE\0"));
            // A node that is not listed gets ERROR in byte 2 instead of PING.
            Assert.Equal((byte)IMDOWNCOMMAND.ERROR, refused[2]);
        }

        [Fact]
        public void ManyRequestsInARowAreAllAnswered()
        {
            // Each one adds a line to the log window; once it was full, the server answered no more.
            for (int i = 1; i <= 60; i++)
                Assert.True(fx.Request(Frame.Down(IMDOWNCOMMAND.PING, ServerFixture.Node + "\0")) != null, "no answer to PING " + i);
            // After the 60 PINGs a FILES request is still answered, with byte 3 equal to 1 as in
            // the file list test.
            Assert.Equal(1, fx.Request(Frame.Down(IMDOWNCOMMAND.FILES, ""))[3]);
        }

        [Fact]
        public void ModemPortThatDoesNotAnswerLeavesTheServerServing()
        {
            string port = fx.Project.Root + "silent";                 // a pseudo-terminal nobody answers on
            // The python child opens a pseudo-terminal, links its slave name to the port path, and
            // sleeps 300 seconds so the port stays open with nothing answering.
            Process pty = Process.Start(new ProcessStartInfo("python3", "-c \"import os,pty,sys,time; m,s=pty.openpty(); os.symlink(os.ttyname(s), sys.argv[1]); time.sleep(300)\" " + port) { UseShellExecute = false });
            // The server is stopped before the settings file is written, so the relaunch reads
            // modem settings that point at the silent port.
            fx.Stop();
            fx.Project.WriteEncrypted("DATA/TESTPRJ.mml", "<MSGSENDER version=\"1\"><SENDER telno=\"0200\"/><DEVICE type=\"0\" use=\"1\"><COMPORT number=\"" + port + "\"/><BAUDRATE value=\"9600\"/>"
                + "<DATABITS value=\"8\"/><STOPBITS value=\"1\"/><PARITY value=\"-1\"/><CRM type=\"129\"/></DEVICE><WEB type=\"0\" use=\"0\"/></MSGSENDER>", "MMLFILES");
            try
            {
                fx.Launch();
                Assert.NotNull(fx.Request(Frame.Down(IMDOWNCOMMAND.PING, ServerFixture.Node + "\0")));
                fx.Stop();
                // The device thread's log entry for the port shows the server tried the port and
                // still answered the PING.
                Assert.Contains(port + ": (MsgSenderDeviceThread)", ServerProcess.SysLog());
            }
            finally
            {
                pty.Kill();
                // Deleting the settings file and relaunching gives the other tests a server
                // without the modem settings.
                File.Delete(fx.Project.Dir + "DATA/TESTPRJ.mml");
                fx.Launch();
            }
        }

        [Fact]
        public void FilesListsTheProjectFolder()
        {
            fx.Project.WriteFile("MAIN.dat", new byte[300]);
            byte[] r = fx.Request(Frame.Down(IMDOWNCOMMAND.FILES, ""));   // [3]=0: total unknown, [4]=0: first frame
            Assert.Equal(1, r[3]);
            // The count at byte 5 is followed by a 10-byte entry per file from byte 7, and then
            // the comma-separated names up to byte 1016; for example, with 3 files the names start
            // at 37 and span 1016 - 7 - 30 = 979 bytes.
            int count = BitConverter.ToUInt16(r, 5);
            string[] names = Frame.Text(r, 7 + count * 10, 1016 - 7 - count * 10).TrimEnd('\0').Split(',');
            Assert.Equal(count, names.Length);
            Assert.Contains("TESTPRJ.pml", names);
            int main = Array.IndexOf(names, "MAIN.dat");
            // A file's size is the first 4 bytes of its 10-byte entry, and entries follow the same
            // order as the names.
            Assert.Equal(300u, BitConverter.ToUInt32(r, 7 + main * 10));
        }

        [Fact]
        public void FileDownloadsWholeInChunks()
        {
            // i * 7 wraps when cast to byte, giving varied content so a shifted or repeated chunk
            // would fail the final comparison.
            byte[] data = Enumerable.Range(0, 2500).Select(i => (byte)(i * 7)).ToArray();
            fx.Project.WriteFile("PAGE.bin", data);
            MemoryStream got = new MemoryStream();
            for (int seq = 0; seq < 3; seq++)                          // ceil(2500 / 1016) frames
            {
                // Each reply carries the total frame count at byte 3, the sequence number at byte
                // 5 and the data from byte 7.
                byte[] r = fx.Request(Frame.Down(IMDOWNCOMMAND.FILE, "PAGE.bin,3," + seq));
                Assert.Equal(3, BitConverter.ToUInt16(r, 3));
                Assert.Equal(seq, BitConverter.ToUInt16(r, 5));
                // A frame holds up to 1016 data bytes, so the last one carries 2500 - 2 * 1016 =
                // 468.
                got.Write(r, 7, Math.Min(1016, data.Length - seq * 1016));
            }
            Assert.Equal(data, got.ToArray());
        }

        [Fact]
        public void MissingFileAndBadChecksumGetNoReply()
        {
            // A request for a missing file gets no reply within 1 second.
            Assert.Null(fx.Request(Frame.Down(IMDOWNCOMMAND.FILE, "NOFILE.bin,1,0"), 1000));
            byte[] wire = Frame.Encode(Frame.Down(IMDOWNCOMMAND.PING, ServerFixture.Node + "\0"));
            // Changing the byte at index 1023 of the encoded frame leaves it unanswered; once it
            // is restored the same bytes get a reply that decodes, so the silence came from that
            // byte alone.
            wire[1023]++;
            Assert.Null(fx.Exchange(wire, 1000));
            wire[1023]--;
            Assert.NotNull(Frame.Decode(fx.Exchange(wire, 3000)));
        }

        [Fact]
        public void ClosingTheWindowStopsServingAndWritesSyslog()
        {
            try
            {
                // Stop returns true, and a PING is then left unanswered, showing that closing the
                // window ended serving.
                Assert.True(fx.Stop());
                Assert.Null(fx.Request(Frame.Down(IMDOWNCOMMAND.PING, ServerFixture.Node + "\0"), 1000));
                // The newest .log file in SYSLOG is taken, and it must have been written within
                // the last minute so that a log from an earlier run cannot pass.
                FileInfo log = new DirectoryInfo(Path.Combine(ServerFixture.BinDir, "SYSLOG")).GetFiles("*.log")
                    .OrderBy(f => f.LastWriteTime).Last();
                Assert.True(log.LastWriteTime > DateTime.Now.AddMinutes(-1));
                string text = File.ReadAllText(log.FullName);
                Assert.Contains("Project TESTPRJ loaded.", text);             // ProjectRun's initModule
                Assert.Contains("The server is started (FEP mode).", text);
            }
            finally { fx.Launch(); }
        }
    }
}
