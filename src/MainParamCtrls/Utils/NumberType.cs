/*
 * Kinds of numeric input: none, whole number, or decimal.
 */
using System;

namespace LanbeFen.MainParamCtrls.Utils
{
    public enum NumberType
    {
        None = 0,
        Num = 1,
        Decimal = 2
    };
}
