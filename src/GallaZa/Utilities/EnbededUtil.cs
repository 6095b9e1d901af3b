/*
 * Opens streams for template resources, either a file located relative to the template's folder or
 * an in-memory copy of given bytes, each positioned at its start and left for the caller to
 * dispose.
 */
using System.IO;
using GallaZa;

namespace GallaZa.Utilities
{
	/// <summary>
	/// 埋め込みデータからストリームを生成するためのユーティリティクラス
	/// </summary>
	public class EnbededUtil
	{
		/// <summary>相対パスからストリームを取得します。</summary>
		/// <param name="filePath">取得するファイルの相対パス</param>
		public static Stream GetStream(string templatePath, string filePath)
		{
			// filePath is joined to the directory of templatePath, and the file is opened
			// read-only, so it must already exist.
			Stream result = new FileStream(
				Path.Combine(Path.GetDirectoryName(templatePath), filePath),
				FileMode.Open,
				FileAccess.Read);
			result.Position = 0;
			return result;
		}

		/// <summary>バイナリデータからストリームを取得します。</summary>
		/// <param name="data">バイナリデータ</param>
		public static Stream GetStream(string templatePath, byte[] data)
		{
			MemoryStream stream = new MemoryStream();
			stream.Write(data, 0, data.Length);
			// Rewinding after the write lets the reader start at the first byte.
			stream.Position = 0;
			return stream;
		}
	}
}
