namespace Mi.BookCover
{
    partial class FrmDesigner
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDesigner));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.lstReports = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnCopy = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.cmsProperties = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiPropertiesReset = new System.Windows.Forms.ToolStripMenuItem();
            this.cmbItems = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tsmiFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFilesSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFilesCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEdits = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEditsUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEditsRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiEditsTrim = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEditsCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEditsPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEditsDel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiEditGuid = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiViews = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiViewsPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiViewsZooms = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiViewsZooms200 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiViewsZooms150 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiViewsZooms100 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiViewsZooms75 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiViewsZooms50 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiViewsZooms25 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTools = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiToolsPtCmChanger = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiToolsOption = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.cmsProperties.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.splitContainer1.Panel2.Controls.Add(this.menuStrip1);
            this.splitContainer1.Size = new System.Drawing.Size(1068, 629);
            this.splitContainer1.SplitterDistance = 211;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer3);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.propertyGrid1);
            this.splitContainer2.Panel2.Controls.Add(this.cmbItems);
            this.splitContainer2.Size = new System.Drawing.Size(211, 629);
            this.splitContainer2.SplitterDistance = 267;
            this.splitContainer2.TabIndex = 0;
            // 
            // splitContainer3
            // 
            this.splitContainer3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.lstReports);
            this.splitContainer3.Panel1.Controls.Add(this.label2);
            this.splitContainer3.Panel1.Controls.Add(this.panel2);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.listBox1);
            this.splitContainer3.Panel2.Controls.Add(this.label1);
            this.splitContainer3.Size = new System.Drawing.Size(211, 267);
            this.splitContainer3.SplitterDistance = 117;
            this.splitContainer3.TabIndex = 0;
            // 
            // lstReports
            // 
            this.lstReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstReports.FormattingEnabled = true;
            this.lstReports.ItemHeight = 12;
            this.lstReports.Location = new System.Drawing.Point(0, 12);
            this.lstReports.Name = "lstReports";
            this.lstReports.Size = new System.Drawing.Size(153, 101);
            this.lstReports.TabIndex = 1;
            this.lstReports.SelectedIndexChanged += new System.EventHandler(this.lstReports_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "テンプレート:";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnDown);
            this.panel2.Controls.Add(this.btnUp);
            this.panel2.Controls.Add(this.btnCopy);
            this.panel2.Controls.Add(this.btnDel);
            this.panel2.Controls.Add(this.btnAdd);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(153, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(54, 113);
            this.panel2.TabIndex = 2;
            // 
            // btnDown
            // 
            this.btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDown.Location = new System.Drawing.Point(27, 92);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(22, 18);
            this.btnDown.TabIndex = 0;
            this.btnDown.Text = "↓";
            this.btnDown.Visible = false;
            // 
            // btnUp
            // 
            this.btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnUp.Location = new System.Drawing.Point(4, 92);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(22, 18);
            this.btnUp.TabIndex = 0;
            this.btnUp.Text = "↑";
            this.btnUp.Visible = false;
            // 
            // btnCopy
            // 
            this.btnCopy.Location = new System.Drawing.Point(4, 54);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(45, 20);
            this.btnCopy.TabIndex = 0;
            this.btnCopy.Text = "複製";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(4, 33);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(45, 20);
            this.btnDel.TabIndex = 0;
            this.btnDel.Text = "削除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(4, 12);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(45, 20);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "追加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // listBox1
            // 
            this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new System.Drawing.Point(0, 12);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(207, 130);
            this.listBox1.TabIndex = 0;
            this.listBox1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBox1_MouseDoubleClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "アイテム追加:";
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.CategoryForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.propertyGrid1.ContextMenuStrip = this.cmsProperties;
            this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid1.Location = new System.Drawing.Point(0, 20);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(207, 334);
            this.propertyGrid1.TabIndex = 0;
            this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
            // 
            // cmsProperties
            // 
            this.cmsProperties.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiPropertiesReset});
            this.cmsProperties.Name = "cmsProperties";
            this.cmsProperties.Size = new System.Drawing.Size(124, 26);
            this.cmsProperties.Opening += new System.ComponentModel.CancelEventHandler(this.cmsProperties_Opening);
            // 
            // tsmiPropertiesReset
            // 
            this.tsmiPropertiesReset.Name = "tsmiPropertiesReset";
            this.tsmiPropertiesReset.Size = new System.Drawing.Size(123, 22);
            this.tsmiPropertiesReset.Text = "リセット(&R)";
            this.tsmiPropertiesReset.Click += new System.EventHandler(this.tsmiPropertiesReset_Click);
            // 
            // cmbItems
            // 
            this.cmbItems.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbItems.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbItems.FormattingEnabled = true;
            this.cmbItems.Location = new System.Drawing.Point(0, 0);
            this.cmbItems.Name = "cmbItems";
            this.cmbItems.Size = new System.Drawing.Size(207, 20);
            this.cmbItems.TabIndex = 2;
            this.cmbItems.SelectedIndexChanged += new System.EventHandler(this.cmbItems_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(849, 601);
            this.panel1.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(842, 595);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFiles,
            this.tsmiEdits,
            this.tsmiViews,
            this.tsmiTools});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(849, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // tsmiFiles
            // 
            this.tsmiFiles.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFilesSave,
            this.tsmiFilesCancel});
            this.tsmiFiles.Name = "tsmiFiles";
            this.tsmiFiles.ShortcutKeyDisplayString = "";
            this.tsmiFiles.Size = new System.Drawing.Size(66, 20);
            this.tsmiFiles.Text = "ファイル(&F)";
            // 
            // tsmiFilesSave
            // 
            this.tsmiFilesSave.Name = "tsmiFilesSave";
            this.tsmiFilesSave.ShortcutKeyDisplayString = "Ctrl+S";
            this.tsmiFilesSave.Size = new System.Drawing.Size(151, 22);
            this.tsmiFilesSave.Text = "保存(&S)";
            this.tsmiFilesSave.Click += new System.EventHandler(this.tsmiFilesSave_Click);
            // 
            // tsmiFilesCancel
            // 
            this.tsmiFilesCancel.Name = "tsmiFilesCancel";
            this.tsmiFilesCancel.Size = new System.Drawing.Size(151, 22);
            this.tsmiFilesCancel.Text = "変更破棄(&D)";
            this.tsmiFilesCancel.Click += new System.EventHandler(this.tsmiFilesCancel_Click);
            // 
            // tsmiEdits
            // 
            this.tsmiEdits.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiEditsUndo,
            this.tsmiEditsRedo,
            this.toolStripMenuItem3,
            this.tsmiEditsTrim,
            this.tsmiEditsCopy,
            this.tsmiEditsPaste,
            this.tsmiEditsDel,
            this.toolStripMenuItem4,
            this.tsmiEditGuid});
            this.tsmiEdits.Name = "tsmiEdits";
            this.tsmiEdits.Size = new System.Drawing.Size(57, 20);
            this.tsmiEdits.Text = "編集(&E)";
            // 
            // tsmiEditsUndo
            // 
            this.tsmiEditsUndo.Name = "tsmiEditsUndo";
            this.tsmiEditsUndo.ShortcutKeyDisplayString = "Ctrl+Z";
            this.tsmiEditsUndo.Size = new System.Drawing.Size(173, 22);
            this.tsmiEditsUndo.Text = "元に戻す(&U)";
            this.tsmiEditsUndo.Click += new System.EventHandler(this.tsmiEditsUndo_Click);
            // 
            // tsmiEditsRedo
            // 
            this.tsmiEditsRedo.Name = "tsmiEditsRedo";
            this.tsmiEditsRedo.ShortcutKeyDisplayString = "Ctrl+Y";
            this.tsmiEditsRedo.Size = new System.Drawing.Size(173, 22);
            this.tsmiEditsRedo.Text = "やり直し(&R)";
            this.tsmiEditsRedo.Click += new System.EventHandler(this.tsmiEditsRedo_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(170, 6);
            // 
            // tsmiEditsTrim
            // 
            this.tsmiEditsTrim.Name = "tsmiEditsTrim";
            this.tsmiEditsTrim.ShortcutKeyDisplayString = "Ctrl+X";
            this.tsmiEditsTrim.Size = new System.Drawing.Size(173, 22);
            this.tsmiEditsTrim.Text = "切り取り(&T)";
            this.tsmiEditsTrim.Click += new System.EventHandler(this.tsmiEditsTrim_Click);
            // 
            // tsmiEditsCopy
            // 
            this.tsmiEditsCopy.Name = "tsmiEditsCopy";
            this.tsmiEditsCopy.ShortcutKeyDisplayString = "Ctrl+C";
            this.tsmiEditsCopy.Size = new System.Drawing.Size(173, 22);
            this.tsmiEditsCopy.Text = "コピー(&C)";
            this.tsmiEditsCopy.Click += new System.EventHandler(this.tsmiEditsCopy_Click);
            // 
            // tsmiEditsPaste
            // 
            this.tsmiEditsPaste.Name = "tsmiEditsPaste";
            this.tsmiEditsPaste.ShortcutKeyDisplayString = "Ctrl+V";
            this.tsmiEditsPaste.Size = new System.Drawing.Size(173, 22);
            this.tsmiEditsPaste.Text = "貼り付け(&P)";
            this.tsmiEditsPaste.Click += new System.EventHandler(this.tsmiEditsPaste_Click);
            // 
            // tsmiEditsDel
            // 
            this.tsmiEditsDel.Name = "tsmiEditsDel";
            this.tsmiEditsDel.ShortcutKeyDisplayString = "Del";
            this.tsmiEditsDel.Size = new System.Drawing.Size(173, 22);
            this.tsmiEditsDel.Text = "削除(&D)";
            this.tsmiEditsDel.Click += new System.EventHandler(this.tsmiEditsDel_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(170, 6);
            // 
            // tsmiEditGuid
            // 
            this.tsmiEditGuid.Name = "tsmiEditGuid";
            this.tsmiEditGuid.Size = new System.Drawing.Size(173, 22);
            this.tsmiEditGuid.Text = "ガイド線の設定...";
            this.tsmiEditGuid.Click += new System.EventHandler(this.tsmiEditGuid_Click);
            // 
            // tsmiViews
            // 
            this.tsmiViews.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiViewsPreview,
            this.toolStripMenuItem2,
            this.tsmiViewsZooms});
            this.tsmiViews.Name = "tsmiViews";
            this.tsmiViews.Size = new System.Drawing.Size(58, 20);
            this.tsmiViews.Text = "表示(&V)";
            // 
            // tsmiViewsPreview
            // 
            this.tsmiViewsPreview.Name = "tsmiViewsPreview";
            this.tsmiViewsPreview.ShortcutKeyDisplayString = "F5";
            this.tsmiViewsPreview.Size = new System.Drawing.Size(158, 22);
            this.tsmiViewsPreview.Text = "プレビュー(&P)...";
            this.tsmiViewsPreview.Click += new System.EventHandler(this.tsmiViewsPreview_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(155, 6);
            // 
            // tsmiViewsZooms
            // 
            this.tsmiViewsZooms.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiViewsZooms200,
            this.tsmiViewsZooms150,
            this.tsmiViewsZooms100,
            this.tsmiViewsZooms75,
            this.tsmiViewsZooms50,
            this.tsmiViewsZooms25});
            this.tsmiViewsZooms.Name = "tsmiViewsZooms";
            this.tsmiViewsZooms.Size = new System.Drawing.Size(158, 22);
            this.tsmiViewsZooms.Text = "ズーム(&Z)";
            // 
            // tsmiViewsZooms200
            // 
            this.tsmiViewsZooms200.Name = "tsmiViewsZooms200";
            this.tsmiViewsZooms200.Size = new System.Drawing.Size(102, 22);
            this.tsmiViewsZooms200.Text = "200%";
            this.tsmiViewsZooms200.Click += new System.EventHandler(this.tsmiViewsZooms_Click);
            // 
            // tsmiViewsZooms150
            // 
            this.tsmiViewsZooms150.Name = "tsmiViewsZooms150";
            this.tsmiViewsZooms150.Size = new System.Drawing.Size(102, 22);
            this.tsmiViewsZooms150.Text = "150%";
            this.tsmiViewsZooms150.Click += new System.EventHandler(this.tsmiViewsZooms_Click);
            // 
            // tsmiViewsZooms100
            // 
            this.tsmiViewsZooms100.Name = "tsmiViewsZooms100";
            this.tsmiViewsZooms100.Size = new System.Drawing.Size(102, 22);
            this.tsmiViewsZooms100.Text = "100%";
            this.tsmiViewsZooms100.Click += new System.EventHandler(this.tsmiViewsZooms_Click);
            // 
            // tsmiViewsZooms75
            // 
            this.tsmiViewsZooms75.Checked = true;
            this.tsmiViewsZooms75.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiViewsZooms75.Name = "tsmiViewsZooms75";
            this.tsmiViewsZooms75.Size = new System.Drawing.Size(102, 22);
            this.tsmiViewsZooms75.Text = "75%";
            this.tsmiViewsZooms75.Click += new System.EventHandler(this.tsmiViewsZooms_Click);
            // 
            // tsmiViewsZooms50
            // 
            this.tsmiViewsZooms50.Name = "tsmiViewsZooms50";
            this.tsmiViewsZooms50.Size = new System.Drawing.Size(102, 22);
            this.tsmiViewsZooms50.Text = "50%";
            this.tsmiViewsZooms50.Click += new System.EventHandler(this.tsmiViewsZooms_Click);
            // 
            // tsmiViewsZooms25
            // 
            this.tsmiViewsZooms25.Name = "tsmiViewsZooms25";
            this.tsmiViewsZooms25.Size = new System.Drawing.Size(102, 22);
            this.tsmiViewsZooms25.Text = "25%";
            this.tsmiViewsZooms25.Click += new System.EventHandler(this.tsmiViewsZooms_Click);
            // 
            // tsmiTools
            // 
            this.tsmiTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiToolsPtCmChanger,
            this.toolStripMenuItem1,
            this.tsmiToolsOption});
            this.tsmiTools.Name = "tsmiTools";
            this.tsmiTools.Size = new System.Drawing.Size(60, 20);
            this.tsmiTools.Text = "ツール(&T)";
            // 
            // tsmiToolsPtCmChanger
            // 
            this.tsmiToolsPtCmChanger.Name = "tsmiToolsPtCmChanger";
            this.tsmiToolsPtCmChanger.Size = new System.Drawing.Size(173, 22);
            this.tsmiToolsPtCmChanger.Text = "pt⇔cm変換ツール...";
            this.tsmiToolsPtCmChanger.Click += new System.EventHandler(this.tsmiToolsPtCmChanger_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(170, 6);
            // 
            // tsmiToolsOption
            // 
            this.tsmiToolsOption.Enabled = false;
            this.tsmiToolsOption.Name = "tsmiToolsOption";
            this.tsmiToolsOption.Size = new System.Drawing.Size(173, 22);
            this.tsmiToolsOption.Text = "設定(&O)...";
            this.tsmiToolsOption.Click += new System.EventHandler(this.tsmiToolsOption_Click);
            // 
            // FrmDesigner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1068, 629);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FrmDesigner";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "テンプレートの編集";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDesigner_FormClosing);
            this.Load += new System.EventHandler(this.FrmDesigner_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.Panel2.PerformLayout();
            this.splitContainer3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.cmsProperties.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.PropertyGrid propertyGrid1;
        private System.Windows.Forms.ComboBox cmbItems;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmiEdits;
        private System.Windows.Forms.ToolStripMenuItem tsmiViews;
        private System.Windows.Forms.ToolStripMenuItem tsmiViewsZooms;
        private System.Windows.Forms.ToolStripMenuItem tsmiViewsZooms200;
        private System.Windows.Forms.ToolStripMenuItem tsmiViewsZooms150;
        private System.Windows.Forms.ToolStripMenuItem tsmiViewsZooms100;
        private System.Windows.Forms.ToolStripMenuItem tsmiViewsZooms75;
        private System.Windows.Forms.ToolStripMenuItem tsmiViewsZooms50;
        private System.Windows.Forms.ToolStripMenuItem tsmiViewsZooms25;
        private System.Windows.Forms.ToolStripMenuItem tsmiFiles;
        private System.Windows.Forms.ToolStripMenuItem tsmiFilesSave;
        private System.Windows.Forms.ToolStripMenuItem tsmiFilesCancel;
        private System.Windows.Forms.ToolStripMenuItem tsmiViewsPreview;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ContextMenuStrip cmsProperties;
        private System.Windows.Forms.ToolStripMenuItem tsmiPropertiesReset;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripMenuItem tsmiTools;
        private System.Windows.Forms.ToolStripMenuItem tsmiToolsOption;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.ListBox lstReports;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnCopy;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ToolStripMenuItem tsmiEditsTrim;
        private System.Windows.Forms.ToolStripMenuItem tsmiEditsCopy;
        private System.Windows.Forms.ToolStripMenuItem tsmiEditsPaste;
        private System.Windows.Forms.ToolStripMenuItem tsmiEditsDel;
        private System.Windows.Forms.ToolStripMenuItem tsmiEditsUndo;
        private System.Windows.Forms.ToolStripMenuItem tsmiEditsRedo;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        public System.Windows.Forms.ToolStripMenuItem tsmiToolsPtCmChanger;
        private System.Windows.Forms.ToolStripMenuItem tsmiEditGuid;

    }
}
