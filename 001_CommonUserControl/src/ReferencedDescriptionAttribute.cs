using System;
using System.ComponentModel;

namespace CommonUserControl
{
    /// <summary>
    /// 使用另一類型屬性的 Description；該屬性沒有描述時用屬性名
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class ReferencedDescriptionAttribute : DescriptionAttribute
    {
        public ReferencedDescriptionAttribute(Type referencedType, string propertyName)
        {
            // The description is resolved once, when the attribute is built. The indexer gives
            // null for an unknown property name, and then the name itself is shown.
            PropertyDescriptor property = TypeDescriptor.GetProperties(referencedType)[propertyName];
            DescriptionValue = property != null && property.Description != "" ? property.Description : propertyName;
        }
    }
}
