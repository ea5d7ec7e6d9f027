/*
 * Holds one search hit: module number, file name, a reference object, location and matched text,
 * with ToString giving a tab-separated row.
 */
using System;
using System.Windows.Forms;
namespace NSSharedEdit
{
    public struct SEARCH_AND_REPLACE_RESULT
    {
        public Int32 Module;
        public string FileName;
        public object Ref;
        public string Location;
        public string SearchedStr;

        public override string ToString()
        {
            Type enumtype = typeof(MODULES);
            // Module must name a defined MODULES member carrying a DescriptionAttribute; otherwise
            // indexing memInfo or attr throws.
            System.Reflection.MemberInfo[] memInfo = enumtype.GetMember(((MODULES)this.Module).ToString());
            object[] attr = memInfo[0].GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute),false);
            String str = ((System.ComponentModel.DescriptionAttribute)attr[0]).Description;
            return String.Format("{0}\t{1}\t{2}\t{3}", str, FileName, Location, SearchedStr);
        }
    }
}
