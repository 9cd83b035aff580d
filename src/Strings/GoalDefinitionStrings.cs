/*
 * Fixed English labels for twelve goals, A to L, alongside a table that gives each
 * EGoalDefinitions value an integer weight. The class derives from MonoBehaviour, yet every member
 * is static, so the data exists without any component being attached.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Strings
{
    public class GoalDefinitionStrings : MonoBehaviour
    {
        public static string GoalStringA = "Investigate Cataleyo’s Background";
        public static string GoalStringB = "Survey for UVWater Facility Location";
        public static string GoalStringC = "Short-term Water Relief";
        public static string GoalStringD = "Long-term Water Sustainability";
        public static string GoalStringE = "Provide Shelter";
        public static string GoalStringF = "Supply Food";
        public static string GoalStringG = "Ensure Profitable Return";
        public static string GoalStringH = "Coordinate Rescue Operations";
        public static string GoalStringI = "Publicize Relief Efforts";
        public static string GoalStringJ = "Hire Locals";
        public static string GoalStringK = "Research New Technology";
        public static string GoalStringL = "Begin Facility Construction";

        /// <summary>
        /// DefinitionA, DefinitionB and DefinitionC carry 1 and the other nine carry 0. Summing the
        /// weights over any set of definitions therefore counts how many of those three it
        /// contains, from 0 to 3; for example A, D and C sum to 2.
        /// </summary>
        public static Dictionary<EGoalDefinitions, int> GoalStringValues = new Dictionary<EGoalDefinitions, int>()
        {
            {EGoalDefinitions.DefinitionA, 1 },
            {EGoalDefinitions.DefinitionB, 1 },
            {EGoalDefinitions.DefinitionC, 1 },
            {EGoalDefinitions.DefinitionD, 0 },
            {EGoalDefinitions.DefinitionE, 0 },
            {EGoalDefinitions.DefinitionF, 0 },
            {EGoalDefinitions.DefinitionG, 0 },
            {EGoalDefinitions.DefinitionH, 0 },
            {EGoalDefinitions.DefinitionI, 0 },
            {EGoalDefinitions.DefinitionJ, 0 },
            {EGoalDefinitions.DefinitionK, 0 },
            {EGoalDefinitions.DefinitionL, 0 },
        };
    }
}
