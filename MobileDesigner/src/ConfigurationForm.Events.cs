/*
 * Handles the configuration dialog's user events. It checks numeric input and swaps the
 * touch-action tab page to match the combo box. It asks the shared module database (command 4) to
 * fill a tag-name box, and lets the user pick a page file that must sit directly in the open
 * project's folder. Check boxes either clear their dependent fields when unchecked or call
 * showPage when checked. On the image page, hovering samples a pixel color, a click copies it to
 * the adjusted color, and the transparency box rewrites the figure's Base64 image with or without
 * that color made transparent.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using NSCommon;

namespace MobileDesigner
{
    public partial class ConfigurationForm : Form
    {

        // set txt for only number
        private void txtColorTagVal_TextChanged(object sender, EventArgs e)
        {
            // idx only receives the parse result. Empty text is allowed so the user can delete
            // everything, but any non-empty text that is not a whole int, such as "12a" or a lone
            // "-", is rejected.
            int idx = 0;
            if (((TextBox)sender).Text.Length > 0 &&
                false == int.TryParse(((TextBox)sender).Text, out idx))
            {
                // Clearing the box raises TextChanged again; the empty text then fails the length
                // test, so the handler does not loop.
                MessageBox.Show(ResourceClass.rcManager.GetString("MSG_INVALID_INPUT_VALUE"));
                ((TextBox)sender).Text = "";
            }
        }

        //Show according to the ComboBox selected widget.
        private void cbActType_SelectedValueChanged(object sender, EventArgs e)
        {
            // The tab control holds a single page at index 0, which is replaced by the page in
            // m_touchTabs at the combo's selected index, so m_touchTabs must list pages in the
            // same order as the combo items and the tab control must never be empty.
            int nCurrActTypeIndex = cbActType.SelectedIndex;
            tabActType.Controls.RemoveAt(0);
            tabActType.Controls.Add((TabPage)m_touchTabs[nCurrActTypeIndex]);
        }

        private void txtOpen_TextChanged(object sender, EventArgs e)
        {
            checkValue(txtOpen);
        }

        private void txtPrev_TextChanged(object sender, EventArgs e)
        {
            checkValue(txtPrev);
        }

        /// <summary>
        /// Each tag-list button sends command 4 to the ModuleDB singleton and passes the TextBox
        /// control itself, not its text; the buttons differ only in which box they pass.
        /// </summary>
        private void btnTagList_Click(object sender, EventArgs e)
        {
            NSSharedEdit.ModuleDB db = NSSharedEdit.ModuleDB.getInstance();
            db.moduleCommand(4, new Object[] { txtVTagName });
        }
        
        private void btnBTagList_Click(object sender, EventArgs e)
        {
            NSSharedEdit.ModuleDB db = NSSharedEdit.ModuleDB.getInstance();
            db.moduleCommand(4, new Object[] { txtBTagName });
        }

        private void btnTTagList_Click(object sender, EventArgs e)
        {
            NSSharedEdit.ModuleDB db = NSSharedEdit.ModuleDB.getInstance();
            db.moduleCommand(4, new Object[] { txtTTagName });
        }

        private void btnCTagList_Click(object sender, EventArgs e)
        {
            NSSharedEdit.ModuleDB db = NSSharedEdit.ModuleDB.getInstance();
            db.moduleCommand(4, new Object[] { txtCTagName });
        }

        private void btnTTTagList_Click(object sender, EventArgs e)
        {
            NSSharedEdit.ModuleDB db = NSSharedEdit.ModuleDB.getInstance();
            db.moduleCommand(4, new Object[] { txtTagName });
        }

        private void btnTDTagList_Click(object sender, EventArgs e)
        {
            NSSharedEdit.ModuleDB db = NSSharedEdit.ModuleDB.getInstance();
            db.moduleCommand(4, new Object[] { txtDigTagName });
        }

        private void btnVSizeTagName_Click(object sender, EventArgs e)
        {
            NSSharedEdit.ModuleDB db = NSSharedEdit.ModuleDB.getInstance();
            db.moduleCommand(4, new Object[] { txtVSizeTagName });
        }

        private void btnHSizeTagName_Click(object sender, EventArgs e)
        {
            NSSharedEdit.ModuleDB db = NSSharedEdit.ModuleDB.getInstance();
            db.moduleCommand(4, new Object[] { txtHSizeTagName });
        }

        /// <summary>
        /// Empty handlers left attached to designer events.
        /// </summary>
        private void txtCTagName_TextChanged(object sender, EventArgs e)
        {
        }

        private void lblCTagName_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Both search buttons share searchPage and differ only in which text box receives the
        /// chosen page name.
        /// </summary>
        private void btnSearchPrevPage_Click(object sender, EventArgs e)
        {
            searchPage(txtPrev);
        }

        private void btnSearchOpenPage_Click(object sender, EventArgs e)
        {
            searchPage(txtOpen);
        }

        /// <summary>
        /// toTextObject must be a TextBox, since it is cast to one when a page is accepted.
        /// </summary>
        private void searchPage(Object toTextObject)
        {
            //To set to the chosen OpenFileDialog (pgl) files from "txtOpen" text object.
            OpenFileDialog ofDlg = new OpenFileDialog();
            ofDlg.Filter = "Mobile Designer Files (*.pgl)|*.pgl";
            ofDlg.DefaultExt = ".pgl";
            NSSharedEdit.ModuleProject project = NSSharedEdit.ModuleProject.getInstance();
            // Project command 0 yields the path and command 1 the name, and they are joined
            // without a separator, for example "C:\Proj\" + "Demo" gives "C:\Proj\Demo".
            string strProjectPath = (string)project.moduleCommand(0, null);
            string strProjectName = (string)project.moduleCommand(1, null);

            // The dialog opens if either string is non-empty; only when both are null or empty is
            // the no-project message shown.
            if ((strProjectPath != null && strProjectPath.Length > 0) ||
                (strProjectName != null && strProjectName.Length > 0))
            {
                ofDlg.InitialDirectory = strProjectPath + strProjectName;
                DialogResult result = ofDlg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // EndsWith here is case-sensitive, so "Main.pgl" and "Main.XML" pass while
                    // "Main.PGL" or "Main.xml" is rejected; the filter alone does not stop a typed
                    // name with another extension.
                    if ((false == ofDlg.FileName.EndsWith(".pgl")) &&
                        (false == ofDlg.FileName.EndsWith(".XML")))
                    {
                        MessageBox.Show("Unexpected file format", "MobileDesigner", MessageBoxButtons.OK);
                        return;
                    }

                    //Check the path must be in the project directory (Bring to the txt object)
                    String SelectedFile = ofDlg.FileName;
                    // Both sides are upper-cased, so "c:\proj\demo" matches "C:\Proj\Demo", but a
                    // file in a subfolder such as "C:\Proj\Demo\Sub" is rejected because only its
                    // direct folder is compared.
                    string selectedFolder = Path.GetDirectoryName(SelectedFile).ToUpper();
                    if (selectedFolder != ofDlg.InitialDirectory.ToUpper())
                    {
                        String errMsg = ResourceClass.rcManager.GetString("MSG_INVALID_PAGE_PATH");
                        MessageBox.Show(errMsg);
                        return;
                    }

                    // Only the bare page name is stored, for example "C:\Proj\Demo\Main.pgl"
                    // becomes "Main".
                    string selectedPage = Path.GetFileNameWithoutExtension(SelectedFile);
                    ((TextBox)toTextObject).Text = selectedPage;
                }
            }
            else
            {
                //If there is no project.
                String errMsg = ResourceClass.rcManager.GetString("MSG_NO_OPEN_PROJECT");
                MessageBox.Show(errMsg);
            }

            // Reached after a cancel, a successful pick or the no-project message, but not after
            // the two early error returns.
            MainWindow.SetFocus();
        }

        private void rbnDig_CheckedChanged(object sender, EventArgs e)
        {
            if ( rbnDig.Checked == true)
            {
                // Looks up the DescriptionAttribute text of DISPLAY_FORMAT.NONE by reflection, so
                // that enum member must carry a DescriptionAttribute or attributes[0] throws.
                Type type = typeof(DISPLAY_FORMAT);
                int enumCount = Enum.GetValues(type).Length;

                MemberInfo[] info = type.GetMember(DISPLAY_FORMAT.NONE.ToString());

                object[] attributes = info[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

                // The Contains test keeps the NONE description from being added twice when the
                // digital or string option is chosen repeatedly; the combo is then locked.
                if (!cbDiplayFormat.Items.Contains(((DescriptionAttribute)attributes[0]).Description))
                    cbDiplayFormat.Items.Add(((DescriptionAttribute)attributes[0]).Description);
                cbDiplayFormat.Enabled = false;
            }
        }

        private void rbnAnalog_CheckedChanged(object sender, EventArgs e)
        {
            // Only unlocks the combo; a NONE entry added earlier by the digital or string option
            // stays in the list.
            if (rbnAnalog.Checked == true)
            {
                cbDiplayFormat.Enabled = true;
            }
        }

        private void rbnStr_CheckedChanged(object sender, EventArgs e)
        {
            if (rbnStr.Checked == true)
            {
                // Same handling as the digital option: ensure the NONE description is listed once,
                // then lock the display format combo.
                Type type = typeof(DISPLAY_FORMAT);
                int enumCount = Enum.GetValues(type).Length;

                MemberInfo[] info = type.GetMember(DISPLAY_FORMAT.NONE.ToString());

                object[] attributes = info[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

                if (!cbDiplayFormat.Items.Contains(((DescriptionAttribute)attributes[0]).Description))
                    cbDiplayFormat.Items.Add(((DescriptionAttribute)attributes[0]).Description);
                cbDiplayFormat.Enabled = false;
            }
        }


        private void chkVisible_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking clears the tag name so no binding is kept; showPage runs only when the
            // box becomes checked. The same pattern is used by each option check box below.
            if (!chkVisible.Checked)
            {
                txtVTagName.Text = "";
                return;
            }

            showPage(TABITEM.Visible);
        }

        private void chkBlink_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkBlink.Checked)
            {
                txtBTagName.Text = "";
                return;
            }

            showPage(TABITEM.Blink);
        }

        private void chkCColor_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkCColor.Checked)
            {
                txtCTagName.Text = "";
                return;
            }

            showPage(TABITEM.CColor);
        }

        private void chkVSize_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkVSize.Checked)
            {
                txtVSizeTagName.Text = "";
                return;
            }

            showPage(TABITEM.VSize);
        }

        private void chkHSize_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkHSize.Checked)
            {
                txtHSizeTagName.Text = "";
                return;
            }

            showPage(TABITEM.HSize);
        }
        
        private void chkTouch_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkTouch.Checked)
            {
                // Resetting the index can raise cbActType_SelectedValueChanged, which swaps in
                // m_touchTabs[0]; clearing the page boxes also runs their checkValue handlers.
                cbActType.SelectedIndex = 0;
                txtPrev.Text = "";
                txtOpen.Text = "";
                return;
            }

            showPage(TABITEM.Touch);
        }

        #region "keyDown event occured"

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                // Compares the message's WParam with the key code rather than keyData. Escape sets
                // DialogResult to Cancel and Enter runs the OK handler, and in both cases the key
                // still reaches base.ProcessCmdKey at the end; an exception from the OK handler is
                // caught and the base call still runs.
                if (msg.WParam.ToInt32() == (int)Keys.Escape)
                {
                    this.DialogResult = DialogResult.Cancel;
                }
                else if (msg.WParam.ToInt32() == (int)Keys.Enter)
                {
                    btnOK_Click(null, null);
                }
                else
                {
                    return base.ProcessCmdKey(ref msg, keyData);
                }
            }
            catch (Exception e)
            {

            }
            return base.ProcessCmdKey(ref msg, keyData);
        }


        #endregion

        #region "Image page"
        // ImageFigure Picture Box Clicked
        private void picClipImg_MouseMove(object sender, MouseEventArgs e)
        {

            int x = e.X;
            int y = e.Y;

            // Works only for an image figure whose m_nImageType is 1, where m_strSource holds
            // Base64 image data.
            if (this.m_figure != null && this.m_figure.ToString() == "Image")
            {
                ImageFigure tempImageFigure = this.m_figure as ImageFigure;
                if (tempImageFigure != null && tempImageFigure.m_nImageType == 1)
                {
                    byte[] imgBytes = null;
                    // The image is decoded again on every mouse move, and each decoded object is
                    // disposed on both exit paths.
                    imgBytes = FileConvert.Base64ToBytes(tempImageFigure.m_strSource);
                    MemoryStream imageStream = new MemoryStream(imgBytes);
                    Image img = Image.FromStream(imageStream);
                    // Scaling the image to the picture box size lets mouse coordinates index
                    // pixels directly, for example with a 32x32 image in a 64x64 box the point
                    // (10,20) reads the pixel from source (5,10).
                    Bitmap wkBitmap = new Bitmap(img, new Size(picClipImg.Width, picClipImg.Height));

                    // Coordinates outside the scaled bitmap, such as x equal to its width, would
                    // make GetPixel throw, so the method returns early.
                    if (x < 0 || y < 0 || x >= wkBitmap.Width || y >= wkBitmap.Height)
                    {
                        wkBitmap.Dispose();
                        img.Dispose();
                        imageStream.Dispose();
                        return;
                    }

                    System.Drawing.Color tempcolor = wkBitmap.GetPixel(x, y);

                    // A fully transparent pixel hides the hover swatch, and the click handler
                    // reads that visibility.
                    if (tempcolor.A == 0)
                    {
                        btnHoveredColor.Visible = false;
                    }
                    else
                    {
                        btnHoveredColor.Visible = true;
                        btnHoveredColor.BackColor = tempcolor;
                    }

                    wkBitmap.Dispose();
                    img.Dispose();
                    imageStream.Dispose();
                }
            }
        }

        private void picClipImg_MouseClick(object sender, MouseEventArgs e)
        {

            int x = e.X;
            int y = e.Y;

            System.Drawing.Color tempcolor = btnHoveredColor.BackColor;

            // The hovered color becomes the adjusted color only while transparency is not applied.
            // Clicking a transparent pixel hides the adjusted swatch, and while the box is checked
            // both swatches are left unchanged.
            if (false == btnHoveredColor.Visible)
            {
                if (false == chkTransAdjust.Checked)
                {
                    btnAdjustedColor.Visible = false;
                }
            }
            else
            {
                if (false == chkTransAdjust.Checked)
                {
                    btnAdjustedColor.Visible = true;

                    btnAdjustedColor.BackColor = tempcolor;
                }
            }

        }

        private void chkTransAdjust_CheckedChanged(object sender, EventArgs e)
        {
            // Only image figures of type 1 are rewritten, and the result replaces m_strSource, so
            // each toggle changes the stored image itself.
            ImageFigure tempimg = this.m_figure as ImageFigure;

            if (tempimg != null && tempimg.m_nImageType == 1)
            {
                Bitmap wkBitmap = null;

                if (chkTransAdjust.Checked == true)
                {


                    // The adjusted swatch color is copied channel by channel into the figure's WPF
                    // color, which is what the unchecked branch later reads back.
                    tempimg.m_nUseTrans = 1;
                    System.Windows.Media.Color tempcolor;
                    tempcolor = new System.Windows.Media.Color();
                    tempcolor.A = btnAdjustedColor.BackColor.A;
                    tempcolor.R = btnAdjustedColor.BackColor.R;
                    tempcolor.G = btnAdjustedColor.BackColor.G;
                    tempcolor.B = btnAdjustedColor.BackColor.B;
                    tempimg.m_transColor = tempcolor;
                    byte[] imgBytes = null;
                    imgBytes = FileConvert.Base64ToBytes(tempimg.m_strSource);
                    MemoryStream imageStream = new MemoryStream(imgBytes);
                    Image img = Image.FromStream(imageStream);


                    wkBitmap = new Bitmap(imageStream);
                    System.Drawing.Color wkTransColor =
                    System.Drawing.Color.FromArgb((int)tempimg.m_transColor.A,
                                                   (int)tempimg.m_transColor.R,
                                                   (int)tempimg.m_transColor.G,
                                                   (int)tempimg.m_transColor.B);
                    // Pixels that exactly match the stored color become transparent, and the
                    // result is re-encoded as PNG so the alpha channel survives in m_strSource.
                    wkBitmap.MakeTransparent(wkTransColor);
                    String wkBase64Data = FileConvert.ImageBytesToBase64(wkBitmap,
                                                                         System.Drawing.Imaging.ImageFormat.Png);

                    tempimg.m_strSource = wkBase64Data;
                    img.Dispose();
                    imageStream.Dispose();


                }
                else
                {
                    // Turning transparency off paints the stored color under the current image, so
                    // pixels made transparent earlier show that color again.
                    tempimg.m_nUseTrans = 0;

                    // The new bitmap takes the figure's object area size, not the source image
                    // size, for example an area of 100x50 gives a 100x50 PNG with the image
                    // stretched to fill it.
                    wkBitmap = new Bitmap(tempimg.getObjectArea().getWidth(), tempimg.getObjectArea().getHeight());
                    Graphics gp = Graphics.FromImage(wkBitmap);

                    System.Drawing.Color wkTransColor =
                        System.Drawing.Color.FromArgb((int)tempimg.m_transColor.A,
                                                       (int)tempimg.m_transColor.R,
                                                       (int)tempimg.m_transColor.G,
                                                       (int)tempimg.m_transColor.B);
                    gp.FillRectangle(new SolidBrush(wkTransColor), 0, 0, tempimg.getObjectArea().getWidth(), tempimg.getObjectArea().getHeight());
                    byte[] imgBytes = null;
                    imgBytes = FileConvert.Base64ToBytes(tempimg.m_strSource);
                    MemoryStream imageStream = new MemoryStream(imgBytes);
                    Image img = Image.FromStream(imageStream);

                    gp.DrawImage(img, 0, 0, tempimg.getObjectArea().getWidth(), tempimg.getObjectArea().getHeight());


                    String wkBase64Data = FileConvert.ImageBytesToBase64(wkBitmap,
                                                                     System.Drawing.Imaging.ImageFormat.Png);
                    tempimg.m_strSource = wkBase64Data;

                    img.Dispose();
                    imageStream.Dispose();



                }

                // Either branch leaves a new bitmap, which is shown as a thumbnail scaled to the
                // picture box before the bitmap is released.
                if (wkBitmap != null)
                {
                    Image wkImg = wkBitmap;
                    picClipImg.Image = wkImg.GetThumbnailImage(picClipImg.Width, picClipImg.Height, null, IntPtr.Zero);

                    wkImg.Dispose();
                    wkBitmap.Dispose();
                }
            }
        }

        #endregion

        #region "VSizeChange Page"

        private void rbnVSizeTop_CheckedChanged(object sender, EventArgs e)
        {
            // Each anchor radio button shows its preview picture for the vertical size anchor.
            picVSizeBase.Image = MobileDesigner.Properties.Resources.VSizeTop;
        }

        private void rbnVSizeMiddle_CheckedChanged(object sender, EventArgs e)
        {
            picVSizeBase.Image = MobileDesigner.Properties.Resources.VSizeMiddle;
        }

        private void rbnVSizeBottom_CheckedChanged(object sender, EventArgs e)
        {
            picVSizeBase.Image = MobileDesigner.Properties.Resources.VSizeBottom;
        }

        #endregion

        #region "HSizeChange Page"

        private void rbnHSizeLeft_CheckedChanged(object sender, EventArgs e)
        {
            // Each anchor radio button shows its preview picture for the horizontal size anchor.
            picHSizeBase.Image = MobileDesigner.Properties.Resources.HSizeLeft;
        }

        private void rbnHSizeCenter_CheckedChanged(object sender, EventArgs e)
        {
            picHSizeBase.Image = MobileDesigner.Properties.Resources.HSizeCenter;
        }

        private void rbnHSizeRight_CheckedChanged(object sender, EventArgs e)
        {
            picHSizeBase.Image = MobileDesigner.Properties.Resources.HSizeRight;
        }

        #endregion


        protected override void Dispose(bool disposing)
        {
            // The designer's components container is released only on an explicit dispose, never
            // from a finalizer path, and the base form is disposed in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

    }
}
