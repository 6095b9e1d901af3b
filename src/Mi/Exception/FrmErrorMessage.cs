/*
 * Shows an error text in a read-only, scrollable box that grows with the window. It closes from
 * its one button, or with Enter, which AcceptButton binds to that button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Mi.Exception
{
    /// <summary>
    /// 例外の内容を表示するウィンドウ
    /// </summary>
    public class FrmErrorMessage : Form
    {
        /// <summary>
        /// エラー内容。ExceptionCatch が設定する。
        /// </summary>
        public TextBox txtErrMsg;
        private Button btnClose;

        public FrmErrorMessage()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.txtErrMsg = new TextBox();
            this.btnClose = new Button();
            this.SuspendLayout();
            // 
            // txtErrMsg
            // 
            this.txtErrMsg.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtErrMsg.Location = new Point(12, 12);
            this.txtErrMsg.Multiline = true;
            this.txtErrMsg.Name = "txtErrMsg";
            this.txtErrMsg.ReadOnly = true;
            this.txtErrMsg.ScrollBars = ScrollBars.Both;
            this.txtErrMsg.Size = new Size(460, 250);
            this.txtErrMsg.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.Location = new Point(397, 270);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "閉じる";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // FrmErrorMessage
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(484, 305);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.txtErrMsg);
            this.MinimizeBox = false;
            this.Name = "FrmErrorMessage";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "エラー";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
