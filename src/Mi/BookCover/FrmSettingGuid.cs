/*
 * Dialog that edits two named guide items in Report.Items, the upper one and the lower one. On
 * Load it copies each guide's Y position and visibility into the controls, and OK writes them
 * back, adding a TextItem for any guide that does not yet exist. Report must be set before the
 * form is shown, because both Load and OK read it. Cancel leaves the report untouched, since only
 * btnOK_Click changes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GallaZa;

namespace Mi.BookCover
{
    /// <summary>
    /// 上下のガイド線を設定するダイアログ
    /// </summary>
    public class FrmSettingGuid : Form
    {
        /// <summary>
        /// ガイド線を設定するレポートです。
        /// </summary>
        public Report Report;

        private Label lblUpper;
        private Label lblLower;
        private NumericUpDown numUpper;
        private NumericUpDown numLower;
        private CheckBox chkUpper;
        private CheckBox chkLower;
        private Button btnOK;
        private Button btnCancel;

        public FrmSettingGuid()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 名前でガイド線を探します。見つからない場合は null です。
        /// </summary>
        private ItemBase FindGuid(string name)
        {
            // Returns the first item with that name; any later item with the same name is left
            // alone.
            return this.Report.Items.Find(delegate(ItemBase item) { return item.Name == name; });
        }

        private void FrmSettingGuid_Load(object sender, EventArgs e)
        {
            ItemBase upper = FindGuid(SystemUtil.UpperGuidName);
            if (upper != null)
            {
                // Setting Value throws if Y falls outside the box's -10000 to 10000 range.
                this.numUpper.Value = (decimal)upper.Location.Y;
                this.chkUpper.Checked = upper.Visible;
            }
            ItemBase lower = FindGuid(SystemUtil.LowerGuidName);
            if (lower != null)
            {
                this.numLower.Value = (decimal)lower.Location.Y;
                this.chkLower.Checked = lower.Visible;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SetGuid(SystemUtil.UpperGuidName, (float)this.numUpper.Value, this.chkUpper.Checked);
            SetGuid(SystemUtil.LowerGuidName, (float)this.numLower.Value, this.chkLower.Checked);
            // Setting DialogResult closes the modal dialog with OK only after both guides are
            // updated.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 余白の内側でページ幅いっぱいの、高さ0のガイド線を置きます。無ければ TextItem を追加します。
        /// </summary>
        private void SetGuid(string name, float top, bool visible)
        {
            ItemBase guid = FindGuid(name);
            if (guid == null)
            {
                guid = new TextItem();
                guid.Name = name;
                this.Report.Items.Add(guid);
            }
            // The guide is a zero-height line at top whose width is the page width less the left
            // and right margins. For example, a 595 pt page with 20 pt margins gives 555.
            SizeF page = PageSizeUtil.GetSize(this.Report.PageSize, this.Report.OriginalPageSize);
            guid.Location = new PointF(0, top);
            guid.Size = new SizeF(page.Width - this.Report.Margin.Left - this.Report.Margin.Right, 0);
            // A newly added guide is a TextItem with no text and a transparent background, so its
            // DrawPdf paints nothing in the PDF.
            guid.Visible = visible;
        }

        private void InitializeComponent()
        {
            this.lblUpper = new Label();
            this.lblLower = new Label();
            this.numUpper = new NumericUpDown();
            this.numLower = new NumericUpDown();
            this.chkUpper = new CheckBox();
            this.chkLower = new CheckBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.numUpper)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLower)).BeginInit();
            this.SuspendLayout();
            // 
            // lblUpper
            // 
            this.lblUpper.AutoSize = true;
            this.lblUpper.Location = new Point(12, 14);
            this.lblUpper.Name = "lblUpper";
            this.lblUpper.Text = "上ガイド線(pt):";
            // 
            // numUpper
            // 
            this.numUpper.DecimalPlaces = 1;
            this.numUpper.Location = new Point(110, 12);
            this.numUpper.Maximum = 10000;
            this.numUpper.Minimum = -10000;
            this.numUpper.Name = "numUpper";
            this.numUpper.Size = new Size(80, 19);
            this.numUpper.TabIndex = 0;
            // 
            // chkUpper
            // 
            this.chkUpper.AutoSize = true;
            this.chkUpper.Checked = true;
            this.chkUpper.Location = new Point(200, 13);
            this.chkUpper.Name = "chkUpper";
            this.chkUpper.TabIndex = 1;
            this.chkUpper.Text = "表示する";
            this.chkUpper.UseVisualStyleBackColor = true;
            // 
            // lblLower
            // 
            this.lblLower.AutoSize = true;
            this.lblLower.Location = new Point(12, 41);
            this.lblLower.Name = "lblLower";
            this.lblLower.Text = "下ガイド線(pt):";
            // 
            // numLower
            // 
            this.numLower.DecimalPlaces = 1;
            this.numLower.Location = new Point(110, 39);
            this.numLower.Maximum = 10000;
            this.numLower.Minimum = -10000;
            this.numLower.Name = "numLower";
            this.numLower.Size = new Size(80, 19);
            this.numLower.TabIndex = 2;
            // 
            // chkLower
            // 
            this.chkLower.AutoSize = true;
            this.chkLower.Checked = true;
            this.chkLower.Location = new Point(200, 40);
            this.chkLower.Name = "chkLower";
            this.chkLower.TabIndex = 3;
            this.chkLower.Text = "表示する";
            this.chkLower.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(116, 72);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(197, 72);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FrmSettingGuid
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(284, 107);
            this.Controls.Add(this.lblUpper);
            this.Controls.Add(this.numUpper);
            this.Controls.Add(this.chkUpper);
            this.Controls.Add(this.lblLower);
            this.Controls.Add(this.numLower);
            this.Controls.Add(this.chkLower);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSettingGuid";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ガイド線の設定";
            this.Load += new EventHandler(this.FrmSettingGuid_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numUpper)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLower)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
