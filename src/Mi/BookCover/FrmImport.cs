using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Mi.ApplicatinSettings;
using System.IO;
using System.Text.RegularExpressions;

namespace Mi.BookCover
{
    public class FrmImport : Form
    {
        /// <summary>
        /// ブクログから出力されたファイルをインポートして、このアプリケーションで使われる書式のファイルを作る
        /// </summary>
        private static ApplicationSettingList ImportBooklog(string filename, ApplicationSettingList list, bool isDeleteBUNKO)
        {
            // The whole export is read as Shift-JIS text, one row per line.
            string[] contents = File.ReadAllLines(filename, Encoding.GetEncoding("shift-jis"));

            Properties.Settings setting = new Properties.Settings();
            // Seeded with the current ISBNs so rows already in the list are not imported again;
            // rows with an empty ISBN are skipped after the first.
            IList<string> exIsbnList = new List<string>();
            if (list != null)
            {
                foreach (BookData exBookData in list)
                {
                    exIsbnList.Add(exBookData.ISBNCode);
                }
            }

            foreach (string content in contents)
            {
                // The list is created only when a line exists, so an empty file in new-file mode
                // returns null, which the caller reports as no data.
                if (list == null)
                {
                    list = new ApplicationSettingList();
                }
                // Split on the commas outside double quotes (those followed by an even number of
                // quotes), so a quoted field keeps its commas and the column indexes count fields.
                string[] fields = Regex.Split(content, ",(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)");
                // Rows with fewer fields than any configured column index, including blank lines,
                // are skipped without notice.
                if (setting.BookLogImportISBN < fields.Length && setting.BookLogImportTitle < fields.Length && setting.BookLogImportWriter < fields.Length && setting.BookLogImportDeveloper < fields.Length)
                {
                    BookData bookData = new BookData();
                    bookData.ISBNCode = RemoveCsvFormat(fields[setting.BookLogImportISBN]);
                    bookData.BookName = RemoveCsvFormat(fields[setting.BookLogImportTitle]);
                    bookData.WriteName = RemoveCsvFormat(fields[setting.BookLogImportWriter]);
                    bookData.DeveloperName = RemoveCsvFormat(fields[setting.BookLogImportDeveloper]);
                    bookData.StyleTemplate = setting.BookLogImportStyleTemplate;
                    if (isDeleteBUNKO)
                    {
                        // Drops a half- or full-width bracket group containing 文庫, e.g. "坊っちゃん
                        // (新潮文庫)" becomes "坊っちゃん " before the Trim.
                        Regex regBunko = new Regex(@"[(（][^)）]*?文庫.*?[)）]+");
                        bookData.BookName = regBunko.Replace(bookData.BookName, "");
                        regBunko = new Regex(@"[(（][^)）]*?コミック.*?[)）]+");
                        bookData.BookName = regBunko.Replace(bookData.BookName, "");
                    }
                    bookData.BookName = bookData.BookName.Trim(); //文字数が多い本に対応すべく、カッコの削除を行った後、Trimを行う

                    //ファイルに同じISBNがあったら、インポートしない。
                    if (!exIsbnList.Contains(bookData.ISBNCode))
                    {
                        list.Add(bookData);
                        exIsbnList.Add(bookData.ISBNCode);  //インポート中に重複した時に考慮するため、更新する。
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// csvで自動で""付与されているのを削除します。
        /// </summary>
        private static string RemoveCsvFormat(string value)
        {
            string ret = "";
            // Null or empty input gives "".
            if (!string.IsNullOrEmpty(value) && value.Length > 0)
            {
                // Strips one surrounding quote at each end only when present, e.g. "abc" quoted
                // gives abc and unquoted abc stays abc.
                if (value.Substring(0, 1) != "\"")
                {
                    //"で開始していない場合はInputのString見たいに自分でEnterで入力した場合だと思う。
                    ret = value.Substring(0, 1);
                }
                // A one-character field has no middle and its only character was handled above.
                if (value.Length > 1) ret += value.Substring(1, value.Length - 2);
                if (value.Length > 1 && value.Substring(value.Length - 1, 1) != "\"")
                {
                    //"で終了していない場合はInputのString見たいに自分でEnterで入力した場合だと思う。
                    ret += value.Substring(value.Length - 1, 1);
                }
                // Doubled quotes are the CSV escape for a single quote.
                ret = ret.Replace("\"\"", "\"");
            }
            return ret;
        }

        public ApplicationSettingList BookList;

        private IContainer components;
        private TextBox txtFile;
        private Button btnImport;
        private Button btnRef;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private Label label1;
        private RadioButton rdbSaveNew;
        private RadioButton radioButton1;
        private Button btnCancel;
        private CheckBox chkDeleteBUNKO;

        /// <summary>
        /// Parameterless constructor for the designer; callers use the list overload.
        /// </summary>
        protected FrmImport()
        {
            InitializeComponent();
        }

        public FrmImport(ApplicationSettingList list) : this()
        {
            BookList = list;
        }

        private void btnRef_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtFile.Text = openFileDialog1.FileName;
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            ApplicationSettingList list = null;
            if (rdbSaveNew.Checked)
            {
                list = ImportBooklog(txtFile.Text, null, chkDeleteBUNKO.Checked);

            }
            else
            {
                list = ImportBooklog(txtFile.Text, BookList, chkDeleteBUNKO.Checked);
            }

            if (list == null)
            {
                MessageBox.Show("読み込みデータがありません。");
                return;
            }

            if (rdbSaveNew.Checked)
            {
                // Cancelling the save dialog still closes the form with nothing saved.
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    list.Save(saveFileDialog1.FileName);
                }
            }
            else
            {
                // The caller reads BookList after the form closes.
                BookList = list;
            }

            this.Close();

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtFile = new TextBox();
            this.btnImport = new Button();
            this.btnRef = new Button();
            this.openFileDialog1 = new OpenFileDialog();
            this.saveFileDialog1 = new SaveFileDialog();
            this.label1 = new Label();
            this.rdbSaveNew = new RadioButton();
            this.radioButton1 = new RadioButton();
            this.btnCancel = new Button();
            this.chkDeleteBUNKO = new CheckBox();
            this.SuspendLayout();
            // 
            // txtFile
            // 
            this.txtFile.Location = new Point(12, 37);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new Size(320, 19);
            this.txtFile.TabIndex = 0;
            // 
            // btnImport
            // 
            this.btnImport.Location = new Point(159, 136);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new Size(173, 23);
            this.btnImport.TabIndex = 1;
            this.btnImport.Text = "インポート";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new EventHandler(this.btnImport_Click);
            // 
            // btnRef
            // 
            this.btnRef.Location = new Point(337, 33);
            this.btnRef.Name = "btnRef";
            this.btnRef.Size = new Size(75, 23);
            this.btnRef.TabIndex = 3;
            this.btnRef.Text = "参照";
            this.btnRef.UseVisualStyleBackColor = true;
            this.btnRef.Click += new EventHandler(this.btnRef_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(229, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "ブクログのエクスポートファイルをインポートします。";
            // 
            // rdbSaveNew
            // 
            this.rdbSaveNew.AutoSize = true;
            this.rdbSaveNew.Location = new Point(14, 84);
            this.rdbSaveNew.Name = "rdbSaveNew";
            this.rdbSaveNew.Size = new Size(270, 16);
            this.rdbSaveNew.TabIndex = 5;
            this.rdbSaveNew.Text = "現在表示している一覧とは別の新しいファイルに保存";
            this.rdbSaveNew.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new Point(14, 62);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(165, 16);
            this.radioButton1.TabIndex = 5;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "現在表示している一覧に追加";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(337, 136);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // chkDeleteBUNKO
            // 
            this.chkDeleteBUNKO.AutoSize = true;
            this.chkDeleteBUNKO.Checked = true;
            this.chkDeleteBUNKO.CheckState = CheckState.Checked;
            this.chkDeleteBUNKO.Location = new Point(14, 114);
            this.chkDeleteBUNKO.Name = "chkDeleteBUNKO";
            this.chkDeleteBUNKO.Size = new Size(348, 16);
            this.chkDeleteBUNKO.TabIndex = 6;
            this.chkDeleteBUNKO.Text = "タイトル内のカッコに「文庫」または「コミック」を含む場合、カッコごと削除";
            this.chkDeleteBUNKO.UseVisualStyleBackColor = true;
            // 
            // FrmImport
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(421, 171);
            this.Controls.Add(this.chkDeleteBUNKO);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.rdbSaveNew);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnRef);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.txtFile);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmImport";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "インポート";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
