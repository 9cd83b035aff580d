/*
 * Connects UI buttons to the two conveyor belts. A move button first checks that every item on the
 * affected belt can advance, then raises OnConveyorMove and moves the belt. Material buttons spawn
 * raw items unless station 1 is occupied; lower-belt spawns may be broken metal under counter
 * rules. Each frame the weight label shows the lower-belt item weights plus the weights of the
 * lower-belt machines.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.UI;

public class ConveyorManager : MonoBehaviour
{

    public UnityEvent OnIncorrectAction;
    public UnityEvent OnConveyorMove;

    public UpperConveyorBelt UpperBelt;
    public LowerConveyorBelt LowerBelt;

    public Button UpperConveyorControl;
    public Button LowerConveyorControl;
    public Button BothConveyorControl;
    public Button AddMaterialUpper;
    public Button AddMaterialLower;

    public Text WeightText;

    public float LowerConveyorWeight;

    /// <summary>
    /// Starts at 100 and drops to 15 after the first broken item has been spawned.
    /// </summary>
    int _brokenMatPercentageChance = 100;

    /// <summary>
    /// Broken metal requires this counter to be above _minMatsCounter, so the earliest broken item
    /// is the fourth spawn, when the counter is 3.
    /// </summary>
    int _currentMatsCounter;
    int _minMatsCounter = 2;

    int _currentBrokenMatsCounter;
    int _maxBrokenMats = 3;


    public void Awake()
    {
        _currentMatsCounter = 0;
        _currentBrokenMatsCounter = 0;
        InitConveyors();
    }

    void InitConveyors()
    {
        // Listeners are added in Awake, which runs once, so they are not registered twice.
        UpperBelt.ConveyorManager = this;
        UpperConveyorControl.onClick.AddListener(OperateUpperConveyor);
        LowerConveyorControl.onClick.AddListener(OperateLowerConveyor);
        BothConveyorControl.onClick.AddListener(OperateBothConveyors);
        AddMaterialLower.onClick.AddListener(AddMaterialToLower);
        AddMaterialUpper.onClick.AddListener(AddMaterialToUpper);
    }

    public void OperateUpperConveyor()
    {
        if(CanMoveUpperBelt() == true)
        {
            if(OnConveyorMove != null)
            {
                OnConveyorMove.Invoke();
            }
            UpperBelt.MoveConveyor();
        }
    }

    public void OperateLowerConveyor()
    {
        if (CanMoveLowerBelt() == true)
        {
            if(OnConveyorMove != null)
            {
                OnConveyorMove.Invoke();
            }
            LowerBelt.MoveConveyor();
        }
    }

    public void OperateBothConveyors()
    {
        // The lower check runs first and may show its popup; when it fails, && skips the upper
        // check.
        if(CanMoveLowerBelt() == true && CanMoveUpperBelt() == true)
        {
            if(OnConveyorMove != null)
            {
                OnConveyorMove.Invoke();
            }

            UpperBelt.MoveConveyor();
            LowerBelt.MoveConveyor();
        }
    }

    public void AddMaterialToUpper()
    {
        if(UpperBelt.IsMoving == true)
        {
            return;
        }

        // Spawning is refused while an item still sits at station 1, and a blocked-cardboard popup
        // is shown instead.
        if(UpperBelt.ActiveConveyorItems.FirstOrDefault(item => item.ConveyorPosition == 1) != null)
        {
            Events.Popup.ToggleErrorPopup(EFactoryErrorTypes.BlockedCardboard);
        }
        else
        {
            UpperBelt.AddItemToBelt(EItemTypes.RawMaterialCardboard);
        }
    }

    public void AddMaterialToLower()
    {
        if(LowerBelt.IsMoving == true)
        {
            return;
        }

        if(LowerBelt.ActiveConveyorItems.FirstOrDefault(item => item.ConveyorPosition == 1) != null)
        {
            Events.Popup.ToggleErrorPopup(EFactoryErrorTypes.BlockedMetal);
            return;
        }

        // The probability check runs on every call, before the counter conditions; at most
        // _maxBrokenMats broken items are spawned between Awake resets.
        if(RandomNumberGenerator.RequestProbablityCheck(_brokenMatPercentageChance) && _currentMatsCounter > _minMatsCounter && _currentBrokenMatsCounter < _maxBrokenMats)
        {
            _currentBrokenMatsCounter++;
            if(_currentBrokenMatsCounter == 1)
            {
                _brokenMatPercentageChance = 15;
            }
            LowerBelt.AddItemToBelt(EItemTypes.RawMaterialBrokenMetal);
        }
        else
        {
            LowerBelt.AddItemToBelt(EItemTypes.RawMaterialMetal);
        }

        _currentMatsCounter++;
    }

    /// <summary>
    /// Moves the item to lower station 6 without destroying it. When that station has a machine,
    /// the item fills the machine's next slot and is despawned; otherwise the item is not
    /// registered on the lower belt here.
    /// </summary>
    public void TransitionToLowerConveyor(ConveyorItem theItem)
    {
        UpperBelt.RemoveActiveItem(theItem, false);
        theItem.ConveyorPosition = 6;
        theItem.transform.SetParent(LowerBelt.ItemContainer.transform);
        ConveyorSlot newSlot = LowerBelt.ConveyorStations[theItem.ConveyorPosition];
        if (newSlot.Machine != null)
        {
            newSlot.Machine.FillSlot(theItem);
            TrashMan.despawn(theItem.gameObject);
        }
    }

    bool CanMoveUpperBelt()
    {
        foreach (ConveyorItem item in UpperBelt.ActiveConveyorItems)
        {
            bool shouldMove = UpperBelt.ConveyorCanMove(item);

            if (shouldMove == false)
            {
                return false;
            }
        }
        return true;
    }

    bool CanMoveLowerBelt()
    {
        foreach (ConveyorItem item in LowerBelt.ActiveConveyorItems)
        {
            bool shouldMove = LowerBelt.ConveyorCanMove(item);

            if (shouldMove == false)
            {
                // Only the first blocked item shows a popup, naming the machine it waits at.
                DisplayErrorMessage(item.ItemType);
                return false;
            }
        }

        return true;
    }

    void Update()
    {
        WeightText.text = string.Format("Total Weight: {0}", GetTotalLowerConveyorWeight());
    }

    /// <summary>
    /// Example: items weighing 5 and 8 plus one machine holding 12 give a total of 25; the Where
    /// test skips stations whose Machine is missing.
    /// </summary>
    float GetTotalLowerConveyorWeight()
    {
        int conveyorWeight = LowerBelt.ActiveConveyorItems.Sum(item => item.ItemWeight);

        int machineWeight = LowerBelt.ConveyorStations.Where(station => station.Machine)
            .Sum(station => station.Machine.MachineWeight);

        return conveyorWeight + machineWeight;
    }

    /// <summary>
    /// Both raw metal types map to the cutting-machine popup; any other type shows nothing.
    /// </summary>
    void DisplayErrorMessage(EItemTypes itemType)
    {
        switch(itemType)
        {
            case EItemTypes.RawMaterialMetal:
                Events.Popup.ToggleErrorPopup(EFactoryErrorTypes.BlockedCuttingMachine);
                break;
            case EItemTypes.RawMaterialBrokenMetal:
                Events.Popup.ToggleErrorPopup(EFactoryErrorTypes.BlockedCuttingMachine);
                break;
            case EItemTypes.RefinedMaterial:
                Events.Popup.ToggleErrorPopup(EFactoryErrorTypes.BlockedFittingMachine);
                break;
            case EItemTypes.FittedMaterial:
                Events.Popup.ToggleErrorPopup(EFactoryErrorTypes.BlockedPackagingMachine);
                break;
        }
    }
}
