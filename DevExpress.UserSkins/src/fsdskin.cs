using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.UserSkins;

namespace DevExpress.UserSkins {
    public class fsdskin { 
		public fsdskin() { }
        public string[] SkinInfo1
        {
            // Each read builds a fresh two-element array, so a caller changing it never affects
            // later reads.
            get { return new string[] { "fs3dskin", "fs3dskin." }; }
        }
     }
}
