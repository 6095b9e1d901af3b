/*
 * Read-only, application-scoped settings with defaults from attributes: the folder that holds
 * templates, the zero-based column positions that the import reads from each row of an export
 * file, and the template name given to imported books. Each getter casts the value from the base
 * class's indexer.
 */
namespace Mi.BookCover.Properties
{
    /// <summary>
    /// アプリケーションの設定です。
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>テンプレートのフォルダです。</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Templates")]
        public string TemplatePath
        {
            // The default is a relative name, so any file API that uses it resolves it against the
            // current working directory. The designer tests depend on this when they move that
            // directory.
            get { return ((string)(this["TemplatePath"])); }
        }

        /// <summary>ブクログのエクスポートファイルで13桁ISBNの列番号(0から)です。</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int BookLogImportISBN
        {
            // Columns count from zero, so the default of 2 is the third field of a row. The row
            // built in the dialog tests has the ISBN there, and the title, writer and publisher at
            // 11, 12 and 13.
            get { return ((int)(this["BookLogImportISBN"])); }
        }

        /// <summary>ブクログのエクスポートファイルでタイトルの列番号(0から)です。</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("11")]
        public int BookLogImportTitle
        {
            get { return ((int)(this["BookLogImportTitle"])); }
        }

        /// <summary>ブクログのエクスポートファイルで作者名の列番号(0から)です。</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("12")]
        public int BookLogImportWriter
        {
            get { return ((int)(this["BookLogImportWriter"])); }
        }

        /// <summary>ブクログのエクスポートファイルで出版社名の列番号(0から)です。</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("13")]
        public int BookLogImportDeveloper
        {
            get { return ((int)(this["BookLogImportDeveloper"])); }
        }

        /// <summary>インポートした本に付けるテンプレート名です。</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("文庫カバー")]
        public string BookLogImportStyleTemplate
        {
            // The import test expects every added book to carry this default as its StyleTemplate.
            get { return ((string)(this["BookLogImportStyleTemplate"])); }
        }
    }
}
