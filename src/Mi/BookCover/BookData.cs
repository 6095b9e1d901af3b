/*
 * Keeps a book cover's print state, last print date, template name and text fields as named
 * entries in the settings store it inherits from ApplicationSettingsBase. Each property reads and
 * writes one entry under a key equal to its own name. Getters pass the stored object through
 * ConvertUtil to the property's type, while setters store the value as given. What a getter
 * returns for a missing or mismatched entry therefore depends on ConvertUtil.
 */
using System;
using System.Configuration;

namespace Mi.BookCover
{
    public class BookData : Mi.ApplicatinSettings.ApplicationSettingsBase
    {
        public bool IsPrint
        {
            get
            {
                // The stored object is converted on every read, so whatever was last assigned to
                // this key is read back as a bool.
                return ConvertUtil.ToBool(this["IsPrint"]);
            }
            set
            {
                this["IsPrint"] = value;
            }
        }

        public DateTime? LastPrintDate
        {
            get
            {
                // Assigning null stores null, and the getter converts through the nullable path so
                // an unset date can come back as no value rather than a default date.
                return ConvertUtil.ToNullableDateTime(this["LastPrintDate"]);
            }
            set
            {
                this["LastPrintDate"] = value;
            }
        }
        /// <summary>
        /// 樣版名稱
        /// </summary>
        public String StyleTemplate
        {
            get
            {
                // Holds a template name as text; nothing here checks that a template of that name
                // exists.
                return ConvertUtil.ToString(this["StyleTemplate"]);
            }
            set
            {
                this["StyleTemplate"] = value;
            }
        }
        /// <summary>
        /// 書名
        /// </summary>
        public string BookName
        {

            get
            {
                // This key is the same text as an entry in the drop-down editor's list, as are the
                // author, publisher, ISBN and five free-text keys below.
                return ConvertUtil.ToString(this["BookName"]);
            }
            set
            {
                this["BookName"] = value;
            }
        }
        /// <summary>
        /// 作家
        /// </summary>
        public string WriteName
        {

            get
            {
                return ConvertUtil.ToString(this["WriteName"]);
            }
            set
            {
                this["WriteName"] = value;
            }
        }
        /// <summary>
        /// 出版社
        /// </summary>
        public string DeveloperName
        {

            get
            {
                return ConvertUtil.ToString(this["DeveloperName"]);
            }
            set
            {
                this["DeveloperName"] = value;
            }
        }
        /// <summary>
        /// ISBNCode
        /// </summary>
        public string ISBNCode
        {

            get
            {
                // Stored as plain text, so no ISBN format or check digit is validated here.
                return ConvertUtil.ToString(this["ISBNCode"]);
            }
            set
            {
                this["ISBNCode"] = value;
            }
        }
        /// <summary>
        /// 備註1
        /// </summary>
        public string FreeText1
        {

            get
            {
                return ConvertUtil.ToString(this["FreeText1"]);
            }
            set
            {
                this["FreeText1"] = value;
            }
        }
        /// <summary>
        /// 備註2
        /// </summary>
        public string FreeText2
        {

            get
            {
                return ConvertUtil.ToString(this["FreeText2"]);
            }
            set
            {
                this["FreeText2"] = value;
            }
        }
        /// <summary>
        /// 備註3
        /// </summary>
        public string FreeText3
        {

            get
            {
                return ConvertUtil.ToString(this["FreeText3"]);
            }
            set
            {
                this["FreeText3"] = value;
            }
        }
        /// <summary>
        /// 備註4
        /// </summary>
        public string FreeText4
        {

            get
            {
                return ConvertUtil.ToString(this["FreeText4"]);
            }
            set
            {
                this["FreeText4"] = value;
            }
        }
        /// <summary>
        /// 備註5
        /// </summary>
        public string FreeText5
        {

            get
            {
                // The five free-text properties differ only in their key, FreeText1 through
                // FreeText5.
                return ConvertUtil.ToString(this["FreeText5"]);
            }
            set
            {
                this["FreeText5"] = value;
            }
        }
    }
}
