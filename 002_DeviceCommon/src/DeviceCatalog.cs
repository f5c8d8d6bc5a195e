/*
 * Holds one device category's display name plus transient UI state (expanded, selected, layout
 * rectangles) for drawing that category as a list entry. SwitchName rewrites the stored name from
 * its English or Chinese text into the language list's current display text, and Image then maps
 * that display text to a category icon. Image only compares against CurrentDisplay, so a name
 * stored in another language shows the default icon until SwitchName has run. Every property
 * carries JsonIgnore, so Json.NET serialization writes none of them.
 */
using Newtonsoft.Json;
using CommonUserControl;
using System.Drawing;
namespace DeviceCommon
{
    public class DeviceCatalog 
    {
        /// <summary>
        /// Stores the name exactly as given, with no null check or translation; call SwitchName if
        /// the text may be English or Chinese rather than the current display text.
        /// </summary>
        public DeviceCatalog(string strName)
        {
            CatalogName = strName;
        }
        #region 用于UI的相关属性

        /// <summary>
        /// Expanded-state flag for the UI; nothing in this class reads it.
        /// </summary>
        [JsonIgnore]
        public bool isExtend { get; set; }

        /// <summary>
        /// Selection flag for the UI; nothing in this class reads it.
        /// </summary>
        [JsonIgnore]
        public bool isSelected { get; set; }

        /// <summary>
        /// Recomputed on every read with no caching, and it uses the same language-list indices in
        /// the same order as SwitchName, so a new category must be added to both chains.
        /// </summary>
        [JsonIgnore]
        public Image Image
        {
            get
            {
                // Default icon, returned when the name is null or matches no entry below.
                Image Ret = CsConst.NormalDevice;
                // String == is an ordinal, case-sensitive comparison, and the first matching
                // branch wins, so if two entries share the same display text the earlier index
                // decides the icon. Example: a name equal to myLanguageList[54].CurrentDisplay
                // skips this test and returns RelayType from the next branch.
                if (CatalogName == ControlCommonCscont.myLanguageList[53].CurrentDisplay)
                {
                    Ret = CsConst.DimmerType;
                }
                else if (CatalogName == ControlCommonCscont.myLanguageList[54].CurrentDisplay)
                {
                    Ret = CsConst.RelayType;
                }
                else if (CatalogName == ControlCommonCscont.myLanguageList[55].CurrentDisplay)
                {
                    Ret = CsConst.DMXType;
                }
                else if (CatalogName == ControlCommonCscont.myLanguageList[56].CurrentDisplay)
                {
                    Ret = CsConst.CurtainType;
                }
                else if (CatalogName == ControlCommonCscont.myLanguageList[57].CurrentDisplay)
                {
                    Ret = CsConst.PanelType;
                }
                else if (CatalogName == ControlCommonCscont.myLanguageList[58].CurrentDisplay)
                {
                    Ret = CsConst.MusicType;
                }
                else if (CatalogName == ControlCommonCscont.myLanguageList[59].CurrentDisplay)
                {
                    Ret = CsConst.HeatingType;
                }
                else if (CatalogName == ControlCommonCscont.myLanguageList[60].CurrentDisplay)
                {
                    Ret = CsConst.DryContactType;
                }
                else if (CatalogName == ControlCommonCscont.myLanguageList[577].CurrentDisplay)
                {
                    Ret = CsConst.IRType;
                }
                else if (CatalogName == ControlCommonCscont.myLanguageList[62].CurrentDisplay)
                {
                    Ret = CsConst.HVACType;
                }
                else if (CatalogName == ControlCommonCscont.myLanguageList[63].CurrentDisplay)
                {
                    Ret = CsConst.SensorType;
                }
                else if (CatalogName == ControlCommonCscont.myLanguageList[64].CurrentDisplay)
                {
                    Ret = CsConst.FanType;
                }
                else if (CatalogName == ControlCommonCscont.myLanguageList[71].CurrentDisplay)
                {
                    Ret = CsConst.MeshType;
                }
                else if (CatalogName == ControlCommonCscont.myLanguageList[925].CurrentDisplay)
                {
                    Ret = CsConst.SystemDeviceType;
                }
                else if (CatalogName == ControlCommonCscont.myLanguageList[866].CurrentDisplay)
                {
                    Ret = CsConst.WirelessRelay;
                }
                else if (CatalogName == ControlCommonCscont.myLanguageList[867].CurrentDisplay)
                {
                    Ret = CsConst.WirelessDimmer;
                }
                else if (CatalogName == ControlCommonCscont.myLanguageList[868].CurrentDisplay)
                {
                    Ret = CsConst.WirelessCurtain;
                }

                    
                // Only the first matching branch assigns Ret, so the result is exactly one icon.
                return Ret;
            }
        }

        /// <summary>
        /// The only state that Image and SwitchName read; it is set by the constructor and
        /// rewritten in place by SwitchName.
        /// </summary>
        [JsonIgnore]
        public string CatalogName { get; set; }

        /// <summary>
        /// Accepts the name in either the English or the Chinese text of an entry and replaces it
        /// with that entry's CurrentDisplay; an unmatched name is left unchanged. Example: a name
        /// equal to myLanguageList[56].English becomes myLanguageList[56].CurrentDisplay, after
        /// which Image returns CurtainType. After switching, a later call recognizes the name only
        /// if the current display text equals that entry's English or Chinese text.
        /// </summary>
        public void SwitchName()
        {
            // Checks are ordinal and case-sensitive, and the first entry whose English or Chinese
            // text matches wins.
            if (ControlCommonCscont.myLanguageList[53].English == CatalogName || ControlCommonCscont.myLanguageList[53].Chinese == CatalogName)
            {
                CatalogName = ControlCommonCscont.myLanguageList[53].CurrentDisplay;
            }
            else if (ControlCommonCscont.myLanguageList[54].English == CatalogName || ControlCommonCscont.myLanguageList[54].Chinese == CatalogName)
            {
                CatalogName = ControlCommonCscont.myLanguageList[54].CurrentDisplay;
            }
            else if (ControlCommonCscont.myLanguageList[55].English == CatalogName || ControlCommonCscont.myLanguageList[55].Chinese == CatalogName)
            {
                CatalogName = ControlCommonCscont.myLanguageList[55].CurrentDisplay;
            }
            else if (ControlCommonCscont.myLanguageList[56].English == CatalogName || ControlCommonCscont.myLanguageList[56].Chinese == CatalogName)
            {
                CatalogName = ControlCommonCscont.myLanguageList[56].CurrentDisplay;
            }
            else if (ControlCommonCscont.myLanguageList[57].English == CatalogName || ControlCommonCscont.myLanguageList[57].Chinese == CatalogName)
            {
                CatalogName = ControlCommonCscont.myLanguageList[57].CurrentDisplay;
            }
            else if (ControlCommonCscont.myLanguageList[58].English == CatalogName || ControlCommonCscont.myLanguageList[58].Chinese == CatalogName)
            {
                CatalogName = ControlCommonCscont.myLanguageList[58].CurrentDisplay;
            }
            else if (ControlCommonCscont.myLanguageList[59].English == CatalogName || ControlCommonCscont.myLanguageList[59].Chinese == CatalogName)
            {
                CatalogName = ControlCommonCscont.myLanguageList[59].CurrentDisplay;
            }
            else if (ControlCommonCscont.myLanguageList[60].English == CatalogName || ControlCommonCscont.myLanguageList[60].Chinese == CatalogName)
            {
                CatalogName = ControlCommonCscont.myLanguageList[60].CurrentDisplay;
            }
            else if (ControlCommonCscont.myLanguageList[577].English == CatalogName || ControlCommonCscont.myLanguageList[577].Chinese == CatalogName)
            {
                CatalogName = ControlCommonCscont.myLanguageList[577].CurrentDisplay;
            }
            else if (ControlCommonCscont.myLanguageList[62].English == CatalogName || ControlCommonCscont.myLanguageList[62].Chinese == CatalogName)
            {
                CatalogName = ControlCommonCscont.myLanguageList[62].CurrentDisplay;
            }
            else if (ControlCommonCscont.myLanguageList[63].English == CatalogName || ControlCommonCscont.myLanguageList[63].Chinese == CatalogName)
            {
                CatalogName = ControlCommonCscont.myLanguageList[63].CurrentDisplay;
            }
            else if (ControlCommonCscont.myLanguageList[64].English == CatalogName || ControlCommonCscont.myLanguageList[64].Chinese == CatalogName)
            {
                CatalogName = ControlCommonCscont.myLanguageList[64].CurrentDisplay;
            }
            else if (ControlCommonCscont.myLanguageList[71].English == CatalogName || ControlCommonCscont.myLanguageList[71].Chinese == CatalogName)
            {
                CatalogName = ControlCommonCscont.myLanguageList[71].CurrentDisplay;
            }
            else if (ControlCommonCscont.myLanguageList[925].English == CatalogName || ControlCommonCscont.myLanguageList[925].Chinese == CatalogName)
            {
                CatalogName = ControlCommonCscont.myLanguageList[925].CurrentDisplay;
            }
            else if (ControlCommonCscont.myLanguageList[866].English == CatalogName || ControlCommonCscont.myLanguageList[866].Chinese == CatalogName)
            {
                CatalogName = ControlCommonCscont.myLanguageList[866].CurrentDisplay;
            }
            else if (ControlCommonCscont.myLanguageList[867].English == CatalogName || ControlCommonCscont.myLanguageList[867].Chinese == CatalogName)
            {
                CatalogName = ControlCommonCscont.myLanguageList[867].CurrentDisplay;
            }
            else if (ControlCommonCscont.myLanguageList[868].English == CatalogName || ControlCommonCscont.myLanguageList[868].Chinese == CatalogName)
            {
                CatalogName = ControlCommonCscont.myLanguageList[868].CurrentDisplay;
            }
        }

        /// <summary>
        /// Bounds of the name text, stored for drawing and hit-testing by other code; never read
        /// here.
        /// </summary>
        [JsonIgnore]
        public RectangleF StringRectangleF { get; set; }

        /// <summary>
        /// Bounds of the icon drawn from Image, stored for other code; never read here.
        /// </summary>
        [JsonIgnore]
        public RectangleF ImageRectangleF { get; set; }

        /// <summary>
        /// Bounds of the expand area tied to isExtend, stored for other code; never read here.
        /// </summary>
        [JsonIgnore]
        public RectangleF ExtendRectangleF { get; set; }

        #endregion
    }
}
