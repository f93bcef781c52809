/*
 * Restricts keyboard input in a TextBox to number-like keys through the NumberType attached
 * property. Any change to the property disables the input method on the box. A non-zero value
 * hooks a PreviewKeyDown filter, and setting it back to 0 unhooks the filter. The filter reads the
 * property again on every key, so it can also allow a single decimal point when the type is
 * NumberType.Decimal.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LanbeFen.MainParamCtrls.Utils
{
    public class NovelTextHelper
    {
        //AttachedProperty用于设置是整数，还是小数
        public static readonly DependencyProperty NumberTypeProperty
               = DependencyProperty.RegisterAttached("NumberType",
            typeof(int), typeof(NovelTextHelper),
             new FrameworkPropertyMetadata(0, NumberTypePropertyChangedCallback));


        /// <summary>
        /// Meant only for TextBox targets; the cast below is used without a null check.
        /// </summary>
        private static void NumberTypePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == e.OldValue)
            {
                return;
            }
            TextBox tbox = d as TextBox;
            InputMethod.SetIsInputMethodEnabled(tbox, false);
            int numberType = (int)e.NewValue;
            // Unhooking first keeps the handler from being attached twice when the value changes
            // from one non-zero type to another.
            tbox.PreviewKeyDown -= TextBoxControl_PreviewKeyDown;
            if (numberType != 0)
            {
                tbox.PreviewKeyDown += TextBoxControl_PreviewKeyDown;
            }
        }

        /// <summary>
        /// 获取AttachedProperty
        /// </summary>
        /// <param name="dpo"></param>
        /// <returns></returns>
        public static int GetNumberType(DependencyObject dpo)
        {
            return (int)dpo.GetValue(NumberTypeProperty);
        }

        /// <summary>
        /// 设置AttachedProperty
        /// </summary>
        /// <param name="dpo"></param>
        /// <param name="value"></param>
        public static void SetNumberType(DependencyObject dpo, int value)
        {
            dpo.SetValue(NumberTypeProperty, value);
        }

        /// <summary>
        /// Marks the key as handled, so the TextBox ignores it, unless it is a digit, editing,
        /// arrow, minus, Tab, Enter or Ctrl+A key.
        /// </summary>
        private static void TextBoxControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            bool isOK = false;

            // 输入 数字 或 BackSpace 或 Delete 或 方向键 或 Tab 或 回车都可以
            if (e.Key == Key.Delete || e.Key == Key.Back || (e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || e.Key == Key.Tab || e.Key == Key.OemBackTab || e.Key == Key.Left || e.Key == Key.Right || e.Key == Key.Up || e.Key == Key.Down || e.Key == Key.OemMinus || e.Key == Key.Subtract || e.Key == Key.Return)
            {
                isOK = true;
            }

            // 输入 Ctrl+A 
            if ((e.KeyboardDevice.Modifiers == ModifierKeys.Control) && (e.Key == Key.A))
            {
                isOK = true;
            }

            var tb = sender as TextBox;
            if (e.Key == Key.OemMinus || e.Key == Key.Subtract)
            {
                if (tb.Text.Length >= 1)
                    e.Handled = false;
            }
            // The attached value is cast to the NumberType enum; only Decimal gets extra handling.
            NumberType num = (NumberType)GetNumberType(tb);
            if (num == NumberType.Decimal)
            {
                string str = tb.Text;
                // In Decimal mode a period is allowed, but it is rejected when the text before the
                // key already contains one or is empty or whitespace. So "1.5" can be typed, but
                // ".5" or "1.2.3" cannot.
                isOK |= (e.Key == Key.OemPeriod || e.Key == Key.Decimal);
                if (e.Key == Key.OemPeriod || e.Key == Key.Decimal)
                {
                    if (str.Contains(".") || string.IsNullOrWhiteSpace(str))
                    {
                        isOK = false;
                    }
                }
            }
            // Setting Handled to true swallows the key before it reaches the TextBox.
            e.Handled = !isOK;
        }
    }
}
