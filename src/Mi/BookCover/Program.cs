/*
 * Runs the template designer as the main form, after routing exceptions from any thread and from
 * the Windows Forms message loop to ExceptionCatch.
 */
using System;
using System.Windows.Forms;
using Mi.Exception;

namespace Mi.BookCover
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            AppDomain.CurrentDomain.UnhandledException += ExceptionCatch.Application_UnhandledException;
            // UI-thread exceptions come through this event rather than
            // AppDomain.UnhandledException, so both hooks are set before Run starts the loop.
            Application.ThreadException += (sender, e) => ExceptionCatch.ShowFatalErrorMessage(e.Exception);
            Application.EnableVisualStyles();
            Application.Run(new FrmDesigner());
        }
    }
}
