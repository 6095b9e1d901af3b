/*
 * Tests the GallaZa report library. They cover the template XML round trip, PDF output checked
 * with the poppler command-line tools, paging of Pulral reports, and the unit, page-size,
 * type-converter and value-conversion helpers. The assembly-wide attribute turns off parallel
 * runs. DesignerTests changes the process-wide working directory, and tests in other classes would
 * otherwise resolve relative paths while it is moved. The tools pdfinfo, pdftotext, pdffonts and
 * pdfimages must be on the path.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using GallaZa;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ReportTests
{
    static string TempFile(string extension)
    {
        // A fresh name in the system temp folder each call. The files are left there after the
        // test.
        return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
    }

    /// <summary>Runs a poppler tool and returns what it prints.</summary>
    static string Run(string tool, string arguments)
    {
        // Only standard output is redirected, and it is read to the end before WaitForExit, so the
        // tool never waits on a full pipe.
        var info = new ProcessStartInfo(tool, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
        using (var process = Process.Start(info))
        {
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }
    }

    static string PageText(string pdf, int page)
    {
        // -f and -l both take the same page number, so only that page's text is extracted. The
        // trailing - sends it to standard output as UTF-8, so the Japanese text compares.
        return Run("pdftotext", string.Format("-f {0} -l {0} -enc UTF-8 \"{1}\" -", page, pdf));
    }

    static DataTable Table(params string[] bookNames)
    {
        var table = new DataTable();
        table.Columns.Add("BookName");
        // One string column, BookName, with one row per name. Passing no names gives an empty
        // table.
        foreach (string name in bookNames) table.Rows.Add(name);
        return table;
    }

    static TextItem Text(string dataPropertyName, float y, string font)
    {
        // Every test text item sits at x 10 in a 150 by 30 box, so only the y position and the
        // font vary.
        return new TextItem { DataPropertyName = dataPropertyName, Location = new PointF(10, y), Size = new SizeF(150, 30), Font = new ReportFont(font) };
    }

    [Fact]
    public void WriteThenReadKeepsTheTemplate()
    {
        // The Original page size is chosen so that the custom 300 by 400 size is what gets written
        // and read back.
        var report = new Report { Name = "表紙", PageSize = PageSize.Original, OriginalPageSize = new SizeF(300, 400), Margin = new MarginF(1, 2, 3, 4), BackColor = Color.FromArgb(1, 2, 3), ForeColor = Color.FromArgb(4, 5, 6) };
        report.Items.Add(new TextItem
        {
            Name = "title", Location = new PointF(5.5f, 6), Size = new SizeF(70, 80), DataPropertyName = "BookName", Visible = false,
            Text = "縦書き", Font = new ReportFont("IPAGothic"), FontSize = 14, TextAlign = ContentAlignment.BottomRight,
            Direction = WritingDirection.Vertical, ForeColor = Color.FromArgb(10, 20, 30), BackColor = Color.FromArgb(200, 210, 220)
        });
        report.Items.Add(new ImageItem(new Bitmap(4, 3), new PointF(7, 8)) { Name = "image", ImageUrl = "a.png", SizeMode = ImageSizeMode.Image });
        string path = TempFile(".xml");

        ReportWriter.Write(path, report);
        Report read = ReportReader.Read(path);

        // The reader records the file it loaded from.
        Assert.Equal(path, read.TemplatePath);
        Assert.Equal("表紙", read.Name);
        Assert.Equal(new SizeF(300, 400), read.OriginalPageSize);
        // The margin text runs left, top, right, bottom.
        Assert.Equal("1, 2, 3, 4", read.Margin.ToString());
        Assert.Equal(new[] { Color.FromArgb(1, 2, 3).ToArgb(), Color.FromArgb(4, 5, 6).ToArgb() }, new[] { read.BackColor.ToArgb(), read.ForeColor.ToArgb() });
        var text = Assert.IsType<TextItem>(read.Items[0]);
        Assert.Equal(new object[] { "title", new PointF(5.5f, 6), new SizeF(70, 80), "BookName", false, "縦書き", "IPAGothic", 14f, ContentAlignment.BottomRight, WritingDirection.Vertical, Color.FromArgb(10, 20, 30).ToArgb(), Color.FromArgb(200, 210, 220).ToArgb() },
            new object[] { text.Name, text.Location, text.Size, text.DataPropertyName, text.Visible, text.Text, text.Font.FontName, text.FontSize, text.TextAlign, text.Direction, text.ForeColor.ToArgb(), text.BackColor.ToArgb() });
        var image = Assert.IsType<ImageItem>(read.Items[1]);
        // The 4 by 3 size coming back shows that the bitmap itself is stored in the template, not
        // only its ImageUrl.
        Assert.Equal(new object[] { "image", new PointF(7, 8), true, "a.png", ImageSizeMode.Image, new Size(4, 3) },
            new object[] { image.Name, image.Location, image.Visible, image.ImageUrl, image.SizeMode, image.Image.Size });
    }

    [Fact]
    public void SingleReportWritesOnePageARecordWithItsFontsAndImage()
    {
        var table = new DataTable();
        table.Columns.Add("BookName");
        table.Columns.Add("WriteName");
        table.Columns.Add("Cover", typeof(object));
        table.Rows.Add("吾輩は猫である", "夏目漱石", new Bitmap(20, 10));
        // Two records give two pages. The second has DBNull for its cover, so the output holds
        // only one image.
        table.Rows.Add("羅生門", "芥川龍之介", DBNull.Value);
        var report = new Report { FileName = TempFile(".pdf"), DataSource = table };
        report.Items.Add(Text("BookName", 0, "IPAGothic"));
        // The test expects this font name to appear as IPAMincho in the font list, and the
        // vertical text as an Identity-V font.
        var vertical = Text("WriteName", 40, "ＭＳ 明朝");
        vertical.Direction = WritingDirection.Vertical;
        vertical.Size = new SizeF(30, 200);
        report.Items.Add(vertical);
        report.Items.Add(new ImageItem { DataPropertyName = "Cover", Location = new PointF(200, 0) });

        report.Create();

        Assert.Matches(@"Pages:\s+2\n", Run("pdfinfo", report.FileName));
        Assert.Contains("吾輩は猫である", PageText(report.FileName, 1));
        // Line breaks are removed before matching, since pdftotext may not return the vertical
        // name on one line.
        Assert.Contains("夏目漱石", PageText(report.FileName, 1).Replace("\n", ""));
        Assert.Contains("羅生門", PageText(report.FileName, 2));
        Assert.Contains("芥川龍之介", PageText(report.FileName, 2).Replace("\n", ""));
        string fonts = Run("pdffonts", report.FileName);
        Assert.Contains("IPAGothic", fonts);
        Assert.Contains("IPAMincho", fonts);
        Assert.Contains("Identity-V", fonts);
        // Exactly one 20 by 10 image is listed, the first record's cover.
        Assert.Single(Regex.Matches(Run("pdfimages", "-list \"" + report.FileName + "\""), @"\s+image\s+20\s+10"));
    }

    [Fact]
    public void ABindingMissingFromTheDataOrNoRecordsThrow()
    {
        var report = new Report { FileName = TempFile(".pdf"), DataSource = Table("羅生門") };
        report.Items.Add(Text("Publisher", 0, "IPAGothic"));

        // Publisher is not a column of the table, so creating the report fails.
        Assert.Throws<ArgumentException>(() => report.Create());

        // No records give no pages, and the file cannot be closed as a PDF.
        var empty = new Report { FileName = TempFile(".pdf"), DataSource = Table() };
        // The exception type is left open, since the failure happens when the PDF file is closed
        // rather than in a check of the data.
        Assert.ThrowsAny<Exception>(() => empty.Create());
    }

    [Fact]
    public void AnArrayIsADataSourceToo()
    {
        // An array of an anonymous type is bound by property name, just as a table is bound by
        // column name.
        var report = new Report { FileName = TempFile(".pdf"), DataSource = new[] { new { BookName = "坊っちゃん" } } };
        report.Items.Add(Text("BookName", 0, "IPAGothic"));

        report.Create();

        Assert.Contains("坊っちゃん", PageText(report.FileName, 1));
    }

    [Fact]
    public void EachFlashOfAPulralReportStartsOnANewPage()
    {
        var report = new Report { FileName = TempFile(".pdf"), ReportType = ReportType.Pulral };
        report.Items.Add(Text("BookName", 0, "IPAGothic"));

        // Creation is split into BeginCreate, one Flash per data batch and EndCreate. The
        // DataSource is swapped between Flash calls, and each Flash starts on a new page.
        report.BeginCreate();
        report.DataSource = Table("こころ");
        report.Flash();
        report.DataSource = Table("門");
        report.Flash();
        report.EndCreate();

        Assert.Matches(@"Pages:\s+2\n", Run("pdfinfo", report.FileName));
        Assert.Contains("門", PageText(report.FileName, 2));
    }

    [Fact]
    public void PulralReportStacksRecordsAndBreaksBeforeTheBottomMargin()
    {
        // Each block is 50 pt high (the item starts at 20 and is 30 high); between the top margin
        // of 40 and the bottom margin of 10 on a 220 pt page, three blocks fit.
        var report = new Report
        {
            FileName = TempFile(".pdf"), ReportType = ReportType.Pulral, PageSize = PageSize.Original,
            OriginalPageSize = new SizeF(200, 220), Margin = new MarginF(0, 40, 0, 10),
            DataSource = Table("A1", "B2", "C3", "D4", "E5")
        };
        // Usable height is 220 − 40 − 10 = 170 pt. Three blocks of 50 pt end at 150, while a
        // fourth would end at 200. So five records go onto pages of 3 and 2.
        report.Items.Add(Text("BookName", 20, "IPAGothic"));

        report.Create();

        string words = Run("pdftotext", "-bbox \"" + report.FileName + "\" -");
        // Splitting on the page tag gives the header text plus one piece per page, so 3 pieces
        // means 2 pages.
        var pages = Regex.Split(words, "<page ");
        Assert.Equal(3, pages.Length);
        // Each record is one word, so each yMin is one record's top.
        var tops = Regex.Matches(pages[1], "yMin=\"([0-9.]+)\"");
        Assert.Equal(3, tops.Count);
        // The gap between two tops is the 50 pt block height, compared to one decimal place.
        Assert.Equal(50, double.Parse(tops[1].Groups[1].Value) - double.Parse(tops[0].Groups[1].Value), 1);
        Assert.Equal(50, double.Parse(tops[2].Groups[1].Value) - double.Parse(tops[1].Groups[1].Value), 1);
        Assert.Equal(2, Regex.Matches(pages[2], "yMin=").Count);
    }

    [Fact]
    public void UnitsConvertOnlyInTheListedPairs()
    {
        Assert.Equal(72f, UnitUtil.ChangeUnit(2.54f, Unit.Centimeter, Unit.Point), 3);
        Assert.Equal(2.54f, UnitUtil.ChangeUnit(72f, Unit.Point, Unit.Centimeter), 3);
        Assert.Equal(96f, UnitUtil.ChangeUnit(72f, Unit.Point, Unit.Pixel), 3);
        Assert.Equal(72f, UnitUtil.ChangeUnit(96f, Unit.Pixel, Unit.Point), 3);
        Assert.Equal(5.08f, UnitUtil.ChangeUnit(2f, Unit.Inch, Unit.Centimeter), 3);
        // The factors used are 72/2.54 between cm and pt, 96/72 between pt and px, and 2.54 from
        // inch to cm. Centimeter to pixel is not a supported pair and throws.
        Assert.Throws<ArgumentException>(() => UnitUtil.ChangeUnit(1f, Unit.Centimeter, Unit.Pixel));
    }

    [Fact]
    public void PageSizesAreInPointsAndSidewaysSwapsThem()
    {
        // Sizes are in points, so A4 is 595 by 842. The sideways kind swaps the two.
        Assert.Equal(new SizeF(595, 842), PageSizeUtil.GetSize(PageSize.A4, SizeF.Empty));
        Assert.Equal(new SizeF(842, 595), PageSizeUtil.GetSize(PageSize.A4Sideway, SizeF.Empty));
        Assert.Equal(new SizeF(123, 45), PageSizeUtil.GetSize(PageSize.Original, new SizeF(123, 45)));
        // None has no size, so GetPageSize gives null.
        Assert.Null(PageSizeUtil.GetPageSize(PageSize.None, SizeF.Empty));
    }

    [Fact]
    public void TheGridEditsLocationAndMarginAsTextAndParts()
    {
        TypeConverter location = TypeDescriptor.GetProperties(typeof(TextItem))["Location"].Converter;
        TypeConverter margin = TypeDescriptor.GetProperties(typeof(Report))["Margin"].Converter;

        // The invariant text form separates parts with a comma and a space.
        Assert.Equal(new PointF(1.5f, 2), location.ConvertFromInvariantString("1.5, 2"));
        Assert.Equal("1.5, 2", location.ConvertToInvariantString(new PointF(1.5f, 2)));
        Assert.Equal(new[] { "X", "Y" }, Names(location.GetProperties(new PointF())));
        // CreateInstance builds a new value from a dictionary of part values, which PropertyGrid
        // uses when one expanded part is edited.
        Assert.Equal(new PointF(3, 4), location.CreateInstance(new System.Collections.Hashtable { { "X", 3f }, { "Y", 4f } }));

        MarginF parsed = (MarginF)margin.ConvertFromInvariantString("1, 2, 3, 4");
        Assert.Equal(new[] { 1f, 2f, 3f, 4f }, new[] { parsed.Left, parsed.Top, parsed.Right, parsed.Bottom });
        Assert.Equal("1, 2, 3, 4", margin.ConvertToInvariantString(parsed));
        Assert.Equal(new[] { "Left", "Top", "Right", "Bottom" }, Names(margin.GetProperties(parsed)));
        Assert.Equal("5, 6, 7, 8", margin.CreateInstance(new System.Collections.Hashtable { { "Left", 5f }, { "Top", 6f }, { "Right", 7f }, { "Bottom", 8f } }).ToString());
    }

    static string[] Names(PropertyDescriptorCollection properties)
    {
        var names = new string[properties.Count];
        // Keeps the descriptors' order, so the asserts check both the part names and their order.
        for (int i = 0; i < names.Length; i++) names[i] = properties[i].Name;
        return names;
    }

    [Fact]
    public void EmptyValuesConvertToDefaults()
    {
        // DBNull, null, an empty string and blank text all map to the type's default. The string
        // forms give an empty string, and the nullable date gives null.
        Assert.Equal(new object[] { 0, 0f, false, "", null, 0, "" },
            new object[] { ConvertUtil.ToInteger(DBNull.Value), ConvertUtil.ToFloat(""), ConvertUtil.ToBool(null), ConvertUtil.ToString(null), ConvertUtil.ToNullableDateTime(""), ConvertUtil.ToInteger(" "), ConvertUtil.ToString(DBNull.Value) });
        // A byte array becomes Base64: the bytes 1 and 2 encode as AQI=.
        Assert.Equal("AQI=", ConvertUtil.ToString(new byte[] { 1, 2 }));
    }
}
