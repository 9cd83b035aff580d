/*
 * Six fixed names for conveyor item kinds, from raw cardboard and metal through refined, fitted
 * and boxed material, all sharing the prefix "ConveyorItem - ". None of them is loaded from a
 * language table.
 */
namespace Strings
{
    public class PrefabName
    {
        public static string RawMaterialCardboardName = "ConveyorItem - RawMaterialCardboard";
        public static string RawMaterialBrokenMetal = "ConveyorItem - RawMaterialBrokenMetal";
        public static string RawMaterialMetalName = "ConveyorItem - RawMaterialMetal";
        public static string RefinedMaterialName = "ConveyorItem - RefinedMaterial";
        public static string FittedMaterialName = "ConveyorItem - FittedMaterial";
        public static string BoxedMaterialName = "ConveyorItem - BoxedMaterial";
    }
}
