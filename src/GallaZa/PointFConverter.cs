/*
 * Lets a property grid show a PointF as editable "x, y" text and also expand it into separate X
 * and Y rows. Text is parsed and formatted with the culture the grid passes in. After one row is
 * edited, the grid calls CreateInstance with values keyed by the property names that GetProperties
 * lists, so the two must use the same names. ParseFloats is shared with ReportMarginFConverter.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace GallaZa
{
    /// <summary>
    /// PointF構造体をプロパティグリッドで "x, y" の文字列と展開した X, Y で編集するためのコンバータ
    /// </summary>
    public class PointFConverter : ExpandableObjectConverter
    {
        /// <summary>文字列から変換できるかを返します。</summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>"x, y" の文字列から変換します。</summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                // Only the first two comma-separated parts are used. For example, "10.5, 20" gives
                // (10.5, 20); extra parts are ignored and fewer than two throws.
                float[] values = ParseFloats((string)value, 2, culture);
                return new PointF(values[0], values[1]);
            }
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>"x, y" の文字列に変換します。</summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is PointF)
            {
                PointF point = (PointF)value;
                return string.Format(culture, "{0}, {1}", point.X, point.Y);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>展開した値から作り直します。</summary>
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>展開した X, Y から作ります。</summary>
        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            // The keys are the names exposed by GetProperties, and the values arrive boxed as
            // float, so the unboxing cast must be to float exactly.
            return new PointF((float)propertyValues["X"], (float)propertyValues["Y"]);
        }

        /// <summary>展開するプロパティ X, Y を返します。</summary>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(PointF), attributes);
            // Only X and Y are exposed, in this order, which fixes the row order; any other PointF
            // property is left out of the grid.
            return new PropertyDescriptorCollection(new PropertyDescriptor[] { properties["X"], properties["Y"] });
        }

        /// <summary>カンマ区切りの実数を、指定の個数だけ読みます。</summary>
        internal static float[] ParseFloats(string text, int count, CultureInfo culture)
        {
            string[] parts = text.Split(',');
            float[] values = new float[count];
            for (int i = 0; i < count; i++)
            {
                // Each part is trimmed before parsing. A missing part throws
                // IndexOutOfRangeException, and text that is not a number throws FormatException.
                values[i] = float.Parse(parts[i].Trim(), culture);
            }
            return values;
        }
    }
}
