// Example caller of the import dialog and the report library:
//   ImportCovers.exe <book list file> <template file> <pdf file>
// Imports a booklog export into the book list, saves the list, then makes the covers.
using System;
using System.IO;
using System.Windows.Forms;
using GallaZa;
using Mi;
using Mi.ApplicatinSettings;
using Mi.BookCover;
using Mi.Exception;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        ApplicationSettingList books = new ApplicationSettingList();
        books.TagAdd(typeof(BookData));
        if (File.Exists(args[0]))
        {
            books.Read(args[0]);
        }

        FrmImport import = new FrmImport(books);
        import.ShowDialog();
        books = import.BookList;
        books.Save(args[0]);

        FrmMultiButtonDialog ask = new FrmMultiButtonDialog(null, books.Count + " 冊のカバーを作成しますか？", "カバーの作成",
            new string[] { "作成する", "作成しない" }, MessageBoxIcon.Question, 0);
        ask.ShowDialog();
        if (ask.Result == 0)
        {
            ExceptionCatch.Template(new ExceptionCatch.Action(delegate
            {
                Report report = ReportReader.Read(args[1]);
                report.FileName = args[2];
                report.DataSource = books;
                report.Create();
            }));
        }
    }
}
