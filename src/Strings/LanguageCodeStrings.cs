/*
 * Maps each selectable ELanguages value to the culture name and short code that
 * LocalisationManager tries, in that order, as workbook row keys.
 */
using System.Collections.Generic;

namespace Strings
{
    public class LanguageCodeStrings
    {
        public static Dictionary<ELanguages, LanguageCodes> LanguageCodes = new Dictionary<ELanguages, LanguageCodes>()
        {
            { ELanguages.enGB, new LanguageCodes(){CultureName = "en-GB", ISOcode = "ENG"} },
            { ELanguages.enLOL, new LanguageCodes(){CultureName = "en-LOL", ISOcode = "ENL"} },
        };
    }
}
