/*
 * Fixed English labels for the twenty-two Gantt chart tasks, lettered A through V, each held in
 * its own static field. There is no import method here, so these labels stay in English whatever
 * language table the other string classes load.
 */
using System;

namespace Strings
{
    public class GanttChartTaskStrings
    {
        /// <summary>
        /// System.String is the same type as string. The fields are public and not readonly, so any
        /// code can overwrite a label and every later reader sees the new text.
        /// </summary>
        public static String TaskADescription = "Interim Water Drop from Stock Supplies";
        public static String TaskBDescription = "Source Local Labour";
        public static String TaskCDescription = "Begin Production";
        public static String TaskDDescription = "Import Building Materials";
        public static String TaskEDescription = "Source Local Building Materials";
        public static String TaskFDescription = "Lay Foundations";
        public static String TaskGDescription = "Erect External and Internal Building frame";
        public static String TaskHDescription = "Wires, Plumbing and Insulation";
        public static String TaskIDescription = "Negotiate Distribution Method";
        public static String TaskJDescription = "Package Purified Water";
        public static String TaskKDescription = "Furnishing & IT";
        public static String TaskLDescription = "Health and Safety Checks";
        public static String TaskMDescription = "Stage 1 Water Purification";
        public static String TaskNDescription = "Stage 2 Water Purification";
        public static String TaskODescription = "Clean Water Purification System";
        public static String TaskPDescription = "Install UVWater Purifiers";
        public static String TaskQDescription = "Handover Management";
        public static String TaskRDescription = "Water Relief Deliveries";
        public static String TaskSDescription = "Outreach Programme";
        public static String TaskTDescription = "Public Relations";
        public static String TaskUDescription = "Media Campaign";
        public static String TaskVDescription = "Fly in external Team";
    }
}
