using System;
using System.IO;
using System.Xml;

namespace GallaZa
{
	/// <summary>
	/// レポートをXML形式で書き出すクラス
	/// </summary>	
	[Serializable()]
	public class ReportWriter
	{
		/// <summary>レポートをXML形式で保存します。</summary>
		/// <param name="filename">ファイル名</param>
		/// <param name="report">保存するレポート</param>
		public static void Write(string filename, Report report)
		{
			// FileMode.Create overwrites any existing file. The report's own settings are written
			// first, then each item, all under the ObvotorReport root.
			using (FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write))
			{
				XmlDocument doc = new XmlDocument();
				XmlNode xmlRoot = doc.CreateNode(XmlNodeType.Element, "ObvotorReport", doc.NamespaceURI);
				doc.AppendChild(xmlRoot);
				report.WriteXml(xmlRoot);
				foreach(ItemBase item in report.Items)
				{
					item.WriteXml(xmlRoot);
				}
				doc.Save(fs);
				fs.Close();
			}
		}
	}
}
