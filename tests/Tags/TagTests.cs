// Jobs of the tag database (NSDBRun), the mobile tag protocol (MobileServer.cs FEP family),
// the login (NSSecurityRun) and the concurrent-user check (NSNetworkRun), against the WelrozaX stand-in (TagServerFixture).
using System;
using System.Threading;
using NSCommon;
using NSServer;
using Tests.Server;
using Xunit;

namespace Tests.Tags
{
    /// <summary>
    /// All tests here share one TagServerFixture, so each test that stops the server must relaunch
    /// it, and must leave Phone registered as the one admitted client.
    /// </summary>
    [Collection(TagCollection.Name)]
    public class TagTests
    {
        readonly TagServerFixture fx;
        public TagTests(TagServerFixture fx) { this.fx = fx; }

        /// <summary>
        /// Encodes the plain FEP frame and returns the decoded reply, or null when nothing arrives
        /// within timeoutMs or the checksum fails.
        /// </summary>
        byte[] Fep(IMFEPCOMMAND cmd, byte flag, string data, int timeoutMs = 3000) { return fx.Request(Frame.Fep(cmd, flag, data), timeoutMs); }
        /// <summary>
        /// Reads from offset through byte 1022, leaving out the checksum byte, and cuts at the
        /// first NUL; offset 2 reads 1021 bytes.
        /// </summary>
        static string Text(byte[] r, int offset) { return Frame.Text(r, offset, Frame.Size - 1 - offset).Split('\0')[0]; }

        byte[] Login(string id, string pwd)
        {
            // The password is XOR-coded with the 6-byte key and then turned back into an EUC-KR
            // string, so the frame reads "id,coded,TAGPRJ\0".
            byte[] coded = Common.getEUCKREncoding().GetBytes(pwd);      // as the mobile client codes it
            Communication.hasingCode(coded, coded.Length, Common.getEUCKREncoding().GetBytes("PH_KEY"), 6);
            return fx.Request(Frame.Down(IMDOWNCOMMAND.LOGIN, id + "," + Common.getEUCKREncoding().GetString(coded) + ",TAGPRJ\0"));
        }

        [Fact]
        public void DbMirrorsWelrozaXAndResumesAfterAnOutage()
        {
            fx.WelrozaX.SetValue("TANK.LEVEL", "20");
            fx.Watch("TANK.LEVEL=20");
            fx.WelrozaX.Stop();
            // Sleeps 20 s so the DB module keeps failing against the stopped WelrozaX long enough
            // to log the outage.
            Thread.Sleep(20000);                                         // > 10 failed exchanges
            fx.WelrozaX.SetValue("TANK.LEVEL", "40");
            fx.WelrozaX.Start("127.0.0.1", TagServerFixture.Port);
            // Index 0 is TANK.LEVEL, the first tag Watch registered, so this waits until the DB
            // resumes and sees 40.
            fx.ReadUntil("0=40");
            // Only a closing server writes SYSLOG, so the log is read after Stop; the asserts
            // follow Launch so a failure still leaves the server running.
            fx.Stop();
            string log = ServerProcess.SysLog();
            fx.Launch();
            Assert.Contains("Cannot communicate with WelrozaX.", log);
            // GHOST is in the .dml, but WelrozaX does not know it.
            Assert.Contains("Tags not registered('GHOST,GHOST:DESC')", log);
        }

        [Fact]
        public void MobileClientRegistersReadsWritesAndLeaves()
        {
            // BYE first drops any registration left by earlier tests; BYE itself gets no reply.
            Assert.Null(Fep(IMFEPCOMMAND.BYE, 0, TagServerFixture.Phone + "\0", 1000));
            Assert.Null(Fep(IMFEPCOMMAND.BLOCK_READ, 0, "", 1000));   // not registered: no answer
            Assert.Equal((byte)IMFEPCOMMAND.PING, Fep(IMFEPCOMMAND.PING, 0, TagServerFixture.Phone + "\0")[0]);

            byte[] reg = Fep(IMFEPCOMMAND.BLOCK_REG, (byte)IMFEPFLAG.Clear, "TANK.LEVEL\x1PUMP\x1GHOST\x1NOPE\0");
            Assert.Equal("GHOST\x1NOPE", Text(reg, 2));                 // no value yet / not in the DB
            // Indexes follow registration order, so PUMP is 1.
            fx.ReadUntil("1=" + fx.WelrozaX.GetValue("PUMP"));
            byte[] last = Fep(IMFEPCOMMAND.BLOCK_READ, 0, "");
            // NAK makes the server resend the last BLOCK_READ reply unchanged.
            Assert.Equal(last, Fep(IMFEPCOMMAND.NAK, 0, ""));

            byte[] write = Fep(IMFEPCOMMAND.WRITE, 0, "PUMP=7\x1NOPE=1\0");
            Assert.Equal("NOPE", Text(write, 2));                        // WelrozaX's failed names
            Assert.Equal("7", fx.WelrozaX.GetValue("PUMP"));
            fx.ReadUntil("1=7");

            Assert.Null(Fep(IMFEPCOMMAND.BYE, 0, TagServerFixture.Phone + "\0", 1000));
            Assert.Null(Fep(IMFEPCOMMAND.BLOCK_READ, 0, "", 1000));
            // Re-admits Phone through the download PING, so it holds the client place again.
            fx.Request(Frame.Down(IMDOWNCOMMAND.PING, TagServerFixture.Phone + "\0"));
        }

        [Fact]
        public void FirstStartFromTheEncryptedDmlServesTheTags()
        {
            // Restarting after WriteDml removes the decrypted .dml from the last start, so this
            // start must decrypt it again.
            fx.Stop();
            fx.WriteDml();
            fx.Launch();
            fx.Watch("TANK.LEVEL=" + fx.WelrozaX.GetValue("TANK.LEVEL"));
        }

        [Fact]
        public void LoginChecksTheSml()
        {
            // The lower-case id still matches OPER, and the reply text is
            // "project,level,startpage,".
            byte[] ok = Login("oper", "secret");
            Assert.Equal((byte)IMDOWNCOMMAND.LOGIN, ok[2]);
            Assert.StartsWith("TAGPRJ,3,PAGE1,", Text(ok, 3));
            Assert.Equal((byte)IMDOWNCOMMAND.ERROR, Login("OPER", "wrong")[2]);
        }

        [Fact]
        public void FirstLoginIsConfirmedByWelrozaX()
        {
            fx.Stop();
            // With an empty .sml, the login is checked against WelrozaX's account BOSS; the
            // finally block restores OPER for later tests.
            fx.WriteLogins("");                                          // no LOGIN entries yet
            fx.Launch();
            try
            {
                Assert.StartsWith("TAGPRJ,1,", Text(Login("BOSS", "boss"), 3));
                Assert.Equal((byte)IMDOWNCOMMAND.ERROR, Login("BOSS", "bad")[2]);
            }
            finally
            {
                fx.Stop();
                fx.WriteLogins(TagServerFixture.Logins);
                fx.Launch();
            }
        }

        [Fact]
        public void ConcurrentUserCheckAdmitsOneClientAtATime()
        {
            // Phone holds the only place, so PHONE-2 is refused.
            Assert.Equal((byte)IMDOWNCOMMAND.ERROR, fx.Request(Frame.Down(IMDOWNCOMMAND.PING, "PHONE-2\0"))[2]);
            Fep(IMFEPCOMMAND.BYE, 0, TagServerFixture.Phone + "\0", 1000);  // frees Phone's place
            Assert.Equal(7, fx.Request(Frame.Down(IMDOWNCOMMAND.PING, "PHONE-2\0"))[3]);
            Assert.Equal((byte)IMDOWNCOMMAND.ERROR, fx.Request(Frame.Down(IMDOWNCOMMAND.PING, TagServerFixture.Phone + "\0"))[2]);
            Fep(IMFEPCOMMAND.BYE, 0, "PHONE-2\0", 1000);
            // Ends with Phone admitted again, as the other tests expect.
            Assert.Equal(7, fx.Request(Frame.Down(IMDOWNCOMMAND.PING, TagServerFixture.Phone + "\0"))[3]);
        }
    }
}
