/*
 * Property-grid converter for MarginF that works like PointFConverter but with four values. The
 * text form is "left, top, right, bottom". The expanded rows are the four sides, and
 * CreateInstance builds a new MarginF from them after any side is edited. Parsing reuses
 * PointFConverter.ParseFloats.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;

namespace GallaZa
{
    /// <summary>
    /// MarginF構造体をプロパティグリッドで "left, top, right, bottom" の文字列と展開した各辺で編集するためのコンバータ
    /// </summary>
    public class ReportMarginFConverter : ExpandableObjectConverter
    {
        /// <summary>文字列から変換できるかを返します。</summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>"left, top, right, bottom" の文字列から変換します。</summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                // For example, "10, 20, 10, 20" becomes MarginF(10, 20, 10, 20) in left, top,
                // right, bottom order; fewer than four parts throws.
                float[] values = PointFConverter.ParseFloats((string)value, 4, culture);
                return new MarginF(values[0], values[1], values[2], values[3]);
            }
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>MarginF.ToString と同じ "left, top, right, bottom" の文字列に変換します。</summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is MarginF)
            {
                // The culture argument is not applied here, unlike in ConvertFrom, so the text
                // comes entirely from MarginF.ToString.
                return value.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>展開した値から作り直します。</summary>
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>展開した各辺から作ります。</summary>
        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            return new MarginF((float)propertyValues["Left"], (float)propertyValues["Top"], (float)propertyValues["Right"], (float)propertyValues["Bottom"]);
        }

        /// <summary>展開するプロパティを left, top, right, bottom の順に返します。</summary>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // Sorting by explicit names puts the rows in reading order instead of alphabetical
            // order (Bottom, Left, Right, Top). Any other MarginF property follows them in default
            // order.
            return TypeDescriptor.GetProperties(typeof(MarginF), attributes).Sort(new string[] { "Left", "Top", "Right", "Bottom" });
        }
    }
}
