/*
 * Feedback texts about each character's negotiation. There is a happy and a sad version per
 * character, stored as public static strings.
 */
namespace Strings
{
    public class CharacterHappy
    {
        /// <summary>
        /// The fields are static and not readonly, so code can replace a message at runtime and
        /// every later reader sees the new text.
        /// </summary>
        public static string CiaraHappy = "You were able to determine a reasonable solution for Ciara’s request.";
        public static string CiaraSad = "You were unable to determine a reasonable solution for Ciara’s request. Reaching a compromise will often require the cooperation of both parties.";
        public static string LeonHappy = "You correctly identified the underlying problem with the sick workers and addressed it.";
        public static string LeonSad = "You did not identify and address the underlying problem for the sick workers. Sometimes, the solution to a compromise will not necessarily be something the other party presents upfront.";
        public static string IagoHappy = "You managed to present a compelling compromise and remain firm in the face of adversity with Iago.";
        public static string IagoSad = "Either you did not present a compelling compromise, according to the needs of the other party, or you did not remain steadfast enough even when presenting a reasonable solution. Part of compromise is that both parties are able to give and take.";
    }
}
