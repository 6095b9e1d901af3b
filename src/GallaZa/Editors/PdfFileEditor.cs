/*
 * Property-grid editor that opens a file dialog filtered to .pdf and returns the chosen file's
 * whole content as a byte array. Returning Modal from GetEditStyle makes the grid offer the button
 * that calls EditValue.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;

namespace GallaZa.Editors
{
	/// <summary>
	/// PDFファイルを選び、その内容のバイト列を返すエディタ
	/// </summary>
	public class PdfFileEditor : UITypeEditor
	{
		/// <summary>選んだPDFファイルの内容を返します。キャンセルでは元の値のままです。</summary>
		/// <param name="context"><see cref="System.ComponentModel.ITypeDescriptorContext"/>型</param>
		/// <param name="provider"><see cref="System.IServiceProvider"/>型</param>
		/// <param name="value">オブジェクト</param>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = "PDF (*.pdf)|*.pdf";
				// Cancel returns the incoming value, so the property stays as it was; on OK the
				// whole file is read into memory.
				return dialog.ShowDialog() == DialogResult.OK ? File.ReadAllBytes(dialog.FileName) : value;
			}
		}

		/// <summary>ビジュアルインターフェイスエディタの編集スタイルを取得します。</summary>
		/// <param name="context"><see cref="System.ComponentModel.ITypeDescriptorContext"></see>型</param>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
	}
}
