/*
 * Shows a modal message box with a caption, text, an optional system icon and any number of
 * buttons whose captions the caller supplies. SetDialog fills the form and lays the buttons out in
 * one row below the text and icon. Clicking a button stores its position in the caption array in
 * Result and closes the form with DialogResult.OK. Result stays -1 when the form is closed without
 * a button click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Mi
{
    /// <summary>
    /// ボタンが2個以上あって任意の回数クリックして閉じるダイアログ
    /// </summary>
    public class FrmMultiButtonDialog : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private PictureBox picIcon;
        private Label lblMessage;
        private Button button1;
        /// <summary>
        /// ボタンのリスト
        /// </summary>
        private IList<Button> ButtonList = new List<Button>();

        /// <summary>
        /// 呼応したダイアログボタン
        /// </summary>
        public int Result = -1;

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        protected FrmMultiButtonDialog()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 多ボタンダイアログを作成する。
        /// </summary>
        /// <example>FrmMultiButtonDialog f = new FrmMultiButtonDialog(this,"メッセージ","キャプション",
        /// new string[]{"ボタンのキャプションA","ボタンのキャプションB","ボタンのキャプションC"},
        /// MessageBoxIcon.Warning,1);</example>
        /// <param name="owner">このダイアログを開いたオーナ</param>
        /// <param name="message">メッセージ</param>
        /// <param name="caption">キャプション</param>
        /// <param name="buttons">ボタンのキャプションを格納した文字列配列</param>
        /// <param name="icon">アイコン</param>
        /// <param name="defaultButton">配列の中のデフォルトのボタン</param>
        public FrmMultiButtonDialog(Form owner, string message, string caption, string[] buttons
            , MessageBoxIcon icon, int defaultButton)
            : this()
        {
            SetDialog(owner, message, caption, buttons, icon, defaultButton);

        }

        /// <summary>
        /// 多ボタンダイアログを作成する。
        /// </summary>
        /// <example>f.SetDialog(this,"メッセージ","キャプション",
        /// new string[]{"ボタンのキャプションA","ボタンのキャプションB","ボタンのキャプションC"},
        /// MessageBoxIcon.Warning,1);</example>
        /// <param name="owner">このダイアログを開いたオーナ</param>
        /// <param name="message">メッセージ</param>
        /// <param name="caption">キャプション</param>
        /// <param name="buttons">ボタンのキャプションを格納した文字列配列</param>
        /// <param name="icon">アイコン</param>
        /// <param name="defaultButton">配列の中のデフォルトのボタン</param>
        public void SetDialog(Form owner, string message, string caption, string[] buttons
            , MessageBoxIcon icon, int defaultButton)
        {
            // Reset on every setup, so a reused form does not report the previous click.
            Result = -1;

            this.Owner = owner;
            this.Text = caption;
            lblMessage.Text = message;

            Icon ic = null;
            // Information, Warning, Error and Stop share values with these four names, so they are
            // handled too. Any other value, None included, leaves picIcon unchanged.
            switch (icon)
            {
                case MessageBoxIcon.Asterisk: ic = SystemIcons.Information; break;
                case MessageBoxIcon.Exclamation: ic = SystemIcons.Exclamation; break;
                case MessageBoxIcon.Hand: ic = SystemIcons.Error; break;
                case MessageBoxIcon.Question: ic = SystemIcons.Question; break;
                default: break;
            }
            if (ic != null)
            {
                picIcon.Image = ic.ToBitmap();
            }

            // The designer's button1 is reused as entry 0, and only the entries after it are
            // created below; a later call reuses the buttons already in the list.
            if (ButtonList.Count == 0) ButtonList.Add(button1);
            int lblBottom = lblMessage.Top + lblMessage.Height + 20;
            int picBottom = picIcon.Top + picIcon.Height + 20;
            int newLeft = picIcon.Left;
            // Buttons start 20 pixels below whichever of the label and the icon reaches lower.
            // With the designer layout, the icon gives 15 + 32 + 20 = 67 and a one-line label
            // gives 15 + 12 + 20 = 47, so the row starts at 67.
            int newTop = lblBottom > picBottom ? lblBottom : picBottom;

            for (int i = 0; i < buttons.Length; i++)
            {
                if (i >= ButtonList.Count)
                {
                    ButtonList.Add(new Button());
                    this.Controls.Add(ButtonList[i]);
                    // New buttons get the same handler that InitializeComponent wires to button1.
                    ButtonList[i].Click += new EventHandler(buttons_Click);
                }

                ButtonList[i].Text = buttons[i];
                ButtonList[i].Left = newLeft;
                ButtonList[i].Top = newTop;
                // AutoSize is set before Width is read, so each following button starts 3 pixels
                // past the sized width of the one before it.
                ButtonList[i].AutoSize = true;
                newLeft += ButtonList[i].Width + 3;
            }
            // defaultButton is a zero-based index into buttons and must be below buttons.Length.
            // With an empty array, only 0 is valid. The form is not shown yet, so the button is
            // made the active control, which takes the focus when the form opens.
            this.ActiveControl = ButtonList[defaultButton];
        }

        void buttons_Click(object sender, EventArgs e)
        {
            Button clickedButton = sender as Button;
            // A button's position in ButtonList equals its caption's index in the array, since
            // button i received caption i.
            Result = ButtonList.IndexOf(clickedButton);
            // Setting DialogResult closes a form shown with ShowDialog; Close also ends a modeless
            // showing, where DialogResult alone would not.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Disposes the designer components; the buttons added in SetDialog are children in
        /// Controls and are disposed with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. button1 is wired to buttons_Click here, which is why SetDialog attaches
        /// the handler only to the buttons it creates.
        /// </summary>
        private void InitializeComponent()
        {
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Location = new System.Drawing.Point(12, 15);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(32, 32);
            this.picIcon.TabIndex = 1;
            this.picIcon.TabStop = false;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point(50, 15);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(35, 12);
            this.lblMessage.TabIndex = 2;
            this.lblMessage.Text = "label1";
            // 
            // button1
            // 
            this.button1.AutoSize = true;
            this.button1.Location = new System.Drawing.Point(12, 64);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 3;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.buttons_Click);
            // 
            // FrmMultiButtonDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(143, 98);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.picIcon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMultiButtonDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Form1";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
