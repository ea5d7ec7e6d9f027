using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace MobileDesigner
{
    partial class ConfigurationForm
    {
        /// <summary>
        /// 대리자가 사용한 기본적인 방법-Code 편집기의 내용을 수정하지 마십시오，이 방법의 내용을 
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationForm));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblObjName = new System.Windows.Forms.Label();
            this.txtObjName = new System.Windows.Forms.TextBox();
            this.lblObjType = new System.Windows.Forms.Label();
            this.txtObjType = new System.Windows.Forms.TextBox();
            this.btnTagList = new System.Windows.Forms.Button();
            this.gbVisible = new System.Windows.Forms.GroupBox();
            this.rbnOff = new System.Windows.Forms.RadioButton();
            this.rbnOn = new System.Windows.Forms.RadioButton();
            this.txtVTagName = new System.Windows.Forms.TextBox();
            this.lblVTagName = new System.Windows.Forms.Label();
            this.nudInterval = new System.Windows.Forms.NumericUpDown();
            this.lblBIntervalDesc = new System.Windows.Forms.Label();
            this.lblBInterval = new System.Windows.Forms.Label();
            this.btnBTagList = new System.Windows.Forms.Button();
            this.gbBlink = new System.Windows.Forms.GroupBox();
            this.rbnBOff = new System.Windows.Forms.RadioButton();
            this.rbnBOn = new System.Windows.Forms.RadioButton();
            this.txtBTagName = new System.Windows.Forms.TextBox();
            this.lblBTagName = new System.Windows.Forms.Label();
            this.gbCColor16 = new System.Windows.Forms.GroupBox();
            this.btnCBack16 = new System.Windows.Forms.Button();
            this.btnCPen16 = new System.Windows.Forms.Button();
            this.txtCTagVal16 = new System.Windows.Forms.TextBox();
            this.cbCTagOper16 = new System.Windows.Forms.ComboBox();
            this.lblCBack16 = new System.Windows.Forms.Label();
            this.lblCPen16 = new System.Windows.Forms.Label();
            this.lblCTagVal16 = new System.Windows.Forms.Label();
            this.gbCColor15 = new System.Windows.Forms.GroupBox();
            this.btnCBack15 = new System.Windows.Forms.Button();
            this.btnCPen15 = new System.Windows.Forms.Button();
            this.txtCTagVal15 = new System.Windows.Forms.TextBox();
            this.cbCTagOper15 = new System.Windows.Forms.ComboBox();
            this.lblCBack15 = new System.Windows.Forms.Label();
            this.lblCPen15 = new System.Windows.Forms.Label();
            this.lblCTagVal15 = new System.Windows.Forms.Label();
            this.gbCColor14 = new System.Windows.Forms.GroupBox();
            this.btnCBack14 = new System.Windows.Forms.Button();
            this.btnCPen14 = new System.Windows.Forms.Button();
            this.txtCTagVal14 = new System.Windows.Forms.TextBox();
            this.cbCTagOper14 = new System.Windows.Forms.ComboBox();
            this.lblCBack14 = new System.Windows.Forms.Label();
            this.lblCPen14 = new System.Windows.Forms.Label();
            this.lblCTagVal14 = new System.Windows.Forms.Label();
            this.gbCColor13 = new System.Windows.Forms.GroupBox();
            this.btnCBack13 = new System.Windows.Forms.Button();
            this.btnCPen13 = new System.Windows.Forms.Button();
            this.txtCTagVal13 = new System.Windows.Forms.TextBox();
            this.cbCTagOper13 = new System.Windows.Forms.ComboBox();
            this.lblCBack13 = new System.Windows.Forms.Label();
            this.lblCPen13 = new System.Windows.Forms.Label();
            this.lblCTagVal13 = new System.Windows.Forms.Label();
            this.gbCColor12 = new System.Windows.Forms.GroupBox();
            this.btnCBack12 = new System.Windows.Forms.Button();
            this.btnCPen12 = new System.Windows.Forms.Button();
            this.txtCTagVal12 = new System.Windows.Forms.TextBox();
            this.cbCTagOper12 = new System.Windows.Forms.ComboBox();
            this.lblCBack12 = new System.Windows.Forms.Label();
            this.lblCPen12 = new System.Windows.Forms.Label();
            this.lblCTagVal12 = new System.Windows.Forms.Label();
            this.gbCColor11 = new System.Windows.Forms.GroupBox();
            this.btnCBack11 = new System.Windows.Forms.Button();
            this.btnCPen11 = new System.Windows.Forms.Button();
            this.txtCTagVal11 = new System.Windows.Forms.TextBox();
            this.cbCTagOper11 = new System.Windows.Forms.ComboBox();
            this.lblCBack11 = new System.Windows.Forms.Label();
            this.lblCPen11 = new System.Windows.Forms.Label();
            this.lblCTagVal11 = new System.Windows.Forms.Label();
            this.gbCColor10 = new System.Windows.Forms.GroupBox();
            this.btnCBack10 = new System.Windows.Forms.Button();
            this.btnCPen10 = new System.Windows.Forms.Button();
            this.txtCTagVal10 = new System.Windows.Forms.TextBox();
            this.cbCTagOper10 = new System.Windows.Forms.ComboBox();
            this.lblCBack10 = new System.Windows.Forms.Label();
            this.lblCPen10 = new System.Windows.Forms.Label();
            this.lblCTagVal10 = new System.Windows.Forms.Label();
            this.gbCColor9 = new System.Windows.Forms.GroupBox();
            this.btnCBack9 = new System.Windows.Forms.Button();
            this.btnCPen9 = new System.Windows.Forms.Button();
            this.txtCTagVal9 = new System.Windows.Forms.TextBox();
            this.cbCTagOper9 = new System.Windows.Forms.ComboBox();
            this.lblCBack9 = new System.Windows.Forms.Label();
            this.lblCPen9 = new System.Windows.Forms.Label();
            this.lblCTagVal9 = new System.Windows.Forms.Label();
            this.gbCColor8 = new System.Windows.Forms.GroupBox();
            this.btnCBack8 = new System.Windows.Forms.Button();
            this.btnCPen8 = new System.Windows.Forms.Button();
            this.txtCTagVal8 = new System.Windows.Forms.TextBox();
            this.cbCTagOper8 = new System.Windows.Forms.ComboBox();
            this.lblCBack8 = new System.Windows.Forms.Label();
            this.lblCPen8 = new System.Windows.Forms.Label();
            this.lblCTagVal8 = new System.Windows.Forms.Label();
            this.gbCColor5 = new System.Windows.Forms.GroupBox();
            this.btnCBack5 = new System.Windows.Forms.Button();
            this.btnCPen5 = new System.Windows.Forms.Button();
            this.txtCTagVal5 = new System.Windows.Forms.TextBox();
            this.cbCTagOper5 = new System.Windows.Forms.ComboBox();
            this.lblCBack5 = new System.Windows.Forms.Label();
            this.lblCPen5 = new System.Windows.Forms.Label();
            this.lblCTagVal5 = new System.Windows.Forms.Label();
            this.gbCColor7 = new System.Windows.Forms.GroupBox();
            this.btnCBack7 = new System.Windows.Forms.Button();
            this.btnCPen7 = new System.Windows.Forms.Button();
            this.txtCTagVal7 = new System.Windows.Forms.TextBox();
            this.cbCTagOper7 = new System.Windows.Forms.ComboBox();
            this.lblCBack7 = new System.Windows.Forms.Label();
            this.lblCPen7 = new System.Windows.Forms.Label();
            this.lblCTagVal7 = new System.Windows.Forms.Label();
            this.gbCColor6 = new System.Windows.Forms.GroupBox();
            this.btnCBack6 = new System.Windows.Forms.Button();
            this.btnCPen6 = new System.Windows.Forms.Button();
            this.txtCTagVal6 = new System.Windows.Forms.TextBox();
            this.cbCTagOper6 = new System.Windows.Forms.ComboBox();
            this.lblCBack6 = new System.Windows.Forms.Label();
            this.lblCPen6 = new System.Windows.Forms.Label();
            this.lblCTagVal6 = new System.Windows.Forms.Label();
            this.gbCColor4 = new System.Windows.Forms.GroupBox();
            this.btnCBack4 = new System.Windows.Forms.Button();
            this.btnCPen4 = new System.Windows.Forms.Button();
            this.txtCTagVal4 = new System.Windows.Forms.TextBox();
            this.cbCTagOper4 = new System.Windows.Forms.ComboBox();
            this.lblCBack4 = new System.Windows.Forms.Label();
            this.lblCPen4 = new System.Windows.Forms.Label();
            this.lblCTagVal4 = new System.Windows.Forms.Label();
            this.gbCColor3 = new System.Windows.Forms.GroupBox();
            this.btnCBack3 = new System.Windows.Forms.Button();
            this.btnCPen3 = new System.Windows.Forms.Button();
            this.txtCTagVal3 = new System.Windows.Forms.TextBox();
            this.cbCTagOper3 = new System.Windows.Forms.ComboBox();
            this.lblCBack3 = new System.Windows.Forms.Label();
            this.lblCPen3 = new System.Windows.Forms.Label();
            this.lblCTagVal3 = new System.Windows.Forms.Label();
            this.btnCTagList = new System.Windows.Forms.Button();
            this.gbCColor2 = new System.Windows.Forms.GroupBox();
            this.btnCBack2 = new System.Windows.Forms.Button();
            this.btnCPen2 = new System.Windows.Forms.Button();
            this.txtCTagVal2 = new System.Windows.Forms.TextBox();
            this.cbCTagOper2 = new System.Windows.Forms.ComboBox();
            this.lblCBack2 = new System.Windows.Forms.Label();
            this.lblCPen2 = new System.Windows.Forms.Label();
            this.lblCTagVal2 = new System.Windows.Forms.Label();
            this.panBlink = new System.Windows.Forms.Panel();
            this.gbCColor1 = new System.Windows.Forms.GroupBox();
            this.btnCBack1 = new System.Windows.Forms.Button();
            this.btnCPen1 = new System.Windows.Forms.Button();
            this.txtCTagVal1 = new System.Windows.Forms.TextBox();
            this.cbCTagOper1 = new System.Windows.Forms.ComboBox();
            this.lblCBack1 = new System.Windows.Forms.Label();
            this.lblCPen1 = new System.Windows.Forms.Label();
            this.lblCTagVal1 = new System.Windows.Forms.Label();
            this.txtCTagName = new System.Windows.Forms.TextBox();
            this.lblCTagName = new System.Windows.Forms.Label();
            this.tabActEffect = new System.Windows.Forms.TabControl();
            this.pgTouchColor = new System.Windows.Forms.TabPage();
            this.chkTouchColorEffect = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnTouchBackColorEffect = new System.Windows.Forms.Button();
            this.lblTouchPenColorEffect = new System.Windows.Forms.Label();
            this.btnTouchPenColorEffect = new System.Windows.Forms.Button();
            this.lblTouchBackColorEffect = new System.Windows.Forms.Label();
            this.pgTouchAction = new System.Windows.Forms.TabPage();
            this.lblAction = new System.Windows.Forms.Label();
            this.tabActType = new System.Windows.Forms.TabControl();
            this.pgPage = new System.Windows.Forms.TabPage();
            this.btnSearchOpenPage = new System.Windows.Forms.Button();
            this.btnSearchPrevPage = new System.Windows.Forms.Button();
            this.lblOpen = new System.Windows.Forms.Label();
            this.lblPrev = new System.Windows.Forms.Label();
            this.txtOpen = new System.Windows.Forms.TextBox();
            this.txtPrev = new System.Windows.Forms.TextBox();
            this.pgTagVal = new System.Windows.Forms.TabPage();
            this.btnTTTagList = new System.Windows.Forms.Button();
            this.txtTagVal = new System.Windows.Forms.TextBox();
            this.lblTagVal = new System.Windows.Forms.Label();
            this.txtTagName = new System.Windows.Forms.TextBox();
            this.lblTagName = new System.Windows.Forms.Label();
            this.pgDigTagVal = new System.Windows.Forms.TabPage();
            this.btnTDTagList = new System.Windows.Forms.Button();
            this.gbDigTagVal = new System.Windows.Forms.GroupBox();
            this.rbnToggle = new System.Windows.Forms.RadioButton();
            this.rbnReset = new System.Windows.Forms.RadioButton();
            this.rbnSet = new System.Windows.Forms.RadioButton();
            this.txtDigTagName = new System.Windows.Forms.TextBox();
            this.lblDigTagName = new System.Windows.Forms.Label();
            this.chkActOnlyOneTouch = new System.Windows.Forms.CheckBox();
            this.cbActType = new System.Windows.Forms.ComboBox();
            this.udFontSize = new System.Windows.Forms.DomainUpDown();
            this.lblFontSize = new System.Windows.Forms.Label();
            this.txtText = new System.Windows.Forms.TextBox();
            this.btnTTagList = new System.Windows.Forms.Button();
            this.gbTagType = new System.Windows.Forms.GroupBox();
            this.cbDiplayFormat = new System.Windows.Forms.ComboBox();
            this.lblDisplayFormat = new System.Windows.Forms.Label();
            this.rbnStr = new System.Windows.Forms.RadioButton();
            this.rbnAnalog = new System.Windows.Forms.RadioButton();
            this.rbnDig = new System.Windows.Forms.RadioButton();
            this.lblTTagName = new System.Windows.Forms.Label();
            this.txtTTagName = new System.Windows.Forms.TextBox();
            this.udTFontSize = new System.Windows.Forms.DomainUpDown();
            this.lblTFontSize = new System.Windows.Forms.Label();
            this.gbConfiguration = new System.Windows.Forms.GroupBox();
            this.chkTouch = new System.Windows.Forms.CheckBox();
            this.chkHSize = new System.Windows.Forms.CheckBox();
            this.chkVSize = new System.Windows.Forms.CheckBox();
            this.chkCColor = new System.Windows.Forms.CheckBox();
            this.chkBlink = new System.Windows.Forms.CheckBox();
            this.chkVisible = new System.Windows.Forms.CheckBox();
            this.btnTagVal = new System.Windows.Forms.Button();
            this.btnText = new System.Windows.Forms.Button();
            this.btnTouch = new System.Windows.Forms.Button();
            this.btnHSize = new System.Windows.Forms.Button();
            this.btnVerticalSize = new System.Windows.Forms.Button();
            this.btnCColor = new System.Windows.Forms.Button();
            this.btnBlink = new System.Windows.Forms.Button();
            this.btnVisible = new System.Windows.Forms.Button();
            this.btnCommon = new System.Windows.Forms.Button();
            this.panVisible = new System.Windows.Forms.Panel();
            this.panChangeColor = new System.Windows.Forms.Panel();
            this.lblBlank = new System.Windows.Forms.Label();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.panTagValue = new System.Windows.Forms.Panel();
            this.panText = new System.Windows.Forms.Panel();
            this.tabStyle = new System.Windows.Forms.TabControl();
            this.pgDefaultStyle = new System.Windows.Forms.TabPage();
            this.panImgStyle = new System.Windows.Forms.Panel();
            this.gbTrans = new System.Windows.Forms.GroupBox();
            this.btnHoveredColor = new System.Windows.Forms.Button();
            this.chkTransAdjust = new System.Windows.Forms.CheckBox();
            this.picHoveredColor = new System.Windows.Forms.PictureBox();
            this.btnAdjustedColor = new System.Windows.Forms.Button();
            this.picAdjustedColor = new System.Windows.Forms.PictureBox();
            this.lblCurrentColor = new System.Windows.Forms.Label();
            this.lblMaskColor = new System.Windows.Forms.Label();
            this.gbImgView = new System.Windows.Forms.GroupBox();
            this.picClipImg = new System.Windows.Forms.PictureBox();
            this.gbDefaultStyle = new System.Windows.Forms.GroupBox();
            this.nudThick = new System.Windows.Forms.NumericUpDown();
            this.btnStyleBack = new System.Windows.Forms.Button();
            this.btnStylePen = new System.Windows.Forms.Button();
            this.lblStyleBack = new System.Windows.Forms.Label();
            this.lblThick = new System.Windows.Forms.Label();
            this.lblStylePen = new System.Windows.Forms.Label();
            this.gbSize = new System.Windows.Forms.GroupBox();
            this.nudWidth = new System.Windows.Forms.NumericUpDown();
            this.nudX = new System.Windows.Forms.NumericUpDown();
            this.nudHeight = new System.Windows.Forms.NumericUpDown();
            this.nudY = new System.Windows.Forms.NumericUpDown();
            this.lblSize = new System.Windows.Forms.Label();
            this.lblXY = new System.Windows.Forms.Label();
            this.pgRoundStyle = new System.Windows.Forms.TabPage();
            this.gbRoundSize = new System.Windows.Forms.GroupBox();
            this.nudRoundHeight = new System.Windows.Forms.NumericUpDown();
            this.nudRoundWidth = new System.Windows.Forms.NumericUpDown();
            this.lblRoundWidth = new System.Windows.Forms.Label();
            this.lblRoundHeight = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.button2 = new System.Windows.Forms.Button();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tabVSize = new System.Windows.Forms.TabControl();
            this.pgVSizeSet = new System.Windows.Forms.TabPage();
            this.btnVSizeTagName = new System.Windows.Forms.Button();
            this.lblVSizeTagName = new System.Windows.Forms.Label();
            this.gbVSizeRange = new System.Windows.Forms.GroupBox();
            this.txtVSizeMaxVal = new System.Windows.Forms.TextBox();
            this.lblVSizeMaxVal = new System.Windows.Forms.Label();
            this.txtVSizeMinVal = new System.Windows.Forms.TextBox();
            this.lblVSizeMinVal = new System.Windows.Forms.Label();
            this.txtVSizeTagName = new System.Windows.Forms.TextBox();
            this.pgVSizeBase = new System.Windows.Forms.TabPage();
            this.gbVSizeBase = new System.Windows.Forms.GroupBox();
            this.rbnVSizeBottom = new System.Windows.Forms.RadioButton();
            this.rbnVSizeMiddle = new System.Windows.Forms.RadioButton();
            this.rbnVSizeTop = new System.Windows.Forms.RadioButton();
            this.picVSizeBase = new System.Windows.Forms.PictureBox();
            this.tabHSize = new System.Windows.Forms.TabControl();
            this.pgHSizeSet = new System.Windows.Forms.TabPage();
            this.btnHSizeTagName = new System.Windows.Forms.Button();
            this.lblHSizeTagName = new System.Windows.Forms.Label();
            this.gbHSizeRange = new System.Windows.Forms.GroupBox();
            this.txtHSizeMaxVal = new System.Windows.Forms.TextBox();
            this.lblHSizeMaxVal = new System.Windows.Forms.Label();
            this.txtHSizeMinVal = new System.Windows.Forms.TextBox();
            this.lblHSizeMinVal = new System.Windows.Forms.Label();
            this.txtHSizeTagName = new System.Windows.Forms.TextBox();
            this.pgHSizeBase = new System.Windows.Forms.TabPage();
            this.gbHSizeBase = new System.Windows.Forms.GroupBox();
            this.rbnHSizeRight = new System.Windows.Forms.RadioButton();
            this.rbnHSizeCenter = new System.Windows.Forms.RadioButton();
            this.rbnHSizeLeft = new System.Windows.Forms.RadioButton();
            this.picHSizeBase = new System.Windows.Forms.PictureBox();
            this.gbVisible.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudInterval)).BeginInit();
            this.gbBlink.SuspendLayout();
            this.gbCColor16.SuspendLayout();
            this.gbCColor15.SuspendLayout();
            this.gbCColor14.SuspendLayout();
            this.gbCColor13.SuspendLayout();
            this.gbCColor12.SuspendLayout();
            this.gbCColor11.SuspendLayout();
            this.gbCColor10.SuspendLayout();
            this.gbCColor9.SuspendLayout();
            this.gbCColor8.SuspendLayout();
            this.gbCColor5.SuspendLayout();
            this.gbCColor7.SuspendLayout();
            this.gbCColor6.SuspendLayout();
            this.gbCColor4.SuspendLayout();
            this.gbCColor3.SuspendLayout();
            this.gbCColor2.SuspendLayout();
            this.panBlink.SuspendLayout();
            this.gbCColor1.SuspendLayout();
            this.tabActEffect.SuspendLayout();
            this.pgTouchColor.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pgTouchAction.SuspendLayout();
            this.tabActType.SuspendLayout();
            this.pgPage.SuspendLayout();
            this.pgTagVal.SuspendLayout();
            this.pgDigTagVal.SuspendLayout();
            this.gbDigTagVal.SuspendLayout();
            this.gbTagType.SuspendLayout();
            this.gbConfiguration.SuspendLayout();
            this.panVisible.SuspendLayout();
            this.panChangeColor.SuspendLayout();
            this.panTagValue.SuspendLayout();
            this.panText.SuspendLayout();
            this.tabStyle.SuspendLayout();
            this.pgDefaultStyle.SuspendLayout();
            this.panImgStyle.SuspendLayout();
            this.gbTrans.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHoveredColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAdjustedColor)).BeginInit();
            this.gbImgView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClipImg)).BeginInit();
            this.gbDefaultStyle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudThick)).BeginInit();
            this.gbSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudY)).BeginInit();
            this.pgRoundStyle.SuspendLayout();
            this.gbRoundSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRoundHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRoundWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.tabVSize.SuspendLayout();
            this.pgVSizeSet.SuspendLayout();
            this.gbVSizeRange.SuspendLayout();
            this.pgVSizeBase.SuspendLayout();
            this.gbVSizeBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picVSizeBase)).BeginInit();
            this.tabHSize.SuspendLayout();
            this.pgHSizeSet.SuspendLayout();
            this.gbHSizeRange.SuspendLayout();
            this.pgHSizeBase.SuspendLayout();
            this.gbHSizeBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHSizeBase)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblObjName
            // 
            resources.ApplyResources(this.lblObjName, "lblObjName");
            this.lblObjName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblObjName.Name = "lblObjName";
            // 
            // txtObjName
            // 
            this.txtObjName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtObjName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.txtObjName, "txtObjName");
            this.txtObjName.Name = "txtObjName";
            // 
            // lblObjType
            // 
            resources.ApplyResources(this.lblObjType, "lblObjType");
            this.lblObjType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblObjType.Name = "lblObjType";
            // 
            // txtObjType
            // 
            this.txtObjType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtObjType, "txtObjType");
            this.txtObjType.Name = "txtObjType";
            this.txtObjType.ReadOnly = true;
            // 
            // btnTagList
            // 
            this.btnTagList.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnTagList, "btnTagList");
            this.btnTagList.Name = "btnTagList";
            this.btnTagList.UseVisualStyleBackColor = false;
            this.btnTagList.Click += new System.EventHandler(this.btnTagList_Click);
            // 
            // gbVisible
            // 
            this.gbVisible.Controls.Add(this.rbnOff);
            this.gbVisible.Controls.Add(this.rbnOn);
            this.gbVisible.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbVisible, "gbVisible");
            this.gbVisible.Name = "gbVisible";
            this.gbVisible.TabStop = false;
            // 
            // rbnOff
            // 
            resources.ApplyResources(this.rbnOff, "rbnOff");
            this.rbnOff.Name = "rbnOff";
            this.rbnOff.UseVisualStyleBackColor = true;
            // 
            // rbnOn
            // 
            resources.ApplyResources(this.rbnOn, "rbnOn");
            this.rbnOn.Checked = true;
            this.rbnOn.Name = "rbnOn";
            this.rbnOn.TabStop = true;
            this.rbnOn.UseVisualStyleBackColor = true;
            // 
            // txtVTagName
            // 
            this.txtVTagName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtVTagName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.txtVTagName, "txtVTagName");
            this.txtVTagName.Name = "txtVTagName";
            // 
            // lblVTagName
            // 
            resources.ApplyResources(this.lblVTagName, "lblVTagName");
            this.lblVTagName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblVTagName.Name = "lblVTagName";
            // 
            // nudInterval
            // 
            this.nudInterval.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.nudInterval, "nudInterval");
            this.nudInterval.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudInterval.Name = "nudInterval";
            this.nudInterval.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // lblBIntervalDesc
            // 
            resources.ApplyResources(this.lblBIntervalDesc, "lblBIntervalDesc");
            this.lblBIntervalDesc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblBIntervalDesc.Name = "lblBIntervalDesc";
            // 
            // lblBInterval
            // 
            resources.ApplyResources(this.lblBInterval, "lblBInterval");
            this.lblBInterval.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblBInterval.Name = "lblBInterval";
            // 
            // btnBTagList
            // 
            this.btnBTagList.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnBTagList, "btnBTagList");
            this.btnBTagList.Name = "btnBTagList";
            this.btnBTagList.UseVisualStyleBackColor = false;
            this.btnBTagList.Click += new System.EventHandler(this.btnBTagList_Click);
            // 
            // gbBlink
            // 
            this.gbBlink.Controls.Add(this.rbnBOff);
            this.gbBlink.Controls.Add(this.rbnBOn);
            this.gbBlink.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbBlink, "gbBlink");
            this.gbBlink.Name = "gbBlink";
            this.gbBlink.TabStop = false;
            // 
            // rbnBOff
            // 
            resources.ApplyResources(this.rbnBOff, "rbnBOff");
            this.rbnBOff.Name = "rbnBOff";
            this.rbnBOff.UseVisualStyleBackColor = true;
            // 
            // rbnBOn
            // 
            resources.ApplyResources(this.rbnBOn, "rbnBOn");
            this.rbnBOn.Checked = true;
            this.rbnBOn.Name = "rbnBOn";
            this.rbnBOn.TabStop = true;
            this.rbnBOn.UseVisualStyleBackColor = true;
            // 
            // txtBTagName
            // 
            this.txtBTagName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBTagName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.txtBTagName, "txtBTagName");
            this.txtBTagName.Name = "txtBTagName";
            // 
            // lblBTagName
            // 
            resources.ApplyResources(this.lblBTagName, "lblBTagName");
            this.lblBTagName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblBTagName.Name = "lblBTagName";
            // 
            // gbCColor16
            // 
            this.gbCColor16.Controls.Add(this.btnCBack16);
            this.gbCColor16.Controls.Add(this.btnCPen16);
            this.gbCColor16.Controls.Add(this.txtCTagVal16);
            this.gbCColor16.Controls.Add(this.cbCTagOper16);
            this.gbCColor16.Controls.Add(this.lblCBack16);
            this.gbCColor16.Controls.Add(this.lblCPen16);
            this.gbCColor16.Controls.Add(this.lblCTagVal16);
            this.gbCColor16.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbCColor16, "gbCColor16");
            this.gbCColor16.Name = "gbCColor16";
            this.gbCColor16.TabStop = false;
            // 
            // btnCBack16
            // 
            this.btnCBack16.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnCBack16, "btnCBack16");
            this.btnCBack16.Name = "btnCBack16";
            this.btnCBack16.UseVisualStyleBackColor = false;
            this.btnCBack16.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnCPen16
            // 
            this.btnCPen16.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btnCPen16, "btnCPen16");
            this.btnCPen16.Name = "btnCPen16";
            this.btnCPen16.UseVisualStyleBackColor = false;
            this.btnCPen16.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // txtCTagVal16
            // 
            this.txtCTagVal16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtCTagVal16, "txtCTagVal16");
            this.txtCTagVal16.Name = "txtCTagVal16";
            this.txtCTagVal16.TextChanged += new System.EventHandler(this.txtColorTagVal_TextChanged);
            // 
            // cbCTagOper16
            // 
            this.cbCTagOper16.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCTagOper16.FormattingEnabled = true;
            this.cbCTagOper16.Items.AddRange(new object[] {
            resources.GetString("cbCTagOper16.Items"),
            resources.GetString("cbCTagOper16.Items1"),
            resources.GetString("cbCTagOper16.Items2"),
            resources.GetString("cbCTagOper16.Items3"),
            resources.GetString("cbCTagOper16.Items4")});
            resources.ApplyResources(this.cbCTagOper16, "cbCTagOper16");
            this.cbCTagOper16.Name = "cbCTagOper16";
            // 
            // lblCBack16
            // 
            resources.ApplyResources(this.lblCBack16, "lblCBack16");
            this.lblCBack16.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCBack16.Name = "lblCBack16";
            // 
            // lblCPen16
            // 
            resources.ApplyResources(this.lblCPen16, "lblCPen16");
            this.lblCPen16.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCPen16.Name = "lblCPen16";
            // 
            // lblCTagVal16
            // 
            resources.ApplyResources(this.lblCTagVal16, "lblCTagVal16");
            this.lblCTagVal16.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCTagVal16.Name = "lblCTagVal16";
            // 
            // gbCColor15
            // 
            this.gbCColor15.Controls.Add(this.btnCBack15);
            this.gbCColor15.Controls.Add(this.btnCPen15);
            this.gbCColor15.Controls.Add(this.txtCTagVal15);
            this.gbCColor15.Controls.Add(this.cbCTagOper15);
            this.gbCColor15.Controls.Add(this.lblCBack15);
            this.gbCColor15.Controls.Add(this.lblCPen15);
            this.gbCColor15.Controls.Add(this.lblCTagVal15);
            this.gbCColor15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbCColor15, "gbCColor15");
            this.gbCColor15.Name = "gbCColor15";
            this.gbCColor15.TabStop = false;
            // 
            // btnCBack15
            // 
            this.btnCBack15.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnCBack15, "btnCBack15");
            this.btnCBack15.Name = "btnCBack15";
            this.btnCBack15.UseVisualStyleBackColor = false;
            this.btnCBack15.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnCPen15
            // 
            this.btnCPen15.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btnCPen15, "btnCPen15");
            this.btnCPen15.Name = "btnCPen15";
            this.btnCPen15.UseVisualStyleBackColor = false;
            this.btnCPen15.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // txtCTagVal15
            // 
            this.txtCTagVal15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtCTagVal15, "txtCTagVal15");
            this.txtCTagVal15.Name = "txtCTagVal15";
            this.txtCTagVal15.TextChanged += new System.EventHandler(this.txtColorTagVal_TextChanged);
            // 
            // cbCTagOper15
            // 
            this.cbCTagOper15.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCTagOper15.FormattingEnabled = true;
            this.cbCTagOper15.Items.AddRange(new object[] {
            resources.GetString("cbCTagOper15.Items"),
            resources.GetString("cbCTagOper15.Items1"),
            resources.GetString("cbCTagOper15.Items2"),
            resources.GetString("cbCTagOper15.Items3"),
            resources.GetString("cbCTagOper15.Items4")});
            resources.ApplyResources(this.cbCTagOper15, "cbCTagOper15");
            this.cbCTagOper15.Name = "cbCTagOper15";
            // 
            // lblCBack15
            // 
            resources.ApplyResources(this.lblCBack15, "lblCBack15");
            this.lblCBack15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCBack15.Name = "lblCBack15";
            // 
            // lblCPen15
            // 
            resources.ApplyResources(this.lblCPen15, "lblCPen15");
            this.lblCPen15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCPen15.Name = "lblCPen15";
            // 
            // lblCTagVal15
            // 
            resources.ApplyResources(this.lblCTagVal15, "lblCTagVal15");
            this.lblCTagVal15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCTagVal15.Name = "lblCTagVal15";
            // 
            // gbCColor14
            // 
            this.gbCColor14.Controls.Add(this.btnCBack14);
            this.gbCColor14.Controls.Add(this.btnCPen14);
            this.gbCColor14.Controls.Add(this.txtCTagVal14);
            this.gbCColor14.Controls.Add(this.cbCTagOper14);
            this.gbCColor14.Controls.Add(this.lblCBack14);
            this.gbCColor14.Controls.Add(this.lblCPen14);
            this.gbCColor14.Controls.Add(this.lblCTagVal14);
            this.gbCColor14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbCColor14, "gbCColor14");
            this.gbCColor14.Name = "gbCColor14";
            this.gbCColor14.TabStop = false;
            // 
            // btnCBack14
            // 
            this.btnCBack14.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnCBack14, "btnCBack14");
            this.btnCBack14.Name = "btnCBack14";
            this.btnCBack14.UseVisualStyleBackColor = false;
            this.btnCBack14.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnCPen14
            // 
            this.btnCPen14.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btnCPen14, "btnCPen14");
            this.btnCPen14.Name = "btnCPen14";
            this.btnCPen14.UseVisualStyleBackColor = false;
            this.btnCPen14.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // txtCTagVal14
            // 
            this.txtCTagVal14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtCTagVal14, "txtCTagVal14");
            this.txtCTagVal14.Name = "txtCTagVal14";
            this.txtCTagVal14.TextChanged += new System.EventHandler(this.txtColorTagVal_TextChanged);
            // 
            // cbCTagOper14
            // 
            this.cbCTagOper14.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCTagOper14.FormattingEnabled = true;
            this.cbCTagOper14.Items.AddRange(new object[] {
            resources.GetString("cbCTagOper14.Items"),
            resources.GetString("cbCTagOper14.Items1"),
            resources.GetString("cbCTagOper14.Items2"),
            resources.GetString("cbCTagOper14.Items3"),
            resources.GetString("cbCTagOper14.Items4")});
            resources.ApplyResources(this.cbCTagOper14, "cbCTagOper14");
            this.cbCTagOper14.Name = "cbCTagOper14";
            // 
            // lblCBack14
            // 
            resources.ApplyResources(this.lblCBack14, "lblCBack14");
            this.lblCBack14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCBack14.Name = "lblCBack14";
            // 
            // lblCPen14
            // 
            resources.ApplyResources(this.lblCPen14, "lblCPen14");
            this.lblCPen14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCPen14.Name = "lblCPen14";
            // 
            // lblCTagVal14
            // 
            resources.ApplyResources(this.lblCTagVal14, "lblCTagVal14");
            this.lblCTagVal14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCTagVal14.Name = "lblCTagVal14";
            // 
            // gbCColor13
            // 
            this.gbCColor13.Controls.Add(this.btnCBack13);
            this.gbCColor13.Controls.Add(this.btnCPen13);
            this.gbCColor13.Controls.Add(this.txtCTagVal13);
            this.gbCColor13.Controls.Add(this.cbCTagOper13);
            this.gbCColor13.Controls.Add(this.lblCBack13);
            this.gbCColor13.Controls.Add(this.lblCPen13);
            this.gbCColor13.Controls.Add(this.lblCTagVal13);
            this.gbCColor13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbCColor13, "gbCColor13");
            this.gbCColor13.Name = "gbCColor13";
            this.gbCColor13.TabStop = false;
            // 
            // btnCBack13
            // 
            this.btnCBack13.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnCBack13, "btnCBack13");
            this.btnCBack13.Name = "btnCBack13";
            this.btnCBack13.UseVisualStyleBackColor = false;
            this.btnCBack13.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnCPen13
            // 
            this.btnCPen13.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btnCPen13, "btnCPen13");
            this.btnCPen13.Name = "btnCPen13";
            this.btnCPen13.UseVisualStyleBackColor = false;
            this.btnCPen13.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // txtCTagVal13
            // 
            this.txtCTagVal13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtCTagVal13, "txtCTagVal13");
            this.txtCTagVal13.Name = "txtCTagVal13";
            this.txtCTagVal13.TextChanged += new System.EventHandler(this.txtColorTagVal_TextChanged);
            // 
            // cbCTagOper13
            // 
            this.cbCTagOper13.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCTagOper13.FormattingEnabled = true;
            this.cbCTagOper13.Items.AddRange(new object[] {
            resources.GetString("cbCTagOper13.Items"),
            resources.GetString("cbCTagOper13.Items1"),
            resources.GetString("cbCTagOper13.Items2"),
            resources.GetString("cbCTagOper13.Items3"),
            resources.GetString("cbCTagOper13.Items4")});
            resources.ApplyResources(this.cbCTagOper13, "cbCTagOper13");
            this.cbCTagOper13.Name = "cbCTagOper13";
            // 
            // lblCBack13
            // 
            resources.ApplyResources(this.lblCBack13, "lblCBack13");
            this.lblCBack13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCBack13.Name = "lblCBack13";
            // 
            // lblCPen13
            // 
            resources.ApplyResources(this.lblCPen13, "lblCPen13");
            this.lblCPen13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCPen13.Name = "lblCPen13";
            // 
            // lblCTagVal13
            // 
            resources.ApplyResources(this.lblCTagVal13, "lblCTagVal13");
            this.lblCTagVal13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCTagVal13.Name = "lblCTagVal13";
            // 
            // gbCColor12
            // 
            this.gbCColor12.Controls.Add(this.btnCBack12);
            this.gbCColor12.Controls.Add(this.btnCPen12);
            this.gbCColor12.Controls.Add(this.txtCTagVal12);
            this.gbCColor12.Controls.Add(this.cbCTagOper12);
            this.gbCColor12.Controls.Add(this.lblCBack12);
            this.gbCColor12.Controls.Add(this.lblCPen12);
            this.gbCColor12.Controls.Add(this.lblCTagVal12);
            this.gbCColor12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbCColor12, "gbCColor12");
            this.gbCColor12.Name = "gbCColor12";
            this.gbCColor12.TabStop = false;
            // 
            // btnCBack12
            // 
            this.btnCBack12.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnCBack12, "btnCBack12");
            this.btnCBack12.Name = "btnCBack12";
            this.btnCBack12.UseVisualStyleBackColor = false;
            this.btnCBack12.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnCPen12
            // 
            this.btnCPen12.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btnCPen12, "btnCPen12");
            this.btnCPen12.Name = "btnCPen12";
            this.btnCPen12.UseVisualStyleBackColor = false;
            this.btnCPen12.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // txtCTagVal12
            // 
            this.txtCTagVal12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtCTagVal12, "txtCTagVal12");
            this.txtCTagVal12.Name = "txtCTagVal12";
            this.txtCTagVal12.TextChanged += new System.EventHandler(this.txtColorTagVal_TextChanged);
            // 
            // cbCTagOper12
            // 
            this.cbCTagOper12.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCTagOper12.FormattingEnabled = true;
            this.cbCTagOper12.Items.AddRange(new object[] {
            resources.GetString("cbCTagOper12.Items"),
            resources.GetString("cbCTagOper12.Items1"),
            resources.GetString("cbCTagOper12.Items2"),
            resources.GetString("cbCTagOper12.Items3"),
            resources.GetString("cbCTagOper12.Items4")});
            resources.ApplyResources(this.cbCTagOper12, "cbCTagOper12");
            this.cbCTagOper12.Name = "cbCTagOper12";
            // 
            // lblCBack12
            // 
            resources.ApplyResources(this.lblCBack12, "lblCBack12");
            this.lblCBack12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCBack12.Name = "lblCBack12";
            // 
            // lblCPen12
            // 
            resources.ApplyResources(this.lblCPen12, "lblCPen12");
            this.lblCPen12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCPen12.Name = "lblCPen12";
            // 
            // lblCTagVal12
            // 
            resources.ApplyResources(this.lblCTagVal12, "lblCTagVal12");
            this.lblCTagVal12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCTagVal12.Name = "lblCTagVal12";
            // 
            // gbCColor11
            // 
            this.gbCColor11.Controls.Add(this.btnCBack11);
            this.gbCColor11.Controls.Add(this.btnCPen11);
            this.gbCColor11.Controls.Add(this.txtCTagVal11);
            this.gbCColor11.Controls.Add(this.cbCTagOper11);
            this.gbCColor11.Controls.Add(this.lblCBack11);
            this.gbCColor11.Controls.Add(this.lblCPen11);
            this.gbCColor11.Controls.Add(this.lblCTagVal11);
            this.gbCColor11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbCColor11, "gbCColor11");
            this.gbCColor11.Name = "gbCColor11";
            this.gbCColor11.TabStop = false;
            // 
            // btnCBack11
            // 
            this.btnCBack11.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnCBack11, "btnCBack11");
            this.btnCBack11.Name = "btnCBack11";
            this.btnCBack11.UseVisualStyleBackColor = false;
            this.btnCBack11.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnCPen11
            // 
            this.btnCPen11.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btnCPen11, "btnCPen11");
            this.btnCPen11.Name = "btnCPen11";
            this.btnCPen11.UseVisualStyleBackColor = false;
            this.btnCPen11.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // txtCTagVal11
            // 
            this.txtCTagVal11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtCTagVal11, "txtCTagVal11");
            this.txtCTagVal11.Name = "txtCTagVal11";
            this.txtCTagVal11.TextChanged += new System.EventHandler(this.txtColorTagVal_TextChanged);
            // 
            // cbCTagOper11
            // 
            this.cbCTagOper11.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCTagOper11.FormattingEnabled = true;
            this.cbCTagOper11.Items.AddRange(new object[] {
            resources.GetString("cbCTagOper11.Items"),
            resources.GetString("cbCTagOper11.Items1"),
            resources.GetString("cbCTagOper11.Items2"),
            resources.GetString("cbCTagOper11.Items3"),
            resources.GetString("cbCTagOper11.Items4")});
            resources.ApplyResources(this.cbCTagOper11, "cbCTagOper11");
            this.cbCTagOper11.Name = "cbCTagOper11";
            // 
            // lblCBack11
            // 
            resources.ApplyResources(this.lblCBack11, "lblCBack11");
            this.lblCBack11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCBack11.Name = "lblCBack11";
            // 
            // lblCPen11
            // 
            resources.ApplyResources(this.lblCPen11, "lblCPen11");
            this.lblCPen11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCPen11.Name = "lblCPen11";
            // 
            // lblCTagVal11
            // 
            resources.ApplyResources(this.lblCTagVal11, "lblCTagVal11");
            this.lblCTagVal11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCTagVal11.Name = "lblCTagVal11";
            // 
            // gbCColor10
            // 
            this.gbCColor10.Controls.Add(this.btnCBack10);
            this.gbCColor10.Controls.Add(this.btnCPen10);
            this.gbCColor10.Controls.Add(this.txtCTagVal10);
            this.gbCColor10.Controls.Add(this.cbCTagOper10);
            this.gbCColor10.Controls.Add(this.lblCBack10);
            this.gbCColor10.Controls.Add(this.lblCPen10);
            this.gbCColor10.Controls.Add(this.lblCTagVal10);
            this.gbCColor10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbCColor10, "gbCColor10");
            this.gbCColor10.Name = "gbCColor10";
            this.gbCColor10.TabStop = false;
            // 
            // btnCBack10
            // 
            this.btnCBack10.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnCBack10, "btnCBack10");
            this.btnCBack10.Name = "btnCBack10";
            this.btnCBack10.UseVisualStyleBackColor = false;
            this.btnCBack10.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnCPen10
            // 
            this.btnCPen10.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btnCPen10, "btnCPen10");
            this.btnCPen10.Name = "btnCPen10";
            this.btnCPen10.UseVisualStyleBackColor = false;
            this.btnCPen10.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // txtCTagVal10
            // 
            this.txtCTagVal10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtCTagVal10, "txtCTagVal10");
            this.txtCTagVal10.Name = "txtCTagVal10";
            this.txtCTagVal10.TextChanged += new System.EventHandler(this.txtColorTagVal_TextChanged);
            // 
            // cbCTagOper10
            // 
            this.cbCTagOper10.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCTagOper10.FormattingEnabled = true;
            this.cbCTagOper10.Items.AddRange(new object[] {
            resources.GetString("cbCTagOper10.Items"),
            resources.GetString("cbCTagOper10.Items1"),
            resources.GetString("cbCTagOper10.Items2"),
            resources.GetString("cbCTagOper10.Items3"),
            resources.GetString("cbCTagOper10.Items4")});
            resources.ApplyResources(this.cbCTagOper10, "cbCTagOper10");
            this.cbCTagOper10.Name = "cbCTagOper10";
            // 
            // lblCBack10
            // 
            resources.ApplyResources(this.lblCBack10, "lblCBack10");
            this.lblCBack10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCBack10.Name = "lblCBack10";
            // 
            // lblCPen10
            // 
            resources.ApplyResources(this.lblCPen10, "lblCPen10");
            this.lblCPen10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCPen10.Name = "lblCPen10";
            // 
            // lblCTagVal10
            // 
            resources.ApplyResources(this.lblCTagVal10, "lblCTagVal10");
            this.lblCTagVal10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCTagVal10.Name = "lblCTagVal10";
            // 
            // gbCColor9
            // 
            this.gbCColor9.Controls.Add(this.btnCBack9);
            this.gbCColor9.Controls.Add(this.btnCPen9);
            this.gbCColor9.Controls.Add(this.txtCTagVal9);
            this.gbCColor9.Controls.Add(this.cbCTagOper9);
            this.gbCColor9.Controls.Add(this.lblCBack9);
            this.gbCColor9.Controls.Add(this.lblCPen9);
            this.gbCColor9.Controls.Add(this.lblCTagVal9);
            this.gbCColor9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbCColor9, "gbCColor9");
            this.gbCColor9.Name = "gbCColor9";
            this.gbCColor9.TabStop = false;
            // 
            // btnCBack9
            // 
            this.btnCBack9.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnCBack9, "btnCBack9");
            this.btnCBack9.Name = "btnCBack9";
            this.btnCBack9.UseVisualStyleBackColor = false;
            this.btnCBack9.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnCPen9
            // 
            this.btnCPen9.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btnCPen9, "btnCPen9");
            this.btnCPen9.Name = "btnCPen9";
            this.btnCPen9.UseVisualStyleBackColor = false;
            this.btnCPen9.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // txtCTagVal9
            // 
            this.txtCTagVal9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtCTagVal9, "txtCTagVal9");
            this.txtCTagVal9.Name = "txtCTagVal9";
            this.txtCTagVal9.TextChanged += new System.EventHandler(this.txtColorTagVal_TextChanged);
            // 
            // cbCTagOper9
            // 
            this.cbCTagOper9.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCTagOper9.FormattingEnabled = true;
            this.cbCTagOper9.Items.AddRange(new object[] {
            resources.GetString("cbCTagOper9.Items"),
            resources.GetString("cbCTagOper9.Items1"),
            resources.GetString("cbCTagOper9.Items2"),
            resources.GetString("cbCTagOper9.Items3"),
            resources.GetString("cbCTagOper9.Items4")});
            resources.ApplyResources(this.cbCTagOper9, "cbCTagOper9");
            this.cbCTagOper9.Name = "cbCTagOper9";
            // 
            // lblCBack9
            // 
            resources.ApplyResources(this.lblCBack9, "lblCBack9");
            this.lblCBack9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCBack9.Name = "lblCBack9";
            // 
            // lblCPen9
            // 
            resources.ApplyResources(this.lblCPen9, "lblCPen9");
            this.lblCPen9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCPen9.Name = "lblCPen9";
            // 
            // lblCTagVal9
            // 
            resources.ApplyResources(this.lblCTagVal9, "lblCTagVal9");
            this.lblCTagVal9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCTagVal9.Name = "lblCTagVal9";
            // 
            // gbCColor8
            // 
            this.gbCColor8.Controls.Add(this.btnCBack8);
            this.gbCColor8.Controls.Add(this.btnCPen8);
            this.gbCColor8.Controls.Add(this.txtCTagVal8);
            this.gbCColor8.Controls.Add(this.cbCTagOper8);
            this.gbCColor8.Controls.Add(this.lblCBack8);
            this.gbCColor8.Controls.Add(this.lblCPen8);
            this.gbCColor8.Controls.Add(this.lblCTagVal8);
            this.gbCColor8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbCColor8, "gbCColor8");
            this.gbCColor8.Name = "gbCColor8";
            this.gbCColor8.TabStop = false;
            // 
            // btnCBack8
            // 
            this.btnCBack8.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnCBack8, "btnCBack8");
            this.btnCBack8.Name = "btnCBack8";
            this.btnCBack8.UseVisualStyleBackColor = false;
            this.btnCBack8.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnCPen8
            // 
            this.btnCPen8.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btnCPen8, "btnCPen8");
            this.btnCPen8.Name = "btnCPen8";
            this.btnCPen8.UseVisualStyleBackColor = false;
            this.btnCPen8.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // txtCTagVal8
            // 
            this.txtCTagVal8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtCTagVal8, "txtCTagVal8");
            this.txtCTagVal8.Name = "txtCTagVal8";
            this.txtCTagVal8.TextChanged += new System.EventHandler(this.txtColorTagVal_TextChanged);
            // 
            // cbCTagOper8
            // 
            this.cbCTagOper8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCTagOper8.FormattingEnabled = true;
            this.cbCTagOper8.Items.AddRange(new object[] {
            resources.GetString("cbCTagOper8.Items"),
            resources.GetString("cbCTagOper8.Items1"),
            resources.GetString("cbCTagOper8.Items2"),
            resources.GetString("cbCTagOper8.Items3"),
            resources.GetString("cbCTagOper8.Items4")});
            resources.ApplyResources(this.cbCTagOper8, "cbCTagOper8");
            this.cbCTagOper8.Name = "cbCTagOper8";
            // 
            // lblCBack8
            // 
            resources.ApplyResources(this.lblCBack8, "lblCBack8");
            this.lblCBack8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCBack8.Name = "lblCBack8";
            // 
            // lblCPen8
            // 
            resources.ApplyResources(this.lblCPen8, "lblCPen8");
            this.lblCPen8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCPen8.Name = "lblCPen8";
            // 
            // lblCTagVal8
            // 
            resources.ApplyResources(this.lblCTagVal8, "lblCTagVal8");
            this.lblCTagVal8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCTagVal8.Name = "lblCTagVal8";
            // 
            // gbCColor5
            // 
            this.gbCColor5.Controls.Add(this.btnCBack5);
            this.gbCColor5.Controls.Add(this.btnCPen5);
            this.gbCColor5.Controls.Add(this.txtCTagVal5);
            this.gbCColor5.Controls.Add(this.cbCTagOper5);
            this.gbCColor5.Controls.Add(this.lblCBack5);
            this.gbCColor5.Controls.Add(this.lblCPen5);
            this.gbCColor5.Controls.Add(this.lblCTagVal5);
            this.gbCColor5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbCColor5, "gbCColor5");
            this.gbCColor5.Name = "gbCColor5";
            this.gbCColor5.TabStop = false;
            // 
            // btnCBack5
            // 
            this.btnCBack5.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnCBack5, "btnCBack5");
            this.btnCBack5.Name = "btnCBack5";
            this.btnCBack5.UseVisualStyleBackColor = false;
            this.btnCBack5.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnCPen5
            // 
            this.btnCPen5.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btnCPen5, "btnCPen5");
            this.btnCPen5.Name = "btnCPen5";
            this.btnCPen5.UseVisualStyleBackColor = false;
            this.btnCPen5.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // txtCTagVal5
            // 
            this.txtCTagVal5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtCTagVal5, "txtCTagVal5");
            this.txtCTagVal5.Name = "txtCTagVal5";
            this.txtCTagVal5.TextChanged += new System.EventHandler(this.txtColorTagVal_TextChanged);
            // 
            // cbCTagOper5
            // 
            this.cbCTagOper5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCTagOper5.FormattingEnabled = true;
            this.cbCTagOper5.Items.AddRange(new object[] {
            resources.GetString("cbCTagOper5.Items"),
            resources.GetString("cbCTagOper5.Items1"),
            resources.GetString("cbCTagOper5.Items2"),
            resources.GetString("cbCTagOper5.Items3"),
            resources.GetString("cbCTagOper5.Items4")});
            resources.ApplyResources(this.cbCTagOper5, "cbCTagOper5");
            this.cbCTagOper5.Name = "cbCTagOper5";
            // 
            // lblCBack5
            // 
            resources.ApplyResources(this.lblCBack5, "lblCBack5");
            this.lblCBack5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCBack5.Name = "lblCBack5";
            // 
            // lblCPen5
            // 
            resources.ApplyResources(this.lblCPen5, "lblCPen5");
            this.lblCPen5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCPen5.Name = "lblCPen5";
            // 
            // lblCTagVal5
            // 
            resources.ApplyResources(this.lblCTagVal5, "lblCTagVal5");
            this.lblCTagVal5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCTagVal5.Name = "lblCTagVal5";
            // 
            // gbCColor7
            // 
            this.gbCColor7.Controls.Add(this.btnCBack7);
            this.gbCColor7.Controls.Add(this.btnCPen7);
            this.gbCColor7.Controls.Add(this.txtCTagVal7);
            this.gbCColor7.Controls.Add(this.cbCTagOper7);
            this.gbCColor7.Controls.Add(this.lblCBack7);
            this.gbCColor7.Controls.Add(this.lblCPen7);
            this.gbCColor7.Controls.Add(this.lblCTagVal7);
            this.gbCColor7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbCColor7, "gbCColor7");
            this.gbCColor7.Name = "gbCColor7";
            this.gbCColor7.TabStop = false;
            // 
            // btnCBack7
            // 
            this.btnCBack7.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnCBack7, "btnCBack7");
            this.btnCBack7.Name = "btnCBack7";
            this.btnCBack7.UseVisualStyleBackColor = false;
            this.btnCBack7.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnCPen7
            // 
            this.btnCPen7.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btnCPen7, "btnCPen7");
            this.btnCPen7.Name = "btnCPen7";
            this.btnCPen7.UseVisualStyleBackColor = false;
            this.btnCPen7.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // txtCTagVal7
            // 
            this.txtCTagVal7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtCTagVal7, "txtCTagVal7");
            this.txtCTagVal7.Name = "txtCTagVal7";
            this.txtCTagVal7.TextChanged += new System.EventHandler(this.txtColorTagVal_TextChanged);
            // 
            // cbCTagOper7
            // 
            this.cbCTagOper7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCTagOper7.FormattingEnabled = true;
            this.cbCTagOper7.Items.AddRange(new object[] {
            resources.GetString("cbCTagOper7.Items"),
            resources.GetString("cbCTagOper7.Items1"),
            resources.GetString("cbCTagOper7.Items2"),
            resources.GetString("cbCTagOper7.Items3"),
            resources.GetString("cbCTagOper7.Items4")});
            resources.ApplyResources(this.cbCTagOper7, "cbCTagOper7");
            this.cbCTagOper7.Name = "cbCTagOper7";
            // 
            // lblCBack7
            // 
            resources.ApplyResources(this.lblCBack7, "lblCBack7");
            this.lblCBack7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCBack7.Name = "lblCBack7";
            // 
            // lblCPen7
            // 
            resources.ApplyResources(this.lblCPen7, "lblCPen7");
            this.lblCPen7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCPen7.Name = "lblCPen7";
            // 
            // lblCTagVal7
            // 
            resources.ApplyResources(this.lblCTagVal7, "lblCTagVal7");
            this.lblCTagVal7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCTagVal7.Name = "lblCTagVal7";
            // 
            // gbCColor6
            // 
            this.gbCColor6.Controls.Add(this.btnCBack6);
            this.gbCColor6.Controls.Add(this.btnCPen6);
            this.gbCColor6.Controls.Add(this.txtCTagVal6);
            this.gbCColor6.Controls.Add(this.cbCTagOper6);
            this.gbCColor6.Controls.Add(this.lblCBack6);
            this.gbCColor6.Controls.Add(this.lblCPen6);
            this.gbCColor6.Controls.Add(this.lblCTagVal6);
            this.gbCColor6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbCColor6, "gbCColor6");
            this.gbCColor6.Name = "gbCColor6";
            this.gbCColor6.TabStop = false;
            // 
            // btnCBack6
            // 
            this.btnCBack6.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnCBack6, "btnCBack6");
            this.btnCBack6.Name = "btnCBack6";
            this.btnCBack6.UseVisualStyleBackColor = false;
            this.btnCBack6.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnCPen6
            // 
            this.btnCPen6.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btnCPen6, "btnCPen6");
            this.btnCPen6.Name = "btnCPen6";
            this.btnCPen6.UseVisualStyleBackColor = false;
            this.btnCPen6.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // txtCTagVal6
            // 
            this.txtCTagVal6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtCTagVal6, "txtCTagVal6");
            this.txtCTagVal6.Name = "txtCTagVal6";
            this.txtCTagVal6.TextChanged += new System.EventHandler(this.txtColorTagVal_TextChanged);
            // 
            // cbCTagOper6
            // 
            this.cbCTagOper6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCTagOper6.FormattingEnabled = true;
            this.cbCTagOper6.Items.AddRange(new object[] {
            resources.GetString("cbCTagOper6.Items"),
            resources.GetString("cbCTagOper6.Items1"),
            resources.GetString("cbCTagOper6.Items2"),
            resources.GetString("cbCTagOper6.Items3"),
            resources.GetString("cbCTagOper6.Items4")});
            resources.ApplyResources(this.cbCTagOper6, "cbCTagOper6");
            this.cbCTagOper6.Name = "cbCTagOper6";
            // 
            // lblCBack6
            // 
            resources.ApplyResources(this.lblCBack6, "lblCBack6");
            this.lblCBack6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCBack6.Name = "lblCBack6";
            // 
            // lblCPen6
            // 
            resources.ApplyResources(this.lblCPen6, "lblCPen6");
            this.lblCPen6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCPen6.Name = "lblCPen6";
            // 
            // lblCTagVal6
            // 
            resources.ApplyResources(this.lblCTagVal6, "lblCTagVal6");
            this.lblCTagVal6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCTagVal6.Name = "lblCTagVal6";
            // 
            // gbCColor4
            // 
            this.gbCColor4.Controls.Add(this.btnCBack4);
            this.gbCColor4.Controls.Add(this.btnCPen4);
            this.gbCColor4.Controls.Add(this.txtCTagVal4);
            this.gbCColor4.Controls.Add(this.cbCTagOper4);
            this.gbCColor4.Controls.Add(this.lblCBack4);
            this.gbCColor4.Controls.Add(this.lblCPen4);
            this.gbCColor4.Controls.Add(this.lblCTagVal4);
            this.gbCColor4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbCColor4, "gbCColor4");
            this.gbCColor4.Name = "gbCColor4";
            this.gbCColor4.TabStop = false;
            // 
            // btnCBack4
            // 
            this.btnCBack4.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnCBack4, "btnCBack4");
            this.btnCBack4.Name = "btnCBack4";
            this.btnCBack4.UseVisualStyleBackColor = false;
            this.btnCBack4.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnCPen4
            // 
            this.btnCPen4.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btnCPen4, "btnCPen4");
            this.btnCPen4.Name = "btnCPen4";
            this.btnCPen4.UseVisualStyleBackColor = false;
            this.btnCPen4.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // txtCTagVal4
            // 
            this.txtCTagVal4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtCTagVal4, "txtCTagVal4");
            this.txtCTagVal4.Name = "txtCTagVal4";
            this.txtCTagVal4.TextChanged += new System.EventHandler(this.txtColorTagVal_TextChanged);
            // 
            // cbCTagOper4
            // 
            this.cbCTagOper4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCTagOper4.FormattingEnabled = true;
            this.cbCTagOper4.Items.AddRange(new object[] {
            resources.GetString("cbCTagOper4.Items"),
            resources.GetString("cbCTagOper4.Items1"),
            resources.GetString("cbCTagOper4.Items2"),
            resources.GetString("cbCTagOper4.Items3"),
            resources.GetString("cbCTagOper4.Items4")});
            resources.ApplyResources(this.cbCTagOper4, "cbCTagOper4");
            this.cbCTagOper4.Name = "cbCTagOper4";
            // 
            // lblCBack4
            // 
            resources.ApplyResources(this.lblCBack4, "lblCBack4");
            this.lblCBack4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCBack4.Name = "lblCBack4";
            // 
            // lblCPen4
            // 
            resources.ApplyResources(this.lblCPen4, "lblCPen4");
            this.lblCPen4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCPen4.Name = "lblCPen4";
            // 
            // lblCTagVal4
            // 
            resources.ApplyResources(this.lblCTagVal4, "lblCTagVal4");
            this.lblCTagVal4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCTagVal4.Name = "lblCTagVal4";
            // 
            // gbCColor3
            // 
            this.gbCColor3.Controls.Add(this.btnCBack3);
            this.gbCColor3.Controls.Add(this.btnCPen3);
            this.gbCColor3.Controls.Add(this.txtCTagVal3);
            this.gbCColor3.Controls.Add(this.cbCTagOper3);
            this.gbCColor3.Controls.Add(this.lblCBack3);
            this.gbCColor3.Controls.Add(this.lblCPen3);
            this.gbCColor3.Controls.Add(this.lblCTagVal3);
            this.gbCColor3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbCColor3, "gbCColor3");
            this.gbCColor3.Name = "gbCColor3";
            this.gbCColor3.TabStop = false;
            // 
            // btnCBack3
            // 
            this.btnCBack3.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnCBack3, "btnCBack3");
            this.btnCBack3.Name = "btnCBack3";
            this.btnCBack3.UseVisualStyleBackColor = false;
            this.btnCBack3.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnCPen3
            // 
            this.btnCPen3.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btnCPen3, "btnCPen3");
            this.btnCPen3.Name = "btnCPen3";
            this.btnCPen3.UseVisualStyleBackColor = false;
            this.btnCPen3.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // txtCTagVal3
            // 
            this.txtCTagVal3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtCTagVal3, "txtCTagVal3");
            this.txtCTagVal3.Name = "txtCTagVal3";
            this.txtCTagVal3.TextChanged += new System.EventHandler(this.txtColorTagVal_TextChanged);
            // 
            // cbCTagOper3
            // 
            this.cbCTagOper3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCTagOper3.FormattingEnabled = true;
            this.cbCTagOper3.Items.AddRange(new object[] {
            resources.GetString("cbCTagOper3.Items"),
            resources.GetString("cbCTagOper3.Items1"),
            resources.GetString("cbCTagOper3.Items2"),
            resources.GetString("cbCTagOper3.Items3"),
            resources.GetString("cbCTagOper3.Items4")});
            resources.ApplyResources(this.cbCTagOper3, "cbCTagOper3");
            this.cbCTagOper3.Name = "cbCTagOper3";
            // 
            // lblCBack3
            // 
            resources.ApplyResources(this.lblCBack3, "lblCBack3");
            this.lblCBack3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCBack3.Name = "lblCBack3";
            // 
            // lblCPen3
            // 
            resources.ApplyResources(this.lblCPen3, "lblCPen3");
            this.lblCPen3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCPen3.Name = "lblCPen3";
            // 
            // lblCTagVal3
            // 
            resources.ApplyResources(this.lblCTagVal3, "lblCTagVal3");
            this.lblCTagVal3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCTagVal3.Name = "lblCTagVal3";
            // 
            // btnCTagList
            // 
            this.btnCTagList.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnCTagList, "btnCTagList");
            this.btnCTagList.Name = "btnCTagList";
            this.btnCTagList.UseVisualStyleBackColor = false;
            this.btnCTagList.Click += new System.EventHandler(this.btnCTagList_Click);
            // 
            // gbCColor2
            // 
            this.gbCColor2.Controls.Add(this.btnCBack2);
            this.gbCColor2.Controls.Add(this.btnCPen2);
            this.gbCColor2.Controls.Add(this.txtCTagVal2);
            this.gbCColor2.Controls.Add(this.cbCTagOper2);
            this.gbCColor2.Controls.Add(this.lblCBack2);
            this.gbCColor2.Controls.Add(this.lblCPen2);
            this.gbCColor2.Controls.Add(this.lblCTagVal2);
            this.gbCColor2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbCColor2, "gbCColor2");
            this.gbCColor2.Name = "gbCColor2";
            this.gbCColor2.TabStop = false;
            // 
            // btnCBack2
            // 
            this.btnCBack2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnCBack2, "btnCBack2");
            this.btnCBack2.Name = "btnCBack2";
            this.btnCBack2.UseVisualStyleBackColor = false;
            this.btnCBack2.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnCPen2
            // 
            this.btnCPen2.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btnCPen2, "btnCPen2");
            this.btnCPen2.Name = "btnCPen2";
            this.btnCPen2.UseVisualStyleBackColor = false;
            this.btnCPen2.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // txtCTagVal2
            // 
            this.txtCTagVal2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtCTagVal2, "txtCTagVal2");
            this.txtCTagVal2.Name = "txtCTagVal2";
            this.txtCTagVal2.TextChanged += new System.EventHandler(this.txtColorTagVal_TextChanged);
            // 
            // cbCTagOper2
            // 
            this.cbCTagOper2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCTagOper2.FormattingEnabled = true;
            this.cbCTagOper2.Items.AddRange(new object[] {
            resources.GetString("cbCTagOper2.Items"),
            resources.GetString("cbCTagOper2.Items1"),
            resources.GetString("cbCTagOper2.Items2"),
            resources.GetString("cbCTagOper2.Items3"),
            resources.GetString("cbCTagOper2.Items4")});
            resources.ApplyResources(this.cbCTagOper2, "cbCTagOper2");
            this.cbCTagOper2.Name = "cbCTagOper2";
            // 
            // lblCBack2
            // 
            resources.ApplyResources(this.lblCBack2, "lblCBack2");
            this.lblCBack2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCBack2.Name = "lblCBack2";
            // 
            // lblCPen2
            // 
            resources.ApplyResources(this.lblCPen2, "lblCPen2");
            this.lblCPen2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCPen2.Name = "lblCPen2";
            // 
            // lblCTagVal2
            // 
            resources.ApplyResources(this.lblCTagVal2, "lblCTagVal2");
            this.lblCTagVal2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCTagVal2.Name = "lblCTagVal2";
            // 
            // panBlink
            // 
            this.panBlink.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panBlink.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panBlink.Controls.Add(this.nudInterval);
            this.panBlink.Controls.Add(this.lblBTagName);
            this.panBlink.Controls.Add(this.lblBIntervalDesc);
            this.panBlink.Controls.Add(this.txtBTagName);
            this.panBlink.Controls.Add(this.lblBInterval);
            this.panBlink.Controls.Add(this.gbBlink);
            this.panBlink.Controls.Add(this.btnBTagList);
            resources.ApplyResources(this.panBlink, "panBlink");
            this.panBlink.Name = "panBlink";
            // 
            // gbCColor1
            // 
            this.gbCColor1.Controls.Add(this.btnCBack1);
            this.gbCColor1.Controls.Add(this.btnCPen1);
            this.gbCColor1.Controls.Add(this.txtCTagVal1);
            this.gbCColor1.Controls.Add(this.cbCTagOper1);
            this.gbCColor1.Controls.Add(this.lblCBack1);
            this.gbCColor1.Controls.Add(this.lblCPen1);
            this.gbCColor1.Controls.Add(this.lblCTagVal1);
            this.gbCColor1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbCColor1, "gbCColor1");
            this.gbCColor1.Name = "gbCColor1";
            this.gbCColor1.TabStop = false;
            // 
            // btnCBack1
            // 
            this.btnCBack1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnCBack1, "btnCBack1");
            this.btnCBack1.Name = "btnCBack1";
            this.btnCBack1.UseVisualStyleBackColor = false;
            this.btnCBack1.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnCPen1
            // 
            this.btnCPen1.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btnCPen1, "btnCPen1");
            this.btnCPen1.Name = "btnCPen1";
            this.btnCPen1.UseVisualStyleBackColor = false;
            this.btnCPen1.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // txtCTagVal1
            // 
            this.txtCTagVal1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtCTagVal1, "txtCTagVal1");
            this.txtCTagVal1.Name = "txtCTagVal1";
            this.txtCTagVal1.TextChanged += new System.EventHandler(this.txtColorTagVal_TextChanged);
            // 
            // cbCTagOper1
            // 
            this.cbCTagOper1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCTagOper1.FormattingEnabled = true;
            this.cbCTagOper1.Items.AddRange(new object[] {
            resources.GetString("cbCTagOper1.Items"),
            resources.GetString("cbCTagOper1.Items1"),
            resources.GetString("cbCTagOper1.Items2"),
            resources.GetString("cbCTagOper1.Items3"),
            resources.GetString("cbCTagOper1.Items4")});
            resources.ApplyResources(this.cbCTagOper1, "cbCTagOper1");
            this.cbCTagOper1.Name = "cbCTagOper1";
            // 
            // lblCBack1
            // 
            resources.ApplyResources(this.lblCBack1, "lblCBack1");
            this.lblCBack1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCBack1.Name = "lblCBack1";
            // 
            // lblCPen1
            // 
            resources.ApplyResources(this.lblCPen1, "lblCPen1");
            this.lblCPen1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCPen1.Name = "lblCPen1";
            // 
            // lblCTagVal1
            // 
            resources.ApplyResources(this.lblCTagVal1, "lblCTagVal1");
            this.lblCTagVal1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCTagVal1.Name = "lblCTagVal1";
            // 
            // txtCTagName
            // 
            this.txtCTagName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCTagName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.txtCTagName, "txtCTagName");
            this.txtCTagName.Name = "txtCTagName";
            this.txtCTagName.TextChanged += new System.EventHandler(this.txtCTagName_TextChanged);
            // 
            // lblCTagName
            // 
            resources.ApplyResources(this.lblCTagName, "lblCTagName");
            this.lblCTagName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCTagName.Name = "lblCTagName";
            this.lblCTagName.Click += new System.EventHandler(this.lblCTagName_Click);
            // 
            // tabActEffect
            // 
            resources.ApplyResources(this.tabActEffect, "tabActEffect");
            this.tabActEffect.Controls.Add(this.pgTouchColor);
            this.tabActEffect.Controls.Add(this.pgTouchAction);
            this.tabActEffect.Name = "tabActEffect";
            this.tabActEffect.SelectedIndex = 0;
            // 
            // pgTouchColor
            // 
            this.pgTouchColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pgTouchColor.Controls.Add(this.chkTouchColorEffect);
            this.pgTouchColor.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.pgTouchColor, "pgTouchColor");
            this.pgTouchColor.Name = "pgTouchColor";
            this.pgTouchColor.UseVisualStyleBackColor = true;
            // 
            // chkTouchColorEffect
            // 
            resources.ApplyResources(this.chkTouchColorEffect, "chkTouchColorEffect");
            this.chkTouchColorEffect.Name = "chkTouchColorEffect";
            this.chkTouchColorEffect.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnTouchBackColorEffect);
            this.groupBox1.Controls.Add(this.lblTouchPenColorEffect);
            this.groupBox1.Controls.Add(this.btnTouchPenColorEffect);
            this.groupBox1.Controls.Add(this.lblTouchBackColorEffect);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnTouchBackColorEffect
            // 
            this.btnTouchBackColorEffect.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnTouchBackColorEffect, "btnTouchBackColorEffect");
            this.btnTouchBackColorEffect.Name = "btnTouchBackColorEffect";
            this.btnTouchBackColorEffect.UseVisualStyleBackColor = false;
            this.btnTouchBackColorEffect.Click += new System.EventHandler(this.btnTouchColorEffect_Click);
            // 
            // lblTouchPenColorEffect
            // 
            resources.ApplyResources(this.lblTouchPenColorEffect, "lblTouchPenColorEffect");
            this.lblTouchPenColorEffect.Name = "lblTouchPenColorEffect";
            // 
            // btnTouchPenColorEffect
            // 
            this.btnTouchPenColorEffect.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btnTouchPenColorEffect, "btnTouchPenColorEffect");
            this.btnTouchPenColorEffect.Name = "btnTouchPenColorEffect";
            this.btnTouchPenColorEffect.UseVisualStyleBackColor = false;
            this.btnTouchPenColorEffect.Click += new System.EventHandler(this.btnTouchColorEffect_Click);
            // 
            // lblTouchBackColorEffect
            // 
            resources.ApplyResources(this.lblTouchBackColorEffect, "lblTouchBackColorEffect");
            this.lblTouchBackColorEffect.Name = "lblTouchBackColorEffect";
            // 
            // pgTouchAction
            // 
            this.pgTouchAction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pgTouchAction.Controls.Add(this.lblAction);
            this.pgTouchAction.Controls.Add(this.tabActType);
            this.pgTouchAction.Controls.Add(this.chkActOnlyOneTouch);
            this.pgTouchAction.Controls.Add(this.cbActType);
            resources.ApplyResources(this.pgTouchAction, "pgTouchAction");
            this.pgTouchAction.Name = "pgTouchAction";
            this.pgTouchAction.UseVisualStyleBackColor = true;
            // 
            // lblAction
            // 
            resources.ApplyResources(this.lblAction, "lblAction");
            this.lblAction.Name = "lblAction";
            // 
            // tabActType
            // 
            resources.ApplyResources(this.tabActType, "tabActType");
            this.tabActType.Controls.Add(this.pgPage);
            this.tabActType.Controls.Add(this.pgTagVal);
            this.tabActType.Controls.Add(this.pgDigTagVal);
            this.tabActType.Name = "tabActType";
            this.tabActType.SelectedIndex = 0;
            // 
            // pgPage
            // 
            this.pgPage.BackColor = System.Drawing.Color.LightSteelBlue;
            this.pgPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pgPage.Controls.Add(this.btnSearchOpenPage);
            this.pgPage.Controls.Add(this.btnSearchPrevPage);
            this.pgPage.Controls.Add(this.lblOpen);
            this.pgPage.Controls.Add(this.lblPrev);
            this.pgPage.Controls.Add(this.txtOpen);
            this.pgPage.Controls.Add(this.txtPrev);
            resources.ApplyResources(this.pgPage, "pgPage");
            this.pgPage.Name = "pgPage";
            // 
            // btnSearchOpenPage
            // 
            resources.ApplyResources(this.btnSearchOpenPage, "btnSearchOpenPage");
            this.btnSearchOpenPage.Name = "btnSearchOpenPage";
            this.btnSearchOpenPage.UseVisualStyleBackColor = true;
            this.btnSearchOpenPage.Click += new System.EventHandler(this.btnSearchOpenPage_Click);
            // 
            // btnSearchPrevPage
            // 
            resources.ApplyResources(this.btnSearchPrevPage, "btnSearchPrevPage");
            this.btnSearchPrevPage.Name = "btnSearchPrevPage";
            this.btnSearchPrevPage.UseVisualStyleBackColor = true;
            this.btnSearchPrevPage.Click += new System.EventHandler(this.btnSearchPrevPage_Click);
            // 
            // lblOpen
            // 
            resources.ApplyResources(this.lblOpen, "lblOpen");
            this.lblOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblOpen.Name = "lblOpen";
            // 
            // lblPrev
            // 
            resources.ApplyResources(this.lblPrev, "lblPrev");
            this.lblPrev.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblPrev.Name = "lblPrev";
            // 
            // txtOpen
            // 
            this.txtOpen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtOpen.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.txtOpen, "txtOpen");
            this.txtOpen.Name = "txtOpen";
            this.txtOpen.TextChanged += new System.EventHandler(this.txtOpen_TextChanged);
            // 
            // txtPrev
            // 
            this.txtPrev.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPrev.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.txtPrev, "txtPrev");
            this.txtPrev.Name = "txtPrev";
            this.txtPrev.TextChanged += new System.EventHandler(this.txtPrev_TextChanged);
            // 
            // pgTagVal
            // 
            this.pgTagVal.BackColor = System.Drawing.Color.LightSteelBlue;
            this.pgTagVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pgTagVal.Controls.Add(this.btnTTTagList);
            this.pgTagVal.Controls.Add(this.txtTagVal);
            this.pgTagVal.Controls.Add(this.lblTagVal);
            this.pgTagVal.Controls.Add(this.txtTagName);
            this.pgTagVal.Controls.Add(this.lblTagName);
            resources.ApplyResources(this.pgTagVal, "pgTagVal");
            this.pgTagVal.Name = "pgTagVal";
            // 
            // btnTTTagList
            // 
            this.btnTTTagList.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnTTTagList, "btnTTTagList");
            this.btnTTTagList.Name = "btnTTTagList";
            this.btnTTTagList.UseVisualStyleBackColor = false;
            this.btnTTTagList.Click += new System.EventHandler(this.btnTTTagList_Click);
            // 
            // txtTagVal
            // 
            this.txtTagVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtTagVal, "txtTagVal");
            this.txtTagVal.Name = "txtTagVal";
            // 
            // lblTagVal
            // 
            resources.ApplyResources(this.lblTagVal, "lblTagVal");
            this.lblTagVal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblTagVal.Name = "lblTagVal";
            // 
            // txtTagName
            // 
            this.txtTagName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTagName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.txtTagName, "txtTagName");
            this.txtTagName.Name = "txtTagName";
            // 
            // lblTagName
            // 
            resources.ApplyResources(this.lblTagName, "lblTagName");
            this.lblTagName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblTagName.Name = "lblTagName";
            // 
            // pgDigTagVal
            // 
            this.pgDigTagVal.BackColor = System.Drawing.Color.LightSteelBlue;
            this.pgDigTagVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pgDigTagVal.Controls.Add(this.btnTDTagList);
            this.pgDigTagVal.Controls.Add(this.gbDigTagVal);
            this.pgDigTagVal.Controls.Add(this.txtDigTagName);
            this.pgDigTagVal.Controls.Add(this.lblDigTagName);
            resources.ApplyResources(this.pgDigTagVal, "pgDigTagVal");
            this.pgDigTagVal.Name = "pgDigTagVal";
            // 
            // btnTDTagList
            // 
            this.btnTDTagList.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnTDTagList, "btnTDTagList");
            this.btnTDTagList.Name = "btnTDTagList";
            this.btnTDTagList.UseVisualStyleBackColor = false;
            this.btnTDTagList.Click += new System.EventHandler(this.btnTDTagList_Click);
            // 
            // gbDigTagVal
            // 
            this.gbDigTagVal.Controls.Add(this.rbnToggle);
            this.gbDigTagVal.Controls.Add(this.rbnReset);
            this.gbDigTagVal.Controls.Add(this.rbnSet);
            this.gbDigTagVal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbDigTagVal, "gbDigTagVal");
            this.gbDigTagVal.Name = "gbDigTagVal";
            this.gbDigTagVal.TabStop = false;
            // 
            // rbnToggle
            // 
            resources.ApplyResources(this.rbnToggle, "rbnToggle");
            this.rbnToggle.Name = "rbnToggle";
            this.rbnToggle.UseVisualStyleBackColor = true;
            // 
            // rbnReset
            // 
            resources.ApplyResources(this.rbnReset, "rbnReset");
            this.rbnReset.Name = "rbnReset";
            this.rbnReset.UseVisualStyleBackColor = true;
            // 
            // rbnSet
            // 
            resources.ApplyResources(this.rbnSet, "rbnSet");
            this.rbnSet.Checked = true;
            this.rbnSet.Name = "rbnSet";
            this.rbnSet.TabStop = true;
            this.rbnSet.UseVisualStyleBackColor = true;
            // 
            // txtDigTagName
            // 
            this.txtDigTagName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDigTagName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.txtDigTagName, "txtDigTagName");
            this.txtDigTagName.Name = "txtDigTagName";
            // 
            // lblDigTagName
            // 
            resources.ApplyResources(this.lblDigTagName, "lblDigTagName");
            this.lblDigTagName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblDigTagName.Name = "lblDigTagName";
            // 
            // chkActOnlyOneTouch
            // 
            resources.ApplyResources(this.chkActOnlyOneTouch, "chkActOnlyOneTouch");
            this.chkActOnlyOneTouch.Name = "chkActOnlyOneTouch";
            this.chkActOnlyOneTouch.UseVisualStyleBackColor = true;
            // 
            // cbActType
            // 
            this.cbActType.BackColor = System.Drawing.SystemColors.Window;
            this.cbActType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbActType.FormattingEnabled = true;
            this.cbActType.Items.AddRange(new object[] {
            resources.GetString("cbActType.Items"),
            resources.GetString("cbActType.Items1"),
            resources.GetString("cbActType.Items2")});
            resources.ApplyResources(this.cbActType, "cbActType");
            this.cbActType.Name = "cbActType";
            this.cbActType.SelectedValueChanged += new System.EventHandler(this.cbActType_SelectedValueChanged);
            // 
            // udFontSize
            // 
            this.udFontSize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.udFontSize.Items.Add(resources.GetString("udFontSize.Items"));
            this.udFontSize.Items.Add(resources.GetString("udFontSize.Items1"));
            this.udFontSize.Items.Add(resources.GetString("udFontSize.Items2"));
            this.udFontSize.Items.Add(resources.GetString("udFontSize.Items3"));
            this.udFontSize.Items.Add(resources.GetString("udFontSize.Items4"));
            this.udFontSize.Items.Add(resources.GetString("udFontSize.Items5"));
            this.udFontSize.Items.Add(resources.GetString("udFontSize.Items6"));
            this.udFontSize.Items.Add(resources.GetString("udFontSize.Items7"));
            this.udFontSize.Items.Add(resources.GetString("udFontSize.Items8"));
            resources.ApplyResources(this.udFontSize, "udFontSize");
            this.udFontSize.Name = "udFontSize";
            // 
            // lblFontSize
            // 
            resources.ApplyResources(this.lblFontSize, "lblFontSize");
            this.lblFontSize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblFontSize.Name = "lblFontSize";
            // 
            // txtText
            // 
            this.txtText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtText, "txtText");
            this.txtText.Name = "txtText";
            // 
            // btnTTagList
            // 
            this.btnTTagList.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnTTagList, "btnTTagList");
            this.btnTTagList.Name = "btnTTagList";
            this.btnTTagList.UseVisualStyleBackColor = false;
            this.btnTTagList.Click += new System.EventHandler(this.btnTTagList_Click);
            // 
            // gbTagType
            // 
            this.gbTagType.Controls.Add(this.cbDiplayFormat);
            this.gbTagType.Controls.Add(this.lblDisplayFormat);
            this.gbTagType.Controls.Add(this.rbnStr);
            this.gbTagType.Controls.Add(this.rbnAnalog);
            this.gbTagType.Controls.Add(this.rbnDig);
            this.gbTagType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbTagType, "gbTagType");
            this.gbTagType.Name = "gbTagType";
            this.gbTagType.TabStop = false;
            // 
            // cbDiplayFormat
            // 
            this.cbDiplayFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbDiplayFormat, "cbDiplayFormat");
            this.cbDiplayFormat.FormattingEnabled = true;
            this.cbDiplayFormat.Name = "cbDiplayFormat";
            // 
            // lblDisplayFormat
            // 
            resources.ApplyResources(this.lblDisplayFormat, "lblDisplayFormat");
            this.lblDisplayFormat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblDisplayFormat.Name = "lblDisplayFormat";
            // 
            // rbnStr
            // 
            resources.ApplyResources(this.rbnStr, "rbnStr");
            this.rbnStr.Name = "rbnStr";
            this.rbnStr.UseVisualStyleBackColor = true;
            this.rbnStr.CheckedChanged += new System.EventHandler(this.rbnStr_CheckedChanged);
            // 
            // rbnAnalog
            // 
            resources.ApplyResources(this.rbnAnalog, "rbnAnalog");
            this.rbnAnalog.Name = "rbnAnalog";
            this.rbnAnalog.UseVisualStyleBackColor = true;
            this.rbnAnalog.CheckedChanged += new System.EventHandler(this.rbnAnalog_CheckedChanged);
            // 
            // rbnDig
            // 
            resources.ApplyResources(this.rbnDig, "rbnDig");
            this.rbnDig.Checked = true;
            this.rbnDig.Name = "rbnDig";
            this.rbnDig.TabStop = true;
            this.rbnDig.UseVisualStyleBackColor = true;
            this.rbnDig.CheckedChanged += new System.EventHandler(this.rbnDig_CheckedChanged);
            // 
            // lblTTagName
            // 
            resources.ApplyResources(this.lblTTagName, "lblTTagName");
            this.lblTTagName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblTTagName.Name = "lblTTagName";
            // 
            // txtTTagName
            // 
            this.txtTTagName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTTagName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.txtTTagName, "txtTTagName");
            this.txtTTagName.Name = "txtTTagName";
            // 
            // udTFontSize
            // 
            this.udTFontSize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.udTFontSize.Items.Add(resources.GetString("udTFontSize.Items"));
            this.udTFontSize.Items.Add(resources.GetString("udTFontSize.Items1"));
            this.udTFontSize.Items.Add(resources.GetString("udTFontSize.Items2"));
            this.udTFontSize.Items.Add(resources.GetString("udTFontSize.Items3"));
            this.udTFontSize.Items.Add(resources.GetString("udTFontSize.Items4"));
            this.udTFontSize.Items.Add(resources.GetString("udTFontSize.Items5"));
            this.udTFontSize.Items.Add(resources.GetString("udTFontSize.Items6"));
            this.udTFontSize.Items.Add(resources.GetString("udTFontSize.Items7"));
            this.udTFontSize.Items.Add(resources.GetString("udTFontSize.Items8"));
            resources.ApplyResources(this.udTFontSize, "udTFontSize");
            this.udTFontSize.Name = "udTFontSize";
            // 
            // lblTFontSize
            // 
            resources.ApplyResources(this.lblTFontSize, "lblTFontSize");
            this.lblTFontSize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblTFontSize.Name = "lblTFontSize";
            // 
            // gbConfiguration
            // 
            this.gbConfiguration.Controls.Add(this.chkTouch);
            this.gbConfiguration.Controls.Add(this.chkHSize);
            this.gbConfiguration.Controls.Add(this.chkVSize);
            this.gbConfiguration.Controls.Add(this.chkCColor);
            this.gbConfiguration.Controls.Add(this.chkBlink);
            this.gbConfiguration.Controls.Add(this.chkVisible);
            this.gbConfiguration.Controls.Add(this.btnTagVal);
            this.gbConfiguration.Controls.Add(this.btnText);
            this.gbConfiguration.Controls.Add(this.btnTouch);
            this.gbConfiguration.Controls.Add(this.btnHSize);
            this.gbConfiguration.Controls.Add(this.btnVerticalSize);
            this.gbConfiguration.Controls.Add(this.btnCColor);
            this.gbConfiguration.Controls.Add(this.btnBlink);
            this.gbConfiguration.Controls.Add(this.btnVisible);
            this.gbConfiguration.Controls.Add(this.btnCommon);
            this.gbConfiguration.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbConfiguration, "gbConfiguration");
            this.gbConfiguration.Name = "gbConfiguration";
            this.gbConfiguration.TabStop = false;
            // 
            // chkTouch
            // 
            resources.ApplyResources(this.chkTouch, "chkTouch");
            this.chkTouch.Name = "chkTouch";
            this.chkTouch.UseVisualStyleBackColor = true;
            this.chkTouch.CheckedChanged += new System.EventHandler(this.chkTouch_CheckedChanged);
            // 
            // chkHSize
            // 
            resources.ApplyResources(this.chkHSize, "chkHSize");
            this.chkHSize.Name = "chkHSize";
            this.chkHSize.UseVisualStyleBackColor = true;
            this.chkHSize.CheckedChanged += new System.EventHandler(this.chkHSize_CheckedChanged);
            // 
            // chkVSize
            // 
            resources.ApplyResources(this.chkVSize, "chkVSize");
            this.chkVSize.Name = "chkVSize";
            this.chkVSize.UseVisualStyleBackColor = true;
            this.chkVSize.CheckedChanged += new System.EventHandler(this.chkVSize_CheckedChanged);
            // 
            // chkCColor
            // 
            resources.ApplyResources(this.chkCColor, "chkCColor");
            this.chkCColor.Name = "chkCColor";
            this.chkCColor.UseVisualStyleBackColor = true;
            this.chkCColor.CheckedChanged += new System.EventHandler(this.chkCColor_CheckedChanged);
            // 
            // chkBlink
            // 
            resources.ApplyResources(this.chkBlink, "chkBlink");
            this.chkBlink.Name = "chkBlink";
            this.chkBlink.UseVisualStyleBackColor = true;
            this.chkBlink.CheckedChanged += new System.EventHandler(this.chkBlink_CheckedChanged);
            // 
            // chkVisible
            // 
            resources.ApplyResources(this.chkVisible, "chkVisible");
            this.chkVisible.Name = "chkVisible";
            this.chkVisible.UseVisualStyleBackColor = true;
            this.chkVisible.CheckedChanged += new System.EventHandler(this.chkVisible_CheckedChanged);
            // 
            // btnTagVal
            // 
            resources.ApplyResources(this.btnTagVal, "btnTagVal");
            this.btnTagVal.Name = "btnTagVal";
            this.btnTagVal.UseVisualStyleBackColor = true;
            this.btnTagVal.Click += new System.EventHandler(this.btnTagVal_Click);
            // 
            // btnText
            // 
            resources.ApplyResources(this.btnText, "btnText");
            this.btnText.Name = "btnText";
            this.btnText.UseVisualStyleBackColor = true;
            this.btnText.Click += new System.EventHandler(this.btnText_Click);
            // 
            // btnTouch
            // 
            resources.ApplyResources(this.btnTouch, "btnTouch");
            this.btnTouch.Name = "btnTouch";
            this.btnTouch.UseVisualStyleBackColor = true;
            this.btnTouch.Click += new System.EventHandler(this.btnTouch_Click);
            // 
            // btnHSize
            // 
            resources.ApplyResources(this.btnHSize, "btnHSize");
            this.btnHSize.Name = "btnHSize";
            this.btnHSize.UseVisualStyleBackColor = true;
            this.btnHSize.Click += new System.EventHandler(this.btnHSize_Click);
            // 
            // btnVerticalSize
            // 
            resources.ApplyResources(this.btnVerticalSize, "btnVerticalSize");
            this.btnVerticalSize.Name = "btnVerticalSize";
            this.btnVerticalSize.UseVisualStyleBackColor = true;
            this.btnVerticalSize.Click += new System.EventHandler(this.btnVSize_Click);
            // 
            // btnCColor
            // 
            resources.ApplyResources(this.btnCColor, "btnCColor");
            this.btnCColor.Name = "btnCColor";
            this.btnCColor.UseVisualStyleBackColor = true;
            this.btnCColor.Click += new System.EventHandler(this.btnCColor_Click);
            // 
            // btnBlink
            // 
            resources.ApplyResources(this.btnBlink, "btnBlink");
            this.btnBlink.Name = "btnBlink";
            this.btnBlink.UseVisualStyleBackColor = true;
            this.btnBlink.Click += new System.EventHandler(this.btnBlink_Click);
            // 
            // btnVisible
            // 
            resources.ApplyResources(this.btnVisible, "btnVisible");
            this.btnVisible.Name = "btnVisible";
            this.btnVisible.UseVisualStyleBackColor = true;
            this.btnVisible.Click += new System.EventHandler(this.btnVisible_Click);
            // 
            // btnCommon
            // 
            resources.ApplyResources(this.btnCommon, "btnCommon");
            this.btnCommon.Name = "btnCommon";
            this.btnCommon.UseVisualStyleBackColor = true;
            this.btnCommon.Click += new System.EventHandler(this.btnCommon_Click);
            // 
            // panVisible
            // 
            this.panVisible.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panVisible.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panVisible.Controls.Add(this.btnTagList);
            this.panVisible.Controls.Add(this.lblVTagName);
            this.panVisible.Controls.Add(this.gbVisible);
            this.panVisible.Controls.Add(this.txtVTagName);
            resources.ApplyResources(this.panVisible, "panVisible");
            this.panVisible.Name = "panVisible";
            // 
            // panChangeColor
            // 
            resources.ApplyResources(this.panChangeColor, "panChangeColor");
            this.panChangeColor.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panChangeColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panChangeColor.Controls.Add(this.lblCTagName);
            this.panChangeColor.Controls.Add(this.gbCColor16);
            this.panChangeColor.Controls.Add(this.txtCTagName);
            this.panChangeColor.Controls.Add(this.gbCColor1);
            this.panChangeColor.Controls.Add(this.gbCColor14);
            this.panChangeColor.Controls.Add(this.gbCColor15);
            this.panChangeColor.Controls.Add(this.lblBlank);
            this.panChangeColor.Controls.Add(this.gbCColor2);
            this.panChangeColor.Controls.Add(this.gbCColor13);
            this.panChangeColor.Controls.Add(this.btnCTagList);
            this.panChangeColor.Controls.Add(this.gbCColor12);
            this.panChangeColor.Controls.Add(this.gbCColor3);
            this.panChangeColor.Controls.Add(this.gbCColor11);
            this.panChangeColor.Controls.Add(this.gbCColor4);
            this.panChangeColor.Controls.Add(this.gbCColor10);
            this.panChangeColor.Controls.Add(this.gbCColor6);
            this.panChangeColor.Controls.Add(this.gbCColor9);
            this.panChangeColor.Controls.Add(this.gbCColor7);
            this.panChangeColor.Controls.Add(this.gbCColor8);
            this.panChangeColor.Controls.Add(this.gbCColor5);
            this.panChangeColor.Name = "panChangeColor";
            // 
            // lblBlank
            // 
            resources.ApplyResources(this.lblBlank, "lblBlank");
            this.lblBlank.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblBlank.Name = "lblBlank";
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.Checked = true;
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.TabStop = true;
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // radioButton4
            // 
            resources.ApplyResources(this.radioButton4, "radioButton4");
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // radioButton5
            // 
            resources.ApplyResources(this.radioButton5, "radioButton5");
            this.radioButton5.Checked = true;
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.TabStop = true;
            this.radioButton5.UseVisualStyleBackColor = true;
            // 
            // panTagValue
            // 
            this.panTagValue.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panTagValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panTagValue.Controls.Add(this.btnTTagList);
            this.panTagValue.Controls.Add(this.lblTFontSize);
            this.panTagValue.Controls.Add(this.gbTagType);
            this.panTagValue.Controls.Add(this.udTFontSize);
            this.panTagValue.Controls.Add(this.lblTTagName);
            this.panTagValue.Controls.Add(this.txtTTagName);
            resources.ApplyResources(this.panTagValue, "panTagValue");
            this.panTagValue.Name = "panTagValue";
            // 
            // panText
            // 
            this.panText.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panText.Controls.Add(this.udFontSize);
            this.panText.Controls.Add(this.lblFontSize);
            this.panText.Controls.Add(this.txtText);
            resources.ApplyResources(this.panText, "panText");
            this.panText.Name = "panText";
            // 
            // tabStyle
            // 
            resources.ApplyResources(this.tabStyle, "tabStyle");
            this.tabStyle.Controls.Add(this.pgDefaultStyle);
            this.tabStyle.Controls.Add(this.pgRoundStyle);
            this.tabStyle.Name = "tabStyle";
            this.tabStyle.SelectedIndex = 0;
            // 
            // pgDefaultStyle
            // 
            this.pgDefaultStyle.BackColor = System.Drawing.Color.White;
            this.pgDefaultStyle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pgDefaultStyle.Controls.Add(this.panImgStyle);
            this.pgDefaultStyle.Controls.Add(this.gbDefaultStyle);
            this.pgDefaultStyle.Controls.Add(this.gbSize);
            resources.ApplyResources(this.pgDefaultStyle, "pgDefaultStyle");
            this.pgDefaultStyle.Name = "pgDefaultStyle";
            // 
            // panImgStyle
            // 
            this.panImgStyle.Controls.Add(this.gbTrans);
            this.panImgStyle.Controls.Add(this.gbImgView);
            resources.ApplyResources(this.panImgStyle, "panImgStyle");
            this.panImgStyle.Name = "panImgStyle";
            // 
            // gbTrans
            // 
            this.gbTrans.Controls.Add(this.btnHoveredColor);
            this.gbTrans.Controls.Add(this.chkTransAdjust);
            this.gbTrans.Controls.Add(this.picHoveredColor);
            this.gbTrans.Controls.Add(this.btnAdjustedColor);
            this.gbTrans.Controls.Add(this.picAdjustedColor);
            this.gbTrans.Controls.Add(this.lblCurrentColor);
            this.gbTrans.Controls.Add(this.lblMaskColor);
            this.gbTrans.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbTrans, "gbTrans");
            this.gbTrans.Name = "gbTrans";
            this.gbTrans.TabStop = false;
            // 
            // btnHoveredColor
            // 
            this.btnHoveredColor.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnHoveredColor, "btnHoveredColor");
            this.btnHoveredColor.Name = "btnHoveredColor";
            this.btnHoveredColor.UseVisualStyleBackColor = false;
            // 
            // chkTransAdjust
            // 
            resources.ApplyResources(this.chkTransAdjust, "chkTransAdjust");
            this.chkTransAdjust.Name = "chkTransAdjust";
            this.chkTransAdjust.UseVisualStyleBackColor = true;
            this.chkTransAdjust.CheckedChanged += new System.EventHandler(this.chkTransAdjust_CheckedChanged);
            // 
            // picHoveredColor
            // 
            resources.ApplyResources(this.picHoveredColor, "picHoveredColor");
            this.picHoveredColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picHoveredColor.Cursor = System.Windows.Forms.Cursors.Cross;
            this.picHoveredColor.Name = "picHoveredColor";
            this.picHoveredColor.TabStop = false;
            // 
            // btnAdjustedColor
            // 
            this.btnAdjustedColor.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnAdjustedColor, "btnAdjustedColor");
            this.btnAdjustedColor.Name = "btnAdjustedColor";
            this.btnAdjustedColor.UseVisualStyleBackColor = false;
            // 
            // picAdjustedColor
            // 
            resources.ApplyResources(this.picAdjustedColor, "picAdjustedColor");
            this.picAdjustedColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picAdjustedColor.Cursor = System.Windows.Forms.Cursors.Cross;
            this.picAdjustedColor.Name = "picAdjustedColor";
            this.picAdjustedColor.TabStop = false;
            // 
            // lblCurrentColor
            // 
            resources.ApplyResources(this.lblCurrentColor, "lblCurrentColor");
            this.lblCurrentColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCurrentColor.Name = "lblCurrentColor";
            // 
            // lblMaskColor
            // 
            resources.ApplyResources(this.lblMaskColor, "lblMaskColor");
            this.lblMaskColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblMaskColor.Name = "lblMaskColor";
            // 
            // gbImgView
            // 
            this.gbImgView.Controls.Add(this.picClipImg);
            this.gbImgView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbImgView, "gbImgView");
            this.gbImgView.Name = "gbImgView";
            this.gbImgView.TabStop = false;
            // 
            // picClipImg
            // 
            resources.ApplyResources(this.picClipImg, "picClipImg");
            this.picClipImg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picClipImg.Cursor = System.Windows.Forms.Cursors.Cross;
            this.picClipImg.Name = "picClipImg";
            this.picClipImg.TabStop = false;
            this.picClipImg.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picClipImg_MouseMove);
            this.picClipImg.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picClipImg_MouseClick);
            // 
            // gbDefaultStyle
            // 
            this.gbDefaultStyle.Controls.Add(this.nudThick);
            this.gbDefaultStyle.Controls.Add(this.btnStyleBack);
            this.gbDefaultStyle.Controls.Add(this.btnStylePen);
            this.gbDefaultStyle.Controls.Add(this.lblStyleBack);
            this.gbDefaultStyle.Controls.Add(this.lblThick);
            this.gbDefaultStyle.Controls.Add(this.lblStylePen);
            this.gbDefaultStyle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbDefaultStyle, "gbDefaultStyle");
            this.gbDefaultStyle.Name = "gbDefaultStyle";
            this.gbDefaultStyle.TabStop = false;
            // 
            // nudThick
            // 
            this.nudThick.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.nudThick, "nudThick");
            this.nudThick.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.nudThick.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudThick.Name = "nudThick";
            this.nudThick.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // btnStyleBack
            // 
            this.btnStyleBack.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnStyleBack, "btnStyleBack");
            this.btnStyleBack.Name = "btnStyleBack";
            this.btnStyleBack.UseVisualStyleBackColor = false;
            this.btnStyleBack.Click += new System.EventHandler(this.btnStyleBack_Click);
            // 
            // btnStylePen
            // 
            this.btnStylePen.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btnStylePen, "btnStylePen");
            this.btnStylePen.Name = "btnStylePen";
            this.btnStylePen.UseVisualStyleBackColor = false;
            this.btnStylePen.Click += new System.EventHandler(this.btnStylePen_Click);
            // 
            // lblStyleBack
            // 
            resources.ApplyResources(this.lblStyleBack, "lblStyleBack");
            this.lblStyleBack.Name = "lblStyleBack";
            // 
            // lblThick
            // 
            resources.ApplyResources(this.lblThick, "lblThick");
            this.lblThick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblThick.Name = "lblThick";
            // 
            // lblStylePen
            // 
            resources.ApplyResources(this.lblStylePen, "lblStylePen");
            this.lblStylePen.Name = "lblStylePen";
            // 
            // gbSize
            // 
            this.gbSize.Controls.Add(this.nudWidth);
            this.gbSize.Controls.Add(this.nudX);
            this.gbSize.Controls.Add(this.nudHeight);
            this.gbSize.Controls.Add(this.nudY);
            this.gbSize.Controls.Add(this.lblSize);
            this.gbSize.Controls.Add(this.lblXY);
            this.gbSize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbSize, "gbSize");
            this.gbSize.Name = "gbSize";
            this.gbSize.TabStop = false;
            // 
            // nudWidth
            // 
            this.nudWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.nudWidth, "nudWidth");
            this.nudWidth.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.nudWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudWidth.Name = "nudWidth";
            this.nudWidth.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // nudX
            // 
            this.nudX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.nudX, "nudX");
            this.nudX.Maximum = new decimal(new int[] {
            1200,
            0,
            0,
            0});
            this.nudX.Minimum = new decimal(new int[] {
            500,
            0,
            0,
            -2147483648});
            this.nudX.Name = "nudX";
            // 
            // nudHeight
            // 
            this.nudHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.nudHeight, "nudHeight");
            this.nudHeight.Maximum = new decimal(new int[] {
            800,
            0,
            0,
            0});
            this.nudHeight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudHeight.Name = "nudHeight";
            this.nudHeight.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // nudY
            // 
            this.nudY.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.nudY, "nudY");
            this.nudY.Maximum = new decimal(new int[] {
            800,
            0,
            0,
            0});
            this.nudY.Minimum = new decimal(new int[] {
            800,
            0,
            0,
            -2147483648});
            this.nudY.Name = "nudY";
            // 
            // lblSize
            // 
            resources.ApplyResources(this.lblSize, "lblSize");
            this.lblSize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblSize.Name = "lblSize";
            // 
            // lblXY
            // 
            resources.ApplyResources(this.lblXY, "lblXY");
            this.lblXY.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblXY.Name = "lblXY";
            // 
            // pgRoundStyle
            // 
            this.pgRoundStyle.BackColor = System.Drawing.Color.White;
            this.pgRoundStyle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pgRoundStyle.Controls.Add(this.gbRoundSize);
            resources.ApplyResources(this.pgRoundStyle, "pgRoundStyle");
            this.pgRoundStyle.Name = "pgRoundStyle";
            // 
            // gbRoundSize
            // 
            this.gbRoundSize.Controls.Add(this.nudRoundHeight);
            this.gbRoundSize.Controls.Add(this.nudRoundWidth);
            this.gbRoundSize.Controls.Add(this.lblRoundWidth);
            this.gbRoundSize.Controls.Add(this.lblRoundHeight);
            this.gbRoundSize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbRoundSize, "gbRoundSize");
            this.gbRoundSize.Name = "gbRoundSize";
            this.gbRoundSize.TabStop = false;
            // 
            // nudRoundHeight
            // 
            this.nudRoundHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.nudRoundHeight, "nudRoundHeight");
            this.nudRoundHeight.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudRoundHeight.Name = "nudRoundHeight";
            this.nudRoundHeight.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // nudRoundWidth
            // 
            this.nudRoundWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.nudRoundWidth, "nudRoundWidth");
            this.nudRoundWidth.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudRoundWidth.Name = "nudRoundWidth";
            this.nudRoundWidth.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // lblRoundWidth
            // 
            resources.ApplyResources(this.lblRoundWidth, "lblRoundWidth");
            this.lblRoundWidth.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblRoundWidth.Name = "lblRoundWidth";
            // 
            // lblRoundHeight
            // 
            resources.ApplyResources(this.lblRoundHeight, "lblRoundHeight");
            this.lblRoundHeight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblRoundHeight.Name = "lblRoundHeight";
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = false;
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Cross;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = false;
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Cross;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label2.Name = "label2";
            // 
            // tabVSize
            // 
            resources.ApplyResources(this.tabVSize, "tabVSize");
            this.tabVSize.Controls.Add(this.pgVSizeSet);
            this.tabVSize.Controls.Add(this.pgVSizeBase);
            this.tabVSize.Name = "tabVSize";
            this.tabVSize.SelectedIndex = 0;
            // 
            // pgVSizeSet
            // 
            this.pgVSizeSet.BackColor = System.Drawing.Color.White;
            this.pgVSizeSet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pgVSizeSet.Controls.Add(this.btnVSizeTagName);
            this.pgVSizeSet.Controls.Add(this.lblVSizeTagName);
            this.pgVSizeSet.Controls.Add(this.gbVSizeRange);
            this.pgVSizeSet.Controls.Add(this.txtVSizeTagName);
            resources.ApplyResources(this.pgVSizeSet, "pgVSizeSet");
            this.pgVSizeSet.Name = "pgVSizeSet";
            // 
            // btnVSizeTagName
            // 
            this.btnVSizeTagName.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnVSizeTagName, "btnVSizeTagName");
            this.btnVSizeTagName.Name = "btnVSizeTagName";
            this.btnVSizeTagName.UseVisualStyleBackColor = false;
            this.btnVSizeTagName.Click += new System.EventHandler(this.btnVSizeTagName_Click);
            // 
            // lblVSizeTagName
            // 
            resources.ApplyResources(this.lblVSizeTagName, "lblVSizeTagName");
            this.lblVSizeTagName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblVSizeTagName.Name = "lblVSizeTagName";
            // 
            // gbVSizeRange
            // 
            this.gbVSizeRange.Controls.Add(this.txtVSizeMaxVal);
            this.gbVSizeRange.Controls.Add(this.lblVSizeMaxVal);
            this.gbVSizeRange.Controls.Add(this.txtVSizeMinVal);
            this.gbVSizeRange.Controls.Add(this.lblVSizeMinVal);
            this.gbVSizeRange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbVSizeRange, "gbVSizeRange");
            this.gbVSizeRange.Name = "gbVSizeRange";
            this.gbVSizeRange.TabStop = false;
            // 
            // txtVSizeMaxVal
            // 
            this.txtVSizeMaxVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtVSizeMaxVal.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.txtVSizeMaxVal, "txtVSizeMaxVal");
            this.txtVSizeMaxVal.Name = "txtVSizeMaxVal";
            // 
            // lblVSizeMaxVal
            // 
            resources.ApplyResources(this.lblVSizeMaxVal, "lblVSizeMaxVal");
            this.lblVSizeMaxVal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblVSizeMaxVal.Name = "lblVSizeMaxVal";
            // 
            // txtVSizeMinVal
            // 
            this.txtVSizeMinVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtVSizeMinVal.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.txtVSizeMinVal, "txtVSizeMinVal");
            this.txtVSizeMinVal.Name = "txtVSizeMinVal";
            // 
            // lblVSizeMinVal
            // 
            resources.ApplyResources(this.lblVSizeMinVal, "lblVSizeMinVal");
            this.lblVSizeMinVal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblVSizeMinVal.Name = "lblVSizeMinVal";
            // 
            // txtVSizeTagName
            // 
            this.txtVSizeTagName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtVSizeTagName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.txtVSizeTagName, "txtVSizeTagName");
            this.txtVSizeTagName.Name = "txtVSizeTagName";
            // 
            // pgVSizeBase
            // 
            this.pgVSizeBase.BackColor = System.Drawing.Color.White;
            this.pgVSizeBase.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pgVSizeBase.Controls.Add(this.gbVSizeBase);
            resources.ApplyResources(this.pgVSizeBase, "pgVSizeBase");
            this.pgVSizeBase.Name = "pgVSizeBase";
            // 
            // gbVSizeBase
            // 
            this.gbVSizeBase.Controls.Add(this.rbnVSizeBottom);
            this.gbVSizeBase.Controls.Add(this.rbnVSizeMiddle);
            this.gbVSizeBase.Controls.Add(this.rbnVSizeTop);
            this.gbVSizeBase.Controls.Add(this.picVSizeBase);
            this.gbVSizeBase.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbVSizeBase, "gbVSizeBase");
            this.gbVSizeBase.Name = "gbVSizeBase";
            this.gbVSizeBase.TabStop = false;
            // 
            // rbnVSizeBottom
            // 
            resources.ApplyResources(this.rbnVSizeBottom, "rbnVSizeBottom");
            this.rbnVSizeBottom.Checked = true;
            this.rbnVSizeBottom.Name = "rbnVSizeBottom";
            this.rbnVSizeBottom.TabStop = true;
            this.rbnVSizeBottom.UseVisualStyleBackColor = true;
            this.rbnVSizeBottom.CheckedChanged += new System.EventHandler(this.rbnVSizeBottom_CheckedChanged);
            // 
            // rbnVSizeMiddle
            // 
            resources.ApplyResources(this.rbnVSizeMiddle, "rbnVSizeMiddle");
            this.rbnVSizeMiddle.Name = "rbnVSizeMiddle";
            this.rbnVSizeMiddle.UseVisualStyleBackColor = true;
            this.rbnVSizeMiddle.CheckedChanged += new System.EventHandler(this.rbnVSizeMiddle_CheckedChanged);
            // 
            // rbnVSizeTop
            // 
            resources.ApplyResources(this.rbnVSizeTop, "rbnVSizeTop");
            this.rbnVSizeTop.Name = "rbnVSizeTop";
            this.rbnVSizeTop.UseVisualStyleBackColor = true;
            this.rbnVSizeTop.CheckedChanged += new System.EventHandler(this.rbnVSizeTop_CheckedChanged);
            // 
            // picVSizeBase
            // 
            this.picVSizeBase.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.picVSizeBase, "picVSizeBase");
            this.picVSizeBase.Name = "picVSizeBase";
            this.picVSizeBase.TabStop = false;
            // 
            // tabHSize
            // 
            resources.ApplyResources(this.tabHSize, "tabHSize");
            this.tabHSize.Controls.Add(this.pgHSizeSet);
            this.tabHSize.Controls.Add(this.pgHSizeBase);
            this.tabHSize.Name = "tabHSize";
            this.tabHSize.SelectedIndex = 0;
            // 
            // pgHSizeSet
            // 
            this.pgHSizeSet.BackColor = System.Drawing.Color.White;
            this.pgHSizeSet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pgHSizeSet.Controls.Add(this.btnHSizeTagName);
            this.pgHSizeSet.Controls.Add(this.lblHSizeTagName);
            this.pgHSizeSet.Controls.Add(this.gbHSizeRange);
            this.pgHSizeSet.Controls.Add(this.txtHSizeTagName);
            resources.ApplyResources(this.pgHSizeSet, "pgHSizeSet");
            this.pgHSizeSet.Name = "pgHSizeSet";
            // 
            // btnHSizeTagName
            // 
            this.btnHSizeTagName.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnHSizeTagName, "btnHSizeTagName");
            this.btnHSizeTagName.Name = "btnHSizeTagName";
            this.btnHSizeTagName.UseVisualStyleBackColor = false;
            this.btnHSizeTagName.Click += new System.EventHandler(this.btnHSizeTagName_Click);
            // 
            // lblHSizeTagName
            // 
            resources.ApplyResources(this.lblHSizeTagName, "lblHSizeTagName");
            this.lblHSizeTagName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblHSizeTagName.Name = "lblHSizeTagName";
            // 
            // gbHSizeRange
            // 
            this.gbHSizeRange.Controls.Add(this.txtHSizeMaxVal);
            this.gbHSizeRange.Controls.Add(this.lblHSizeMaxVal);
            this.gbHSizeRange.Controls.Add(this.txtHSizeMinVal);
            this.gbHSizeRange.Controls.Add(this.lblHSizeMinVal);
            this.gbHSizeRange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbHSizeRange, "gbHSizeRange");
            this.gbHSizeRange.Name = "gbHSizeRange";
            this.gbHSizeRange.TabStop = false;
            // 
            // txtHSizeMaxVal
            // 
            this.txtHSizeMaxVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtHSizeMaxVal.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.txtHSizeMaxVal, "txtHSizeMaxVal");
            this.txtHSizeMaxVal.Name = "txtHSizeMaxVal";
            // 
            // lblHSizeMaxVal
            // 
            resources.ApplyResources(this.lblHSizeMaxVal, "lblHSizeMaxVal");
            this.lblHSizeMaxVal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblHSizeMaxVal.Name = "lblHSizeMaxVal";
            // 
            // txtHSizeMinVal
            // 
            this.txtHSizeMinVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtHSizeMinVal.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.txtHSizeMinVal, "txtHSizeMinVal");
            this.txtHSizeMinVal.Name = "txtHSizeMinVal";
            // 
            // lblHSizeMinVal
            // 
            resources.ApplyResources(this.lblHSizeMinVal, "lblHSizeMinVal");
            this.lblHSizeMinVal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblHSizeMinVal.Name = "lblHSizeMinVal";
            // 
            // txtHSizeTagName
            // 
            this.txtHSizeTagName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtHSizeTagName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.txtHSizeTagName, "txtHSizeTagName");
            this.txtHSizeTagName.Name = "txtHSizeTagName";
            // 
            // pgHSizeBase
            // 
            this.pgHSizeBase.BackColor = System.Drawing.Color.White;
            this.pgHSizeBase.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pgHSizeBase.Controls.Add(this.gbHSizeBase);
            resources.ApplyResources(this.pgHSizeBase, "pgHSizeBase");
            this.pgHSizeBase.Name = "pgHSizeBase";
            // 
            // gbHSizeBase
            // 
            this.gbHSizeBase.Controls.Add(this.rbnHSizeRight);
            this.gbHSizeBase.Controls.Add(this.rbnHSizeCenter);
            this.gbHSizeBase.Controls.Add(this.rbnHSizeLeft);
            this.gbHSizeBase.Controls.Add(this.picHSizeBase);
            this.gbHSizeBase.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbHSizeBase, "gbHSizeBase");
            this.gbHSizeBase.Name = "gbHSizeBase";
            this.gbHSizeBase.TabStop = false;
            // 
            // rbnHSizeRight
            // 
            resources.ApplyResources(this.rbnHSizeRight, "rbnHSizeRight");
            this.rbnHSizeRight.Name = "rbnHSizeRight";
            this.rbnHSizeRight.UseVisualStyleBackColor = true;
            this.rbnHSizeRight.CheckedChanged += new System.EventHandler(this.rbnHSizeRight_CheckedChanged);
            // 
            // rbnHSizeCenter
            // 
            resources.ApplyResources(this.rbnHSizeCenter, "rbnHSizeCenter");
            this.rbnHSizeCenter.Name = "rbnHSizeCenter";
            this.rbnHSizeCenter.UseVisualStyleBackColor = true;
            this.rbnHSizeCenter.CheckedChanged += new System.EventHandler(this.rbnHSizeCenter_CheckedChanged);
            // 
            // rbnHSizeLeft
            // 
            this.rbnHSizeLeft.Checked = true;
            resources.ApplyResources(this.rbnHSizeLeft, "rbnHSizeLeft");
            this.rbnHSizeLeft.Name = "rbnHSizeLeft";
            this.rbnHSizeLeft.TabStop = true;
            this.rbnHSizeLeft.UseVisualStyleBackColor = true;
            this.rbnHSizeLeft.CheckedChanged += new System.EventHandler(this.rbnHSizeLeft_CheckedChanged);
            // 
            // picHSizeBase
            // 
            this.picHSizeBase.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.picHSizeBase, "picHSizeBase");
            this.picHSizeBase.Name = "picHSizeBase";
            this.picHSizeBase.TabStop = false;
            // 
            // ConfigurationForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.gbConfiguration);
            this.Controls.Add(this.txtObjType);
            this.Controls.Add(this.lblObjType);
            this.Controls.Add(this.txtObjName);
            this.Controls.Add(this.lblObjName);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tabHSize);
            this.Controls.Add(this.tabVSize);
            this.Controls.Add(this.tabStyle);
            this.Controls.Add(this.panVisible);
            this.Controls.Add(this.panBlink);
            this.Controls.Add(this.panChangeColor);
            this.Controls.Add(this.panText);
            this.Controls.Add(this.tabActEffect);
            this.Controls.Add(this.panTagValue);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ConfigurationForm";
            this.Load += new System.EventHandler(this.ConfigurationForm_Load);
            this.gbVisible.ResumeLayout(false);
            this.gbVisible.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudInterval)).EndInit();
            this.gbBlink.ResumeLayout(false);
            this.gbBlink.PerformLayout();
            this.gbCColor16.ResumeLayout(false);
            this.gbCColor16.PerformLayout();
            this.gbCColor15.ResumeLayout(false);
            this.gbCColor15.PerformLayout();
            this.gbCColor14.ResumeLayout(false);
            this.gbCColor14.PerformLayout();
            this.gbCColor13.ResumeLayout(false);
            this.gbCColor13.PerformLayout();
            this.gbCColor12.ResumeLayout(false);
            this.gbCColor12.PerformLayout();
            this.gbCColor11.ResumeLayout(false);
            this.gbCColor11.PerformLayout();
            this.gbCColor10.ResumeLayout(false);
            this.gbCColor10.PerformLayout();
            this.gbCColor9.ResumeLayout(false);
            this.gbCColor9.PerformLayout();
            this.gbCColor8.ResumeLayout(false);
            this.gbCColor8.PerformLayout();
            this.gbCColor5.ResumeLayout(false);
            this.gbCColor5.PerformLayout();
            this.gbCColor7.ResumeLayout(false);
            this.gbCColor7.PerformLayout();
            this.gbCColor6.ResumeLayout(false);
            this.gbCColor6.PerformLayout();
            this.gbCColor4.ResumeLayout(false);
            this.gbCColor4.PerformLayout();
            this.gbCColor3.ResumeLayout(false);
            this.gbCColor3.PerformLayout();
            this.gbCColor2.ResumeLayout(false);
            this.gbCColor2.PerformLayout();
            this.panBlink.ResumeLayout(false);
            this.panBlink.PerformLayout();
            this.gbCColor1.ResumeLayout(false);
            this.gbCColor1.PerformLayout();
            this.tabActEffect.ResumeLayout(false);
            this.pgTouchColor.ResumeLayout(false);
            this.pgTouchColor.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pgTouchAction.ResumeLayout(false);
            this.pgTouchAction.PerformLayout();
            this.tabActType.ResumeLayout(false);
            this.pgPage.ResumeLayout(false);
            this.pgPage.PerformLayout();
            this.pgTagVal.ResumeLayout(false);
            this.pgTagVal.PerformLayout();
            this.pgDigTagVal.ResumeLayout(false);
            this.pgDigTagVal.PerformLayout();
            this.gbDigTagVal.ResumeLayout(false);
            this.gbDigTagVal.PerformLayout();
            this.gbTagType.ResumeLayout(false);
            this.gbTagType.PerformLayout();
            this.gbConfiguration.ResumeLayout(false);
            this.gbConfiguration.PerformLayout();
            this.panVisible.ResumeLayout(false);
            this.panVisible.PerformLayout();
            this.panChangeColor.ResumeLayout(false);
            this.panChangeColor.PerformLayout();
            this.panTagValue.ResumeLayout(false);
            this.panTagValue.PerformLayout();
            this.panText.ResumeLayout(false);
            this.panText.PerformLayout();
            this.tabStyle.ResumeLayout(false);
            this.pgDefaultStyle.ResumeLayout(false);
            this.panImgStyle.ResumeLayout(false);
            this.gbTrans.ResumeLayout(false);
            this.gbTrans.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHoveredColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAdjustedColor)).EndInit();
            this.gbImgView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picClipImg)).EndInit();
            this.gbDefaultStyle.ResumeLayout(false);
            this.gbDefaultStyle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudThick)).EndInit();
            this.gbSize.ResumeLayout(false);
            this.gbSize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudY)).EndInit();
            this.pgRoundStyle.ResumeLayout(false);
            this.gbRoundSize.ResumeLayout(false);
            this.gbRoundSize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRoundHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRoundWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.tabVSize.ResumeLayout(false);
            this.pgVSizeSet.ResumeLayout(false);
            this.pgVSizeSet.PerformLayout();
            this.gbVSizeRange.ResumeLayout(false);
            this.gbVSizeRange.PerformLayout();
            this.pgVSizeBase.ResumeLayout(false);
            this.gbVSizeBase.ResumeLayout(false);
            this.gbVSizeBase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picVSizeBase)).EndInit();
            this.tabHSize.ResumeLayout(false);
            this.pgHSizeSet.ResumeLayout(false);
            this.pgHSizeSet.PerformLayout();
            this.gbHSizeRange.ResumeLayout(false);
            this.gbHSizeRange.PerformLayout();
            this.pgHSizeBase.ResumeLayout(false);
            this.gbHSizeBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picHSizeBase)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
