using System;

namespace Mi.Exception
{
    /// <summary>
    /// 何かおかしい意味合いの例外。ないと思っている例外処理はこの例外を使用する。
    /// </summary>
    public class ExclamationException : System.Exception
    {
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public ExclamationException()
        {
        }

        /// <summary>
        /// メッセージを渡して例外を作る場合に使用するコンストラクタ
        /// </summary>
        /// <param name="message">メッセージ</param>
        public ExclamationException(string message)
            : base(message)
        {
        }
    }
}
