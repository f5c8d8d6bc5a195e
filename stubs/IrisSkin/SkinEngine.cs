// Stand-in for Sunisoft.IrisSkin.SkinEngine, the commercial IrisSkin skin engine (IrisSkin2.dll).
// A skin renderer is not rebuilt: a plain component holding the properties FrmMain sets; forms keep their own look.
using System.ComponentModel;

namespace Sunisoft.IrisSkin
{
    public class SkinEngine : Component
    {
        public SkinEngine(Component owner)
        {
            Active = true;
        }

        public string SerialNumber { get; set; }

        // Skin\N.ssk chosen by the user ("" = no skin)
        public string SkinFile { get; set; }

        public bool Active { get; set; }

        // texts of the system menu items
        public string ResSysMenuClose { get; set; }
        public string ResSysMenuMax { get; set; }
        public string ResSysMenuMin { get; set; }
    }
}
