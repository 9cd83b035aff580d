/*
 * Records what the player does in the Module 3 factory: how many times each factory action
 * happened, which conveyor-repair answers were given, and the latest completed product weight. The
 * action and repair data arrive through events attached in OnEnable. The weight is set by a direct
 * call to LogCompletedProductWeight. OnUserDataClear sets all of it back to zero and false.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ISeeYouModule3
{
    public class DataManager : MonoBehaviour
    {
        /// <summary>
        /// Counts start at 0 for every listed action and go up by one for each event.
        /// </summary>
        public Dictionary<EFactoryActions, int> ActionsTaken;
        public Dictionary<EConveyorRepairOptions, bool> ConveyorRepairAction;

        public int CompletedProductWeight;



        public void OnEnable()
        {
            Events.Factory.OnFactoryAction += LogFactoryAction;
            Events.Factory.OnConveyorRepairChoice += LogRepairAction;
            Events.Data.OnUserDataClear += ClearUserData;
        }



        public void OnDisable()
        {
            Events.Factory.OnFactoryAction -= LogFactoryAction;
            Events.Factory.OnConveyorRepairChoice -= LogRepairAction;
            Events.Data.OnUserDataClear -= ClearUserData;
        }



        public void Awake()
        {
            InitDictionaries();
        }



        private void InitDictionaries()
        {
            ActionsTaken = new Dictionary<EFactoryActions, int>
        {
            { EFactoryActions.AddMaterialMetal, 0 },
            { EFactoryActions.AddMaterialPackaging, 0 },

            { EFactoryActions.MoveLowerConveyor, 0 },
            { EFactoryActions.MoveUpperConveyor, 0 },
            { EFactoryActions.MoveBothConveyors, 0 },

            { EFactoryActions.DiscardCutting, 0 },
            { EFactoryActions.MeasureCutting, 0 },
            { EFactoryActions.WastedMaterialCut, 0 },
            { EFactoryActions.InefficientCut, 0 },
            { EFactoryActions.Cut3, 0 },
            { EFactoryActions.Cut6, 0 },
            { EFactoryActions.Cut9, 0 },

            { EFactoryActions.FitMaterial, 0 },
            { EFactoryActions.DiscardFit, 0 },

            { EFactoryActions.Package, 0 },
            { EFactoryActions.DiscardPackage, 0 },
            { EFactoryActions.BrokenPackage, 0 }
        };

            ConveyorRepairAction = new Dictionary<EConveyorRepairOptions, bool>
        {
            {EConveyorRepairOptions.YesToRepair, false },
            {EConveyorRepairOptions.NoToRepair, false }
        };
        }



        private void LogFactoryAction(EFactoryActions actionType)
        {
            // ++ on the indexer reads the current value first, so an action that is not in the
            // dictionary throws KeyNotFoundException instead of being added.
            ActionsTaken[actionType]++;
        }



        public void LogRepairAction(EConveyorRepairOptions action)
        {
            // Each option is a separate flag, so both YesToRepair and NoToRepair can be true if
            // both events arrive.
            ConveyorRepairAction[action] = true;
        }



        /// <summary>
        /// Public and not attached to any event. Each call replaces the stored weight with the new
        /// total rather than adding to it.
        /// </summary>
        public void LogCompletedProductWeight(int newTotalWeight)
        {
            CompletedProductWeight = newTotalWeight;
        }



        private void ClearUserData()
        {
            CompletedProductWeight = 0;

            // The old dictionaries are emptied before InitDictionaries replaces them, so code
            // still holding the old references sees them empty rather than holding stale counts.
            ActionsTaken.Clear();
            ConveyorRepairAction.Clear();
            InitDictionaries();
        }
    }
}
