/*
 * Describes one report layout and writes it to the PDF file named by FileName using iTextSharp.
 * The layout covers page size, margins, an optional background PDF or image, the item list and a
 * data source. Create does the whole output in one call. BeginCreate, any number of Flash calls
 * and EndCreate instead keep one document open across calls through the shared doc and pw fields,
 * so settings or data can change between Flash calls. Single mode puts one record per page, while
 * Pulral stacks record blocks down the page. Records come from a DataTable or, by reflection, from
 * a list or array. ReadXml and WriteXml persist the report settings but not the items; Clone
 * copies the settings and clones each item.
 */
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using GallaZa.Editors;
using GallaZa.Utilities;

using iTextSharp.text;
using iTextSharp.text.pdf;

namespace GallaZa
{
    [Serializable()]
    public class Report : System.ICloneable
    {
        /// <summary>
        /// Set by Create or BeginCreate and cleared when the document is closed. Flash and
        /// EndCreate use them, so they need BeginCreate to have run first.
        /// </summary>
        private Document doc;
        private PdfWriter pw;

        /// <summary>
        /// Path of the template. It is passed with every background to EnbededUtil.GetStream, and
        /// its directory is the base for GetItemPath.
        /// </summary>
        public string TemplatePath;

        /// <summary>
        /// Either a DataTable, or an object with a Count or Length property and an indexer (or an
        /// array). A null source yields zero records, so nothing is drawn.
        /// </summary>
        public object DataSource;

        private string _Name;
        private List<ItemBase> _Items = new List<ItemBase>();
        private byte[] _BackgroundPdf;
        private byte[] _BackgroundImage;
        private string _BackgroundPdfUrl;
        private string _BackgroundImageUrl;
        private Color _BackColor = Color.Transparent;
        private Color _ForeColor = Color.Black;
        private string _FileName;
        /// <summary>
        /// These starting values equal the DefaultValue attributes, which WriteXml relies on to
        /// leave unchanged values out.
        /// </summary>
        private PageSize _PageSize = PageSize.A4;
        private SizeF _OriginalPageSize = SizeF.Empty;
        private MarginF _Margin = MarginF.Empty;
        private ReportType _ReportType = ReportType.Single;


        #region Propriteesで出力しないものに関しては、

        /// <summary>
        /// テンプレート名を設定します。
        /// </summary>
        [Category("デザイン"), DisplayName("(Name)")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }


        /// <summary>
        /// プレゼンテーションアイテムのコレクションを取得します。
        /// </summary>
        [Category("データ"), Browsable(false)]
        public List<ItemBase> Items
        {
            get { return _Items; }
            set { _Items = value; }
        }

        /// <summary>
        /// 背景画像を設定します。
        /// </summary>
        [Category("表示"), Browsable(false), DefaultValue(null)]
        public byte[] BackgroundPdf
        {
            get { return _BackgroundPdf; }
            set { _BackgroundPdf = value; }
        }

        /// <summary>
        /// 背景画像を設定します。
        /// </summary>
        [Category("表示"), Browsable(false), DefaultValue(null)]
        public byte[] BackgroundImage
        {
            get { return _BackgroundImage; }
            set { _BackgroundImage = value; }
        }

        /// <summary>
        /// 埋め込む背景PDFのバイト列です。グリッドではPDFファイルを選んで設定し、バイトごとには展開しません。
        /// </summary>
        [Category( "表示" ), DefaultValue( null ), Editor( typeof( PdfFileEditor ), typeof( UITypeEditor ) ), TypeConverter( typeof( TypeConverter ) )]
        public byte[] BackgroundPdfData
        {
            // Reads and writes the same field as BackgroundPdf; only the grid attributes differ.
            get { return BackgroundPdf; }
            set { BackgroundPdf = value; }
        }

        [Category( "表示" ), DefaultValue( null )]
        public System.Drawing.Image BackgroundImageData
        {
            get
            {
                // A null or empty byte array gives no image. Otherwise a new Image is decoded from
                // the stored bytes on each read.
                if( BackgroundImage == null || BackgroundImage.Length == 0 )
                    return null;
                var ic = new ImageConverter();
                return ic.ConvertFrom( BackgroundImage ) as System.Drawing.Image;
            }
            set
            {
                // Setting null clears the stored bytes. Any other image is stored as the byte
                // array that ImageConverter produces.
                if( value == null )
                {
                    BackgroundImage = null;
                    return;
                }
                var ic = new ImageConverter();
                BackgroundImage = ic.ConvertTo( value, typeof( byte[] ) ) as byte[];
            }
        }

        /// <summary>
        /// 背景のPDFテンプレートのUrlを設定します。
        /// </summary>
        [Category( "非同期" ), Editor( typeof( FileNameEditor ), typeof( UITypeEditor ) ), DefaultValue( null )]
        public string BackgroundPdfUrl
        {
            get { return _BackgroundPdfUrl; }
            // An empty string is stored as null, because SetPageLayout and WriteXml test only for
            // null to decide whether a URL is set.
            set { _BackgroundPdfUrl = string.IsNullOrEmpty( value ) ? null : value; }
        }

        /// <summary>
        /// 背景の画像のUrlを設定します。
        /// </summary>
        [Category( "非同期" ), Editor( typeof( FileNameEditor ), typeof( UITypeEditor ) ), DefaultValue( null )]
        public string BackgroundImageUrl
        {
            get { return _BackgroundImageUrl; }
            set { _BackgroundImageUrl = string.IsNullOrEmpty( value ) ? null : value; }
        }

        /// <summary>
        /// 背景色を設定します。
        /// </summary>
        [Category( "表示" ), DefaultValue( typeof( Color ), "Transparent" )]
        public Color BackColor
        {
            get { return _BackColor; }
            set { _BackColor = value; }
        }

        /// <summary>
        /// 文字色を設定します。
        /// </summary>
        [Category( "表示" ), DefaultValue( typeof( Color ), "Black" )]
        public Color ForeColor
        {
            get { return _ForeColor; }
            set { _ForeColor = value; }
        }

        /// <summary>
        /// ファイル名を設定します。
        /// </summary>
        [Browsable( false )]
        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }

        /// <summary>
        /// ページのフォーマットを設定します。
        /// </summary>
        [Category("配置"), DefaultValue( typeof( PageSize ), "A4" )]
        public PageSize PageSize
        {
            get { return _PageSize; }
            set { _PageSize = value; }
        }

        /// <summary>
        /// ページのフォーマットの大きさを設定します。
        /// </summary>
        [Category("配置"), DefaultValue( typeof( SizeF ), "0, 0" )]
        public SizeF OriginalPageSize
        {
            get { return _OriginalPageSize; }
            set { _OriginalPageSize = value; }
        }

        /// <summary>
        /// ページの余白を設定します。
        /// </summary>
        [Category("配置"), DefaultValue( typeof( MarginF ), "0, 0, 0, 0" ), TypeConverter( typeof( ReportMarginFConverter ) )]
        public MarginF Margin
        {
            get { return _Margin; }
            set { _Margin = value; }
        }

        /// <summary>
        /// 作成タイプを設定します。
        /// </summary>
        [Category("動作"), DefaultValue( typeof( ReportType ), "Single" )]
        public ReportType ReportType
        {
            get { return _ReportType; }
            set { _ReportType = value; }
        }

        #endregion Propriteesで出力しないものに関しては、



        /// <summary>
        /// PDFドキュメントに出力します。
        /// </summary>
        public void Create()
        {
            // The page size comes from PageSizeUtil, using OriginalPageSize for a custom size.
            // Margins are passed in the order left, right, top, bottom. FileMode.Create overwrites
            // any existing file.
            doc = new Document( PageSizeUtil.GetPageSize( this.PageSize, this.OriginalPageSize ),
                                this.Margin.Left,
                                this.Margin.Right,
                                this.Margin.Top,
                                this.Margin.Bottom );

            pw = PdfWriter.GetInstance( doc, new FileStream( FileName, FileMode.Create ) );

            // The document must be open before anything is drawn to the writer's direct content.
            doc.Open();

            bool rendered = false;
            try
            {
                // A ReportType that matches neither case draws nothing, but the file is still
                // closed below.
                switch( this.ReportType )
                {
                    case ReportType.Single:
                        CreateSingleReport( this.doc, this.pw );
                        break;
                    case ReportType.Pulral:
                        CreatePulralReport( this.doc, this.pw );
                        break;
                }
                rendered = true;
            }
            finally
            {
                // Errors from Close are swallowed only when rendering has thrown, so they do not
                // replace that exception; after a good rendering they reach the caller, as when
                // there are no records and so no pages.
                try
                {
                    this.doc.Close();
                    this.doc = null;
                    this.pw = null;
                }
                catch
                {
                    if( rendered ) throw;
                }
            }
        }

        /// <summary>
        /// Makes the same setup as Create but leaves the document open. Pages are added by Flash
        /// calls, and EndCreate must run to close and finish the file.
        /// </summary>
        public void BeginCreate()
        {
            doc = new Document( PageSizeUtil.GetPageSize( this.PageSize, this.OriginalPageSize ),
                                this.Margin.Left,
                                this.Margin.Right,
                                this.Margin.Top,
                                this.Margin.Bottom );

            pw = PdfWriter.GetInstance( doc, new FileStream( FileName, FileMode.Create ) );

            doc.Open();
        }

        /// <summary>
        /// Renders the current settings and DataSource into the document opened by BeginCreate.
        /// </summary>
        public void Flash()
        {
            try
            {
                Boolean isNewPage = false;

                var size = PageSizeUtil.GetPageSize( this.PageSize, this.OriginalPageSize );

                // iTextSharp applies a new page size or margins from the next page on. So any
                // change from the document's current settings sets isNewPage, and a new page is
                // started before drawing.
                if( doc.PageSize.Width != size.Width || doc.PageSize.Height != size.Height || doc.PageSize.Rotation != size.Rotation )
                {
                    doc.SetPageSize( size );
                    isNewPage = true;
                }

                if( doc.LeftMargin != Margin.Left ||
                    doc.RightMargin != Margin.Right ||
                    doc.TopMargin != Margin.Top ||
                    doc.BottomMargin != Margin.Bottom )
                {
                    doc.SetMargins( this.Margin.Left,
                                    this.Margin.Right,
                                    this.Margin.Top,
                                    this.Margin.Bottom );
                    isNewPage = true;
                }

                if( isNewPage )
                    doc.NewPage();


                switch( this.ReportType )
                {
                    case ReportType.Single:
                        CreateSingleReport( this.doc, this.pw );
                        break;
                    case ReportType.Pulral:
                        CreatePulralReport( this.doc, this.pw );
                        break;
                }
            }
            catch( Exception ex )
            {
                // On failure the document is closed before the exception is passed on, so the
                // fields are cleared and BeginCreate is needed again.
                this.EndCreate();
                throw ex;
            }
        }

        /// <summary>
        /// Closing the document finishes the file. Calling this when no document is open fails,
        /// because doc is null.
        /// </summary>
        public void EndCreate()
        {
            this.doc.Close();
            this.doc = null;
            this.pw = null;
        }


        private void CreateSingleReport( Document doc, PdfWriter pw )
        {
            // GetDataSourceCount is evaluated on each pass. Each record gets a fresh background,
            // all items bound to that record, and a page break, so zero records give no pages.
            for( int i = 0; i < GetDataSourceCount(); i++ )
            {
                // ページレイアウトを作成する。
                SetPageLayout();

                if( Items.Count > 0 )
                {
                    var pcb = pw.DirectContent;

                    for( int j = 0; j < Items.Count; j++ )
                    {
                        // Document must be assigned before DrawPdf, because GetRectangle reads the
                        // page size and margins from it.
                        Items[ j ].Document = doc;
                        Items[ j ].Report = this;

                        if( !string.IsNullOrEmpty( Items[ j ].DataPropertyName ) )
                        {
                            // Items with no DataPropertyName keep whatever data they already hold;
                            // bound items get the value for record i.
                            Items[ j ].SetDataSource( GetDataSourceData( i, Items[ j ].DataPropertyName ) );
                        }

                        Items[ j ].DrawPdf( pcb );
                    }
                    // Strokes any path that the items' drawing left open on the shared content
                    // byte.
                    pcb.Stroke();
                }

                doc.NewPage();
            }
        }

        private void CreatePulralReport( Document doc, PdfWriter pw )
        {
            // h becomes the height of one record block, and y is the offset added to every item's
            // Y for the current record.
            float h = 0;

            float y = 0;

            if( Items.Count > 0 )
            {
                // h is the lowest bottom edge among the items. For example, items at Y 10 with
                // height 30 and at Y 50 with height 40 give h = max(40, 90) = 90.
                for( int i = 0; i < Items.Count; i++ )
                {
                    if( h < Items[ i ].Size.Height + Items[ i ].Location.Y ) h = Items[ i ].Size.Height + Items[ i ].Location.Y;
                }
            }

            bool NeedNewPage = false;

            for( int i = 0; i < GetDataSourceCount(); i++ )
            {
                if( NeedNewPage )
                {
                    doc.NewPage();
                    y = 0;
                }

                // ページレイアウトを作成する。

                if( NeedNewPage || i == 0 )
                    SetPageLayout();

                if( Items.Count > 0 )
                {
                    var pcb = pw.DirectContent;

                    for( int j = 0; j < Items.Count; j++ )
                    {
                        Items[ j ].Document = doc;
                        Items[ j ].Report = this;

                        if( !string.IsNullOrEmpty( Items[ j ].DataPropertyName ) )
                        {
                            Items[ j ].SetDataSource( GetDataSourceData( i, Items[ j ].DataPropertyName ) );
                        }

                        // GetRectangle reads Location, so the item is moved down by y only while
                        // it draws and is then given back its own location for the next record.
                        var location = Items[ j ].Location;
                        Items[ j ].Location = new PointF( location.X, location.Y + y );

                        Items[ j ].DrawPdf( pcb );

                        Items[ j ].Location = location;
                    }

                    pcb.Stroke();
                }

                // For example, with h 100, page height 842 and top and bottom margins 20, records
                // sit at offsets 0 to 600; after the seventh, y is 700 and the next block would
                // end at 20 + 800 = 820, inside 822, so an eighth follows at 700; after it,
                // 20 + 900 > 822 forces a new page.
                y += h;

                // 余白を超える高さになったら、改ページする。
                if( doc.TopMargin + y + h > doc.PageSize.Height - doc.BottomMargin )
                    NeedNewPage = true;
                else
                    NeedNewPage = false;
            }

            // Ends the last page, as CreateSingleReport does, so a following Flash starts on a new
            // page instead of drawing over this one.
            doc.NewPage();
        }

        private void SetPageLayout()
        {
            SizeF size = PageSizeUtil.GetSize( this.PageSize, this.OriginalPageSize );

            // The embedded PDF bytes take precedence over BackgroundPdfUrl when both are set. Only
            // the first page of that PDF is imported.
            if( BackgroundPdf != null || BackgroundPdfUrl != null )
            {
                Stream st = null;

                if( BackgroundPdf != null )
                {
                    st = EnbededUtil.GetStream( TemplatePath, BackgroundPdf );
                }
                else if( BackgroundPdfUrl != null )
                {
                    st = EnbededUtil.GetStream( TemplatePath, BackgroundPdfUrl );
                }
                // Background stampt PDF.
                PdfReader r = new PdfReader( st );
                PdfImportedPage page = pw.GetImportedPage( r, 1 );
                // The template is placed so that its top edge meets the page top. A 792-high
                // template on an 842-high page is placed at y 50.
                pw.DirectContent.AddTemplate( page, 0, size.Height - page.Height );
            }


            if( BackgroundImage != null || BackgroundImageUrl != null )
            {

                Stream st = null;

                if( BackgroundImage != null )
                {
                    st = EnbededUtil.GetStream( TemplatePath, BackgroundImage );
                }
                else if( BackgroundImageUrl != null )
                {
                    st = EnbededUtil.GetStream( TemplatePath, BackgroundImageUrl );
                }

                // The image is tiled in columns from the top-left corner. Each tile is placed
                // below the one before, and the column moves right after a tile is drawn with y
                // below zero. For an 842-high page and a 300-high image, tiles go at bottoms 542,
                // 242, -58 and -358 before y resets. Columns continue while x is at most the page
                // width.
                float x = 0;
                float y = size.Height;

                iTextSharp.text.Image wm = iTextSharp.text.Image.GetInstance( st );

                do
                {
                    wm.SetAbsolutePosition( x, y - wm.Height );
                    doc.Add( wm );

                    if( y < 0 )
                    {
                        y = size.Height;
                        x += wm.Width;
                    }
                    else
                    {
                        y -= wm.Height;
                    }

                } while( x <= size.Width );

            }
        }

        /// <summary>
        /// データソースの数を取得します。
        /// </summary>
        /// <returns>データソースの数。</returns>
        private int GetDataSourceCount()
        {
            // A DataTable counts its rows. Another object uses its public Count property, or
            // failing that Length, converted by ConvertUtil.ToInteger. For example, a list uses
            // Count and an array uses Length. Null, or neither property, counts as zero.
            int count = 0;

            if( this.DataSource is DataTable )
            {
                var dt = this.DataSource as DataTable;
                if( dt != null ) count = dt.Rows.Count;
            }
            else if( this.DataSource != null )
            {
                var type = this.DataSource.GetType();
                var pi = type.GetProperty( "Count" );
                if( pi != null )
                    count = ConvertUtil.ToInteger( pi.GetValue( this.DataSource, null ) );
                else
                {
                    pi = type.GetProperty( "Length" );
                    if( pi != null )
                        count = ConvertUtil.ToInteger( pi.GetValue( this.DataSource, null ) );
                }
            }

            return count;
        }

        /// <summary>
        /// リストの要素を取得します。
        /// </summary>
        /// <param name="index">リストのインデックス。</param>
        /// <param name="propertyName">プロパティ名。</param>
        /// <returns>リストの要素。</returns>
        private object GetDataSourceData( int index, string propertyName )
        {
            object result = null;

            if( this.DataSource is DataTable )
            {
                var dt = this.DataSource as DataTable;

                if( dt != null )
                {
                    // An index past the last row, or a column name the table lacks, raises
                    // ArgumentException. Otherwise the cell value is returned as stored.
                    if( dt.Rows.Count <= index )
                        throw new ArgumentException( @"indexが有効範囲にありません。", "index" );

                    if( !dt.Columns.Contains( propertyName ) )
                        throw new ArgumentException( string.Format( "'{0}' がデータソースに含まれていません。", propertyName ), "propertyName" );

                    result = dt.Rows[ index ][ propertyName ];
                }
            }
            else if( this.DataSource != null )
            {
                // An array has no Item property; its elements are read by index.
                var item = this.DataSource is Array ? ( (Array)this.DataSource ).GetValue( index )
                    : this.DataSource.GetType().InvokeMember( "Item", BindingFlags.GetProperty, null, this.DataSource, new object[] { index } );

                // The value is read from a public property of the record object named
                // propertyName. A record type without that property raises ArgumentException.
                var pi = item.GetType().GetProperty( propertyName );
                if( pi != null )
                    result = pi.GetValue( item, null );
                else
                    throw new ArgumentException( string.Format( "'{0}' がデータソースに含まれていません。", propertyName ), "propertyName" );
            }

            return result;
        }

        /// <summary>
        /// xmlノードを読み込みます。
        /// </summary>
        /// <param name="root">ルートノード。</param>
        public void ReadXml( XmlNode root )
        {
            // Only report settings are read here, not items. Unknown elements are ignored, and
            // missing ones leave current values.
            foreach( XmlNode node in root.ChildNodes )
            {
                switch( node.Name )
                {
                    case "Name":
                        this.Name = node.InnerText;
                        break;
                    case "FileName":
                        this.FileName = node.InnerText;
                        break;
                    case "PageSize":
                        // Enum.Parse expects an exact enum name, as written by WriteXml, and
                        // throws for any other text.
                        this.PageSize = (PageSize)Enum.Parse( typeof( PageSize ), node.InnerText );
                        break;
                    case "OriginalPageSize":
                        // Expects "width,height", as written by WriteXml when PageSize is
                        // Original.
                        var originalPageSizeStrings = node.InnerText.Split( ',' );
                        this.OriginalPageSize = new SizeF( ConvertUtil.ToFloat( originalPageSizeStrings[ 0 ] ), ConvertUtil.ToFloat( originalPageSizeStrings[ 1 ] ) );
                        break;
                    case "Margin":
                        this.Margin = ReadUtil.Margin( node );
                        break;
                    case "BackgroundPdf":
                        // Empty or whitespace-only text clears the background. Otherwise the
                        // trimmed text is decoded from Base64.
                        if( string.IsNullOrEmpty( node.InnerText ) || string.IsNullOrEmpty( node.InnerText.Trim() ) )
                            this.BackgroundPdf = null;
                        else
                            this.BackgroundPdf = Convert.FromBase64String( node.InnerText.Trim() );
                        break;
                    case "BackgroundPdfUrl":
                        // The trimmed text goes through the property setter, which turns an empty
                        // string into null.
                        this.BackgroundPdfUrl = node.InnerText == null ? null : node.InnerText.Trim();
                        break;
                    case "BackgroundImage":
                        if( string.IsNullOrEmpty( node.InnerText ) || string.IsNullOrEmpty( node.InnerText.Trim() ) )
                            this.BackgroundImage = null;
                        else
                            this.BackgroundImage = Convert.FromBase64String( node.InnerText.Trim() );
                        break;
                    case "BackgroundImageUrl":
                        this.BackgroundImageUrl = node.InnerText == null ? null : node.InnerText.Trim();
                        break;
                    case "BackColor":
                        // An empty element restores the default colour instead of failing in
                        // ReadUtil.Color.
                        if( string.IsNullOrEmpty( node.InnerText ) || string.IsNullOrEmpty( node.InnerText.Trim() ) )
                            this.BackColor = Color.Transparent;
                        else
                            this.BackColor = ReadUtil.Color( node );
                        break;
                    case "ForeColor":
                        if( string.IsNullOrEmpty( node.InnerText ) || string.IsNullOrEmpty( node.InnerText.Trim() ) )
                            this.ForeColor = Color.Black;
                        else
                            this.ForeColor = ReadUtil.Color( node );
                        break;
                    case "ReportType":
                        this.ReportType = (ReportType)Enum.Parse( typeof( ReportType ), node.InnerText );
                        break;
                }
            }
        }

        /// <summary>
        /// xmlノードを書き込みます。
        /// </summary>
        /// <param name="root">ルートノード。</param>
        public virtual void WriteXml( XmlNode root )
        {
            XmlNode node = null;
            // ShouldSerializeValue is false when a value equals its DefaultValue, so default Name,
            // FileName, PageSize, Margin, colour and ReportType values are left out of the XML, and
            // ReadXml then keeps the defaults.
            var descriptors = TypeDescriptor.GetProperties( this );
            PropertyDescriptor descriptor = null;

            descriptor = descriptors.Find( "Name", false );
            if( descriptor != null && descriptor.ShouldSerializeValue( this ) )
            {
                node = root.OwnerDocument.CreateNode( XmlNodeType.Element, "Name", root.NamespaceURI );
                node.InnerText = this.Name;
                root.AppendChild( node );
            }

            descriptor = descriptors.Find( "FileName", false );
            if( descriptor != null && descriptor.ShouldSerializeValue( this ) )
            {
                node = root.OwnerDocument.CreateNode( XmlNodeType.Element, "FileName", root.NamespaceURI );
                node.InnerText = this.FileName;
                root.AppendChild( node );
            }

            descriptor = descriptors.Find( "PageSize", false );
            if( descriptor != null && descriptor.ShouldSerializeValue( this ) )
            {
                node = root.OwnerDocument.CreateNode( XmlNodeType.Element, "PageSize", root.NamespaceURI );
                node.InnerText = Enum.GetName( typeof( PageSize ), this.PageSize );
                root.AppendChild( node );
            }

            // OriginalPageSize has no descriptor check. It is written whenever PageSize is
            // Original, so ReadXml can rebuild the custom size.
            if( this.PageSize == PageSize.Original )
            {
                node = root.OwnerDocument.CreateNode( XmlNodeType.Element, "OriginalPageSize", root.NamespaceURI );
                node.InnerText = string.Format( "{0},{1}", this.OriginalPageSize.Width, this.OriginalPageSize.Height );
                root.AppendChild( node );
            }

            descriptor = descriptors.Find( "Margin", false );
            if( descriptor != null && descriptor.ShouldSerializeValue( this ) )
            {
                node = root.OwnerDocument.CreateNode( XmlNodeType.Element, "Margin", root.NamespaceURI );
                node.InnerText = this.Margin.ToString();
                root.AppendChild( node );
            }

            // Backgrounds and URLs are written whenever they are non-null, with the byte arrays as
            // Base64 text.
            if( BackgroundPdf != null )
            {
                node = root.OwnerDocument.CreateNode( XmlNodeType.Element, "BackgroundPdf", root.NamespaceURI );
                node.InnerText = Convert.ToBase64String( this.BackgroundPdf );
                root.AppendChild( node );
            }

            if( BackgroundImage != null )
            {
                node = root.OwnerDocument.CreateNode( XmlNodeType.Element, "BackgroundImage", root.NamespaceURI );
                node.InnerText = Convert.ToBase64String( this.BackgroundImage );
                root.AppendChild( node );
            }

            if( BackgroundPdfUrl != null )
            {
                node = root.OwnerDocument.CreateNode( XmlNodeType.Element, "BackgroundPdfUrl", root.NamespaceURI );
                node.InnerText = this.BackgroundPdfUrl;
                root.AppendChild( node );
            }

            if( BackgroundImageUrl != null )
            {
                node = root.OwnerDocument.CreateNode( XmlNodeType.Element, "BackgroundImageUrl", root.NamespaceURI );
                node.InnerText = this.BackgroundImageUrl;
                root.AppendChild( node );
            }

            descriptor = descriptors.Find( "BackColor", false );
            if( descriptor != null && descriptor.ShouldSerializeValue( this ) )
            {
                node = root.OwnerDocument.CreateNode( XmlNodeType.Element, "BackColor", root.NamespaceURI );
                // Written as R,G,B; red, for example, is "255,0,0". The alpha channel is not
                // included.
                node.InnerText = string.Format( "{0},{1},{2}", this.BackColor.R, this.BackColor.G, this.BackColor.B );
                root.AppendChild( node );
            }

            descriptor = descriptors.Find( "ForeColor", false );
            if( descriptor != null && descriptor.ShouldSerializeValue( this ) )
            {
                node = root.OwnerDocument.CreateNode( XmlNodeType.Element, "ForeColor", root.NamespaceURI );
                node.InnerText = string.Format( "{0},{1},{2}", this.ForeColor.R, this.ForeColor.G, this.ForeColor.B );
                root.AppendChild( node );
            }

            descriptor = descriptors.Find( "ReportType", false );
            if( descriptor != null && descriptor.ShouldSerializeValue( this ) )
            {
                node = root.OwnerDocument.CreateNode( XmlNodeType.Element, "ReportType", root.NamespaceURI );
                node.InnerText = Enum.GetName( typeof( ReportType ), this.ReportType );
                root.AppendChild( node );
            }
        }

        /// <summary>
        /// 複製オブジェクトを生成します。
        /// </summary>
        /// <returns>複製オブジェクト。</returns>
        public object Clone()
        {
            // DataSource and the background byte arrays are assigned by reference, so the copy
            // shares those objects with this report.
            var report = new Report();

            report.TemplatePath = this.TemplatePath;
            report.DataSource = this.DataSource;
            report.FileName = this.FileName;
            report.BackgroundPdf = this.BackgroundPdf;
            report.BackgroundImage = this.BackgroundImage;
            report.BackgroundPdfUrl = this.BackgroundPdfUrl;
            report.BackgroundImageUrl = this.BackgroundImageUrl;
            report.BackColor = this.BackColor;
            report.ForeColor = this.ForeColor;
            report.FileName = this.FileName;
            report.PageSize = this.PageSize;
            report.OriginalPageSize = this.OriginalPageSize;
            report.Margin = this.Margin;
            report.ReportType = this.ReportType;
            report.Name = this.Name;

            // Each item is copied through its own Clone. An item whose Clone returns null adds a
            // null entry.
            foreach( var item in this.Items )
            {
                report.Items.Add( (ItemBase)item.Clone() );
            }

            return report;
        }

        /// <summary>
        /// アイテムをクリアします。
        /// </summary>
        public void Clear()
        {
            // Resets items, margins, page size, report type, data source and the embedded
            // backgrounds. Name, FileName, TemplatePath, background URLs and colours are kept.
            this.Items.Clear();
            this.Margin = new MarginF( 0, 0, 0, 0 );
            this.PageSize = PageSize.A4;
            this.OriginalPageSize = SizeF.Empty;
            this.ReportType = ReportType.Single;
            this.DataSource = null;
            this.BackgroundImage = null;
            this.BackgroundPdf = null;
        }

        /// <summary>
        /// 画像のパスでレポートテンプレートのパスを加えたものを取得します。
        /// </summary>
        /// <param name="itemPath">アイテムのパス。</param>
        /// <returns>アイテムパスを相対パスで取得します。</returns>
        public string GetItemPath( string itemPath )
        {
            // For example, a TemplatePath of reports/a.xml and itemPath img/logo.png give
            // reports/img/logo.png. An absolute itemPath is returned as it is by Path.Combine.
            return Path.Combine( Path.GetDirectoryName( this.TemplatePath ), itemPath );
        }
    }
}
