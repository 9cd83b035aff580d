/*
 * Fixed English messages for blocked or wrongly filled factory stages, looked up by
 * EFactoryErrorTypes through FactoryErrorStrings. Unlike the imported string classes, nothing here
 * is read from a language table.
 */
using System.Collections.Generic;

namespace Strings
{
    public class ErrorPopup
    {
        public static string BlockedMetal = "No space for metal to be added. Clear entry.";
        public static string BlockedCardboard = "No space for cardboard to be added. Clear entry.";
        public static string BlockedCuttingMachine = "Cutter is full. Clear Cutter first.";
        public static string BlockedFittingMachine = "Fitter is full. Clear Fitter first.";
        public static string BlockedPackagingMachine = "Packer is full. Clear Packer first.";
        public static string MissingCardboard = "No cardboard in Packer. Add cardboard to Packer.";
        public static string TooMuchCardboard = "Too much cardboard in Packer. Use remaining first.";

        /// <summary>
        /// Static initializers run in textual order, so this table captures the seven strings above
        /// as they are at type initialization; reassigning BlockedMetal afterwards does not change
        /// the entry for EFactoryErrorTypes.BlockedMetal.
        /// </summary>
        public static Dictionary<EFactoryErrorTypes, string> FactoryErrorStrings = new Dictionary<EFactoryErrorTypes, string>()
        {
            {EFactoryErrorTypes.BlockedMetal, BlockedMetal },
            {EFactoryErrorTypes.BlockedCardboard, BlockedCardboard },
            {EFactoryErrorTypes.BlockedCuttingMachine, BlockedCuttingMachine },
            {EFactoryErrorTypes.BlockedFittingMachine, BlockedFittingMachine },
            {EFactoryErrorTypes.BlockedPackagingMachine, BlockedPackagingMachine },
            {EFactoryErrorTypes.MissingCardboard, MissingCardboard },
            {EFactoryErrorTypes.TooMuchCardboard, TooMuchCardboard },
        };
    }
}
