/*
 * Reads the first selected figure on the current page view and fills the dialog's panels from it.
 * The panels cover position and size, style colours, each attached control (visible, blink,
 * vertical and horizontal size, colour change, touch action) and the settings for round rect, text
 * and tag value figures. The navigation buttons switch between panels through showPage, which
 * shows one panel at a time. Colour pickers store the chosen colour in the clicked button's
 * BackColor, and btnOK_Click reads it back from there. On OK, btnOK_Click rebuilds a clone of
 * m_figure from the form. If every check passes, it pushes an undo state and copies the clone onto
 * m_figure.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using NSCommon;
using System.ComponentModel;
using System.Drawing;

namespace MobileDesigner {
    public partial class ConfigurationForm : Form {
        /// <summary>
        /// Runs when the form loads and takes its figure from MainWindow.CurrentView. If the page
        /// has no selection list (null), the form closes at once. When several figures are
        /// selected, only the first one in the list is configured.
        /// </summary>
        private void ConfigurationForm_Load(object sender, EventArgs e) {
            PageView pv = MainWindow.CurrentView;
            ArrayList figList = pv.pageData.SelectedFigures;
            if (figList == null) {
                this.Close();
                return;
            }
            // m_figure keeps a reference to the figure on the page rather than a copy. btnOK_Click
            // works on a clone and writes back to m_figure only when all its checks pass.
            m_figure = (Figure)(figList[0]);

            // The page count is read before any page is removed. Both loops below rely on this
            // value, not on the shrinking collection.
            int nTabCount = tabActType.TabPages.Count;

            showPage(TABITEM.Style);

            // Every action-type page is stored in m_touchTabs before the tab control is trimmed,
            // so the removed pages stay referenced.
            for (int i = 0; i < nTabCount; i++) {
                m_touchTabs.Add(tabActType.Controls [i]);
            }
            // Removes index 1 once per extra page, leaving only the page at index 0. With 3 pages,
            // index 1 is removed twice.
            for (int i = 0; i < nTabCount - 1; i++) {
                tabActType.Controls.RemoveAt(1);
            }

            // Fills the display format combo with each DISPLAY_FORMAT member's Description, in the
            // order of the loop. Casting i to the enum assumes values 0 to n-1 with no gaps. Each
            // member must carry a DescriptionAttribute, or att[0] throws. btnOK_Click casts the
            // combo's SelectedIndex straight back to DISPLAY_FORMAT, so the combo's order must
            // match the enum's values.
            Type type = typeof(DISPLAY_FORMAT);
            int nFormat = Enum.GetValues(type).Length;
            for (int i = 0; i < nFormat; i++) {
                var memInfo = type.GetMember(((DISPLAY_FORMAT)i).ToString());
                var att = memInfo [0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                cbDiplayFormat.Items.Add(((DescriptionAttribute)att [0]).Description);
            }

            // The object type box shows the figure's ToString text. The branches below compare
            // that same text ("Image", "Round Rect", "Text", "Tag Value") to choose which settings
            // are shown.
            txtObjName.Text = m_figure.getObjectName();
            txtObjType.Text = m_figure.ToString();

            //Style탭
            if (m_figure.ToString() == "Image") {
                // Image figures get their own style panel in place of pen, back colour and
                // thickness. The round-corner page is removed for them.
                string strToolTip = "";
                ImageFigure imgFig = m_figure as ImageFigure;
                if (imgFig != null) {
                    gbDefaultStyle.Visible = false;

                    if (tabStyle.Controls.Contains(pgRoundStyle))
                        tabStyle.Controls.Remove(pgRoundStyle);

                    panImgStyle.Visible = true;
                    // data stays null when there are no image bytes, and then no thumbnail is
                    // drawn.
                    byte [] data = null;
                    // Type 1 keeps the image itself as Base64 in m_strSource, and only that type
                    // shows the transparent colour settings. Any other type treats m_strSource as
                    // a file path that is read from disk, and a missing file leaves the picture empty.
                    if (imgFig.m_nImageType == 1) {
                        strToolTip = ResourceClass.rcManager.GetString("TOOLTIP_IMAGE_TYPE");
                        data = FileConvert.Base64ToBytes(imgFig.m_strSource);
                        Color col = Color.FromArgb(imgFig.m_transColor.A, imgFig.m_transColor.R,
                                                    imgFig.m_transColor.G, imgFig.m_transColor.B);
                        btnAdjustedColor.BackColor = col;
                        // Only the value 1 turns the transparent-colour check on; any other value
                        // leaves it off.
                        if (imgFig.m_nUseTrans == 1) {
                            chkTransAdjust.Checked = true;
                        } else {
                            chkTransAdjust.Checked = false;
                        }
                    } else {
                        string strTrimStr = imgFig.m_strSource;
                        // The tooltip shows only the file name part of the source path. An empty
                        // or null source leaves the tooltip text empty.
                        if (strTrimStr != null && strTrimStr.Length > 0) {
                            strToolTip = Path.GetFileName(imgFig.m_strSource);
                        }
                        if (File.Exists(imgFig.m_strSource)) {
                            data = File.ReadAllBytes(imgFig.m_strSource);
                        }
                        gbTrans.Visible = false;
                    }
                    if (data != null) {
                        // The image is decoded from memory and scaled to the picture box's size.
                        // The thumbnail is a separate image, so the source image and the stream
                        // are disposed right after it is made.
                        MemoryStream ms = new MemoryStream(data);
                        Image img = Image.FromStream(ms);
                        picClipImg.Image = img.GetThumbnailImage(picClipImg.Width, picClipImg.Height, null, IntPtr.Zero);
                        img.Dispose();
                        ms.Dispose();
                    }

                    // A new ToolTip is created on each load and set on both the label and the type
                    // box. The delays are in milliseconds: it appears after 100 ms and stays for 5
                    // s. ShowAlways lets it appear even when the form is not active.
                    ToolTip tp = new ToolTip();
                    tp.AutoPopDelay = 5000;
                    tp.InitialDelay = 100;
                    tp.ReshowDelay = 100;
                    tp.ShowAlways = true;
                    tp.SetToolTip(lblObjType, strToolTip);
                    tp.SetToolTip(txtObjType, strToolTip);
                }
                // Colour change is switched off for image figures. btnOK_Click also never adds a
                // ColorControl to an ImageFigure, whatever this checkbox holds.
                chkCColor.Checked = false;
                chkCColor.Enabled = false;
                btnCColor.Enabled = false;
            } else {
                // Non-image figures show the default style group. WPF colours are copied channel
                // by channel (A, R, G, B) into WinForms colours on the buttons, and btnOK_Click
                // reads those BackColors back.
                gbDefaultStyle.Visible = true;
                panImgStyle.Visible = false;
                System.Windows.Media.Color penCol = m_figure.GetPenColor();
                Color col = Color.FromArgb(penCol.A, penCol.R, penCol.G, penCol.B);
                btnStylePen.BackColor = col;
                System.Windows.Media.Color backCol = m_figure.GetBackColor();
                col = Color.FromArgb(backCol.A, backCol.R, backCol.G, backCol.B);
                btnStyleBack.BackColor = col;
                nudThick.Value = m_figure.getThickness();

                // The round-corner page is present only for "Round Rect". Adding or removing it is
                // guarded by Contains, so repeated calls never add it twice.
                if (m_figure.ToString() == "Round Rect") {
                    if (!tabStyle.Controls.Contains(pgRoundStyle))
                        tabStyle.Controls.Add(pgRoundStyle);
                } else {
                    if (tabStyle.Controls.Contains(pgRoundStyle))
                        tabStyle.Controls.Remove(pgRoundStyle);
                }

                // The Text and Tag Value buttons share one position; only the one matching the
                // figure type is made visible. Each of them opens its type's panel.
                if (m_figure.ToString() == "Text") {
                    btnText.Location = new Point(33, 149);
                    btnText.Visible = true;
                } else if (m_figure.ToString() == "Tag Value") {
                    btnTagVal.Location = new Point(33, 149);
                    btnTagVal.Visible = true;
                }
            }

            // Position and size are written as text into the numeric boxes. btnOK_Click later
            // reads their Value to build the new area.
            Rect area = m_figure.getObjectArea();
            if (area != null) {
                int nLeft = area.getLeft();
                int nTop = area.getTop();
                int nWidth = area.getWidth();
                int nheight = area.getHeight();
                nudX.Text = nLeft.ToString();
                nudY.Text = nTop.ToString();
                nudWidth.Text = nWidth.ToString();
                nudHeight.Text = nheight.ToString();

                // Width and height are enabled here only for figures other than free lines and
                // poly lines. For those two types the state set at design time stays.
                if (m_figure.GetType() != typeof(FreeLineFigure) && 
                    m_figure.GetType() != typeof(PolyLineFigure)) {
                    nudWidth.Enabled = true;
                    nudHeight.Enabled = true;
                }
            }

            //Visible탭
            Controls ctrls = m_figure.getControl(CONTROLS.Visible);
            // The Visible panel is enabled only when the trimmed tag name is non-empty. DIGTAG.ON
            // selects rbnOn, and any other condition selects rbnOff.
            if (ctrls != null) {
                VisibleControl visibleCtrl = (VisibleControl)ctrls;
                string strTagName = visibleCtrl.TagName;
                txtVTagName.Text = (strTagName.Trim());
                if (txtVTagName.Text.Length > 0) {
                    chkVisible.Checked = true;
                    if (visibleCtrl.Condition == DIGTAG.ON) {
                        rbnOn.Checked = true;
                    } else {
                        rbnOff.Checked = true;
                    }
                }
            }

            //Blink탭
            ctrls = m_figure.getControl(CONTROLS.Blink);
            // Same rule as the Visible panel: a non-blank tag name checks chkBlink and sets the
            // condition radio. The blink interval is also copied into nudInterval.
            if (ctrls != null) {
                BlinkControl blinkCtrl = (BlinkControl)ctrls;
                string strTagName = blinkCtrl.TagName;
                txtBTagName.Text = (strTagName.Trim());
                if (txtBTagName.Text.Length > 0) {
                    chkBlink.Checked = true;
                    if (blinkCtrl.Condition == DIGTAG.ON) {
                        rbnBOn.Checked = true;
                    } else {
                        rbnBOff.Checked = true;
                    }
                    nudInterval.Value = blinkCtrl.Interval;
                }
            }

            //VSize탭
            ctrls = m_figure.getControl(CONTROLS.VSize);
            // A vertical size control is shown only when its tag name, minimum and maximum are all
            // non-empty. Otherwise the panel stays unchecked and blank. TOP and MIDDLE select
            // their radios, and any other base falls back to bottom.
            if (ctrls != null) {
                VSizeControl vSzCtrl = (VSizeControl)ctrls;

                string strTagName = vSzCtrl.TagName;
                string strTagMinVal = vSzCtrl.TagMinVal;
                string strTagMaxVal = vSzCtrl.TagMaxVal;
                VALIGNMENT base_ = vSzCtrl.VSizeBase;

                if (strTagName != null && strTagName.Length > 0
                    && strTagMinVal != null && strTagMinVal.Length > 0
                    && strTagMaxVal != null && strTagMaxVal.Length > 0) {
                    chkVSize.Checked = true;
                    txtVSizeTagName.Text = (strTagName.Trim());
                    txtVSizeMinVal.Text = strTagMinVal;
                    txtVSizeMaxVal.Text = strTagMaxVal;
                    switch(base_) {
                    case VALIGNMENT.TOP:    rbnVSizeTop.Checked = true;     break;
                    case VALIGNMENT.MIDDLE: rbnVSizeMiddle.Checked = true;  break;
                    default:                rbnVSizeBottom.Checked = true;  break;
                    }
                }
            }

            //HSize
            ctrls = m_figure.getControl(CONTROLS.HSize);
            // Same rule as vertical size: all three strings must be non-empty. CENTER and RIGHT
            // select their radios, and any other base falls back to left.
            if (ctrls != null) {
                HSizeControl hSzCtrl = (HSizeControl)ctrls;

                string strTagName = hSzCtrl.TagName;
                string strTagMinVal = hSzCtrl.TagMinVal;
                string strTagMaxVal = hSzCtrl.TagMaxVal;
                ALIGNMENT base_ = hSzCtrl.HSizeBase;

                if (strTagName != null && strTagName.Length > 0
                    && strTagMinVal != null && strTagMinVal.Length > 0
                    && strTagMaxVal != null && strTagMaxVal.Length > 0) {
                    chkHSize.Checked = true;
                    txtHSizeTagName.Text = (strTagName.Trim());
                    txtHSizeMinVal.Text = strTagMinVal;
                    txtHSizeMaxVal.Text = strTagMaxVal;
                    switch(base_) {
                    case ALIGNMENT.CENTER: rbnHSizeCenter.Checked = true;   break;
                    case ALIGNMENT.RIGHT:  rbnHSizeRight.Checked = true;    break;
                    default:               rbnHSizeLeft.Checked = true;     break;
                    }
                }
            }

            //ChangeColor탭
            ctrls = m_figure.getControl(CONTROLS.Color);
            // Loads up to 16 colour rules into the row arrays m_cbTagOperItem, m_txtTagValItem,
            // m_btnPenItem and m_btnBackItem. Index i of the control maps to row i. Rows whose
            // item is null stay blank. chkCColor is checked only if at least one row was filled,
            // so a tag name with no items shows the name but leaves the box unchecked.
            if (ctrls != null) {
                ColorControl clrCtrl = (ColorControl)ctrls;
                string strTagName = clrCtrl.TagName;
                txtCTagName.Text = (strTagName.Trim());
                bool touched = false;
                if (txtCTagName.Text.Length > 0) {
                    clrCtrl.getItemSize();
                    for (int i = 0; i < 16; i++) {
                        ColorItem item = clrCtrl.getItems(i);
                        if (item != null) {
                            // Maps the stored operation to the symbol text shown in the row's
                            // combo. An operation with no case here leaves the combo text
                            // unchanged.
                            switch (item.getOperation()) {
                            case OPERATIONS.MORE_LESS:
                                m_cbTagOperItem [i].Text = "<";
                                break;
                            case OPERATIONS.MORE_LESS_OR_EQ:
                                m_cbTagOperItem [i].Text = "<=";
                                break;
                            case OPERATIONS.EQ:
                                m_cbTagOperItem [i].Text = "=";
                                break;
                            case OPERATIONS.MORE_BIGGER_OR_EQ:
                                m_cbTagOperItem [i].Text = ">=";
                                break;
                            case OPERATIONS.MORE_BIGGER:
                                m_cbTagOperItem [i].Text = ">";
                                break;
                            }
                            m_txtTagValItem [i].Text = (item.getTagValue().ToString());
                            System.Windows.Media.Color penCol = item.getPenColor();
                            Color col = Color.FromArgb(penCol.A, penCol.R, penCol.G, penCol.B);
                            m_btnPenItem [i].BackColor = col;
                            System.Windows.Media.Color backCol = item.getBackColor();
                            col = Color.FromArgb(backCol.A, backCol.R, backCol.G, backCol.B);
                            m_btnBackItem [i].BackColor = col;
                            touched = true;
                        }
                    }
                }
                if (touched) {
                    chkCColor.Checked = true;
                }
            }
            //ActEffect
            ctrls = m_figure.getControl(CONTROLS.Touch);
            // Effect colours are copied only when the colour effect is on; otherwise the effect
            // buttons keep their designer colours. The single TouchItem's exact runtime type
            // decides which action page name goes into cbActType. Because the types are compared
            // with ==, a subclass of these types would match none of them. chkTouch is checked
            // only when an item exists.
            if (ctrls != null) {
                TouchControl touchCtrl = (TouchControl)ctrls;
                chkActOnlyOneTouch.Checked = touchCtrl.isOneTouchMode;
                chkTouchColorEffect.Checked = touchCtrl.UseColorEffect;
                if (touchCtrl.UseColorEffect) {
                    System.Windows.Media.Color touchPen = touchCtrl.PenColorForEffect;
                    btnTouchPenColorEffect.BackColor = Color.FromArgb(touchPen.A, touchPen.R, touchPen.G, touchPen.B);
                    System.Windows.Media.Color touchBack = touchCtrl.BackColorForEffect;
                    btnTouchBackColorEffect.BackColor = Color.FromArgb(touchBack.A, touchBack.R, touchBack.G, touchBack.B);
                }
                if (touchCtrl.Items != null) {
                    TouchItem item = touchCtrl.Items;
                    if (item.GetType() == typeof(TouchItemPage)) {
                        TouchItemPage page = (TouchItemPage)item;
                        cbActType.Text = pgPage.Text;
                        txtPrev.Text = page.getPrevPageName();
                        txtOpen.Text = page.getOpenPageName();
                    } else if (item.GetType() == typeof(TouchItemTag)) {
                        TouchItemTag tagval = (TouchItemTag)item;
                        cbActType.Text = pgTagVal.Text;
                        txtTagName.Text = tagval.getTagName();
                        object tagVal = tagval.getTagVal();
                        // A tag value is either a string or an int. btnOK_Click stores an int when
                        // the text parses as one and a string otherwise, so any non-string value
                        // is unboxed as int here.
                        if (tagVal.GetType() == typeof(string)) {
                            txtTagVal.Text = (string)tagVal;
                        } else {
                            txtTagVal.Text = ((int)tagVal).ToString();
                        }
                    } else if (item.GetType() == typeof(TouchItemDigTag)) {
                        TouchItemDigTag digTag = (TouchItemDigTag)item;
                        cbActType.Text = pgDigTagVal.Text;
                        txtDigTagName.Text = digTag.getTagName();
                        DIGTAG_W digTagVal = digTag.getTagVal();
                        // A DIGTAG_W value outside SET, RESET and TOGGLE leaves all three radios
                        // unchecked.
                        switch(digTagVal) {
                        case DIGTAG_W.SET:    rbnSet.Checked = true;    break;
                        case DIGTAG_W.RESET:  rbnReset.Checked = true;  break;
                        case DIGTAG_W.TOGGLE: rbnToggle.Checked = true; break;
                        }
                    }
                    chkTouch.Checked = true;
                }
            }

            //TouchColorEffect
            tabActEffect.Controls.RemoveAt(0);
            // Each corner radius spinner is capped at half of the area's width or height, using
            // integer division: a width of 51 gives a cap of 25. A stored radius above the cap is
            // clamped on m_figure itself at load time, not on a copy. Example: width 30 and
            // RoundWidth 20 give a cap of 15, so RoundWidth becomes 15. The caps are set before
            // the values, so Value never exceeds Maximum.
            if (m_figure.GetType () == typeof (RoundRectFigure)) {
                RoundRectFigure figure = (RoundRectFigure)m_figure;

                nudRoundWidth.Maximum = area.getWidth() / 2;
                nudRoundHeight.Maximum = area.getHeight() / 2;
                if (nudRoundWidth.Maximum < figure.RoundWidth) {
                    figure.RoundWidth = (int)nudRoundWidth.Maximum;
                }
                if (nudRoundHeight.Maximum < figure.RoundHeight) {
                    figure.RoundHeight = (int)nudRoundHeight.Maximum;
                }
                nudRoundWidth.Value = figure.RoundWidth;
                nudRoundHeight.Value = figure.RoundHeight;
            }

            // For text figures, the font size and the text are copied into the Text panel.
            if (m_figure.GetType () == typeof (TextFigure)) {
                TextFigure txtFigure = (TextFigure)m_figure;
                udFontSize.Text = txtFigure.getTextSize().ToString();
                txtText.Text = txtFigure.getTextString();
            }

            // The display format is looked up through its enum member's Description. This relies
            // on type still holding typeof(DISPLAY_FORMAT): it is reassigned to TABITEM only after
            // this block, so moving that reassignment earlier would break this lookup. Tag types
            // other than ANA and STR select the digital radio.
            if (m_figure.GetType () == typeof (TagValFigure)) {
                TagValFigure txtFigure = (TagValFigure)m_figure;
                udTFontSize.Text = txtFigure.getTextSize().ToString();
                txtTTagName.Text = txtFigure.getTagNameString();
                switch(txtFigure.getTagType()) {
                case TAGTYPE.ANA: rbnAnalog.Checked = true; break;
                case TAGTYPE.STR: rbnStr.Checked = true; break;
                default: rbnDig.Checked = true; break;
                }
                var memInfo = type.GetMember(txtFigure.getDisplayFormat().ToString());
                var att = memInfo [0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                cbDiplayFormat.Text = ((DescriptionAttribute)att [0]).Description;
            }

            // When a search location is set, it is compared with each TABITEM's Description, and
            // the first match decides the page shown. Like the display format loop, this assumes
            // contiguous values starting at 0. With no match, the Style page chosen earlier stays
            // visible.
            if (m_strSearchLocation != null) {
                type = typeof(TABITEM);
                nFormat = Enum.GetValues(type).Length;
                for (int i = 0; i < nFormat; i++) {
                    var memInfo = type.GetMember(((TABITEM)i).ToString());
                    var att = memInfo [0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                    string strTabCaption = ((DescriptionAttribute)att [0]).Description;
                    if (m_strSearchLocation == strTabCaption) {
                        showPage((TABITEM)i);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Shows a warning when the text holds any of * | \ : " &lt; &gt; / ?, then strips those
        /// characters in every case. Example: "a/b?c" becomes "abc" after one warning.
        /// </summary>
        private void checkValue(TextBox tb) {
            string s = tb.Text;
            if(System.Text.RegularExpressions.Regex.IsMatch(s, @"[\*\|\\\:""<>/\?]+")) {
                string strMsg = string.Format("{0}{1}", ResourceClass.rcManager.GetString("MSG_INVALID_PAGE_NAME"),
                                                        ResourceClass.rcManager.GetString("MSG_WITHOUT_EXTENSION"));
                MessageBox.Show(strMsg);
            }
            s = System.Text.RegularExpressions.Regex.Replace(s, @"[\*\|\\\:""<>/\?]+", "");
            tb.Text = s;
        }

        /// <summary>
        /// All nine panels are hidden first, then only the chosen one is shown. A TABITEM with no
        /// case here leaves every panel hidden.
        /// </summary>
        private void showPage(TABITEM item) {
            tabStyle.Visible = false;
            panVisible.Visible = false;
            panBlink.Visible = false;
            tabVSize.Visible = false;
            tabHSize.Visible = false;
            panChangeColor.Visible = false;
            tabActEffect.Visible = false;
            panText.Visible = false;
            panTagValue.Visible = false;

            switch(item) {
            case TABITEM.Style:    tabStyle.Visible = true;    break;
            case TABITEM.Visible:  panVisible.Visible = true;  break;
            case TABITEM.Blink:    panBlink.Visible = true;    break;
            case TABITEM.VSize:    tabVSize.Visible = true;    break;
            case TABITEM.HSize:    tabHSize.Visible = true;    break;
            case TABITEM.CColor:   panChangeColor.Visible = true;   break;
            case TABITEM.Touch:    tabActEffect.Visible = true; break;
            case TABITEM.Text:     panText.Visible = true;     break;
            case TABITEM.TagVal:   panTagValue.Visible = true; break;
            }
        }

        /// <summary>
        /// Guards on the exact figure type, so the Text panel opens only for a TextFigure.
        /// </summary>
        private void btnText_Click(object sender, EventArgs e) {
            if (m_figure.GetType() != typeof(TextFigure))
                return;
            showPage(TABITEM.Text);
        }

        /// <summary>
        /// Guards on the exact type, so the Tag Value panel opens only for a TagValFigure.
        /// </summary>
        private void btnTagVal_Click(object sender, EventArgs e) {
            if (m_figure.GetType() != typeof(TagValFigure))
                return;
            showPage(TABITEM.TagVal);
        }

        private void btnCommon_Click(object sender, EventArgs e) {
            showPage(TABITEM.Style);
        }

        private void btnVisible_Click(object sender, EventArgs e) {
            showPage(TABITEM.Visible);
        }

        private void btnBlink_Click(object sender, EventArgs e) {
            showPage(TABITEM.Blink);
        }

        private void btnCColor_Click(object sender, EventArgs e) {
            showPage(TABITEM.CColor);
        }

        private void btnVSize_Click(object sender, EventArgs e) {
            showPage(TABITEM.VSize);
        }

        private void btnHSize_Click(object sender, EventArgs e) {
            showPage(TABITEM.HSize);
        }

        /// <summary>
        /// When the figure has no touch control, the action type resets to index 0 (page) each time
        /// the Touch panel opens. That makes SelectedIndex non-negative, but btnOK_Click still adds
        /// no TouchControl unless a page name to open is filled in.
        /// </summary>
        private void btnTouch_Click(object sender, EventArgs e) {
            showPage(TABITEM.Touch);
            if (m_figure != null && m_figure.getControl(CONTROLS.Touch) == null) {
                cbActType.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Cancelling the colour dialog keeps the previous colour. The dialog is disposed on both
        /// paths.
        /// </summary>
        private void btnStylePen_Click(object sender, EventArgs e) {
            ColorDialog dlg = new ColorDialog();
            if (dlg.ShowDialog() == DialogResult.OK) {
                btnStylePen.BackColor = dlg.Color;
            }
            dlg.Dispose();
        }

        private void btnStyleBack_Click(object sender, EventArgs e) {
            ColorDialog dlg = new ColorDialog();
            if (dlg.ShowDialog() == DialogResult.OK) {
                btnStyleBack.BackColor = dlg.Color;
            }
            dlg.Dispose();
        }

        /// <summary>
        /// Builds the result on a clone so that failed checks leave m_figure untouched. Each failed
        /// check shows its message or moves focus and clears bSuccess, and more than one message
        /// can appear on a single click. When bSuccess is false, DialogResult is never set.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            bool bSuccess = true;

            Figure pfig = (Figure)m_figure.Clone();

            int nx = (int)nudX.Value;
            int ny = (int)nudY.Value;
            int nw = (int)nudWidth.Value;
            int nh = (int)nudHeight.Value;
            // Passes nx + nw and ny + nh as the second corner. Example: X 10 and width 40 give 50.
            pfig.setObjectArea(new Rect(nx, ny, nx + nw, ny + nh));
            pfig.setObjectName(txtObjName.Text);
            pfig.setThickness((int)nudThick.Value);

            //StyleTab
            System.Windows.Media.Color col = new System.Windows.Media.Color();
            col.A = btnStylePen.BackColor.A;
            col.R = btnStylePen.BackColor.R;
            col.G = btnStylePen.BackColor.G;
            col.B = btnStylePen.BackColor.B;
            pfig.SetPenColor(col);
            col.A = btnStyleBack.BackColor.A;
            col.R = btnStyleBack.BackColor.R;
            col.G = btnStyleBack.BackColor.G;
            col.B = btnStyleBack.BackColor.B;
            pfig.SetBackColor(col);

            // All controls are cleared first and then rebuilt only from filled fields. Blanking a
            // panel's tag name removes that control from the figure.
            pfig.clearControls();
            //VisibleTab
            if (txtVTagName.Text.Length > 0) {
                string strTrimStr = txtVTagName.Text;
                strTrimStr = strTrimStr.Trim();
                Controls ctrls = null;
                if (strTrimStr.Length > 0) {
                    if (rbnOn.Checked) {
                        ctrls = new VisibleControl();
                        ((VisibleControl)ctrls).TagName = strTrimStr;
                        ((VisibleControl)ctrls).Condition = DIGTAG.ON;
                    } else {
                        ctrls = new VisibleControl();
                        ((VisibleControl)ctrls).TagName = strTrimStr;
                        ((VisibleControl)ctrls).Condition = DIGTAG.OFF;
                    }
                    pfig.addControls(ctrls);
                }
            }
            //Blink
            if (txtBTagName.Text.Length > 0) {
                string strTrimStr = txtBTagName.Text;
                strTrimStr = strTrimStr.Trim();
                Controls ctrls = null;
                if (strTrimStr.Length > 0) {
                    if (rbnBOn.Checked) {
                        ctrls = new BlinkControl();
                        ((BlinkControl)ctrls).TagName = strTrimStr;
                        ((BlinkControl)ctrls).Condition = DIGTAG.ON;
                        ((BlinkControl)ctrls).Interval = (int)nudInterval.Value;
                    } else {
                        ctrls = new BlinkControl();
                        ((BlinkControl)ctrls).TagName = strTrimStr;
                        ((BlinkControl)ctrls).Condition = DIGTAG.OFF;
                        ((BlinkControl)ctrls).Interval = (int)nudInterval.Value;
                    }
                    pfig.addControls(ctrls);
                }
            }
            //VSize
            if (txtVSizeTagName.Text.Length > 0) {
                string t = txtVSizeTagName.Text;
                t = t.Trim();
                string n = txtVSizeMinVal.Text;
                n = n.Trim();
                string x = txtVSizeMaxVal.Text;
                x = x.Trim();
                Controls ctrls = null;
                if (t.Length > 0 && n.Length > 0 && x.Length > 0) {
                    ctrls = new VSizeControl();
                    ((VSizeControl)ctrls).TagName = t;
                    ((VSizeControl)ctrls).TagMinVal = n;
                    ((VSizeControl)ctrls).TagMaxVal = x;
                    if (rbnVSizeTop.Checked) {
                        ((VSizeControl)ctrls).VSizeBase = VALIGNMENT.TOP;
                    } else if (rbnVSizeMiddle.Checked) {
                        ((VSizeControl)ctrls).VSizeBase = VALIGNMENT.MIDDLE;
                    } else {
                        ((VSizeControl)ctrls).VSizeBase = VALIGNMENT.BOTTOM;
                    }
                    pfig.addControls(ctrls);
                }
            }

            //HSize
            if (txtHSizeTagName.Text.Length > 0) {
                string t = txtHSizeTagName.Text;
                t = t.Trim();
                string n = txtHSizeMinVal.Text;
                n = n.Trim();
                string x = txtHSizeMaxVal.Text;
                x = x.Trim();
                Controls ctrls = null;
                if (t.Length > 0 && n.Length > 0 && x.Length > 0) {
                    ctrls = new HSizeControl();
                    ((HSizeControl)ctrls).TagName = t;
                    ((HSizeControl)ctrls).TagMinVal = n;
                    ((HSizeControl)ctrls).TagMaxVal = x;
                    if (rbnHSizeCenter.Checked) {
                        ((HSizeControl)ctrls).HSizeBase = ALIGNMENT.CENTER;
                    } else if (rbnHSizeRight.Checked) {
                        ((HSizeControl)ctrls).HSizeBase = ALIGNMENT.RIGHT;
                    } else {
                        ((HSizeControl)ctrls).HSizeBase = ALIGNMENT.LEFT;
                    }
                    pfig.addControls(ctrls);
                }
            }

            //ChangeColor
            if (txtCTagName.Text.Length > 0 && 
                pfig.GetType () != typeof (ImageFigure)) {
                // chkCColor is not read here either: a non-blank tag name is enough. The
                // ColorControl is added even when no row produced an item.
                string strTrimStr = txtCTagName.Text;
                strTrimStr = strTrimStr.Trim();
                if (strTrimStr.Length > 0) {
                    ColorControl ctrls = new ColorControl();
                    ctrls.TagName = strTrimStr;
                    for (int i = 0; i < 16; i++) {
                        // Rows are saved only when their value text is filled. Text that is not a
                        // number blocks applying and leaves the dialog open.
                        if (m_txtTagValItem [i].Text.Length > 0) {
                            int nTagVal;
                            if (!int.TryParse(m_txtTagValItem [i].Text, out nTagVal)) {
                                m_txtTagValItem [i].Focus();
                                bSuccess = false;
                                continue;
                            }
                            // The row's colours come from the row buttons' BackColor. The operator
                            // is passed as the combo's SelectedIndex, so the combo's item order
                            // defines the comparison stored.
                            System.Windows.Media.Color penCol = new System.Windows.Media.Color();
                            penCol.A = m_btnPenItem [i].BackColor.A;
                            penCol.R = m_btnPenItem [i].BackColor.R;
                            penCol.G = m_btnPenItem [i].BackColor.G;
                            penCol.B = m_btnPenItem [i].BackColor.B;
                            System.Windows.Media.Color backCol = new System.Windows.Media.Color();
                            backCol.A = m_btnBackItem [i].BackColor.A;
                            backCol.R = m_btnBackItem [i].BackColor.R;
                            backCol.G = m_btnBackItem [i].BackColor.G;
                            backCol.B = m_btnBackItem [i].BackColor.B;
                            ColorItem item = new ColorItem(
                                nTagVal,//비교값
                                m_cbTagOperItem [i].SelectedIndex,  //비교방법
                                penCol,  //펜 컬러
                                backCol);//백그라운드 컬러
                            ctrls.addItem(item);
                        }
                    }
                    pfig.addControls(ctrls);
                }
            }

            //TouchEffect
            if (cbActType.SelectedIndex != -1) {//-1이라면 탭이 정의되지 않았다
                // The TouchControl is added to the clone only if the chosen action type produced
                // an item.
                TouchControl tc = new TouchControl();
                tc.isOneTouchMode = chkActOnlyOneTouch.Checked;
                if (chkTouchColorEffect.Checked) {
                    tc.UseColorEffect = true;
                    System.Windows.Media.Color penCol = new System.Windows.Media.Color();
                    penCol.A = btnTouchPenColorEffect.BackColor.A;
                    penCol.R = btnTouchPenColorEffect.BackColor.R;
                    penCol.G = btnTouchPenColorEffect.BackColor.G;
                    penCol.B = btnTouchPenColorEffect.BackColor.B;
                    System.Windows.Media.Color backCol = new System.Windows.Media.Color();
                    backCol.A = btnTouchBackColorEffect.BackColor.A;
                    backCol.R = btnTouchBackColorEffect.BackColor.R;
                    backCol.G = btnTouchBackColorEffect.BackColor.G;
                    backCol.B = btnTouchBackColorEffect.BackColor.B;
                    tc.PenColorForEffect = penCol;
                    tc.BackColorForEffect = backCol;
                }
                TouchItem item = null;
                switch(cbActType.SelectedIndex) {
                case 0://Page Code 형 Event
                    // Page names are upper-cased and trimmed. The page to open is required, while
                    // the previous page may be empty.
                    string prev = txtPrev.Text.ToUpper();
                    string open = txtOpen.Text.ToUpper();
                    prev = prev.Trim();
                    open = open.Trim();
                    if (open.Length > 0) {
                        item = new TouchItemPage(prev, open);
                    }
                    break;
                case 1://Tag Value Code 형 Event
                    string tagName = txtTagName.Text;
                    string tagVal = txtTagVal.Text;
                    tagName = tagName.Trim();
                    tagVal = tagVal.Trim();
                    if (tagName.Length > 0) {
                        int digit = 0;
                        // A value that parses as an int is stored as an int, and anything else is
                        // kept as text. Example: "12" is stored as 12, while "1.5" stays the
                        // string "1.5". ConfigurationForm_Load reads these two forms back.
                        if (int.TryParse(tagVal, out digit)) {
                            item = new TouchItemTag(tagName, digit);
                        } else {
                            item = new TouchItemTag(tagName, tagVal);
                        }
                    }
                    break;
                case 2://Dig Tag Value Code 형 Event
                    string digTagName = txtDigTagName.Text;
                    digTagName = digTagName.Trim();
                    // If no Set, Reset or Toggle radio is checked, item stays null and no touch
                    // control is added.
                    if (digTagName.Length > 0) {
                        if (rbnSet.Checked) {
                            item = new TouchItemDigTag(digTagName, DIGTAG_W.SET);
                        } else if (rbnReset.Checked) {
                            item = new TouchItemDigTag(digTagName, DIGTAG_W.RESET);
                        } else if (rbnToggle.Checked) {
                            item = new TouchItemDigTag(digTagName, DIGTAG_W.TOGGLE);
                        }
                    }
                    break;
                }
                if (item != null) {
                    tc.Items = item;
                    pfig.addControls(tc);
                }
            }

            //Specific Tab
            if (pfig.GetType () == typeof (RoundRectFigure)) {
                // Checks the radii against the clone's new area, so the width and height typed in
                // this dialog apply. A radius is accepted when twice its value fits: with width
                // 40, a radius of 20 is kept, while 21 (42 > 40) shows a message. The two axes are
                // checked and set separately.
                int nRoundWidth = (int)nudRoundWidth.Value;
                int nRoundHeight = (int)nudRoundHeight.Value;
                RoundRectFigure figure = (RoundRectFigure)pfig;
                Rect area = figure.getObjectArea();
                if (nRoundWidth * 2 > area.getWidth()) {
                    MessageBox.Show(ResourceClass.rcManager.GetString("MSG_INVALID_ROUND_WIDTH"));
                    bSuccess = false;
                } else {
                    figure.RoundWidth = nRoundWidth;
                }

                if (nRoundHeight * 2 > area.getHeight()) {
                    MessageBox.Show(ResourceClass.rcManager.GetString("MSG_INVALID_ROUND_HEIGHT"));
                    bSuccess = false;
                } else {
                    figure.RoundHeight = nRoundHeight;
                }
            } else if (pfig.GetType () == typeof (TextFigure)) {
                // The text must be non-blank after trimming. The font size is parsed from the
                // up-down box's text with int.Parse.
                string inputText = txtText.Text.Trim();
                if (inputText.Length <= 0) {
                    MessageBox.Show(ResourceClass.rcManager.GetString("TITLE_INPUT_TEXT"));
                    bSuccess = false;
                } else {
                    TextFigure txtFigure = (TextFigure)pfig;
                    txtFigure.setTextSize(int.Parse(udFontSize.Text));
                    txtFigure.setTextString(inputText);
                }
            } else if (pfig.GetType () == typeof (TagValFigure)) {
                // A tag name is required. A display format is kept only for analog tags: the combo
                // index is cast back to DISPLAY_FORMAT in the order it was filled at load. String
                // and digital tags get NONE.
                string tagName = txtTTagName.Text.Trim();
                if (tagName.Length <= 0) {
                    MessageBox.Show(ResourceClass.rcManager.GetString("TITLE_INPUT_TAG_VALUE"));
                    bSuccess = false;
                } else {
                    TagValFigure txtFigure = (TagValFigure)pfig;
                    txtFigure.setTextSize(int.Parse(udTFontSize.Text));
                    txtFigure.setTagNameString(tagName);
                    if (rbnAnalog.Checked) {
                        txtFigure.setTagType(TAGTYPE.ANA);
                        txtFigure.setDispayFormat ((DISPLAY_FORMAT)cbDiplayFormat.SelectedIndex);
                    } else if (rbnStr.Checked) {
                        txtFigure.setTagType(TAGTYPE.STR);
                        txtFigure.setDispayFormat (DISPLAY_FORMAT.NONE);
                    } else {
                        txtFigure.setTagType(TAGTYPE.DIG);
                        txtFigure.setDispayFormat (DISPLAY_FORMAT.NONE);
                    }
                }
            }

            // PushUndoStack is called before CopyTo, while m_figure still holds its old values.
            // CopyTo updates the existing figure object rather than replacing it in the page.
            if (bSuccess) {
                PageViewManager pvmgr = PageViewManager.GetInstance;
                pvmgr.PushUndoStack();
                pfig.CopyTo(m_figure);
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Shared by several buttons: the chosen colour goes to whichever button raised the event.
        /// </summary>
        private void btnColor_Click(object sender, EventArgs e) {
            ColorDialog dlg = new ColorDialog();
            if (dlg.ShowDialog() == DialogResult.OK) {
                ((Button)sender).BackColor = dlg.Color;
            }
            dlg.Dispose();
        }

        /// <summary>
        /// Picking a colour for the touch effect also switches the effect on, but only when the
        /// dialog returns OK.
        /// </summary>
        private void btnTouchColorEffect_Click(object sender, EventArgs e) {
            ColorDialog dlg = new ColorDialog();
            if (dlg.ShowDialog() == DialogResult.OK) {
                ((Button)sender).BackColor = dlg.Color;
                chkTouchColorEffect.Checked = true;
            }
            dlg.Dispose();
        }
    }
}
