/*
 * A static facade whose methods mostly forward to DynamicLoader's module-wide operations. It also
 * provides a string-level search-and-replace helper. That helper works on one text and returns the
 * text when the operation applies, or null when it does not.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
namespace NSSharedEdit
{
    public class SharedEdit
    {
        /// <summary>
        /// Looks up localized strings from the NSSharedEdit.ResourceMain resources embedded in this
        /// assembly.
        /// </summary>
        public static ResourceManager resourceManager
            = new ResourceManager("NSSharedEdit.ResourceMain", Assembly.GetExecutingAssembly());
        public static void loadModule()
        {
            DynamicLoader.loadModules();
        }
        public static int getVersion()
        {
            return DynamicLoader.getVersions();
        }
        public static void initModule()
        {
            DynamicLoader.initModules();
        }
        public static void releaseModules()
        {
            DynamicLoader.releaseModules();
        }
        public static void updateUI(System.Globalization.CultureInfo lang)
        {
            DynamicLoader.updateUI(lang);
        }

        public static void notiProjectLoaded()
        {
            DynamicLoader.notiProjectLoaded();
        }

        public static void notiSaved()
        {
            DynamicLoader.notiSaved();
        }
        public static object SearchAndReplace(SEARCH_AND_REPLACE_INFO stInfo)
        {
            return DynamicLoader.searchAndReplace(stInfo);
        }

        public static string SearchAndReplace(string strSrc, SEARCH_AND_REPLACE_INFO stInfo)
        {
            string strSource = null;
            string strFind = null;
            string strReplace = null;
            if (stInfo.MatchCase)
            {
                if (strSrc != null)
                    strSource = strSrc;
                if (stInfo.FindString != null)
                    strFind = stInfo.FindString;
                if (stInfo.ChangeString != null)
                    strReplace = stInfo.ChangeString;
            }
            else
            {
                // Case-insensitive matching works by comparing uppercased copies of the source and
                // find text.
                if (strSrc != null)
                    strSource = strSrc.ToUpper();
                if (stInfo.FindString != null)
                    strFind = stInfo.FindString.ToUpper();
                if (stInfo.ChangeString != null)
                    strReplace = stInfo.ChangeString.ToUpper();
            }
            if ((strSource == null) || (strFind == null))
                return null;
            // Operation 0 only finds, returning the untouched original. Any other value replaces.
            if (stInfo.Operation == 0)
            {
                // An empty find text is contained in any string, so a search for "" returns
                // strSrc.
                if (strSource.Contains(strFind))
                {
                    return strSrc;
                }
            }
            else
            {
                // An empty find text replaces nothing.
                if (strFind.Length > 0 && strSource.Contains(strFind))
                {
                    // strSource equals strSrc here. A null ChangeString deletes matches, e.g.
                    // "a-b-a" with find "a" gives "-b-".
                    if (stInfo.MatchCase)
                        return strSource.Replace(strFind, strReplace);
                    // Works on the original text, so unmatched parts keep their case. The find
                    // text is escaped and "$" is doubled so both stay literal: "Hello hello" with
                    // find "HELLO" and change "x$1" gives "x$1 x$1".
                    return Regex.Replace(strSrc, Regex.Escape(stInfo.FindString),
                        (stInfo.ChangeString ?? string.Empty).Replace("$", "$$"), RegexOptions.IgnoreCase);
                }
            }
            // Reached when the find text is absent, or when it is empty in replace mode.
            return null;
        }

    }
}
