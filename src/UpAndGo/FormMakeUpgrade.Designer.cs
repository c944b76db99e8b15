namespace UpAndGo
{
    partial class FormMakeUpgrade
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMakeUpgrade));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnOk_Ok = new System.Windows.Forms.Button();
            this.lblMsg = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::UpAndGo.Properties.Resources.UpAndGoLogo;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(150, 54);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // btnOk_Ok
            // 
            this.btnOk_Ok.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOk_Ok.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOk_Ok.Image = global::UpAndGo.Properties.Resources._ok;
            this.btnOk_Ok.Location = new System.Drawing.Point(348, 477);
            this.btnOk_Ok.Name = "btnOk_Ok";
            this.btnOk_Ok.Size = new System.Drawing.Size(58, 47);
            this.btnOk_Ok.TabIndex = 0;
            this.btnOk_Ok.UseVisualStyleBackColor = true;
            this.btnOk_Ok.Click += new System.EventHandler(this.btnOk_Ok_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMsg.BackColor = System.Drawing.Color.White;
            this.lblMsg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblMsg.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg.Location = new System.Drawing.Point(12, 86);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.ReadOnly = true;
            this.lblMsg.Size = new System.Drawing.Size(730, 370);
            this.lblMsg.TabIndex = 1;
            this.lblMsg.TabStop = false;
            this.lblMsg.Text = resources.GetString("lblMsg.Text");
            this.lblMsg.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.lblMsg_LinkClicked);
            // 
            // FormMakeUpgrade
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(754, 536);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.btnOk_Ok);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormMakeUpgrade";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Up&Go";
            this.Load += new System.EventHandler(this.FormMakeUpgrade_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnOk_Ok;
        private System.Windows.Forms.RichTextBox lblMsg;
    }
}
