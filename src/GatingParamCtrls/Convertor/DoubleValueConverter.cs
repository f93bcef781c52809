using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows;

namespace LanbeFen.GatingParamCtrls.Convertor
{
    public class DoubleValueConverter:IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        /// <summary>
        /// Empty text clears the source to null. Incomplete input returns UnsetValue, which leaves
        /// the source unchanged. Parsing uses the current culture, not the culture argument.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            //判断是否为空字符串，若是则返回null
            string strValue = value as string;
            if (string.IsNullOrEmpty(strValue))
            {
                return null;
            }

            //判断字符串是否经过转换为数字类型，若能则返回数字
            decimal decimalValue;
            // True when the text ends in '.', or has a '.' and its first '0' is the last character.
            // So "2." and "1.0" are held back, while "10" and "100" parse to a decimal.
            bool isNeedToUnsetValue = strValue.IndexOf('.') == strValue.Length - 1 ||
                                      (strValue.Contains('.') && strValue.IndexOf('0') == strValue.Length - 1);
            if (isNeedToUnsetValue || !decimal.TryParse(strValue, out decimalValue))
            {
                return DependencyProperty.UnsetValue;
            }
            return decimalValue;
        }
    }
}
