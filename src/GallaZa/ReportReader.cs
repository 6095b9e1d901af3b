using System;
using System.Xml;

namespace GallaZa
{
    /// <summary>
    /// XML形式のレポートを読み込むクラス
    /// </summary>
    [Serializable()]
    public class ReportReader
    {
        /// <summary>XML形式のレポートを読み込みます。</summary>
        /// <param name="filename">ファイル名</param>
        /// <returns>読み込んだレポート</returns>
        public static Report Read(string filename)
        {
            // The report's own settings and its items are children of the root that
            // ReportWriter writes.
            XmlDocument doc = new XmlDocument();
            doc.Load(filename);
            Report report = new Report();
            report.ReadXml(doc.DocumentElement);
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                switch (node.Name)
                {
                    case TextItem.XmlName:
                        report.Items.Add(TextItem.CreateFromXml(node));
                        break;
                    case ImageItem.XmlName:
                        report.Items.Add(ImageItem.CreateFromXml(node));
                        break;
                }
            }
            // Relative image and PDF paths resolve against the template's folder.
            report.TemplatePath = filename;
            return report;
        }
    }
}
