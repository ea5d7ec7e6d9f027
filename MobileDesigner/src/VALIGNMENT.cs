namespace MobileDesigner
{
    ///<summary>
    /// Vertical alignment of Report Item 
    ///</summary>
    public enum VALIGNMENT
    {
        /// <summary>
        /// Top vertical alignment
        /// </summary>
        TOP,
        /// <summary>
        /// Middle vertical alignment
        /// </summary>
        MIDDLE,

        /// <summary>
        /// Bottom vertical alignment
        /// </summary>
        BOTTOM
    }
}
