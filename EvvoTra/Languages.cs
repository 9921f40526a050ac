using System;
using System.Globalization;
using System.Reflection;

namespace EvvoTra
{
    /// <summary>
    /// Picks the language file that a program embeds as "assembly name.Languages.language.txt"
    /// (from Languages/language.txt), for the current UI culture.
    /// </summary>
    public class Languages
    {
        /// <summary>
        /// The English name of the UI culture's language, or "English" where the program embeds no
        /// file for that language.
        /// </summary>
        public String Get_Language_Selected()
        {
            return Selected_Culture().EnglishName;
        }

        /// <summary>
        /// The ANSI code page that the selected language file is read with.
        /// </summary>
        public int Get_Language_ANSI()
        {
            return Selected_Culture().TextInfo.ANSICodePage;
        }

        private CultureInfo Selected_Culture()
        {
            Assembly thisExe = Assembly.GetExecutingAssembly();
            CultureInfo Culture = CultureInfo.CurrentUICulture;
            // Files are named after the neutral language, so it-IT looks for Italian.
            if (!Culture.IsNeutralCulture)
            {
                Culture = Culture.Parent;
            }
            if (thisExe.GetManifestResourceInfo(thisExe.GetName().Name + ".Languages." + Culture.EnglishName + ".txt") == null)
            {
                Culture = CultureInfo.GetCultureInfo("en");
            }
            return Culture;
        }
    }
}
