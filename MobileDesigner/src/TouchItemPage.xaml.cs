/*
 * Holds the previous and target page names for a touch item that opens a page. Names set through
 * the setters are stored in upper case, while the constructors keep them as given.
 */
using System.Windows;

namespace MobileDesigner
{
    public class TouchItemPage : TouchItem 
    {
        private string m_prevPageName;
        private string m_openPageName;
        public TouchItemPage()
        {
            m_prevPageName = "";
            m_openPageName = "";
        }
        public TouchItemPage(string prev, string open)
        {
            m_prevPageName = prev;
            m_openPageName = open;
        }
        public string getPrevPageName() { return m_prevPageName; }
        public string getOpenPageName() { return m_openPageName; }
        public void setPrevPageName(string prev) 
        { 
            m_prevPageName = prev;
            // Null stays null; any other name is uppercased, so "main" is stored as "MAIN".
            if (m_prevPageName != null) m_prevPageName = m_prevPageName.ToUpper();
        }
        public void setOpenPageName(string open) 
        {
            m_openPageName = open;
            if (m_openPageName != null) m_openPageName = m_openPageName.ToUpper();
        }
    }
}
