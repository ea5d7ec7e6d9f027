namespace NSNetworkEdit
{
    using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

    partial class ConfigurationForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true、破棄しない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationForm));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.folderDlg = new System.Windows.Forms.FolderBrowserDialog();
            this.nudDownPort = new System.Windows.Forms.NumericUpDown();
            this.lblDownPort = new System.Windows.Forms.Label();
            this.lblDownPortRange = new System.Windows.Forms.Label();
            this.gbMobileServerPort = new System.Windows.Forms.GroupBox();
            this.lblDownIPAddress = new System.Windows.Forms.Label();
            this.rbFEP = new System.Windows.Forms.RadioButton();
            this.txtDownIPAddress = new System.Windows.Forms.TextBox();
            this.rbOLE = new System.Windows.Forms.RadioButton();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.lblFepPortRange = new System.Windows.Forms.Label();
            this.lblFepPort = new System.Windows.Forms.Label();
            this.nudFepPort = new System.Windows.Forms.NumericUpDown();
            this.gbNode = new System.Windows.Forms.GroupBox();
            this.btnRemoveNode = new System.Windows.Forms.Button();
            this.btnEditNode = new System.Windows.Forms.Button();
            this.btnNewNode = new System.Windows.Forms.Button();
            this.lstNode = new System.Windows.Forms.ListView();
            this.colBlank = new System.Windows.Forms.ColumnHeader();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colID = new System.Windows.Forms.ColumnHeader();
            this.chkUseNode = new System.Windows.Forms.CheckBox();
            this.gbWelrozaXPort = new System.Windows.Forms.GroupBox();
            this.chkUseConcurrentUserAtWelrozaX = new System.Windows.Forms.CheckBox();
            this.chkUseLogin = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudDownPort)).BeginInit();
            this.gbMobileServerPort.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFepPort)).BeginInit();
            this.gbNode.SuspendLayout();
            this.gbWelrozaXPort.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // folderDlg
            // 
            resources.ApplyResources(this.folderDlg, "folderDlg");
            // 
            // nudDownPort
            // 
            this.nudDownPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.nudDownPort, "nudDownPort");
            this.nudDownPort.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nudDownPort.Name = "nudDownPort";
            // 
            // lblDownPort
            // 
            resources.ApplyResources(this.lblDownPort, "lblDownPort");
            this.lblDownPort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblDownPort.Name = "lblDownPort";
            // 
            // lblDownPortRange
            // 
            resources.ApplyResources(this.lblDownPortRange, "lblDownPortRange");
            this.lblDownPortRange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblDownPortRange.Name = "lblDownPortRange";
            // 
            // gbMobileServerPort
            // 
            this.gbMobileServerPort.Controls.Add(this.lblDownPortRange);
            this.gbMobileServerPort.Controls.Add(this.lblDownPort);
            this.gbMobileServerPort.Controls.Add(this.lblDownIPAddress);
            this.gbMobileServerPort.Controls.Add(this.rbFEP);
            this.gbMobileServerPort.Controls.Add(this.txtDownIPAddress);
            this.gbMobileServerPort.Controls.Add(this.nudDownPort);
            this.gbMobileServerPort.Controls.Add(this.rbOLE);
            this.gbMobileServerPort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbMobileServerPort, "gbMobileServerPort");
            this.gbMobileServerPort.Name = "gbMobileServerPort";
            this.gbMobileServerPort.TabStop = false;
            // 
            // lblDownIPAddress
            // 
            resources.ApplyResources(this.lblDownIPAddress, "lblDownIPAddress");
            this.lblDownIPAddress.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblDownIPAddress.Name = "lblDownIPAddress";
            // 
            // rbFEP
            // 
            resources.ApplyResources(this.rbFEP, "rbFEP");
            this.rbFEP.Name = "rbFEP";
            this.rbFEP.TabStop = true;
            this.rbFEP.UseVisualStyleBackColor = true;
            this.rbFEP.CheckedChanged += new System.EventHandler(this.rbFEP_CheckedChanged);
            // 
            // txtDownIPAddress
            // 
            this.txtDownIPAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtDownIPAddress, "txtDownIPAddress");
            this.txtDownIPAddress.Name = "txtDownIPAddress";
            // 
            // rbOLE
            // 
            resources.ApplyResources(this.rbOLE, "rbOLE");
            this.rbOLE.Name = "rbOLE";
            this.rbOLE.TabStop = true;
            this.rbOLE.UseVisualStyleBackColor = true;
            this.rbOLE.CheckedChanged += new System.EventHandler(this.rbOLE_CheckedChanged);
            // 
            // lblIPAddress
            // 
            resources.ApplyResources(this.lblIPAddress, "lblIPAddress");
            this.lblIPAddress.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblIPAddress.Name = "lblIPAddress";
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtIPAddress, "txtIPAddress");
            this.txtIPAddress.Name = "txtIPAddress";
            // 
            // lblFepPortRange
            // 
            resources.ApplyResources(this.lblFepPortRange, "lblFepPortRange");
            this.lblFepPortRange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblFepPortRange.Name = "lblFepPortRange";
            // 
            // lblFepPort
            // 
            resources.ApplyResources(this.lblFepPort, "lblFepPort");
            this.lblFepPort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblFepPort.Name = "lblFepPort";
            // 
            // nudFepPort
            // 
            this.nudFepPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.nudFepPort, "nudFepPort");
            this.nudFepPort.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nudFepPort.Name = "nudFepPort";
            // 
            // gbNode
            // 
            this.gbNode.Controls.Add(this.btnRemoveNode);
            this.gbNode.Controls.Add(this.btnEditNode);
            this.gbNode.Controls.Add(this.btnNewNode);
            this.gbNode.Controls.Add(this.lstNode);
            this.gbNode.Controls.Add(this.chkUseNode);
            this.gbNode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbNode, "gbNode");
            this.gbNode.Name = "gbNode";
            this.gbNode.TabStop = false;
            // 
            // btnRemoveNode
            // 
            resources.ApplyResources(this.btnRemoveNode, "btnRemoveNode");
            this.btnRemoveNode.Name = "btnRemoveNode";
            this.btnRemoveNode.UseVisualStyleBackColor = true;
            this.btnRemoveNode.Click += new System.EventHandler(this.btnRemoveNode_Click);
            // 
            // btnEditNode
            // 
            resources.ApplyResources(this.btnEditNode, "btnEditNode");
            this.btnEditNode.Name = "btnEditNode";
            this.btnEditNode.UseVisualStyleBackColor = true;
            this.btnEditNode.Click += new System.EventHandler(this.btnEditNode_Click);
            // 
            // btnNewNode
            // 
            resources.ApplyResources(this.btnNewNode, "btnNewNode");
            this.btnNewNode.Name = "btnNewNode";
            this.btnNewNode.UseVisualStyleBackColor = true;
            this.btnNewNode.Click += new System.EventHandler(this.btnNewNode_Click);
            // 
            // lstNode
            // 
            this.lstNode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstNode.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colBlank,
            this.colName,
            this.colID});
            this.lstNode.FullRowSelect = true;
            this.lstNode.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            resources.ApplyResources(this.lstNode, "lstNode");
            this.lstNode.MultiSelect = false;
            this.lstNode.Name = "lstNode";
            this.lstNode.UseCompatibleStateImageBehavior = false;
            this.lstNode.View = System.Windows.Forms.View.Details;
            this.lstNode.DoubleClick += new System.EventHandler(this.lstNode_DoubleClick);
            // 
            // colBlank
            // 
            resources.ApplyResources(this.colBlank, "colBlank");
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            // 
            // colID
            // 
            resources.ApplyResources(this.colID, "colID");
            // 
            // chkUseNode
            // 
            resources.ApplyResources(this.chkUseNode, "chkUseNode");
            this.chkUseNode.Name = "chkUseNode";
            this.chkUseNode.UseVisualStyleBackColor = true;
            // 
            // gbWelrozaXPort
            // 
            this.gbWelrozaXPort.Controls.Add(this.chkUseConcurrentUserAtWelrozaX);
            this.gbWelrozaXPort.Controls.Add(this.chkUseLogin);
            this.gbWelrozaXPort.Controls.Add(this.lblFepPortRange);
            this.gbWelrozaXPort.Controls.Add(this.lblIPAddress);
            this.gbWelrozaXPort.Controls.Add(this.txtIPAddress);
            this.gbWelrozaXPort.Controls.Add(this.nudFepPort);
            this.gbWelrozaXPort.Controls.Add(this.lblFepPort);
            resources.ApplyResources(this.gbWelrozaXPort, "gbWelrozaXPort");
            this.gbWelrozaXPort.Name = "gbWelrozaXPort";
            this.gbWelrozaXPort.TabStop = false;
            // 
            // chkUseConcurrentUserAtWelrozaX
            // 
            resources.ApplyResources(this.chkUseConcurrentUserAtWelrozaX, "chkUseConcurrentUserAtWelrozaX");
            this.chkUseConcurrentUserAtWelrozaX.Name = "chkUseConcurrentUserAtWelrozaX";
            this.chkUseConcurrentUserAtWelrozaX.UseVisualStyleBackColor = true;
            // 
            // chkUseLogin
            // 
            resources.ApplyResources(this.chkUseLogin, "chkUseLogin");
            this.chkUseLogin.Name = "chkUseLogin";
            this.chkUseLogin.UseVisualStyleBackColor = true;
            // 
            // ConfigurationForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.gbWelrozaXPort);
            this.Controls.Add(this.gbNode);
            this.Controls.Add(this.gbMobileServerPort);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigurationForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.ConfigurationForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudDownPort)).EndInit();
            this.gbMobileServerPort.ResumeLayout(false);
            this.gbMobileServerPort.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFepPort)).EndInit();
            this.gbNode.ResumeLayout(false);
            this.gbNode.PerformLayout();
            this.gbWelrozaXPort.ResumeLayout(false);
            this.gbWelrozaXPort.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.FolderBrowserDialog folderDlg;
        private System.Windows.Forms.NumericUpDown nudDownPort;
        private System.Windows.Forms.Label lblDownPort;
        private System.Windows.Forms.Label lblDownPortRange;
        private System.Windows.Forms.GroupBox gbMobileServerPort;
        private System.Windows.Forms.Label lblFepPortRange;
        private System.Windows.Forms.Label lblFepPort;
        private System.Windows.Forms.NumericUpDown nudFepPort;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.TextBox txtIPAddress;
        private System.Windows.Forms.GroupBox gbNode;
        private System.Windows.Forms.Button btnEditNode;
        private System.Windows.Forms.Button btnNewNode;
        private System.Windows.Forms.ListView lstNode;
        private System.Windows.Forms.CheckBox chkUseNode;
        private System.Windows.Forms.Button btnRemoveNode;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colID;
        private System.Windows.Forms.ColumnHeader colBlank;
        private System.Windows.Forms.RadioButton rbOLE;
        private System.Windows.Forms.RadioButton rbFEP;
        private System.Windows.Forms.GroupBox gbWelrozaXPort;
        private System.Windows.Forms.CheckBox chkUseLogin;
        private System.Windows.Forms.Label lblDownIPAddress;
        private System.Windows.Forms.TextBox txtDownIPAddress;
        private System.Windows.Forms.CheckBox chkUseConcurrentUserAtWelrozaX;
    }
}
