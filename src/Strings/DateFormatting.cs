/*
 * A custom date format of day, month and four-digit year, separated by slashes.
 */
namespace Strings
{
    public class DateFormatting
    {
        public static string EnUK = "dd/MM/yyyy";
    }
}
