/*
 * Gathers the error display of a Windows Forms program. Template runs a delegate and catches
 * anything it throws, then shows it to the user and returns it rather than rethrowing it. An
 * ExclamationException raised inside the delegate gets a warning message box; any other exception
 * opens the error form with its message and stack trace. Application_UnhandledException sends
 * unhandled exceptions to the same error form.
 */
using System;
using System.Windows.Forms;

namespace Mi.Exception
{
    /// <summary>
    /// 例外をまとめるクラス
    /// </summary>
    public class ExceptionCatch : System.Exception
    {
        /// <summary>
        /// デリゲートテンプレ(引数無し)
        /// </summary>
        public delegate void Action();

        /// <summary>
        /// デリゲートテンプレ(クリック、引数e)
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        public delegate void ActionClick(object sender, EventArgs e);

        /// <summary>
        /// デリゲートテンプレ(ドラッグ、引数e)
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        public delegate void ActionDrag(object sender, DragEventArgs e);

        /// <summary>
        /// デリゲートテンプレ(ツールバー、引数e)
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        public delegate void ActionToolBarClick(object sender, ToolBarButtonClickEventArgs e);

        /// <summary>
        /// デリゲートテンプレ(マウス引数e)
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        public delegate void ActionMouse(object sender, MouseEventArgs e);

        /// <summary>
        /// デリゲートテンプレ(キー引数e)
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        public delegate void ActionKey(object sender, KeyEventArgs e);

        /// <summary>
        /// テンプレートの例外キャッチ
        /// </summary>
        /// <param name="Action">実行するデリゲート</param>
        /// <param name="args">引数</param>
        public static System.Exception Template(Delegate Action, params object[] args)
        {
            try
            {
                // DynamicInvoke wraps an exception thrown by the target in a
                // TargetInvocationException, which is why the catch tests InnerException. A wrong
                // number or type of args fails inside DynamicInvoke itself, with no inner
                // exception, and goes to the error form.
                Action.DynamicInvoke(args);
                return null;
            }
            catch (System.Exception ex)
            {
                if (ex.InnerException is ExclamationException)
                {
                    ShowWarningMessage(ex.InnerException);
                }
                else
                {
                    ShowFatalErrorMessage(ex);
                }

                // Returns the caught exception after its dialog closes, or null on success, so
                // callers can tell whether the action completed.
                return ex;
            }
        }

        /// <summary>
        /// スレッド外未処理例外
        /// </summary>
        public static void Application_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            System.Exception ex = e.ExceptionObject as System.Exception;
            // ExceptionObject need not be an Exception; when it is something else, nothing is
            // shown.
            if (ex != null)
            {
                ShowFatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 例外メッセージを表示する。
        /// </summary>
        /// <param name="ex">例外</param>
        public static void ShowFatalErrorMessage(System.Exception ex)
        {

            System.Exception err = ex;
            // Unwraps one level, so an exception coming through Template's DynamicInvoke shows the
            // error the delegate threw rather than the wrapper.
            if (ex.InnerException != null)
            {
                err = ex.InnerException;
            }

            // おかしすぎるエラーなので、あえて日本語。

            FrmErrorMessage frm = new FrmErrorMessage();
            frm.txtErrMsg.Text = "【エラー内容】" + System.Environment.NewLine
                + err.Message
                + System.Environment.NewLine + System.Environment.NewLine
                + "【スタックトレース】" + System.Environment.NewLine
                + err.StackTrace;
            // ShowDialog blocks until the user closes the error form.
            frm.ShowDialog();

        }

        /// <summary>
        /// 警告メッセージを表示する。
        /// </summary>
        /// <param name="ex">例外</param>
        public static void ShowWarningMessage(System.Exception ex)
        {
            // Shows only the message, with an empty title, a single OK button and a warning icon.
            System.Windows.Forms.MessageBox.Show(ex.Message, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
        }

    }
}
