namespace CommonUserControl.Properties
{
    using System;

    /// <summary>
    /// 強類型資源類（Resources.resx）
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
                    resourceMan = new global::System.Resources.ResourceManager("CommonUserControl.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static global::System.Drawing.Bitmap Drop1
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Drop1", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap RadioCheck
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("RadioCheck", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap RadioUnCheck
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("RadioUnCheck", resourceCulture)));
            }
        }
    }
}
