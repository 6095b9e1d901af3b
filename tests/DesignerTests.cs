/*
 * xUnit tests drive the designer and its dialogs without real input. They read private fields
 * through reflection and raise events through Control's protected On methods. Each DesignerTests
 * instance writes one template with one text item into a new temporary Templates folder, moves the
 * working directory there, and opens the designer only on first use. Its Dispose clears the change
 * flag, closes the form, restores the directory and deletes the folder. DialogTests checks the
 * guide, multi-button and drop-down editors, the import and the book list on their own, with no
 * working folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using GallaZa;
using Mi;
using Mi.ApplicatinSettings;
using Mi.BookCover;
using Xunit;

/// <summary>Opens the designer on a Templates folder made in a new working folder.</summary>
public class DesignerTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test gets its own folder and no test sees
    /// another's files.
    /// </summary>
    readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
    /// <summary>
    /// Captured before the constructor changes the working directory, so Dispose can put it back.
    /// </summary>
    readonly string previousFolder = Environment.CurrentDirectory;
    /// <summary>
    /// Stays null until the designer property first opens the form. Dispose checks it, so a test
    /// that never touches the designer closes nothing.
    /// </summary>
    FrmDesigner opened;

    public DesignerTests()
    {
        Directory.CreateDirectory(Path.Combine(folder, "Templates"));
        var report = new Report { Name = "表紙" };
        report.Items.Add(new TextItem { Name = "title", Location = new PointF(10, 10), Size = new SizeF(100, 40) });
        // Written through the full path while the old working directory is still current. The
        // designer later finds it as Templates relative to the new one.
        ReportWriter.Write(Path.Combine(folder, "Templates", "表紙.xml"), report);
        // The form is not created here. This lets a test still overwrite the template before first
        // use, as the PDF background tests do.
        Environment.CurrentDirectory = folder;
    }

    /// <summary>The designer, opened on first use.</summary>
    FrmDesigner designer
    {
        get
        {
            // Opening lazily means every file a test writes beforehand is in place when the form
            // reads the Templates folder.
            if (opened == null)
            {
                opened = new FrmDesigner();
                opened.Show();
                // Lets messages queued by showing the form run before the test reads any of its
                // fields.
                Application.DoEvents();
            }
            return opened;
        }
    }

    public void Dispose()
    {
        // The pt/cm test closes the designer itself, which leaves it disposed, so this close is
        // skipped for it.
        if (opened != null && !opened.IsDisposed)
        {
            // Unsaved edits would ask with a MessageBox on closing.
            typeof(FrmDesigner).GetField("IsChange", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(opened, false);
            opened.Close();
        }
        Environment.CurrentDirectory = previousFolder;
        // Runs after the working directory points elsewhere. Deleting recursively also removes the
        // files that tests added, such as new templates, copies and PDFs.
        Directory.Delete(folder, true);
    }

    internal static T Field<T>(object owner, string name)
    {
        // Looks up a field on the runtime type, public or not. A wrong name makes GetField return
        // null and so throws NullReferenceException; a wrong T throws InvalidCastException.
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
    }

    /// <summary>Raises a control's event the way Windows Forms does, through its On method.</summary>
    internal static void Raise(Control control, string onMethod, EventArgs e)
    {
        // The On methods are protected members of Control, so one lookup serves any control.
        // Invoke dispatches virtually to overrides, and the event handlers the form attached run
        // as they would for real input.
        typeof(Control).GetMethod(onMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
    }

    /// <summary>
    /// Each read goes back to the form. After undo swaps in a different Report object, these return
    /// the current one, not a stale copy.
    /// </summary>
    Report Report { get { return Field<Report>(designer, "Report"); } }
    PropertyGrid Grid { get { return Field<PropertyGrid>(designer, "propertyGrid1"); } }
    ListBox Templates { get { return Field<ListBox>(designer, "lstReports"); } }
    ToolStripMenuItem Menu(string name) { return Field<ToolStripMenuItem>(designer, name); }

    [Fact]
    public void TheWindowListsTheTemplatesAndShowsTheFirst()
    {
        Assert.Equal("テンプレートの編集", designer.Text);
        // Only the template written by the constructor is listed.
        Assert.Single(Templates.Items);
        Assert.Equal("表紙", Report.Name);
        Assert.NotNull(Field<PictureBox>(designer, "pictureBox1").Image);
    }

    [Fact]
    public void AddWritesANewTemplateAndSelectsIt()
    {
        // The new template is listed after the existing one, at index 1.
        Field<Button>(designer, "btnAdd").PerformClick();

        Assert.True(File.Exists(Path.Combine("Templates", "新しいテンプレート.xml")));
        Assert.Equal(1, Templates.SelectedIndex);
        Assert.Equal("新しいテンプレート", Report.Name);
    }

    [Fact]
    public void CopyWritesTheCopyAndSelectsIt()
    {
        Field<Button>(designer, "btnAdd").PerformClick();
        // Selecting the first template again makes it the one that is copied.
        Templates.SelectedIndex = 0;

        Field<Button>(designer, "btnCopy").PerformClick();

        // The original, the added template and the copy make three, with the copy last at index 2.
        // The assertion below shows that the copy's file keeps the original's items.
        Assert.Equal(3, Templates.Items.Count);
        Assert.Equal(2, Templates.SelectedIndex);
        Assert.Equal("表紙のコピー", Report.Name);
        Assert.Equal("title", ReportReader.Read(Path.Combine("Templates", "表紙のコピー.xml")).Items[0].Name);
    }

    void DoubleClickTextItem()
    {
        ListBox items = Field<ListBox>(designer, "listBox1");
        // The double-click lands one pixel inside the first entry's rectangle, so the hit falls on
        // that entry whatever the list's layout.
        Rectangle first = items.GetItemRectangle(0);
        // A click count of 2 makes this a double-click for the form's handler.
        Raise(items, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, first.X + 1, first.Y + 1, 0));
    }

    [Fact]
    public void DoubleClickAddsAnItemThatUndoAndRedoTakeAwayAndBack()
    {
        DoubleClickTextItem();
        // The template starts with one item, so the double-click makes two, with the new one last.
        Assert.Equal(2, Report.Items.Count);
        Assert.IsType<TextItem>(Report.Items[1]);

        // The new item becomes the grid's selection.
        Assert.Same(Report.Items[1], Grid.SelectedObject);

        Menu("tsmiEditsUndo").PerformClick();
        // Undo brings the count back to the constructor's single item.
        Assert.Single(Report.Items);
        // The grid holds no item of the report that undo replaced.
        Assert.Same(Report, Grid.SelectedObject);

        Menu("tsmiEditsRedo").PerformClick();
        Assert.Equal(2, Report.Items.Count);
        // Redo brings the item back, but the grid stays on the report rather than on the re-added
        // item.
        Assert.Same(Report, Grid.SelectedObject);
    }

    [Fact]
    public void UndoAfterAResetBringsBackTheValue()
    {
        // Selecting the item gives the grid rows to search. The test climbs to the root row and
        // looks through all descendants, category rows included, for Location.
        Grid.SelectedObject = Report.Items[0];
        GridItem row = Grid.SelectedGridItem;
        while (row.Parent != null) row = row.Parent;
        Grid.SelectedGridItem = Flatten(row).First(item => item.Label == "Location");

        Menu("tsmiPropertiesReset").PerformClick();
        // Reset returns Location to PointF.Empty. Undo must then restore the 10, 10 that the
        // constructor set.
        Assert.Equal(PointF.Empty, Report.Items[0].Location);

        Menu("tsmiEditsUndo").PerformClick();
        Assert.Equal(new PointF(10, 10), Report.Items[0].Location);
    }

    static IEnumerable<GridItem> Flatten(GridItem item)
    {
        // Depth first, each row before its children, so both category rows and the property rows
        // under them are searched.
        return new[] { item }.Concat(item.GridItems.Cast<GridItem>().SelectMany(Flatten));
    }

    [Fact]
    public void SaveWritesTheEdits()
    {
        DoubleClickTextItem();

        Menu("tsmiFilesSave").PerformClick();

        // The saved file now holds the double-clicked item too: 1 + 1 = 2.
        Assert.Equal(2, ReportReader.Read(Path.Combine("Templates", "表紙.xml")).Items.Count);
        // Saving clears the flag that Dispose would otherwise reset by reflection.
        Assert.False(Field<bool>(designer, "IsChange"));
    }

    [Fact]
    public void AZoomRedrawsThePageAtThatSize()
    {
        Menu("tsmiViewsZooms50").PerformClick();

        PictureBox page = Field<PictureBox>(designer, "pictureBox1");
        // These sizes fit an A4 page of 595 by 842 pt at 96/72 px per pt, halved and rounded: 595
        // × 4/3 × 0.5 ≈ 396.7 → 397, and 842 × 4/3 × 0.5 ≈ 561.3 → 561.
        Assert.Equal(397, page.Image.Width);
        Assert.Equal(561, page.Image.Height);
    }

    [Fact]
    public void ADragOnThePageMovesTheSelectedItem()
    {
        // At 100%, one pt is 96/72 ≈ 1.333 px, so a pixel offset times 0.75 gives points.
        Menu("tsmiViewsZooms100").PerformClick();
        PictureBox page = Field<PictureBox>(designer, "pictureBox1");

        // The item's top left corner is at 10 pt, which is 13.3 px at 100%.
        Raise(page, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 20, 20, 0));
        // The move of 40 px right and 20 px down is 30 and 15 pt at 100%. That takes the item from
        // 10, 10 to 40, 25.
        Raise(page, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 60, 40, 0));
        Raise(page, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 60, 40, 0));

        Assert.Equal(new PointF(40, 25), Report.Items[0].Location);
        // The drag is recorded as an undoable step.
        Assert.True(Menu("tsmiEditsUndo").Enabled);
    }

    [Fact]
    public void APdfBackgroundIsDrawnInsideTheMarginAlsoFromTheCache()
    {
        // 背景.pdf has a black square of 100 pt in the top left corner of an A4 page.
        var background = new Report { FileName = Path.Combine("Templates", "背景.pdf"), DataSource = new[] { 1 }.ToList() };
        background.Items.Add(new TextItem { BackColor = Color.Black });
        // The relative FileName puts 背景.pdf in the test's Templates folder.
        background.Create();
        // Overwrites the constructor's template before the designer first opens. The designer then
        // loads a template that has only a background PDF, named relative to the Templates folder,
        // and left and top margins of 20 pt.
        ReportWriter.Write(Path.Combine("Templates", "表紙.xml"), new Report { BackgroundPdfUrl = "背景.pdf", Margin = new MarginF(20, 20, 0, 0) });
        PictureBox page = Field<PictureBox>(designer, "pictureBox1");

        // At 75% the square lies from 20 px to 120 px, inside the margin of 20 pt.
        Assert.Equal(Color.White.ToArgb(), ((Bitmap)page.Image).GetPixel(10, 10).ToArgb());
        // Pixel 10 is still in the margin. Pixel 30 falls inside the square, which spans 20 to 120
        // px.
        Assert.Equal(Color.Black.ToArgb(), ((Bitmap)page.Image).GetPixel(30, 30).ToArgb());
        // A press far from any item redraws the page. The background must still come out the same
        // when drawn from the cache rather than rendered anew.
        Raise(page, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 500, 700, 0));
        Assert.Equal(Color.Black.ToArgb(), ((Bitmap)page.Image).GetPixel(30, 30).ToArgb());
        // 130 px is past the square's far edge at 120 px, so the page is white there.
        Assert.Equal(Color.White.ToArgb(), ((Bitmap)page.Image).GetPixel(130, 130).ToArgb());
    }

    [Fact]
    public void APdfEmbeddedInTheTemplateIsTheBackgroundAndTheGridShowsIt()
    {
        // This PDF is made outside Templates, and only its bytes go into the template, so no file
        // name links the two.
        var background = new Report { FileName = Path.Combine(folder, "背景.pdf"), DataSource = new[] { 1 }.ToList() };
        background.Items.Add(new TextItem { BackColor = Color.Black });
        background.Create();
        byte[] pdf = File.ReadAllBytes(background.FileName);
        ReportWriter.Write(Path.Combine("Templates", "表紙.xml"), new Report { BackgroundPdf = pdf });

        Assert.Equal(Color.Black.ToArgb(), ((Bitmap)Field<PictureBox>(designer, "pictureBox1").Image).GetPixel(30, 30).ToArgb());
        // Read through TypeDescriptor, as the grid itself reads properties, under the name
        // BackgroundPdfData.
        Assert.Equal(pdf, TypeDescriptor.GetProperties(Grid.SelectedObject)["BackgroundPdfData"].GetValue(Grid.SelectedObject));
    }

    [Fact]
    public void ThePtCmToolConvertsBothWaysAndHidesOnClose()
    {
        // The menu item toggles the tool window. The first click shows the window and checks the
        // item.
        Menu("tsmiToolsPtCmChanger").PerformClick();
        Form tool = Field<Form>(designer, "frmDentaku");
        Assert.True(tool.Visible);
        Assert.True(designer.tsmiToolsPtCmChanger.Checked);
        TextBox pt = Field<TextBox>(tool, "txtPt");
        TextBox cm = Field<TextBox>(tool, "txtCm");

        pt.Text = "72";
        // 72 pt is one inch, which is 2.54 cm, compared to three decimals.
        Assert.Equal(2.54f, float.Parse(cm.Text), 3);
        cm.Text = "1";
        // 1 cm is 72 / 2.54 ≈ 28.35 pt.
        Assert.Equal(28.35f, float.Parse(pt.Text), 2);
        cm.Text = "abc";
        // Text that is not a number leaves the pt box at its last value.
        Assert.Equal(28.35f, float.Parse(pt.Text), 2);

        Menu("tsmiToolsPtCmChanger").PerformClick();
        Assert.False(tool.Visible);
        // Hiding rather than disposing lets the same window come back on the next click, as below.
        Assert.False(tool.IsDisposed);
        Assert.False(designer.tsmiToolsPtCmChanger.Checked);

        Menu("tsmiToolsPtCmChanger").PerformClick();
        Assert.True(tool.Visible);
        designer.Close();
        // Closing the designer while the tool is shown still disposes it, and Dispose then skips
        // its own close.
        Assert.True(designer.IsDisposed);
    }
}

/// <summary>
/// Each test builds its dialog or object directly, with no designer and no working folder.
/// </summary>
public class DialogTests
{
    static T Field<T>(object owner, string name)
    {
        return DesignerTests.Field<T>(owner, name);
    }

    [Fact]
    public void TheGuideDialogPutsBothGuidesAcrossThePage()
    {
        var report = new Report { Margin = new MarginF(10, 20, 30, 40) };
        // With margins of left 10, top 20, right 30 and bottom 40, the expected guide width of 555
        // is the A4 width of 595 less 10 and 30.
        var dialog = new FrmSettingGuid { Report = report };
        dialog.Show();
        Field<NumericUpDown>(dialog, "numUpper").Value = 15;
        // An unchecked lower guide is still added, but as an invisible item.
        Field<CheckBox>(dialog, "chkLower").Checked = false;

        Field<Button>(dialog, "btnOK").PerformClick();

        Assert.Equal(DialogResult.OK, dialog.DialogResult);
        Assert.Equal(2, report.Items.Count);
        Assert.Equal(new object[] { "上ガイド線", new PointF(0, 15), new SizeF(555, 0), true }, new object[] { report.Items[0].Name, report.Items[0].Location, report.Items[0].Size, report.Items[0].Visible });
        Assert.Equal(new object[] { "下ガイド線", false }, new object[] { report.Items[1].Name, report.Items[1].Visible });
        dialog.Dispose();
    }

    [Fact]
    public void TheMultiButtonDialogAnswersTheClickedButtonsIndex()
    {
        // The last argument picks the default button: 0 here, replaced by 1 in the second call,
        // and that button becomes the active control once shown.
        var dialog = new FrmMultiButtonDialog(null, "作成しますか？", "確認", new[] { "はい", "いいえ" }, MessageBoxIcon.Question, 0);
        // A second call with more buttons reuses the first ones.
        dialog.SetDialog(null, "作成しますか？", "確認", new[] { "はい", "いいえ", "後で", "中止" }, MessageBoxIcon.Question, 1);
        dialog.Show();
        var buttons = Field<IList<Button>>(dialog, "ButtonList");
        Assert.Same(buttons[1], dialog.ActiveControl);
        // The second call's four texts replace the first two and add two more buttons.
        Assert.Equal(new[] { "はい", "いいえ", "後で", "中止" }, buttons.Select(button => button.Text));

        buttons[3].PerformClick();

        // Result is the zero-based index of the clicked button, 3 for the fourth. DialogResult is
        // OK whichever button was clicked.
        Assert.Equal(3, dialog.Result);
        Assert.Equal(DialogResult.OK, dialog.DialogResult);
    }

    /// <summary>The grid's drop-down service: it picks the second entry of the list it is given.</summary>
    class PickSecond : IServiceProvider, System.Windows.Forms.Design.IWindowsFormsEditorService
    {
        /// <summary>
        /// Returns itself for any service type, so the editor receives it as its
        /// IWindowsFormsEditorService.
        /// </summary>
        public object GetService(Type serviceType) { return this; }
        /// <summary>
        /// Instead of showing the drop-down, this selects the second entry at once, as a user's
        /// pick would.
        /// </summary>
        public void DropDownControl(Control control) { ((ListBox)control).SelectedIndex = 1; }
        public void CloseDropDown() { }
        public DialogResult ShowDialog(Form dialog) { return DialogResult.Cancel; }
    }

    [Fact]
    public void TheFieldNameDropDownOpensForAnUnsetProperty()
    {
        // The editor type is loaded by assembly-qualified name, and the true flag lets Activator
        // use a non-public constructor.
        var editor = (System.Drawing.Design.UITypeEditor)Activator.CreateInstance(Type.GetType("UITypeEditorDropDown.UITypeEditorDropDown, UITypeEditorDropDown"), true);

        // With no context and a null current value, the second entry the editor offers is
        // WriteName.
        Assert.Equal("WriteName", editor.EditValue(null, new PickSecond(), null));
    }

    static string Row(string isbn, string title, string writer, string publisher)
    {
        // One export row of seventeen quoted fields, with the ISBN at index 2 and the title,
        // writer and publisher at 11, 12 and 13, the positions of the default settings.
        return string.Format("\"1\",\"4101010013\",\"{0}\",\"-\",\"5\",\"読み終わった\",\"\",\"\",\"\",\"2026-01-01 00:00:00\",\"\",\"{1}\",\"{2}\",\"{3}\",\"2003\",\"本\",\"300\"", isbn, title, writer, publisher);
    }

    [Fact]
    public void ImportAddsNewBooksOnceAndDropsTheBunkoBrackets()
    {
        string csv = Path.GetTempFileName();
        // Four rows: a new title with a bracketed suffix, one already in the list, one with a
        // comma inside the quoted title plus a suffix, and one whose one-character title has its
        // quotes removed.
        File.WriteAllLines(csv, new[] { Row("9784101010014", "吾輩は猫である (新潮文庫)", "夏目漱石", "新潮社"), Row("9784003101018", "羅生門", "芥川龍之介", "岩波書店"),
            Row("9784101010021", "それから, 門 (新潮文庫)", "夏目漱石", "新潮社"), Row("9784101010038", "猫", "夏目漱石", "新潮社").Replace("\"猫\"", "猫") }, Encoding.GetEncoding("shift-jis"));
        var list = new ApplicationSettingList();
        // This matches the second row by ISBN and title, so that row adds nothing and the list
        // ends with 1 + 3 = 4 books.
        list.Add(new BookData { ISBNCode = "9784003101018", BookName = "羅生門" });
        var import = new FrmImport(list);
        import.Show();
        Field<TextBox>(import, "txtFile").Text = csv;

        Field<Button>(import, "btnImport").PerformClick();

        Assert.Equal(4, import.BookList.Count);
        var added = (BookData)import.BookList[1];
        // The bracketed suffix and the space before it are gone from the title, and the style
        // comes from the default setting.
        Assert.Equal(new[] { "9784101010014", "吾輩は猫である", "夏目漱石", "新潮社", "文庫カバー" }, new[] { added.ISBNCode, added.BookName, added.WriteName, added.DeveloperName, added.StyleTemplate });
        // A quoted comma stays in its field, and an unquoted field may be one character long.
        var comma = (BookData)import.BookList[2];
        Assert.Equal(new[] { "それから, 門", "夏目漱石", "新潮社" }, new[] { comma.BookName, comma.WriteName, comma.DeveloperName });
        Assert.Equal("猫", ((BookData)import.BookList[3]).BookName);
    }

    [Fact]
    public void BookListsSaveAndReadBackInOrder()
    {
        string file = Path.GetTempFileName();
        var list = new ApplicationSettingList();
        list.Add(new BookData { BookName = "こころ", IsPrint = true, LastPrintDate = new DateTime(2026, 12, 1) });
        list.Add(new BookData { BookName = "坊っちゃん" });
        // The saved XML is then edited on disk to place a comment node before the first book's
        // BookName element.
        list.Save(file);
        // A comment written by hand inside a setting is no key, and the list still saves.
        File.WriteAllText(file, File.ReadAllText(file).Replace("<BookName>こころ", "<!-- 既読 --><BookName>こころ"));
        var commented = new ApplicationSettingList();
        // Each list that reads first registers BookData with TagAdd.
        commented.TagAdd(typeof(BookData));
        commented.Read(file);
        // Saving after a read that met the comment must still succeed, and the file it writes is
        // the one checked below.
        commented.Save(file);

        var read = new ApplicationSettingList();
        read.TagAdd(typeof(BookData));
        read.Read(file);

        Assert.Equal(2, read.Count);
        var first = (BookData)read[typeof(BookData), 0];
        var second = (BookData)read[typeof(BookData), 1];
        // Index follows read order, so the first book is 0 and the second 1.
        Assert.Equal(new object[] { "こころ", true, new DateTime(2026, 12, 1), 0 }, new object[] { first.BookName, first.IsPrint, first.LastPrintDate, first.Index });
        // Values never set come back as their defaults: IsPrint false and LastPrintDate null.
        Assert.Equal(new object[] { "坊っちゃん", false, null, 1 }, new object[] { second.BookName, second.IsPrint, second.LastPrintDate, second.Index });
    }
}
