/*
 * Checks the shared search and replace across modules on a project where the header, network, user
 * and security files each hold ZQ in some value. A Search with a lower-case find string returns
 * hits tagged by module, and Modules reduces them to sorted, distinct module names. A Replace then
 * rewrites each file, and the asserts show how each module cases the values it stores. The last
 * part checks that an empty find string with MatchCase set changes nothing that a later save would
 * lose.
 */
using System.Collections;
using EditHost;
using NSSharedEdit;
using Xunit;

namespace Tests.Edit
{
    [Collection("Edit")]
    public class SearchTest
    {
        [Fact]
        public void SearchFindsAndReplaceRewritesEachModulesFile()
        {
            // The start page ZQPAGE puts a match in the project header itself, which is why
            // Project appears among the modules found.
            string pml = Prj.Make("SRCH", Prj.Version, "ZQPAGE");
            Prj.Write(Prj.Data("SRCH", "nml"), "NMLFILES", "<NETHEADER version=\"2\"><SERVER ip=\"127.0.0.1\" fepport=\"56\" downip=\"127.0.0.1\" downport=\"56\" uselogin=\"false\" concurrent=\"false\"/>"
                + "<CLIENT used=\"true\"><NODE name=\"ZQNODE\" device=\"PHONE\" id=\"ID1\"/></CLIENT></NETHEADER>");
            Prj.Write(Prj.Data("SRCH", "uml"), "UMLFILES", "<USRHEADER version=\"1\"><GROUPBASE><GROUP name=\"(DEFAULT)\"/><GROUP name=\"xyG\"/><GROUP name=\"ZQG\"/></GROUPBASE>"
                + "<USERBASE><USER id=\"0\" name=\"ZQUSER\" group=\"ZQG\"><INFO type=\"0\" value=\"1\"/><DESC>d</DESC></USER></USERBASE></USRHEADER>");
            Prj.Write(Prj.Data("SRCH", "sml"), "SMLFILES", "<SECHEADER version=\"2\"><LOGIN login_id=\"ZQID\" login_pwd=\"p\" login_level=\"1\" login_cimonx=\"0\" user_id=\"-1\" startpage=\"\"/></SECHEADER>");
            Assert.Equal(1, Host.Open(pml));

            SEARCH_AND_REPLACE_INFO info = new SEARCH_AND_REPLACE_INFO();
            info.Operation = (int)SEARCH_AND_REPLACE_OPERATION.Search;
            // MatchCase has not been set at this point, and lower-case zq still finds the
            // upper-case ZQ values.
            info.FindString = "zq";
            ArrayList found = (ArrayList)SharedEdit.SearchAndReplace(info);
            Assert.Equal(new[] { "Network", "Project", "Security", "User" }, Modules(found));

            info.Operation = (int)SEARCH_AND_REPLACE_OPERATION.Replace;
            info.ChangeString = "xy";
            SharedEdit.SearchAndReplace(info);
            Assert.Contains("name=\"xyNODE\"", Prj.Read(Prj.Data("SRCH", "nml"), "NMLFILES"));
            Assert.Contains("name=\"xyUSER\" group=\"xyG\"", Prj.Read(Prj.Data("SRCH", "uml"), "UMLFILES"));   // ZQG joins xyG
            // Login IDs and the start page are stored in upper case, so replacing zq with xy shows
            // up as XYID and XYPAGE.
            Assert.Contains("login_id=\"XYID\"", Prj.Read(Prj.Data("SRCH", "sml"), "SMLFILES"));
            Assert.Contains("startpage=\"XYPAGE\"", System.IO.File.ReadAllText(pml));

            // An empty find text replaces nothing, and Save All then keeps every user.
            info.FindString = "";
            info.MatchCase = true;
            SharedEdit.SearchAndReplace(info);
            SharedEdit.notiSaved();
            Assert.Contains("name=\"xyUSER\"", Prj.Read(Prj.Data("SRCH", "uml"), "UMLFILES"));
        }

        static string[] Modules(ArrayList results)
        {
            // Assigning a key again only overwrites it, so several hits in one module count once,
            // and the SortedList keeps the names in sorted order.
            SortedList names = new SortedList();
            foreach (SEARCH_AND_REPLACE_RESULT r in results)
                names[((MODULES)r.Module).ToString()] = null;
            string[] a = new string[names.Count];
            names.Keys.CopyTo(a, 0);
            return a;
        }
    }
}
