namespace Mi.BookCover
{
    /// <summary>
    /// テンプレート一覧の1件です。
    /// </summary>
    public class TemplateData
    {
        /// <summary>
        /// テンプレート名(拡張子なしのファイル名)です。
        /// </summary>
        public string TemplateName { get; set; }

        /// <summary>
        /// テンプレートファイルのパスです。
        /// </summary>
        public string TemplatePath { get; set; }
    }
}
