/*
 * One-way WPF value converter that shows a value's text as an on/off label: any value whose string
 * form is "true" in any letter case becomes 开, and everything else becomes 关.
 */
using System;
using System.Windows.Data;

namespace LanbeFen.MainParamCtrls.Utils
{
    public class NovelConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null passes through as null, so the target shows nothing rather than 关.
            if (value == null)
            {
                return null;

            }
            return Convert(value.ToString());
        }
        /// <summary>
        /// Usable only in one-way bindings; a binding that writes back through this converter
        /// throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }


        private static string Convert(string sValue)
        {
            string strAddr;
            // TRUE  FALSE

            strAddr = null;
            // ToUpper makes the comparison ignore case, so bool.ToString()'s "True" matches.
            if (sValue.ToUpper() == "TRUE")
            {
                strAddr = "开";
            }
            else
            {
                strAddr = "关";
            }
            return strAddr;

        }

    }
}
