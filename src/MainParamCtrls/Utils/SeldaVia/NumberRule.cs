/*
 * Validation attribute that accepts a property value only if its text parses as an integer inside
 * an inclusive range, and builds a default message when none is given.
 */
using System.Linq;
using System.Text;

namespace LanbeFen.MainParamCtrls.Utils.SeldaVia
{
    public class NumberRule : NovelAttributeBase
    {
        public NumberRule(double minValue, double maxValue, string errorInfo = "")
        {
            MinValue = minValue;
            MaxValue = maxValue;
            if (string.IsNullOrEmpty(errorInfo))
            {
                // Builds the default message from the bounds; for example, NumberRule(1, 10) gives
                // "值必须在1~10范围".
                StringBuilder info = new StringBuilder(1024);
                info.Append("值必须在");
                info.Append(MinValue);
                info.Append("~");
                info.Append(MaxValue);
                info.Append("范围");
                this.ErrorInfo = info.ToString();
            }
            else
            {
                this.ErrorInfo = errorInfo;
            }

        }

        private double MinValue { get; set; }
        private double MaxValue { get; set; }

        public override bool IsValidation(object obj)
        {
            if (obj == null)
            {
                return false;

            }
            else
            {
                int i;
                // Parsing uses int, so text such as "2.5" is rejected even when it lies between
                // the bounds. Both bounds are inclusive, so 1 and 10 pass a 1~10 rule.
                if (!int.TryParse(obj.ToString(), out i))
                {
                    return false;
                }
                else if (i > MaxValue || i < MinValue)
                {
                    return false;
                }
                else
                    return true;

            }
        }

    }
}
