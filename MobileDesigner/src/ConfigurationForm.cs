/*
 * Builds a Windows Forms dialog and, once its controls exist, groups the sixteen colour-change
 * condition rows into four parallel arrays so that each row is reached by one index. Construction
 * runs in a fixed order: field initializers first, then InitializeComponent creates the controls,
 * then the constructor copies each row's operator combo box, value text box, pen button and back
 * button into the arrays. The form also keeps two ArrayList collections, a Figure reference and a
 * search location string that callers supply after construction through the write-only
 * SearchedLocation property.
 */
using System.Collections;
using System.Windows.Forms;
using System.Windows;


namespace MobileDesigner
{
    public partial class ConfigurationForm : Form
    {
        /// <summary>
        /// Created by its initializer, which runs before the constructor body, so it is an empty
        /// list rather than null from the start of construction. ArrayList stores plain object
        /// references, so each element read back needs a cast to its real type, and a wrong cast
        /// fails only at run time with InvalidCastException.
        /// </summary>
        private ArrayList           m_tabs = new ArrayList();
		/// <summary>
		/// Built the same way as m_tabs but kept apart from it: an empty, non-null ArrayList whose
		/// elements come back as object and must be cast when read.
		/// </summary>
		private ArrayList           m_touchTabs = new ArrayList();

        /// <summary>
        /// These four arrays run in parallel: one index names one colour-change condition row
        /// across all of them. Index i holds the controls whose names end in i + 1, so the controls
        /// numbered 3 sit at index 2. This lets code reach a row's operator, value, pen and back
        /// colour by a single index instead of naming sixteen sets of fields.
        /// </summary>
        ComboBox[] m_cbTagOperItem = new ComboBox[16];
        /// <summary>
        /// Holds the compare-value text boxes in the same row order as m_cbTagOperItem.
        /// </summary>
        TextBox[]  m_txtTagValItem = new TextBox[16];
        /// <summary>
        /// Holds the pen-colour buttons in the same row order as m_cbTagOperItem.
        /// </summary>
        Button[]   m_btnPenItem    = new Button[16];
        /// <summary>
        /// Must keep the same length and order as the other three arrays, since all four share one
        /// index per row.
        /// </summary>
        Button[]   m_btnBackItem   = new Button[16];

        /// <summary>
        /// Has no initializer, so it holds null until something assigns it; any code that
        /// dereferences it must run after that assignment or check for null first.
        /// </summary>
        private Figure m_figure;
        /// <summary>
        /// Backing field for SearchedLocation. Because the property has no getter, only code inside
        /// this class can read what a caller stored here.
        /// </summary>
        private string m_strSearchLocation;

        /// <summary>
        /// Container the Windows Forms designer uses for non-visual components, so they are
        /// disposed together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Button btnCancel;
        private Button btnOK;
        private Label lblObjName;
        private TextBox txtObjName;
        private Label lblObjType;
        private TextBox txtObjType;
        private GroupBox gbConfiguration;
        private Button btnCommon;
        private Button btnText;
        private Button btnTouch;
        private Button btnCColor;
        private Button btnVisible;
        private TextBox txtText;
        /// <summary>
        /// A TabControl shows one selected page at a time, and SelectedIndex follows the order of
        /// pages in its TabPages collection, not the order in which these page fields are declared.
        /// </summary>
        private TabControl tabActType;
        private TabPage pgPage;
        private TabPage pgTagVal;
        private ComboBox cbActType;
        private TabPage pgDigTagVal;
        private Label lblOpen;
        private Label lblPrev;
        private TextBox txtOpen;
        private TextBox txtPrev;
        private TextBox txtTagVal;
        private Label lblTagVal;
        private TextBox txtTagName;
        private Label lblTagName;
        private GroupBox gbDigTagVal;
        private TextBox txtDigTagName;
        private Label lblDigTagName;
        private TextBox txtCTagName;
        private Label lblCTagName;
        /// <summary>
        /// The labels lblCTagVal n, lblCPen n and lblCBack n have no array of their own, so code
        /// that changes labels row by row still has to name each label field directly.
        /// </summary>
        private GroupBox gbCColor1;
        private ComboBox cbCTagOper1;
        private Label lblCTagVal1;
        private Button btnCBack1;
        private Button btnCPen1;
        private TextBox txtCTagVal1;
        private Label lblCBack1;
        private Label lblCPen1;
        private GroupBox gbCColor2;
        private Button btnCBack2;
        private Button btnCPen2;
        private TextBox txtCTagVal2;
        private ComboBox cbCTagOper2;
        private Label lblCBack2;
        private Label lblCPen2;
        private Label lblCTagVal2;
        private GroupBox gbVisible;
        /// <summary>
        /// RadioButtons act as one exclusive group per parent container: checking one unchecks any
        /// other RadioButton with the same parent. Moving either of these two into a different
        /// GroupBox or Panel takes it out of that group.
        /// </summary>
        private RadioButton rbnOff;
        private RadioButton rbnOn;
        private TextBox txtVTagName;
        private Label lblVTagName;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private RadioButton radioButton3;
        /// <summary>
        /// DomainUpDown holds a list of items and gives its choice as text through Text and
        /// SelectedItem, not as a number. A font size read from it must be parsed, and parsing
        /// fails on text that is not a number.
        /// </summary>
        private DomainUpDown udFontSize;
        private Label lblFontSize;
        private Button btnTagVal;
        private Label lblTTagName;
        private TextBox txtTTagName;
        /// <summary>
        /// The same kind of control as udFontSize, so its value also arrives as text and needs the
        /// same parsing.
        /// </summary>
        private DomainUpDown udTFontSize;
        private Label lblTFontSize;
        private CheckBox chkTouch;
        private CheckBox chkCColor;
        private CheckBox chkVisible;
        /// <summary>
        /// These three form a one-of-three choice only while they share one parent container.
        /// RadioButton offers no group value, so finding the choice means testing each Checked flag
        /// in turn.
        /// </summary>
        private RadioButton rbnToggle;
        private RadioButton rbnReset;
        private RadioButton rbnSet;
        private GroupBox gbTagType;
        private RadioButton rbnStr;
        private RadioButton rbnAnalog;
        private RadioButton rbnDig;
        private Button btnTagList;
        private Button btnCTagList;
        private Button btnTTTagList;
        private Button btnTDTagList;
        private Button btnTTagList;
        private Button btnSearchOpenPage;
        private Button btnSearchPrevPage;
        private ComboBox cbDiplayFormat;
        private Label lblDisplayFormat;
        private GroupBox gbCColor3;
        private Button btnCBack3;
        private Button btnCPen3;
        private TextBox txtCTagVal3;
        private ComboBox cbCTagOper3;
        private Label lblCBack3;
        private Label lblCPen3;
        private Label lblCTagVal3;
        private GroupBox gbCColor6;
        private Button btnCBack6;
        private Button btnCPen6;
        private TextBox txtCTagVal6;
        private ComboBox cbCTagOper6;
        private Label lblCBack6;
        private Label lblCPen6;
        private Label lblCTagVal6;
        private GroupBox gbCColor4;
        private Button btnCBack4;
        private Button btnCPen4;
        private TextBox txtCTagVal4;
        private ComboBox cbCTagOper4;
        private Label lblCBack4;
        private Label lblCPen4;
        private Label lblCTagVal4;
        private GroupBox gbCColor5;
        private Button btnCBack5;
        private Button btnCPen5;
        private TextBox txtCTagVal5;
        private ComboBox cbCTagOper5;
        private Label lblCBack5;
        private Label lblCPen5;
        private Label lblCTagVal5;
        private GroupBox gbCColor7;
        private Button btnCBack7;
        private Button btnCPen7;
        private TextBox txtCTagVal7;
        private ComboBox cbCTagOper7;
        private Label lblCBack7;
        private Label lblCPen7;
        private Label lblCTagVal7;
        private GroupBox gbCColor8;
        private Button btnCBack8;
        private Button btnCPen8;
        private TextBox txtCTagVal8;
        private ComboBox cbCTagOper8;
        private Label lblCBack8;
        private Label lblCPen8;
        private Label lblCTagVal8;
        private GroupBox gbCColor11;
        private Button btnCBack11;
        private Button btnCPen11;
        private TextBox txtCTagVal11;
        private ComboBox cbCTagOper11;
        private Label lblCBack11;
        private Label lblCPen11;
        private Label lblCTagVal11;
        private GroupBox gbCColor10;
        private Button btnCBack10;
        private Button btnCPen10;
        private TextBox txtCTagVal10;
        private ComboBox cbCTagOper10;
        private Label lblCBack10;
        private Label lblCPen10;
        private Label lblCTagVal10;
        private GroupBox gbCColor9;
        private Button btnCBack9;
        private Button btnCPen9;
        private TextBox txtCTagVal9;
        private ComboBox cbCTagOper9;
        private Label lblCBack9;
        private Label lblCPen9;
        private Label lblCTagVal9;
        private GroupBox gbCColor12;
        private Button btnCBack12;
        private Button btnCPen12;
        private TextBox txtCTagVal12;
        private ComboBox cbCTagOper12;
        private Label lblCBack12;
        private Label lblCPen12;
        private Label lblCTagVal12;
        /// <summary>
        /// Declaration order here does not follow row order: the row 15 fields come after the row
        /// 16 block. Indexing is unaffected, because each array slot is set by name in the
        /// constructor, so row order has to be kept there, not here.
        /// </summary>
        private GroupBox gbCColor15;
        private GroupBox gbCColor16;
        private Button btnCBack16;
        private Button btnCPen16;
        private TextBox txtCTagVal16;
        private ComboBox cbCTagOper16;
        private Label lblCBack16;
        private Label lblCPen16;
        private Label lblCTagVal16;
        private Button btnCBack15;
        private Button btnCPen15;
        private TextBox txtCTagVal15;
        private ComboBox cbCTagOper15;
        private Label lblCBack15;
        private Label lblCPen15;
        private Label lblCTagVal15;
        private GroupBox gbCColor14;
        private Button btnCBack14;
        private Button btnCPen14;
        private TextBox txtCTagVal14;
        private ComboBox cbCTagOper14;
        private Label lblCBack14;
        private Label lblCPen14;
        private Label lblCTagVal14;
        private GroupBox gbCColor13;
        private Button btnCBack13;
        private Button btnCPen13;
        private TextBox txtCTagVal13;
        private ComboBox cbCTagOper13;
        private Label lblCBack13;
        private Label lblCPen13;
        private Label lblCTagVal13;
        private CheckBox chkBlink;
        private Button btnBlink;
        private Button btnBTagList;
        private GroupBox gbBlink;
        private RadioButton rbnBOff;
        private RadioButton rbnBOn;
        private TextBox txtBTagName;
        private Label lblBTagName;
        private RadioButton radioButton4;
        private RadioButton radioButton5;
        /// <summary>
        /// NumericUpDown.Value is a decimal, so storing it in an int needs an explicit cast, which
        /// drops any fraction. Assigning a Value below Minimum or above Maximum throws
        /// ArgumentOutOfRangeException instead of clamping.
        /// </summary>
        private NumericUpDown nudInterval;
        private Label lblBIntervalDesc;
        private Label lblBInterval;
        private CheckBox chkActOnlyOneTouch;
        private TabControl tabActEffect;
        private TabPage pgTouchAction;
        private TabPage pgTouchColor;
        private Button btnTouchBackColorEffect;
        private Button btnTouchPenColorEffect;
        private Label lblTouchBackColorEffect;
        private Label lblTouchPenColorEffect;
        private CheckBox chkTouchColorEffect;
        private GroupBox groupBox1;
        private Panel panVisible;
        private Panel panBlink;
        private Panel panChangeColor;
        private Panel panTagValue;
        private Panel panText;
        private Label lblBlank;
        private Label lblAction;
        private TabControl tabStyle;
        private TabPage pgDefaultStyle;
        private TabPage pgRoundStyle;
        private GroupBox gbSize;
        /// <summary>
        /// The four position and size boxes follow the same decimal Value and range rules as
        /// nudInterval. When no other range is set, NumericUpDown allows only 0 to 100, so Minimum
        /// and Maximum must be widened before loading any value outside that range.
        /// </summary>
        private NumericUpDown nudWidth;
        private NumericUpDown nudX;
        private NumericUpDown nudHeight;
        private NumericUpDown nudY;
        private Label lblSize;
        private Label lblXY;
        private GroupBox gbDefaultStyle;
        private NumericUpDown nudThick;
        private Button btnStyleBack;
        private Button btnStylePen;
        private Label lblStyleBack;
        private Label lblThick;
        private Label lblStylePen;
        private GroupBox gbRoundSize;
        private NumericUpDown nudRoundHeight;
        private NumericUpDown nudRoundWidth;
        private Label lblRoundWidth;
        private Label lblRoundHeight;
        private Button button1;
        private CheckBox checkBox1;
        private PictureBox pictureBox1;
        private Button button2;
        private PictureBox pictureBox2;
        private Label label1;
        private Label label2;
        private Panel panImgStyle;
        private GroupBox gbTrans;
        private Button btnHoveredColor;
        private CheckBox chkTransAdjust;
        private PictureBox picHoveredColor;
        private Button btnAdjustedColor;
        private PictureBox picAdjustedColor;
        private Label lblCurrentColor;
        private Label lblMaskColor;
        private GroupBox gbImgView;
        /// <summary>
        /// Setting a PictureBox's Image does not dispose the image it replaces, so code that swaps
        /// images here has to dispose the old one itself.
        /// </summary>
        private PictureBox picClipImg;
        private CheckBox chkVSize;
        private Button btnVerticalSize;
        private TabControl tabVSize;
        private TabPage pgVSizeSet;
        private TabPage pgVSizeBase;
        private Button btnVSizeTagName;
        private Label lblVSizeTagName;
        private GroupBox gbVSizeRange;
        /// <summary>
        /// TextBox returns plain strings and does not block non-numeric input, so the minimum and
        /// maximum must be parsed before they can be compared, and a failed parse has to be
        /// handled.
        /// </summary>
        private TextBox txtVSizeMaxVal;
        private Label lblVSizeMaxVal;
        private TextBox txtVSizeMinVal;
        private Label lblVSizeMinVal;
        private TextBox txtVSizeTagName;
        private GroupBox gbVSizeBase;
        /// <summary>
        /// Top, middle and bottom stay mutually exclusive only while they share a parent. The
        /// chosen base is found by testing each Checked flag.
        /// </summary>
        private RadioButton rbnVSizeBottom;
        private RadioButton rbnVSizeMiddle;
        private RadioButton rbnVSizeTop;
        private PictureBox picVSizeBase;
        private CheckBox chkHSize;
        private Button btnHSize;
        private TabControl tabHSize;
        private TabPage pgHSizeSet;
        private Button btnHSizeTagName;
        private Label lblHSizeTagName;
        private GroupBox gbHSizeRange;
        /// <summary>
        /// The horizontal range boxes work like the vertical ones: their text must be parsed before
        /// use.
        /// </summary>
        private TextBox txtHSizeMaxVal;
        private Label lblHSizeMaxVal;
        private TextBox txtHSizeMinVal;
        private Label lblHSizeMinVal;
        private TextBox txtHSizeTagName;
        private TabPage pgHSizeBase;
        private GroupBox gbHSizeBase;
        /// <summary>
        /// Left, center and right follow the same rule as the vertical base buttons: one checked at
        /// a time per parent container, read by testing each Checked flag in turn.
        /// </summary>
        private RadioButton rbnHSizeRight;
        private RadioButton rbnHSizeCenter;
        private RadioButton rbnHSizeLeft;
        private PictureBox picHSizeBase;

        /// <summary>
        /// Field initializers, including the four sixteen-slot arrays and both ArrayLists, run
        /// before this body. The arrays therefore already exist with every slot null when
        /// InitializeComponent returns, and the assignments below only fill them.
        /// </summary>
        public ConfigurationForm()
        {
            // InitializeComponent has to run before the arrays are filled. Until it creates the
            // controls, every designer field is null, and filling the arrays first would store
            // sixteen nulls in each.
            InitializeComponent();

            // The length 16 matches the sixteen condition group boxes, gbCColor1 to gbCColor16.
            // Adding a row means growing all four arrays and adding one assignment to each block
            // below. An index of 16 or more throws IndexOutOfRangeException.
            m_cbTagOperItem[0] = cbCTagOper1;
            m_cbTagOperItem[1] = cbCTagOper2;
            m_cbTagOperItem[2] = cbCTagOper3;
            m_cbTagOperItem[3] = cbCTagOper4;
            m_cbTagOperItem[4] = cbCTagOper5;
            m_cbTagOperItem[5] = cbCTagOper6;
            m_cbTagOperItem[6] = cbCTagOper7;
            m_cbTagOperItem[7] = cbCTagOper8;
            m_cbTagOperItem[8] = cbCTagOper9;
            m_cbTagOperItem[9] = cbCTagOper10;
            // Worked example: cbCTagOper11 goes to index 10, so m_cbTagOperItem[10],
            // m_txtTagValItem[10], m_btnPenItem[10] and m_btnBackItem[10] all refer to the
            // eleventh row's controls.
            m_cbTagOperItem[10] = cbCTagOper11;
            m_cbTagOperItem[11] = cbCTagOper12;
            m_cbTagOperItem[12] = cbCTagOper13;
            m_cbTagOperItem[13] = cbCTagOper14;
            m_cbTagOperItem[14] = cbCTagOper15;
            // Index 15 is the last valid slot. A loop over any of these arrays should start at 0
            // and stop below Length, which is 16.
            m_cbTagOperItem[15] = cbCTagOper16;

            // Same order as the operator block: the dialog's row n goes to index n - 1.
            m_txtTagValItem[0] = txtCTagVal1;
            m_txtTagValItem[1] = txtCTagVal2;
            m_txtTagValItem[2] = txtCTagVal3;
            m_txtTagValItem[3] = txtCTagVal4;
            m_txtTagValItem[4] = txtCTagVal5;
            m_txtTagValItem[5] = txtCTagVal6;
            m_txtTagValItem[6] = txtCTagVal7;
            m_txtTagValItem[7] = txtCTagVal8;
            m_txtTagValItem[8] = txtCTagVal9;
            m_txtTagValItem[9] = txtCTagVal10;
            m_txtTagValItem[10] = txtCTagVal11;
            m_txtTagValItem[11] = txtCTagVal12;
            m_txtTagValItem[12] = txtCTagVal13;
            m_txtTagValItem[13] = txtCTagVal14;
            m_txtTagValItem[14] = txtCTagVal15;
            m_txtTagValItem[15] = txtCTagVal16;

            // Same row order again: btnCPen n goes to index n - 1.
            m_btnPenItem[0] = btnCPen1;
            m_btnPenItem[1] = btnCPen2;
            m_btnPenItem[2] = btnCPen3;
            m_btnPenItem[3] = btnCPen4;
            m_btnPenItem[4] = btnCPen5;
            m_btnPenItem[5] = btnCPen6;
            m_btnPenItem[6] = btnCPen7;
            m_btnPenItem[7] = btnCPen8;
            m_btnPenItem[8] = btnCPen9;
            m_btnPenItem[9] = btnCPen10;
            m_btnPenItem[10] = btnCPen11;
            m_btnPenItem[11] = btnCPen12;
            m_btnPenItem[12] = btnCPen13;
            m_btnPenItem[13] = btnCPen14;
            m_btnPenItem[14] = btnCPen15;
            m_btnPenItem[15] = btnCPen16;

            // Same row order again: btnCBack n goes to index n - 1.
            m_btnBackItem[0] = btnCBack1;
            m_btnBackItem[1] = btnCBack2;
            m_btnBackItem[2] = btnCBack3;
            m_btnBackItem[3] = btnCBack4;
            m_btnBackItem[4] = btnCBack5;
            m_btnBackItem[5] = btnCBack6;
            m_btnBackItem[6] = btnCBack7;
            m_btnBackItem[7] = btnCBack8;
            m_btnBackItem[8] = btnCBack9;
            m_btnBackItem[9] = btnCBack10;
            m_btnBackItem[10] = btnCBack11;
            m_btnBackItem[11] = btnCBack12;
            m_btnBackItem[12] = btnCBack13;
            m_btnBackItem[13] = btnCBack14;
            m_btnBackItem[14] =btnCBack15;
            // This assignment fills slot 15. After it, every slot in all four arrays refers to a
            // control, provided InitializeComponent created each of the sixty-four row controls.
            m_btnBackItem[15] =btnCBack16;

            // Null means no search location has been given. It stays null unless SearchedLocation
            // is set after construction.
            m_strSearchLocation = null;
        }

        /// <summary>
        /// Write-only: a caller can hand a location to the form but cannot read it back through
        /// this property. Assigning null returns the form to the state the constructor leaves.
        /// </summary>
        public string SearchedLocation 
        {
            // Each assignment replaces the earlier value outright; nothing is merged or appended.
            set
            {
                // The value is stored exactly as given, with no trimming or validation.
                m_strSearchLocation = value;
            }
        }
    }
}
