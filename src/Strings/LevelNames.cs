/*
 * Scene names used to load levels: a loading scene, then three per module (title screen, intro and
 * the module's main scene), with the module's number added from the second module on.
 */
namespace Strings
{
    public class LevelNames
    {
        public static string Loading = "Loading";

        /// <summary>
        /// The host registers its title screen under this name, so loading a level by this name
        /// builds that scene.
        /// </summary>
        public static string TitleScreen = "TitleScreen";
        public static string Intro = "Intro";
        public static string HotSpotMap = "HotSpotMap";

        public static string TitleScreen2 = "TitleScreen2";
        public static string Intro2 = "Intro2";
        public static string OfficeMap = "OfficeMap";

        public static string TitleScreen3 = "TitleScreen3";
        public static string Intro3 = "Intro3";
        public static string Factory = "Factory";

        public static string TitleScreen4 = "TitleScreen4";
        public static string Intro4 = "Intro4";
        public static string GanttManagement = "GanttManagement";

        public static string TitleScreen5 = "TitleScreen5";
        public static string Intro5 = "Intro5";
        public static string CompromiseConversations = "CompromiseConversations";
    }
}
