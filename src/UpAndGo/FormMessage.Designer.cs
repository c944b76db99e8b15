using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Utility;

namespace UpAndGo
{
    partial class FormMessage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblMsg;
        private TabPage pageOkNo;
        private Button btnNo_OkNo;
        private Button btnOk_OkNo;
        private TabPage pageOk;
        private Button btnOk_Ok;
        private TabPage pageMsg;
        private global::Quavetec.BBTabControl tabCtrl;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMsg = new System.Windows.Forms.Label();
            this.pageOkNo = new System.Windows.Forms.TabPage();
            this.btnNo_OkNo = new System.Windows.Forms.Button();
            this.btnOk_OkNo = new System.Windows.Forms.Button();
            this.pageOk = new System.Windows.Forms.TabPage();
            this.btnOk_Ok = new System.Windows.Forms.Button();
            this.pageMsg = new System.Windows.Forms.TabPage();
            this.tabCtrl = new global::Quavetec.BBTabControl();
            this.pageOkNo.SuspendLayout();
            this.pageOk.SuspendLayout();
            this.tabCtrl.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMsg
            // 
            this.lblMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMsg.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg.Location = new System.Drawing.Point(12, 9);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(328, 144);
            this.lblMsg.TabIndex = 5;
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pageOkNo
            // 
            this.pageOkNo.Controls.Add(this.btnNo_OkNo);
            this.pageOkNo.Controls.Add(this.btnOk_OkNo);
            this.pageOkNo.Location = new System.Drawing.Point(4, 23);
            this.pageOkNo.Name = "pageOkNo";
            this.pageOkNo.Size = new System.Drawing.Size(340, 62);
            this.pageOkNo.TabIndex = 2;
            this.pageOkNo.Text = "pageOkNo";
            this.pageOkNo.UseVisualStyleBackColor = true;
            // 
            // btnNo_OkNo
            // 
            this.btnNo_OkNo.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnNo_OkNo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNo_OkNo.Image = global::UpAndGo.Properties.Resources._cancel;
            this.btnNo_OkNo.Location = new System.Drawing.Point(173, 8);
            this.btnNo_OkNo.Name = "btnNo_OkNo";
            this.btnNo_OkNo.Size = new System.Drawing.Size(58, 47);
            this.btnNo_OkNo.TabIndex = 1;
            this.btnNo_OkNo.UseVisualStyleBackColor = true;
            this.btnNo_OkNo.Click += new System.EventHandler(this.btnNo_OkNo_Click);
            // 
            // btnOk_OkNo
            // 
            this.btnOk_OkNo.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOk_OkNo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOk_OkNo.Image = global::UpAndGo.Properties.Resources._ok;
            this.btnOk_OkNo.Location = new System.Drawing.Point(109, 8);
            this.btnOk_OkNo.Name = "btnOk_OkNo";
            this.btnOk_OkNo.Size = new System.Drawing.Size(58, 47);
            this.btnOk_OkNo.TabIndex = 0;
            this.btnOk_OkNo.UseVisualStyleBackColor = true;
            this.btnOk_OkNo.Click += new System.EventHandler(this.btnOk_OkNo_Click);
            // 
            // pageOk
            // 
            this.pageOk.Controls.Add(this.btnOk_Ok);
            this.pageOk.Location = new System.Drawing.Point(4, 23);
            this.pageOk.Name = "pageOk";
            this.pageOk.Padding = new System.Windows.Forms.Padding(3);
            this.pageOk.Size = new System.Drawing.Size(340, 62);
            this.pageOk.TabIndex = 1;
            this.pageOk.Text = "pageOk";
            this.pageOk.UseVisualStyleBackColor = true;
            // 
            // btnOk_Ok
            // 
            this.btnOk_Ok.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOk_Ok.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOk_Ok.Image = global::UpAndGo.Properties.Resources._ok;
            this.btnOk_Ok.Location = new System.Drawing.Point(141, 8);
            this.btnOk_Ok.Name = "btnOk_Ok";
            this.btnOk_Ok.Size = new System.Drawing.Size(58, 47);
            this.btnOk_Ok.TabIndex = 0;
            this.btnOk_Ok.UseVisualStyleBackColor = true;
            this.btnOk_Ok.Click += new System.EventHandler(this.btnOk_Ok_Click);
            // 
            // pageMsg
            // 
            this.pageMsg.Location = new System.Drawing.Point(4, 23);
            this.pageMsg.Name = "pageMsg";
            this.pageMsg.Padding = new System.Windows.Forms.Padding(3);
            this.pageMsg.Size = new System.Drawing.Size(340, 62);
            this.pageMsg.TabIndex = 0;
            this.pageMsg.Text = "pageMsg";
            this.pageMsg.UseVisualStyleBackColor = true;
            // 
            // tabCtrl
            // 
            this.tabCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabCtrl.ButtonSpace = 3;
            this.tabCtrl.Controls.Add(this.pageMsg);
            this.tabCtrl.Controls.Add(this.pageOk);
            this.tabCtrl.Controls.Add(this.pageOkNo);
            this.tabCtrl.Location = new System.Drawing.Point(2, 133);
            this.tabCtrl.Name = "tabCtrl";
            this.tabCtrl.SelectedIndex = 0;
            this.tabCtrl.Size = new System.Drawing.Size(348, 89);
            this.tabCtrl.TabIndex = 6;
            // 
            // FormMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(352, 224);
            this.Controls.Add(this.tabCtrl);
            this.Controls.Add(this.lblMsg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(300, 200);
            this.Name = "FormMessage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Up&Go";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormMessage_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMessage_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMessage_FormClosing);
            this.pageOkNo.ResumeLayout(false);
            this.pageOk.ResumeLayout(false);
            this.tabCtrl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
