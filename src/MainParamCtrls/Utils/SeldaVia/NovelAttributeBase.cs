/*
 * Base attribute for property validation rules: subclasses override IsValidation and set
 * ErrorInfo, while the default accepts any value.
 */
using System;

namespace LanbeFen.MainParamCtrls.Utils.SeldaVia
{
    public abstract class NovelAttributeBase : Attribute
    {
        public string ErrorInfo { get; set; }
        public virtual bool IsValidation(object obj)
        {
            return true;
        }


    }
}
