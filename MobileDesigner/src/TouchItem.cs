namespace MobileDesigner
{
    /// <summary>
    /// What a touch on a figure does (TouchControl.Items): open a page, write a tag value or
    /// switch a digital tag.
    /// </summary>
    public class TouchItem
    {
    }

    /// <summary>
    /// Touch that sets, resets or toggles a digital tag.
    /// </summary>
    public class TouchItemDigTag : TouchItem
    {
        private string m_strTagName;
        private DIGTAG_W m_tagVal;
        public TouchItemDigTag(string name, DIGTAG_W val)
        {
            m_strTagName = name;
            m_tagVal = val;
        }
        public string getTagName() { return m_strTagName; }
        public DIGTAG_W getTagVal() { return m_tagVal; }
    }
}
