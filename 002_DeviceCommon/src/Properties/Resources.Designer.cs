namespace DeviceCommon.Properties
{
    using System;

    /// <summary>
    /// 强类型资源类(Resources.resx)
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("DeviceCommon.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap ON
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ON", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap OFF
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("OFF", resourceCulture)));
            }
        }
    }
}
