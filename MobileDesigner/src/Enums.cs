using System.ComponentModel;

namespace MobileDesigner
{
    /// <summary>
    /// Figure kinds; the value is the OBJBASE @type of a page file. RNDRECT and ROUNDRECT are one
    /// kind (written under the first name, read under the second).
    /// </summary>
    public enum FIGURE
    {
        ARROW = 0,
        FREELINE,
        LINE,
        OVAL,
        POLYLINE,
        RECT,
        RNDRECT,
        ROUNDRECT = RNDRECT,
        ARC,
        CHORD,
        FAN,
        TEXT,
        TAGVAL,
        IMAGE
    }

    /// <summary>
    /// What a point hits on a figure: nothing, one of the eight handles, or the body (move). The
    /// value is the ARC @endedge of a page file; 8 (RIGHT_BOTTOM) is the default end edge.
    /// </summary>
    public enum SELECTTYPE
    {
        NOT = 0,
        LEFT_TOP,
        MIDDLE_TOP,
        RIGHT_TOP,
        LEFT_MIDDLE,
        RIGHT_MIDDLE,
        LEFT_BOTTOM,
        MIDDLE_BOTTOM,
        RIGHT_BOTTOM,
        MOVE
    }

    /// <summary>
    /// Where an end point lies from a start point (Rect.normalizeRect); LOWER_RIGHT is right of
    /// and below it, or on it.
    /// </summary>
    public enum QUADRANT
    {
        LOWER_RIGHT = 0,
        LEFT,
        UPPER,
        UPPER_LEFT
    }

    /// <summary>
    /// Horizontal alignment of a text or of a size control's base.
    /// </summary>
    public enum ALIGNMENT
    {
        LEFT = 0,
        CENTER,
        RIGHT
    }

    public enum FONTSTYLE
    {
        None = 0,
        Bold,
        Italic,
        Under
    }

    /// <summary>
    /// Tag kinds as a page file stores them (TAG @type).
    /// </summary>
    public enum TAGTYPE
    {
        DIG = 0,
        ANA = 1,
        STR = 2
    }

    /// <summary>
    /// Condition of a digital tag (TAG @value of CTLVISIBLE and CTLBLINK).
    /// </summary>
    public enum DIGTAG
    {
        OFF = 0,
        ON = 1
    }

    /// <summary>
    /// What a touch writes to a digital tag.
    /// </summary>
    public enum DIGTAG_W
    {
        RESET = 0,
        SET = 1,
        TOGGLE = 2
    }

    public enum CONTROLS
    {
        Visible = 0,
        Blink,
        VSize,
        HSize,
        Color,
        Touch
    }

    /// <summary>
    /// Pages of the object property dialog. The Description is the caption a search result shows
    /// as its location.
    /// </summary>
    public enum TABITEM
    {
        [Description("Style")]
        Style = 0,
        [Description("Visible")]
        Visible,
        [Description("Blink")]
        Blink,
        [Description("Vertical Size")]
        VSize,
        [Description("Horizontal Size")]
        HSize,
        [Description("Change Color")]
        CColor,
        [Description("Touch")]
        Touch,
        [Description("Text")]
        Text,
        [Description("Tag Value")]
        TagVal
    }

    /// <summary>
    /// How a tag value figure shows an analog value; the Description is the pattern drawn in the
    /// figure and listed in the property dialog.
    /// </summary>
    public enum DISPLAY_FORMAT
    {
        [Description("#####")]
        NONE = 0,
        [Description("####.#")]
        DECIMAL1,
        [Description("###.##")]
        DECIMAL2,
        [Description("##.###")]
        DECIMAL3
    }

    /// <summary>
    /// CTLTOUCH @type. A tag touch is written as TAG and read as STATUS: one value.
    /// </summary>
    public enum TOUCHTYPE
    {
        PAGE = 0,
        TAG = 1,
        STATUS = TAG,
        DIGTAG = 2
    }

    /// <summary>
    /// TAG @type of a tag touch; read back as TAGTYPE, so INT is an analog and STRING a string tag.
    /// </summary>
    public enum TOUCHTAGVALTYPE
    {
        INT = TAGTYPE.ANA,
        STRING = TAGTYPE.STR
    }

    /// <summary>
    /// Results of the page file operations (MainWindow.Open shows one message per negative code).
    /// </summary>
    public enum RETURN_VAL
    {
        OPERATION_SUCCESS = 1,
        PAGE_OPERATION_WRONG_PAGE_DOCUMENT = -1,
        PAGE_OPERATION_DIFF_FILE_DOCUMENT = -2,
        OPERATION_FAIL = -3,
        PAGE_OPERATION_WRONG_VERSION = -4,
        OPERATION_INVALIDE_ARG = -5
    }

    /// <summary>
    /// Page scale modes; a new page starts at ACTUAL_SIZE (PageData.InitData).
    /// </summary>
    public enum FIT_PAGE
    {
        ACTUAL_SIZE = 3
    }

    public enum INPUTMODE
    {
        Text = 0,
        TagName
    }

    public enum COLOR_MODE
    {
        PEN = 0,
        BACK
    }
}
