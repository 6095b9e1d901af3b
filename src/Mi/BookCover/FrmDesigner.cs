/*
 * A Windows Forms editor for report templates kept as XML files in a configured folder. The left
 * pane lists templates and item types, a property grid edits the selected report or item, and a
 * picture box draws the page at the chosen zoom and lets items be dragged. Selecting a template
 * reads its Report, and each edit pushes a cloned pre-change Report onto an undo stack through
 * ChangedReport, which also marks the form as changed. ShowTemplate redraws the whole page after
 * each change and caches the background separately, rebuilding it only when a caller asks. Saving
 * writes the current Report to the selected template's file, and switching templates or closing
 * asks first when there are unsaved changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using GallaZa;
using GallaZa.Editors;

using GhostscriptSharp;

namespace Mi.BookCover
{
    public partial class FrmDesigner : Form
    {
        /// <summary>
        /// Supplies TemplatePath, the folder scanned on load and used for new and copied templates;
        /// it stays null until FrmDesigner_Load runs.
        /// </summary>
        private Properties.Settings Settings;

        /// <summary>
        /// The template being edited; drawing, the item combo and the history all read it.
        /// ReadReport, undo and redo replace it with another object, so the grid and combo are
        /// rebuilt after each of those.
        /// </summary>
        private Report Report;
        /// <summary>
        /// The list entry whose file Report was read from; save, discard and delete use its
        /// TemplatePath.
        /// </summary>
        private TemplateData Template;
        /// <summary>
        /// Cached page bitmap holding only the background, in pixels at the zoom it was made with;
        /// ShowTemplate reuses it unless told to redraw.
        /// </summary>
        private Image BackImage;

        /// <summary>
        /// Relative names, so they resolve against the current directory; each background render
        /// overwrites them.
        /// </summary>
        private const string TemporaryBitmapFileName = "tmptmp.bmp";
        private const string TemporaryPdfFileName = "tmptmp.pdf";

        /// <summary>
        /// The item-type list is filled by hand, and listBox1_MouseDoubleClick compares against
        /// these exact strings to decide which item to create.
        /// </summary>
        public FrmDesigner()
        {
            InitializeComponent();

            this.listBox1.Items.Clear();
            this.listBox1.Items.Add("TextItem");
            this.listBox1.Items.Add("ImageItem");
        }

        /// <summary>
        /// 表示倍率を取得します。
        /// </summary>
        private float Zoom
        {
            // Checks the zoom menu items from largest to smallest and returns the first checked
            // one as a factor; the designer starts with 75% checked, and tsmiViewsZooms_Click
            // leaves one item checked.
            get
            {
                if (this.tsmiViewsZooms200.Checked) return 2.0f;
                if (this.tsmiViewsZooms150.Checked) return 1.5f;
                if (this.tsmiViewsZooms100.Checked) return 1.0f;
                if (this.tsmiViewsZooms75.Checked) return 0.75f;
                if (this.tsmiViewsZooms50.Checked) return 0.5f;
                if (this.tsmiViewsZooms25.Checked) return 0.25f;
                // Reached only when no zoom item is checked.
                return 1.0f;
            }
        }

        /// <summary>
        /// テンプレート一覧です。
        /// </summary>
        private IList<TemplateData> Templates = new List<TemplateData>();

        /// <summary>
        /// マウスの位置を取得、又は設定するプロパティです。
        /// ドラッグ開始位置に対する位置を表します。
        /// </summary>
        private PointF pMouse = Point.Empty;

        /// <summary>
        /// 選択中のアイテムです。
        /// </summary>
        private ItemBase selectedItem;

        /// <summary>
        /// One instance is created with the form and shown modelessly from the tools menu.
        /// </summary>
        private FrmDentaku frmDentaku = new FrmDentaku();

        /// <summary>
        /// マウスでアイテムを移動したかを示す状態です。
        /// </summary>
        private bool isMove;

        /// <summary>
        /// 記録を戻すためのスタックです。
        /// パラメータは Report 型です。
        /// </summary>
        private Stack<Report> HistoryUndo = new Stack<Report>();

        /// <summary>
        /// 記録進めるためのスタックです。
        /// パラメータは Report 型です。
        /// </summary>
        private Stack<Report> HistoryRedo = new Stack<Report>();

        /// <summary>
        /// 移動開始直前のレポートです。
        /// マウス移動操作で変更前のレポートを履歴に記録するために使います。
        /// </summary>
        private Report beginMoveReport;

        /// <summary>
        /// 修正されているかを示す状態を取得、又は設定するプロパティです。
        /// </summary>
        private bool IsChange;

        /// <summary>
        /// Each *.xml file in TemplatePath becomes a TemplateData named after the file without its
        /// extension; the file itself is not read until the template is selected in the list.
        /// </summary>
        private void FrmDesigner_Load(object sender, EventArgs e)
        {
            Settings = new Properties.Settings();
            Settings.Reload();
            string[] files = Directory.GetFiles(Settings.TemplatePath, "*.xml");
            // The list is rebuilt from the folder, so any entries already held are dropped first.
            this.Templates.Clear();
            foreach (string file in files)
            {
                TemplateData templateData = new TemplateData();
                templateData.TemplateName = Path.GetFileNameWithoutExtension(file);
                templateData.TemplatePath = file;
                this.Templates.Add(templateData);
            }

            // The first three names match the BookData properties that the preview fills in.
            UITypeEditorDropDown.Items.Add("BookName");
            UITypeEditorDropDown.Items.Add("WriteName");
            UITypeEditorDropDown.Items.Add("DeveloperName");
            UITypeEditorDropDown.Items.Add("ISBNCode");
            UITypeEditorDropDown.Items.Add("FreeText1");
            UITypeEditorDropDown.Items.Add("FreeText2");
            UITypeEditorDropDown.Items.Add("FreeText3");
            UITypeEditorDropDown.Items.Add("FreeText4");
            UITypeEditorDropDown.Items.Add("FreeText5");
            CreateTemplateList();
        }

        /// <summary>
        /// Close is cancelled only when the user picks Cancel in the save prompt; picking Yes saves
        /// before the form closes.
        /// </summary>
        private void FrmDesigner_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = !this.ShowDestroyMessage();
        }

        // キーボードショートカットに対応
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // F5 and Ctrl+S work anywhere in the form, while the editing shortcuts below apply
            // only when panel1 has focus, which pictureBox1_MouseDown gives it. Returning true
            // marks the key as handled so it goes no further.
            if (keyData == Keys.F5)
            {
                this.tsmiViewsPreview.PerformClick();
                return true;
            }

            if (keyData == (Keys.S | Keys.Control))
            {
                this.tsmiFilesSave.PerformClick();
                return true;
            }

            if (this.panel1.Focused)
            {
                if (keyData == (Keys.Z | Keys.Control))
                {
                    this.tsmiEditsUndo.PerformClick();
                    return true;
                }

                // Redo accepts both Ctrl+Y and Ctrl+Shift+Z.
                if (keyData == (Keys.Y | Keys.Control) || keyData == (Keys.Z | Keys.Control | Keys.Shift))
                {
                    this.tsmiEditsRedo.PerformClick();
                    return true;
                }

                if (keyData == (Keys.X | Keys.Control))
                {
                    this.tsmiEditsTrim.PerformClick();
                    return true;
                }

                if (keyData == (Keys.C | Keys.Control))
                {
                    this.tsmiEditsCopy.PerformClick();
                    return true;
                }

                if (keyData == (Keys.V | Keys.Control))
                {
                    this.tsmiEditsPaste.PerformClick();
                    return true;
                }

                if (keyData == Keys.Delete)
                {
                    this.tsmiEditsDel.PerformClick();
                    return true;
                }
            }

            // Any other key, or an editing key while panel1 lacks focus, gets the normal handling.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// SelectedValue is the TemplateData from the Value column of the table built by
        /// CreateTemplateList. The save prompt runs before Template changes; only when it returns
        /// true is the new template's file read.
        /// </summary>
        private void lstReports_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lstReports.SelectedValue != null &&
                this.lstReports.SelectedValue is TemplateData &&
                this.ShowDestroyMessage())
            {
                this.Template = (TemplateData)this.lstReports.SelectedValue;
                this.ReadReport();
            }
        }

        /// <summary>
        /// テンプレートを新規作成します。
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // FindUniqueFileName returns only a file name, so it is combined with TemplatePath
            // here. An empty Report is written at once so the file exists when the new row is
            // selected, and selecting the last row raises lstReports_SelectedIndexChanged, which
            // reads it back.
            TemplateData templateData = new TemplateData();
            string filename = FindUniqueFileName(this.Settings.TemplatePath, "新しいテンプレート.xml");
            templateData.TemplateName = Path.GetFileNameWithoutExtension(filename);
            templateData.TemplatePath = Path.Combine(this.Settings.TemplatePath, filename);

            Report report = new Report();
            report.Name = templateData.TemplateName;
            ReportWriter.Write(templateData.TemplatePath, report);
            this.Templates.Add(templateData);
            CreateTemplateList();
            this.lstReports.SelectedIndex = this.lstReports.Items.Count - 1;
        }

        /// <summary>
        /// テンプレートを削除します。
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when no row is selected; otherwise Template is the entry loaded
            // from the current selection.
            if (this.lstReports.SelectedIndex <= -1)
            {
                MessageBox.Show(this, "削除するテンプレートを選択してください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                if (MessageBox.Show(this, string.Format("テンプレート {0} を削除します。よろしいですか？", this.Template.TemplateName), this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                {
                    File.Delete(this.Template.TemplatePath);
                    this.Templates.Remove(this.Template);
                    // After the list is rebuilt the row above the deleted one is selected;
                    // deleting the first row gives -1, which clears the selection.
                    int index = this.lstReports.SelectedIndex - 1;
                    CreateTemplateList();
                    this.lstReports.SelectedIndex = index;
                }
            }
        }

        /// <summary>
        /// テンプレートを複製します。
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            // The copy clones the loaded Report, unsaved edits included, and writes it under a
            // unique name: for template "A", "Aのコピー.xml", or "Aのコピー (2).xml" if that file exists.
            if (this.lstReports.SelectedIndex <= -1)
            {
                MessageBox.Show(this, "複製するテンプレートを選択してください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                TemplateData templateData = new TemplateData();
                string filename = FindUniqueFileName(this.Settings.TemplatePath, this.Template.TemplateName + "のコピー.xml");
                templateData.TemplateName = Path.GetFileNameWithoutExtension(filename);
                templateData.TemplatePath = Path.Combine(this.Settings.TemplatePath, filename);
                Report report = (Report)this.Report.Clone();
                report.Name = templateData.TemplateName;
                report.TemplatePath = templateData.TemplatePath;
                ReportWriter.Write(templateData.TemplatePath, report);
                this.Templates.Add(templateData);
                // The new template is added at the end of the list, so the last row is the copy.
                int index = this.Templates.Count - 1;
                CreateTemplateList();
                this.lstReports.SelectedIndex = index;
            }
        }

        /// <summary>
        /// テンプレートアイテムをダブルクリックで追加します。
        /// </summary>
        private void listBox1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // IndexFromPoint returns -1 when the click lands below the last entry. The pre-add
            // report is pushed before the item is added, and selecting the new row in the rebuilt
            // combo puts it in the grid and redraws through cmbItems_SelectedIndexChanged.
            int index = this.listBox1.IndexFromPoint(e.X, e.Y);
            if (index < 0) return;
            ItemBase item = null;
            if (ConvertUtil.ToString(this.listBox1.Items[index]) == "TextItem") item = new TextItem();
            else if (ConvertUtil.ToString(this.listBox1.Items[index]) == "ImageItem") item = new ImageItem();
            if (item != null)
            {
                ChangedReport(this.Report);
                this.Report.Items.Add(item);
                CreateItemListCombo();
                ItemListComboSetValue(item);
            }
        }

        /// <summary>
        /// Each combo row holds either the Report or one of its items; the grid shows it and
        /// ShowTemplate highlights the item, or nothing for the report, without redrawing the
        /// background.
        /// </summary>
        private void cmbItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbItems.SelectedValue is ItemBase)
            {
                ItemBase item = (ItemBase)this.cmbItems.SelectedValue;
                this.propertyGrid1.SelectedObject = item;
                ShowTemplate(item, false);
            }
            else if (this.cmbItems.SelectedValue is Report)
            {
                Report report = (Report)this.cmbItems.SelectedValue;
                this.propertyGrid1.SelectedObject = report;
                ShowTemplate(null, false);
            }
        }

        /// <summary>
        /// The grid has already written the new value into the live object, so the history entry is
        /// built by cloning Report and writing e.OldValue back into the same property on the clone.
        /// A changed item Name rebuilds the combo so its label updates, then reselects the grid row
        /// that was active. Only the four background properties of the report cause the cached
        /// background to be redrawn.
        /// </summary>
        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            ItemBase item = null;
            bool isRedrawBackground = false;

            GridItem gridItem = this.propertyGrid1.SelectedGridItem;

            if (this.propertyGrid1.SelectedObject is ItemBase)
            {
                item = (ItemBase)this.propertyGrid1.SelectedObject;
                if (e.ChangedItem.Label == "Name" && e.ChangedItem.Value != e.OldValue)
                {
                    // Name プロパティについて特別扱い
                    CreateItemListCombo();
                    gridItem.Select();
                }
            }
            else
            {
                if (e.ChangedItem.Label == "BackgroundImageData"
                    || e.ChangedItem.Label == "BackgroundImageUrl"
                    || e.ChangedItem.Label == "BackgroundPdfData"
                    || e.ChangedItem.Label == "BackgroundPdfUrl")
                {
                    isRedrawBackground = true;
                }
            }

            // For item edits the matching item in the clone is found by index, so this relies on
            // Clone keeping items in the same order.
            Report report = (Report)this.Report.Clone();
            if (item != null)
            {
                int index = this.Report.Items.IndexOf(item);
                // The property is looked up by the descriptor's name on the selected object's
                // type; when no such public property exists, prop is null and nothing is written
                // back to the clone.
                PropertyInfo prop = this.propertyGrid1.SelectedObject.GetType().GetProperty(e.ChangedItem.PropertyDescriptor.Name);
                if (prop != null)
                {
                    prop.SetValue(report.Items[index], e.OldValue, null);
                }
            }
            else
            {
                PropertyInfo prop = this.propertyGrid1.SelectedObject.GetType().GetProperty(e.ChangedItem.PropertyDescriptor.Name);
                if (prop != null)
                {
                    prop.SetValue(report, e.OldValue, null);
                }
            }

            // ChangedReport clones the restored copy once more, pushes it for undo and clears
            // redo.
            ChangedReport(report);
            ShowTemplate(item, isRedrawBackground);
        }

        /// <summary>
        /// Reset is enabled only when ShouldSerializeValue reports that the property differs from
        /// its default; when no property row is selected, Enabled keeps its previous state.
        /// </summary>
        private void cmsProperties_Opening(object sender, CancelEventArgs e)
        {
            if (this.propertyGrid1.SelectedGridItem != null && this.propertyGrid1.SelectedGridItem.PropertyDescriptor != null)
            {
                this.tsmiPropertiesReset.Enabled = this.propertyGrid1.SelectedGridItem.PropertyDescriptor.ShouldSerializeValue(this.propertyGrid1.SelectedObject);
            }
        }

        /// <summary>
        /// Focus moves to panel1 first, even for non-left buttons, so the editing shortcuts in
        /// ProcessCmdKey apply after clicking the canvas.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            this.panel1.Focus();

            if (e.Button != MouseButtons.Left) return;
            ItemBase found = null;

            // The click goes from pixels to points, is divided by zoom, then shifted by the
            // margin, giving the same coordinates as item Location. If ChangeUnit maps 100 pixels
            // to 75 points, at 50% zoom that is 150, and a 20-point left margin leaves x = 130.
            float x = UnitUtil.ChangeUnit(e.Location.X, Unit.Pixel, Unit.Point) / this.Zoom;
            float y = UnitUtil.ChangeUnit(e.Location.Y, Unit.Pixel, Unit.Point) / this.Zoom;

            x -= this.Report.Margin.Left;
            y -= this.Report.Margin.Top;

            // Items are tested in list order and the first whose rectangle holds the point wins;
            // points on an edge count as inside.
            for (int i = 0; i < this.Report.Items.Count; i++)
            {
                ItemBase item = this.Report.Items[i];

                if (item.Location.X <= x && item.Location.X + item.Size.Width >= x &&
                    item.Location.Y <= y && item.Location.Y + item.Size.Height >= y)
                {
                    found = item;
                    break;
                }
            }

            // A snapshot is taken on every left press and is pushed to history only if the mouse
            // actually moves before release. pMouse stays empty when no item was hit, and
            // MouseMove treats that as "not dragging".
            this.isMove = false;
            this.beginMoveReport = (Report)this.Report.Clone();
            if (found == null)
            {
                this.pMouse = Point.Empty;
                this.propertyGrid1.SelectedObject = this.Report;
                // Empty space selects the report itself in both the grid and the combo.
                this.cmbItems.SelectedValue = this.Report;
            }
            else
            {
                this.pMouse = e.Location;
                this.propertyGrid1.SelectedObject = found;
                ItemListComboSetValue(found);
            }

            ShowTemplate(found, false);
        }

        /// <summary>
        /// The snapshot from MouseDown becomes a single undo step for the whole drag, however many
        /// MouseMove events changed Location. Refresh makes the grid show the final Location.
        /// </summary>
        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.isMove)
            {
                ChangedReport(beginMoveReport);
            }
            this.pMouse = Point.Empty;
            this.isMove = false;
            this.propertyGrid1.Refresh();
        }

        /// <summary>
        /// Each move converts both the previous and the current pixel position to page points, adds
        /// the difference to Location and stores the current position, so the item follows the
        /// pointer step by step.
        /// </summary>
        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.pMouse.IsEmpty) return;

            if (!(this.propertyGrid1.SelectedObject is ItemBase)) return;

            if (e.Button != MouseButtons.Left)
            {
                // A move with the left button no longer held ends the drag with the MouseUp logic.
                this.pictureBox1_MouseUp(sender, e);
                return;
            }

            // A press and release without motion leaves isMove false, so no history entry is made.
            if (e.Location != this.pMouse)
            {
                this.isMove = true;
            }

            ItemBase item = (ItemBase)this.propertyGrid1.SelectedObject;
            float oldX = UnitUtil.ChangeUnit(this.pMouse.X, Unit.Pixel, Unit.Point) / this.Zoom;
            float oldY = UnitUtil.ChangeUnit(this.pMouse.Y, Unit.Pixel, Unit.Point) / this.Zoom;
            float newX = UnitUtil.ChangeUnit(e.Location.X, Unit.Pixel, Unit.Point) / this.Zoom;
            float newY = UnitUtil.ChangeUnit(e.Location.Y, Unit.Pixel, Unit.Point) / this.Zoom;

            item.Location = new PointF(item.Location.X + (newX - oldX), item.Location.Y + (newY - oldY));

            this.pMouse = e.Location;
            ShowTemplate(item, false);
        }

        /// <summary>
        /// Only asks when there are changes; ReadReport reloads the file and clears both history
        /// stacks.
        /// </summary>
        private void tsmiFilesCancel_Click(object sender, EventArgs e)
        {
            if (this.IsChange && MessageBox.Show(this, "変更を破棄して前回保存した状態に戻します。よろしいですか？", this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
            {
                ReadReport();
            }
        }

        /// <summary>
        /// Writes to the selected template's file; the undo and redo stacks are kept and only
        /// IsChange is cleared.
        /// </summary>
        private void tsmiFilesSave_Click(object sender, EventArgs e)
        {
            Save(this.Template.TemplatePath);
        }

        /// <summary>
        /// Because Save clears IsChange, the FormClosing prompt that follows returns true without
        /// asking.
        /// </summary>
        private void tsmiFilesSaveAndClose_Click(object sender, EventArgs e)
        {
            Save(this.Template.TemplatePath);
            this.Close();
        }

        /// <summary>
        /// The current state goes onto the redo stack as a clone before the popped snapshot
        /// replaces it; then each menu item is enabled only if its stack has entries.
        /// </summary>
        private void tsmiEditsUndo_Click(object sender, EventArgs e)
        {
            Report rep = this.HistoryUndo.Pop();
            this.HistoryRedo.Push((Report)this.Report.Clone());
            // The report is replaced by a different object, so the combo is rebuilt and the grid
            // shows the new report; nothing keeps an item of the replaced one.
            this.Report = rep;
            CreateItemListCombo();
            this.propertyGrid1.SelectedObject = this.Report;
            this.ShowTemplate(null, true);
            this.tsmiEditsUndo.Enabled = this.HistoryUndo.Count > 0;
            this.tsmiEditsRedo.Enabled = this.HistoryRedo.Count > 0;
        }

        /// <summary>
        /// Mirror of undo: the current state moves to the undo stack and the popped redo snapshot
        /// becomes Report.
        /// </summary>
        private void tsmiEditsRedo_Click(object sender, EventArgs e)
        {
            Report rep = this.HistoryRedo.Pop();
            this.HistoryUndo.Push((Report)this.Report.Clone());
            this.Report = rep;
            CreateItemListCombo();
            this.propertyGrid1.SelectedObject = this.Report;
            this.ShowTemplate(null, true);
            this.tsmiEditsUndo.Enabled = this.HistoryUndo.Count > 0;
            this.tsmiEditsRedo.Enabled = this.HistoryRedo.Count > 0;
        }

        /// <summary>
        /// Cut runs the copy and delete handlers in turn; with no item selected, each of them shows
        /// its own message.
        /// </summary>
        private void tsmiEditsTrim_Click(object sender, EventArgs e)
        {
            this.tsmiEditsCopy.PerformClick();
            this.tsmiEditsDel.PerformClick();
        }

        /// <summary>
        /// A clone is stored under the full name of the ItemBase type as the clipboard format, so
        /// later edits to the item do not change what gets pasted.
        /// </summary>
        private void tsmiEditsCopy_Click(object sender, EventArgs e)
        {
            if (this.propertyGrid1.SelectedObject == null || !(this.propertyGrid1.SelectedObject is ItemBase))
            {
                MessageBox.Show(this, "アイテムを選択してください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                ItemBase item = (this.propertyGrid1.SelectedObject as ItemBase);
                Clipboard.SetData(typeof(ItemBase).ToString(), item.Clone());
            }
        }

        /// <summary>
        /// GetData returns null when the clipboard has no data in that format, and paste then does
        /// nothing. The pasted item goes to Location zero, the top-left corner inside the margin,
        /// and the pre-add report is pushed first.
        /// </summary>
        private void tsmiEditsPaste_Click(object sender, EventArgs e)
        {
            ItemBase item = (ItemBase)Clipboard.GetData(typeof(ItemBase).ToString());

            if (item != null)
            {
                ChangedReport(this.Report);
                item.Location = PointF.Empty;
                this.Report.Items.Add(item);
                CreateItemListCombo();
                ItemListComboSetValue(item);
            }
        }

        /// <summary>
        /// The removed item is no longer in the rebuilt combo, so ItemListComboSetValue finds no
        /// row for it.
        /// </summary>
        private void tsmiEditsDel_Click(object sender, EventArgs e)
        {
            if (this.propertyGrid1.SelectedObject == null || !(this.propertyGrid1.SelectedObject is ItemBase))
            {
                MessageBox.Show(this, "アイテムを選択してください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                ChangedReport(this.Report);
                ItemBase item = (ItemBase)this.propertyGrid1.SelectedObject;
                this.Report.Items.Remove(item);
                CreateItemListCombo();
            }
        }

        /// <summary>
        /// Does nothing when no template has been read yet.
        /// </summary>
        private void tsmiEditGuid_Click(object sender, EventArgs e)
        {
            if (this.Report == null) return;

            // The dialog changes the report itself, so the state before it is kept for the history.
            Report before = (Report)this.Report.Clone();
            using (FrmSettingGuid frmSettingGuid = new FrmSettingGuid())
            {
                frmSettingGuid.Report = this.Report;

                if (frmSettingGuid.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }

            // The dialog changed the report directly, so the grid is refreshed and the saved copy
            // becomes the undo entry only after OK.
            this.propertyGrid1.Refresh();
            this.ChangedReport(before);
            // selectedItem keeps the current highlight across this redraw.
            this.ShowTemplate(selectedItem, false);
        }

        /// <summary>
        /// Renders the live Report to tmp.pdf beside the executable, using one sample BookData with
        /// three fields filled. BeginCreate and EndCreate bracket Flash in try/finally, so
        /// EndCreate runs even if rendering throws. FileName and DataSource are set on the edited
        /// Report itself, without a history entry or IsChange.
        /// </summary>
        private void tsmiViewsPreview_Click(object sender, EventArgs e)
        {
            string filename = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "tmp.pdf");
            this.Report.FileName = filename;
            this.Report.BeginCreate();
            try
            {
                IList<BookData> bookDatas = new List<BookData>();
                BookData bookData = new BookData();
                bookData.BookName = "本題名BookName";
                bookData.WriteName = "著作者WriteName";
                bookData.DeveloperName = "出版社DeveloperName";
                bookDatas.Add(bookData);
                this.Report.DataSource = bookDatas;
                this.Report.Flash();
            }
            finally
            {
                this.Report.EndCreate();
            }
            // Process.Start on a document returns null when an already running viewer handles the
            // file; that viewer still needs the file, so it is deleted only after a new viewer
            // process has exited.
            using (System.Diagnostics.Process viewer = System.Diagnostics.Process.Start(filename))
            {
                if (viewer == null) return;
                viewer.WaitForExit();
            }
            File.Delete(filename);
        }

        /// <summary>
        /// All zoom items are cleared and the clicked one is checked. The background is rebuilt
        /// because the cache was made at the old zoom.
        /// </summary>
        private void tsmiViewsZooms_Click(object sender, EventArgs e)
        {
            this.tsmiViewsZooms200.Checked = false;
            this.tsmiViewsZooms150.Checked = false;
            this.tsmiViewsZooms100.Checked = false;
            this.tsmiViewsZooms75.Checked = false;
            this.tsmiViewsZooms50.Checked = false;
            this.tsmiViewsZooms25.Checked = false;
            ((ToolStripMenuItem)sender).Checked = true;
            this.ShowTemplate(null, true);
        }

        /// <summary>
        /// Checked means the calculator is shown; when it is not, the calculator is centred over
        /// this form and shown as a window owned by it.
        /// </summary>
        private void tsmiToolsPtCmChanger_Click(object sender, EventArgs e)
        {
            if (this.tsmiToolsPtCmChanger.Checked)
                frmDentaku.Close();
            else
            {
                frmDentaku.Location = new Point(this.Left + this.Width / 2 - frmDentaku.Width / 2, this.Top + this.Height / 2 - frmDentaku.Height / 2);
                frmDentaku.Show(this);
                this.tsmiToolsPtCmChanger.Checked = true;
            }
        }

        private void tsmiToolsOption_Click(object sender, EventArgs e)
        {

        }

        private void tsmiPropertiesReset_Click(object sender, EventArgs e)
        {
            // The value is captured before the reset so that undo can restore it.
            object oldValue = this.propertyGrid1.SelectedGridItem.Value;
            this.propertyGrid1.ResetSelectedProperty();

            // Reset does not raise PropertyValueChanged, so the handler is called by hand with the
            // value from before the reset; the history copy it builds is the pre-reset state.
            PropertyValueChangedEventArgs args = new PropertyValueChangedEventArgs(this.propertyGrid1.SelectedGridItem, oldValue);
            propertyGrid1_PropertyValueChanged(sender, args);
        }

        /// <summary>
        /// レポートファイルを読み込み、Report アイテムを初期化します。
        /// </summary>
        private void ReadReport()
        {
            // Reads the file, clears history and IsChange, rebuilds the combo and redraws with a
            // freshly built background for the new report.
            this.Report = ReportReader.Read(this.Template.TemplatePath);
            ResetChangedReport();
            CreateItemListCombo();
            ShowTemplate(null, true);
        }

        /// <summary>
        /// レポートを表示します。
        /// </summary>
        /// <param name="selected">選択しているアイテムです。</param>
        /// <param name="isRedrawBackground">背景のキャッシュ削除か</param>
        private void ShowTemplate(ItemBase selected, bool isRedrawBackground)
        {
            // Remembered for redraws that don't pass an item, such as after the guide dialog.
            this.selectedItem = selected;
            SizeF sizeF;
            Size size;
            int pixelWidth, pixelHeight;
            Bitmap bmp;

            this.pictureBox1.SuspendLayout();
            Image image = null;
            try
            {
                // Page size in points; ToSize truncates it to whole points before the pixel size
                // is computed. If ChangeUnit uses 96 dpi, a 595×842-point page becomes about
                // 793×1122 pixels at 100%, or about 595×842 at 75%.
                sizeF = PageSizeUtil.GetSize(this.Report.PageSize, this.Report.OriginalPageSize);
                size = sizeF.ToSize();

                pixelWidth = ConvertUtil.ToInteger(UnitUtil.ChangeUnit(size.Width, Unit.Point, Unit.Pixel) * this.Zoom);
                pixelHeight = ConvertUtil.ToInteger(UnitUtil.ChangeUnit(size.Height, Unit.Point, Unit.Pixel) * this.Zoom);
                bmp = new Bitmap(pixelWidth, pixelHeight);
                using (Graphics g = Graphics.FromImage(bmp))
                using (Pen drawDashPen = new Pen(Color.Silver, 1f))
                using (Pen selectPen = new Pen(Color.Magenta, 1f))
                {
                    // With PageUnit set to Point, coordinates below are in points, so item
                    // Location and Size only need multiplying by Zoom; the translation puts the
                    // origin at the margin corner, matching the hit test in MouseDown.
                    g.PageUnit = GraphicsUnit.Point;
                    g.TranslateTransform
                        (this.Report.Margin.Left * this.Zoom, this.Report.Margin.Top * this.Zoom);

                    drawDashPen.DashStyle = DashStyle.Dash;
                    selectPen.DashStyle = DashStyle.Dash;

                    g.Clear(Color.White);

                    // The background is drawn from its source when asked to or when nothing is
                    // cached yet; otherwise the cached copy is used.
                    if (isRedrawBackground || this.BackImage == null)
                    {
                        #region 背景描写
                        // An image URL takes precedence over embedded bytes; the bytes are written
                        // to the temporary bitmap file because Image.FromFile needs a path.
                        if (this.Report.BackgroundImage != null || this.Report.BackgroundImageUrl != null)
                        {
                            if (this.Report.BackgroundImageUrl != null)
                            {
                                image = Image.FromFile(Report.GetItemPath(Report.BackgroundImageUrl));
                            }
                            else if (this.Report.BackgroundImage != null)
                            {
                                File.WriteAllBytes(TemporaryBitmapFileName, this.Report.BackgroundImage);
                                image = Image.FromFile(TemporaryBitmapFileName);
                            }

                            // Tiles the image from the margin corner in steps of its width and
                            // height times Zoom until the loop bounds reach the bitmap size.
                            for (float x = 0; x < bmp.Width; x += image.Width * this.Zoom)
                            {
                                for (float y = 0; y < bmp.Height; y += image.Height * this.Zoom)
                                {
                                    g.DrawImage(image, x, y, image.Width * this.Zoom, image.Height * this.Zoom);
                                }
                            }
                        }
                        else if (this.Report.BackgroundPdf != null || this.Report.BackgroundPdfUrl != null)
                        {
                            // Ghostscript renders page 1 of the PDF to the temporary bitmap at 96
                            // dpi. When TextChecker.IsHalfSizeAll rejects the URL, the PDF is
                            // first copied to the fixed temporary name, and that path is rendered
                            // instead.
                            if (this.Report.BackgroundPdfUrl != null)
                            {
                                if (!TextChecker.IsHalfSizeAll(Report.BackgroundPdfUrl))
                                {
                                    File.Copy(Report.GetItemPath(Report.BackgroundPdfUrl), TemporaryPdfFileName, true);
                                    GhostscriptWrapper.GeneratePageThumb(TemporaryPdfFileName, TemporaryBitmapFileName, 1, 96, 96);
                                }
                                else
                                {
                                    GhostscriptWrapper.GeneratePageThumb(Report.GetItemPath(Report.BackgroundPdfUrl), TemporaryBitmapFileName, 1, 96, 96);
                                }

                                image = Image.FromFile(TemporaryBitmapFileName);
                            }
                            else if (this.Report.BackgroundPdf != null)
                            {
                                File.WriteAllBytes(TemporaryPdfFileName, this.Report.BackgroundPdf);
                                GhostscriptWrapper.GeneratePageThumb(TemporaryPdfFileName, TemporaryBitmapFileName, 1, 96, 96);
                                image = Image.FromFile(TemporaryBitmapFileName);
                            }

                            // The rendered page's pixel size is converted to points so it is drawn
                            // at page scale times Zoom, at the margin corner.
                            float imageWidth = UnitUtil.ChangeUnit(image.Width, Unit.Pixel, Unit.Point);
                            float imageHeight = UnitUtil.ChangeUnit(image.Height, Unit.Pixel, Unit.Point);
                            g.DrawImage(image, 0, 0, imageWidth * this.Zoom, imageHeight * this.Zoom);
                        }

                        // The old cache is released before being replaced; the new cache is copied
                        // from bmp after the background and before any item, so items are never
                        // cached.
                        if (this.BackImage != null)
                            this.BackImage.Dispose();

                        this.BackImage = new Bitmap(bmp.Width, bmp.Height);

                        using (Graphics g2 = Graphics.FromImage(this.BackImage))
                        {
                            g2.DrawImage(bmp, 0, 0, bmp.Width, bmp.Height);
                        }
                        #endregion
                    }
                    else
                    {
                        // The cached image already contains the margin offset, so the margin
                        // translation is taken back for this draw; its pixels are given in points.
                        g.DrawImage(this.BackImage, -this.Report.Margin.Left * this.Zoom, -this.Report.Margin.Top * this.Zoom,
                            UnitUtil.ChangeUnit(this.BackImage.Width, Unit.Pixel, Unit.Point), UnitUtil.ChangeUnit(this.BackImage.Height, Unit.Pixel, Unit.Point));
                    }

                    // Items are drawn in list order, so later items cover earlier ones.
                    foreach (ItemBase item in this.Report.Items)
                    {
                        Brush brush;
                        TextItem text;
                        string displayText;
                        Font font;
                        StringFormat format;
                        Brush drawBrush;
                        ContentAlignment contentAlignment;
                        Pen pen;
                        // An item is skipped only when it is hidden and also carries one of the
                        // two guide names: Visible false with Name UpperGuidName is skipped, while
                        // Visible false with Name "A" is still drawn.
                        if (!(item.Visible || (item.Name != SystemUtil.UpperGuidName && item.Name != SystemUtil.LowerGuidName)))
                            continue;
                        // The frame is the item's point rectangle scaled by zoom, relative to the
                        // margin origin.
                        PointF pFrame = new PointF(item.Location.X * this.Zoom,
                            item.Location.Y * this.Zoom);

                        SizeF sFrame = new SizeF(item.Size.Width * this.Zoom,
                            item.Size.Height * this.Zoom);

                        RectangleF rect = new RectangleF(pFrame, sFrame);

                        Image itemImage = null;

                        if (item is ImageItem)
                        {
                            ImageItem imageItem = (ImageItem)item;

                            // An Image set on the item takes precedence over ImageUrl.
                            if (imageItem.Image != null)
                            {
                                itemImage = imageItem.Image;
                            }
                            else if (!string.IsNullOrEmpty(imageItem.ImageUrl))
                            {
                                // Image.FromFile locks the file until the image is disposed after
                                // drawing.
                                itemImage = Image.FromFile(Report.GetItemPath(imageItem.ImageUrl));
                            }

                            if (itemImage != null)
                            {
                                // In Image size mode, the item's Size is overwritten with the
                                // image's natural size in points as a side effect of drawing,
                                // without a history entry; in other modes Size is kept and the
                                // image is stretched into it.
                                switch (imageItem.SizeMode)
                                {
                                    case ImageSizeMode.Image:
                                        imageItem.Size = new SizeF(
                                            UnitUtil.ChangeUnit(itemImage.Width, Unit.Pixel, Unit.Point),
                                            UnitUtil.ChangeUnit(itemImage.Height, Unit.Pixel, Unit.Point));
                                        sFrame = new SizeF(item.Size.Width * this.Zoom,
                            item.Size.Height * this.Zoom);
                                        rect.Width = sFrame.Width;
                                        rect.Height = sFrame.Height;
                                        break;
                                }
                            }
                        }

                        // Text items get a filled background unless BackColor is Transparent.
                        if (item is TextItem &&
                            ((TextItem)item).BackColor != Color.Transparent)
                        {
                            brush = new SolidBrush(((TextItem)item).BackColor);
                            g.FillRectangle(brush, rect);
                            brush.Dispose();
                        }

                        if (item is ImageItem)
                        {
                            if (itemImage != null)
                            {
                                g.DrawImage(itemImage, rect);
                                // Both the Image property and FromFile give a new image each time.
                                itemImage.Dispose();
                            }
                        }
                        else if (item is TextItem)
                        {
                            text = (TextItem)item;

                            // Text is shown only when DataPropertyName and Name are both empty;
                            // otherwise DataPropertyName wins, then Name. Example: Name "Title",
                            // Text "Hello" and no DataPropertyName shows "Title".
                            displayText = "";
                            font = this.Font;
                            format = new StringFormat();
                            drawBrush = null;

                            if (!string.IsNullOrEmpty(text.Text))
                            {
                                displayText = text.Text;
                            }
                            if (!string.IsNullOrEmpty(item.DataPropertyName))
                            {
                                displayText = item.DataPropertyName;
                            }
                            else if (!string.IsNullOrEmpty(item.Name))
                            {
                                displayText = item.Name;
                            }

                            // The constructor's default unit is points, matching PageUnit, so a
                            // 12-point font at 50% zoom draws at 6 points.
                            font = new Font(text.Font.FontName, text.FontSize * this.Zoom);

                            contentAlignment = text.TextAlign;
                            // The horizontal part of TextAlign sets Alignment; for example,
                            // MiddleRight gives Far.
                            switch (contentAlignment)
                            {
                                case ContentAlignment.TopLeft:
                                case ContentAlignment.MiddleLeft:
                                case ContentAlignment.BottomLeft:
                                    format.Alignment = StringAlignment.Near;
                                    break;
                                case ContentAlignment.TopCenter:
                                case ContentAlignment.MiddleCenter:
                                case ContentAlignment.BottomCenter:
                                    format.Alignment = StringAlignment.Center;
                                    break;
                                case ContentAlignment.TopRight:
                                case ContentAlignment.MiddleRight:
                                case ContentAlignment.BottomRight:
                                    format.Alignment = StringAlignment.Far;
                                    break;
                            }

                            contentAlignment = text.TextAlign;
                            // The vertical part sets LineAlignment; for example, MiddleRight gives
                            // Center.
                            switch (contentAlignment)
                            {
                                case ContentAlignment.TopLeft:
                                case ContentAlignment.TopCenter:
                                case ContentAlignment.TopRight:
                                    format.LineAlignment = StringAlignment.Near;
                                    break;
                                case ContentAlignment.MiddleLeft:
                                case ContentAlignment.MiddleCenter:
                                case ContentAlignment.MiddleRight:
                                    format.LineAlignment = StringAlignment.Center;
                                    break;
                                case ContentAlignment.BottomLeft:
                                case ContentAlignment.BottomCenter:
                                case ContentAlignment.BottomRight:
                                    format.LineAlignment = StringAlignment.Far;
                                    break;
                            }

                            // With DirectionVertical, Alignment acts along the vertical line and
                            // LineAlignment acts across lines, so the two are swapped: MiddleRight
                            // then gives Alignment Center and LineAlignment Far.
                            if (text.Direction == WritingDirection.Vertical)
                            {
                                format.FormatFlags = StringFormatFlags.DirectionVertical;
                                StringAlignment sa = format.LineAlignment;
                                format.LineAlignment = format.Alignment;
                                format.Alignment = sa;
                            }
                            drawBrush = new SolidBrush(text.ForeColor);

                            g.DrawString(displayText, font, drawBrush, rect, format);
                            // The font, format and brush were made for this item alone.
                            font.Dispose();
                            format.Dispose();
                            drawBrush.Dispose();
                        }

                        // The comparison is by reference, so the highlight shows only when the
                        // item passed in is the live object in Report.Items.
                        pen = (item == selected) ? selectPen : drawDashPen;

                        g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
                    }
                }
                // The previous bitmap is disposed before the new one replaces it. Sizing the
                // picture box to the bitmap lets panel1's AutoScroll provide scrollbars, and
                // StretchImage at equal size draws it 1:1.
                if (this.pictureBox1.Image != null) this.pictureBox1.Image.Dispose();
                this.pictureBox1.Image = bmp;
                this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
                this.pictureBox1.Width = bmp.Width;
                this.pictureBox1.Height = bmp.Height;
            }
            finally
            {
                this.pictureBox1.ResumeLayout(true);
                // Image.FromFile keeps its file locked until disposed; disposing here lets the
                // next render overwrite the temporary files.
                if (image != null) image.Dispose();
            }
        }

        /// <summary>
        /// テンプレートリストを作成します。
        /// </summary>
        private void CreateTemplateList()
        {
            // Text and Value columns let the list display names while handing back the
            // TemplateData itself; the rows follow Templates in order, so a row index equals its
            // index in Templates.
            DataTable table = new DataTable();
            table.Columns.Add("Text", typeof(string));
            table.Columns.Add("Value", typeof(object));
            foreach (TemplateData item in this.Templates)
            {
                table.Rows.Add(item.TemplateName, item);
            }
            this.lstReports.ValueMember = "Value";
            this.lstReports.DisplayMember = "Text";
            this.lstReports.DataSource = table;
        }

        /// <summary>
        /// アイテム一覧に一覧を作成します。
        /// </summary>
        private void CreateItemListCombo()
        {
            // The Report row comes first, so item rows are offset by one from Report.Items. Item
            // labels read like "Title (TextItem)". The previously selected item is noted before
            // DataSource is replaced and reselected if it is still present.
            DataTable table = new DataTable();
            table.Columns.Add("Text", typeof(string));
            table.Columns.Add("Value", typeof(object));
            table.Rows.Add("Report", this.Report);
            foreach (ItemBase item in this.Report.Items)
            {
                string[] typeName = item.GetType().ToString().Split('.');
                table.Rows.Add(string.Format("{0} ({1})", item.Name, typeName[typeName.Length - 1]), item);
            }

            ItemBase value = this.cmbItems.SelectedValue is ItemBase ? (ItemBase)this.cmbItems.SelectedValue : null;

            this.cmbItems.ValueMember = "Value";
            this.cmbItems.DisplayMember = "Text";
            this.cmbItems.DataSource = table;

            ItemListComboSetValue(value);
        }

        /// <summary>
        /// Rows are matched by reference on the Value column. With null or no match, the selection
        /// stays as the rebinding left it; a changed SelectedIndex raises
        /// cmbItems_SelectedIndexChanged, which updates the grid and redraws.
        /// </summary>
        private void ItemListComboSetValue(ItemBase target)
        {
            if (target != null)
            {
                for (int i = 0; i < this.cmbItems.Items.Count; i++)
                {
                    if (((DataRowView)this.cmbItems.Items[i])["Value"] == target)
                    {
                        this.cmbItems.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// レポートを保存します。
        /// </summary>
        /// <param name="path">保存先ファイルパスです。</param>
        private void Save(string path)
        {
            // IsChange is cleared, but the undo and redo stacks are kept.
            ReportWriter.Write(path, this.Report);
            this.IsChange = false;
        }

        /// <summary>
        /// 編集中のレポートを破棄しても良い状態かを確認します。
        /// </summary>
        /// <returns>破棄して良い状態ならば trueが。そうでない場合は false が返されます。</returns>
        private bool ShowDestroyMessage()
        {
            // Yes saves and returns true, No returns true without saving, and Cancel or closing
            // the box returns false; without changes it returns true without asking.
            bool result = true;
            if (this.IsChange)
            {
                DialogResult dlgResult = MessageBox.Show(this, "内容が変更されています。変更を保存しますか？", this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
                if (dlgResult == DialogResult.Yes)
                {
                    Save(this.Template.TemplatePath);
                }
                else if (dlgResult != DialogResult.No)
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// 指定されたパスとファイルの NTFS の大文字と小文字を区別しないことから有効なユニークなパスを生成します。
        /// </summary>
        /// <param name="path">ファイルのパスです。</param>
        /// <param name="originalName">元になるファイル名です。ユニークにならない場合はある場合は ファイル名に (カッコでくくった番号) が付けられます。元になるファイル名に拡張子がある場合は拡張子の前に付与します。</param>
        /// <returns>生成された有効なユニークなパスです。</returns>
        private static string FindUniqueFileName(string path, string originalName)
        {
            // Returns only a file name. If "A.xml" exists it tries "A (2).xml", then "A (3).xml",
            // and so on until no file with that name is found.
            string original = Path.GetFileNameWithoutExtension(originalName);
            string extension = Path.GetExtension(originalName);
            string result = originalName;
            long i = 2;
            while (File.Exists(Path.Combine(path, result)))
            {
                result = string.Format("{0} ({1}){2}", original, i, extension);
                i++;
            }
            return result;
        }

        /// <summary>
        /// 変更されたレポートの履歴とフラグを登録します。
        /// </summary>
        /// <param name="report">変更前のレポートです。</param>
        private void ChangedReport(Report report)
        {
            // Callers pass the state from before the change; it is cloned again so later edits to
            // that object cannot alter the history entry. Any new edit discards the redo stack.
            this.HistoryUndo.Push((Report)report.Clone());
            this.HistoryRedo.Clear();
            this.IsChange = true;
            this.tsmiFilesCancel.Enabled = this.IsChange;
            this.tsmiEditsUndo.Enabled = this.HistoryUndo.Count > 0;
            this.tsmiEditsRedo.Enabled = this.HistoryRedo.Count > 0;
        }

        /// <summary>
        /// レポートの履歴とフラグを初期化します。
        /// </summary>
        private void ResetChangedReport()
        {
            // Used after reading a file: both stacks and IsChange are reset, and the menu items
            // are updated to match.
            this.HistoryUndo.Clear();
            this.HistoryRedo.Clear();
            this.IsChange = false;
            this.tsmiFilesCancel.Enabled = this.IsChange;
            this.tsmiEditsUndo.Enabled = this.HistoryUndo.Count > 0;
            this.tsmiEditsRedo.Enabled = this.HistoryRedo.Count > 0;
        }
    }
}
