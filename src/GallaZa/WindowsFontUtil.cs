/*
 * Finds the font file backing a given Font on Windows, along with the face index when that file
 * holds several families. GetFileName walks the font entries under the local machine registry and
 * picks those whose name or file mentions the font's English or default family name. It confirms
 * each candidate with IsMatch, which loads the file into a PrivateFontCollection. The fonts folder
 * path comes from SHGetFolderPath.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Globalization;

namespace GallaZa
{
	/// <summary>
	/// Windowsのフォントを扱うためのユーティリティクラス
	/// </summary>
	public class WindowsFontUtil
	{
		/// <summary>フォント用のエンバットされたシステムフォルダ</summary>
		private const int CSIDL_FONTS = 0x14;
		/// <summary>
		/// Asks for the folder's current location rather than its default one.
		/// </summary>
		private const uint SHGFP_TYPE_CURRENT = 0;
		/// <summary>フォントのデフォルトサイズ</summary>
		public const float DefaultFontSize = 10.5f;

		/// <summary>フォントフォルダのパスを取得します。</summary>
		[DllImport("shell32.dll", EntryPoint = "SHGetFolderPath")]
		protected static extern int SHGetFolderPath(
			IntPtr hwndOwner,
			int nFolder,
			IntPtr hToken,
			uint dwFlags,
			StringBuilder pszPath
			);

		/// <summary>フォントフォルダのパスを取得します。</summary>
		/// <returns>フォントフォルダのパス</returns>
		public static string GetFontsFolderPath()
		{
			// 260 characters is the MAX_PATH-sized buffer that SHGetFolderPath writes into.
			StringBuilder builder = new StringBuilder(260);
			SHGetFolderPath(IntPtr.Zero, WindowsFontUtil.CSIDL_FONTS, IntPtr.Zero, SHGFP_TYPE_CURRENT, builder);
			return builder.ToString();
		}

		/// <summary>指定したフォントと対応したファイル名とインデックスを取得します。</summary>
		/// <param name="font">取得する Font オブジェクト</param>
		/// <param name="result">ファイル名</param>
		/// <param name="index">フォントが含まれているインデックス値</param>
		/// <exception cref="ArgumentException">指定したフォントがレジストリにありません。</exception>
		public static void GetFileName(Font font, out string result, out int? index)
		{
			result = null;
			// These stay as null and -1 when no entry matches; a match sets index to null for a
			// single-family file or to the family's position in a collection.
			index = -1;
			// Both the en-US name and the default Name are tried, so an entry spelled either way
			// can match.
			string fontNameEN = font.FontFamily.GetName(CultureInfo.GetCultureInfo("en-US").LCID);
			string fontNameJA = font.FontFamily.Name;
			string registryName = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts";
			try
			{
				using(RegistryKey regkey = Registry.LocalMachine.OpenSubKey(registryName))
				{
					foreach(string name in regkey.GetValueNames())
					{
						string value = regkey.GetValue(name) as string;
						if(value != null)
						{
							// This substring test is loose, so each candidate is confirmed by
							// IsMatch, and the first confirmed entry ends the search.
							if(name.IndexOf(fontNameEN) > -1 || name.IndexOf(fontNameJA) > -1 ||
								value.IndexOf(fontNameEN) > -1 || value.IndexOf(fontNameJA) > -1)
							{
								int? matchIndex;
								// The value is usually a bare file name in the fonts folder; an
								// absolute path stays as it is.
								if(IsMatch(Path.Combine(GetFontsFolderPath(), value), font.FontFamily.Name, out matchIndex))
								{
									result = value;
									index = matchIndex;
									break;
								}
							}
						}
					}
				}
			}
			catch(NullReferenceException)
			{
				// OpenSubKey returns null for a missing key, and the resulting
				// NullReferenceException is reported as ArgumentException.
				throw new ArgumentException(font.Name + " のレジストリが見つかりません。", "fontName");
			}
		}

		/// <param name="filename">ファイル名</param>
		/// <param name="fontName">フォント名</param>
		/// <param name="index">コレクションのインデックスを格納する変数</param>
		private static bool IsMatch(string filename, string fontName, out int? index)
		{
			using(PrivateFontCollection pfc = new PrivateFontCollection())
			{
				// AddFontFile throws if the combined path names no readable font file; family
				// names are then compared exactly.
				pfc.AddFontFile(filename);
				index = null;
				int i = 0;
				bool result = false;
				foreach(FontFamily ff in pfc.Families)
				{
					if (ff.Name == fontName)
					{
						result = true;
						// In a file with several families the index is zero-based, so a match on
						// the second family gives 1; a single-family file reports null.
						if(pfc.Families.Length > 1)
						{
							index = i;
						}
						else
						{
							index = null;
						}
						break;
					}
					i++;
				}
				return result;
			}
		}
	}
}
