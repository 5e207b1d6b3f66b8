/*
 * Exposes a fixed pair of strings through a read-only property.
 */
namespace DevExpress.UserSkins
{
    public class MfSkin
    {
        public MfSkin()
        {
        }

        public string[] SkinInfo1
        {
            get
            {
                // Each read builds a new array, so one caller's edits never reach another's.
                return new string[] { "MiniFrame", "miniframe." };
            }
        }
    }
}
