/*
 * Small tool window with a pt box and a cm box; typing a number into either writes the converted
 * value into the other through UnitUtil.ChangeUnit. The isConverting flag stops that write from
 * firing the other box's TextChanged back into a second conversion. When the user closes it, the
 * window is only hidden and the owner's menu check is cleared, so the same instance can be shown
 * again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GallaZa;

namespace Mi.BookCover
{
    /// <summary>
    /// ptとcmを相互に変換するツール
    /// </summary>
    public class FrmDentaku : Form
    {
        private Label lblPt;
        private Label lblCm;
        private TextBox txtPt;
        private TextBox txtCm;

        /// <summary>
        /// 変換した値を書き込む間、書き込まれた側からの変換を止めます。
        /// </summary>
        private bool isConverting;

        public FrmDentaku()
        {
            InitializeComponent();
        }

        private void txtPt_TextChanged(object sender, EventArgs e)
        {
            Convert(txtPt, txtCm, Unit.Point, Unit.Centimeter);
        }

        private void txtCm_TextChanged(object sender, EventArgs e)
        {
            Convert(txtCm, txtPt, Unit.Centimeter, Unit.Point);
        }

        /// <summary>
        /// 入力された数値を変換してもう一方に書き込みます。数値でない入力は変換しません。
        /// </summary>
        private void Convert(TextBox source, TextBox target, Unit sourceUnit, Unit targetUnit)
        {
            float value;
            // Empty or non-numeric text leaves the other box as it is.
            if (isConverting || !float.TryParse(source.Text, out value)) return;
            isConverting = true;
            // Setting target.Text raises target's TextChanged straight away; that call re-enters
            // Convert and returns at the flag check.
            target.Text = UnitUtil.ChangeUnit(value, sourceUnit, targetUnit).ToString();
            isConverting = false;
        }

        private void FrmDentaku_FormClosing(object sender, FormClosingEventArgs e)
        {
            // オーナーは同じインスタンスを何度も開くので、利用者が閉じたときは隠すだけにして
            // オーナーのメニューのチェックを外す。オーナーが閉じるときは閉じる。
            if (e.CloseReason != CloseReason.UserClosing) return;
            // Cancelling the close keeps the window and its typed values for the next Show.
            e.Cancel = true;
            this.Hide();
            FrmDesigner owner = this.Owner as FrmDesigner;
            if (owner != null)
            {
                owner.tsmiToolsPtCmChanger.Checked = false;
            }
        }

        private void InitializeComponent()
        {
            this.lblPt = new Label();
            this.lblCm = new Label();
            this.txtPt = new TextBox();
            this.txtCm = new TextBox();
            this.SuspendLayout();
            // 
            // txtPt
            // 
            this.txtPt.Location = new Point(12, 12);
            this.txtPt.Name = "txtPt";
            this.txtPt.Size = new Size(100, 19);
            this.txtPt.TabIndex = 0;
            this.txtPt.TextAlign = HorizontalAlignment.Right;
            this.txtPt.TextChanged += new EventHandler(this.txtPt_TextChanged);
            // 
            // lblPt
            // 
            this.lblPt.AutoSize = true;
            this.lblPt.Location = new Point(118, 15);
            this.lblPt.Name = "lblPt";
            this.lblPt.Text = "pt";
            // 
            // txtCm
            // 
            this.txtCm.Location = new Point(12, 37);
            this.txtCm.Name = "txtCm";
            this.txtCm.Size = new Size(100, 19);
            this.txtCm.TabIndex = 1;
            this.txtCm.TextAlign = HorizontalAlignment.Right;
            this.txtCm.TextChanged += new EventHandler(this.txtCm_TextChanged);
            // 
            // lblCm
            // 
            this.lblCm.AutoSize = true;
            this.lblCm.Location = new Point(118, 40);
            this.lblCm.Name = "lblCm";
            this.lblCm.Text = "cm";
            // 
            // FrmDentaku
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(150, 68);
            this.Controls.Add(this.txtPt);
            this.Controls.Add(this.lblPt);
            this.Controls.Add(this.txtCm);
            this.Controls.Add(this.lblCm);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FrmDentaku";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "pt⇔cm変換ツール";
            this.FormClosing += new FormClosingEventHandler(this.FrmDentaku_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
