// Fixture for the tag and login tests: MobileServer in FEP mode, started as in tests/Server,
// with the WelrozaX stand-in (stubs/WelrozaX) serving FEP in this process at 127.0.0.1:1609+31;
// mobile frames go to 127.0.0.1:5400+31. Project TAGPRJ: DATA/.dml (encrypted) TANK.LEVEL, PUMP, GHOST; .sml OPER
// (level 3, page PAGE1); .nml uselogin and concurrent on, no node list. WelrozaX knows TANK.LEVEL,
// PUMP and the account BOSS, and admits one mobile client at a time: Phone holds it between tests.
using System;
using System.IO;
using Tests.Server;
using WelrozaX;
using Xunit;

namespace Tests.Tags
{
    public class TagServerFixture : ServerProcess
    {
        public const int Port = 31;
        public const string Phone = "PHONE-1";
        public const string Logins = "<LOGIN login_id=\"OPER\" login_pwd=\"secret\" login_level=\"3\" login_cimonx=\"0\" user_id=\"1\" startpage=\"PAGE1\" />";
        public readonly FepServer WelrozaX = new FepServer();

        public TagServerFixture() : base(new ProjectFolder("TAGPRJ"), Port, Phone)
        {
            WriteDml();
            Project.WriteEncrypted("DATA/TAGPRJ.nml", "<NETHEADER version=\"2\"><SERVER ip=\"127.0.0.1\" fepport=\"" + Port + "\" downip=\"127.0.0.1\" downport=\"" + Port
                + "\" uselogin=\"true\" concurrent=\"true\" /><CLIENT used=\"false\" /></NETHEADER>", "NMLFILES");
            WriteLogins(Logins);
            WelrozaX.SetValue("TANK.LEVEL", "12.5");
            WelrozaX.SetValue("PUMP", "1");
            WelrozaX.SetAccount("BOSS", "boss");
            WelrozaX.Start("127.0.0.1", Port);
            Launch();
        }

        // Only the encrypted DATA/TAGPRJ.dml, as an older editor left it: the DB module decrypts it beside the .pml.
        public void WriteDml()
        {
            File.Delete(Project.Dir + "TAGPRJ.dml");
            Project.WriteEncrypted("DATA/TAGPRJ.dml", "<DBHEADER version=\"2\"><GROUP name=\"tank\"><TAG name=\"level\" /></GROUP><TAG name=\"pump\" /><TAG name=\"ghost\" /></DBHEADER>", "DMLFILES");
        }

        public void WriteLogins(string logins) { Project.WriteEncrypted("DATA/TAGPRJ.sml", "<SECHEADER version=\"2\">" + logins + "</SECHEADER>", "SMLFILES"); }

        public override void Dispose()
        {
            base.Dispose();
            WelrozaX.Stop();
        }
    }

    // After the parallel collections: only one MobileServer runs on a machine (Common.isServerRun).
    [CollectionDefinition(Name, DisableParallelization = true)]
    public class TagCollection : ICollectionFixture<TagServerFixture> { public const string Name = "Tags"; }
}
