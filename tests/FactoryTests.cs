/*
 * Plays a factory scene built in code by pressing its buttons, and checks belt positions, machine
 * slots, error popups, weights and the final score. BuildFactory registers a prefab for every item
 * type, then builds the Factory level: a three-station upper belt and a nine-station lower belt,
 * with machines at lower stations 2, 4 and 6. Tests press buttons through Click, which runs engine
 * time after each press so belt moves finish before the next one. Results are read from the
 * DataManager on the "Module3" object and from popups found by name, all rebuilt for each test by
 * GameTest.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FactoryTests : GameTest
{
    /// <summary>
    /// Item weights given to the prefabs in BuildFactory: cardboard weighs 5 and every other item
    /// type weighs 40, so expected totals are built from these two values.
    /// </summary>
    const int Metal = 40, Card = 5;

    /// <summary>
    /// Looked up on each access rather than cached, because every test starts in a fresh world.
    /// </summary>
    static ISeeYouModule3.DataManager Data
    {
        get { return GameObject.Find("Module3").GetComponent<ISeeYouModule3.DataManager>(); }
    }

    [Fact]
    public void CutterTurnsMetalIntoRefinedItemAndRefusesWhenFull()
    {
        var m = BuildFactory();
        ConveyorMachine cutter = Machine(m, 2);
        // Adding metal and then moving the lower belt twice takes it from station 0, past station
        // 1, into the one-slot cutter at station 2; only that item is counted, so the total is 40.
        Click(m.AddMaterialLower, m.LowerConveyorControl, m.LowerConveyorControl);
        Assert.Equal(1, cutter.FilledSlots);
        Assert.Equal("Total Weight: 40", m.WeightText.text);

        // A second metal stops at station 1 because the cutter's single slot is full, and the
        // blocked-cutter error is expected.
        Click(m.AddMaterialLower, m.LowerConveyorControl, m.LowerConveyorControl);
        Assert.Equal(1, m.LowerBelt.ActiveConveyorItems.Single().ConveyorPosition);
        Assert.Equal(Strings.ErrorPopup.BlockedCuttingMachine, ErrorText());
        // Adding while that metal still waits is expected to be refused with the blocked-metal
        // error, with no new item placed.
        Click(m.AddMaterialLower);
        Assert.Equal(Strings.ErrorPopup.BlockedMetal, ErrorText());
        Assert.Single(m.LowerBelt.ActiveConveyorItems);

        // Operating the cutter empties its slot and puts a refined item of the same weight at
        // station 2; with the metal still at station 1, the total becomes 40 + 40 = 80.
        Click(Btn(cutter, "Operate"));
        ConveyorItem refined = m.LowerBelt.ActiveConveyorItems.Single(i => i.ItemType == EItemTypes.RefinedMaterial);
        Assert.Equal(2, refined.ConveyorPosition);
        Assert.Equal(Metal, refined.ItemWeight);
        Assert.False(refined.ItemIsBroken);
        Assert.Equal(0, cutter.FilledSlots);
        Assert.Equal("Total Weight: 80", m.WeightText.text);
    }

    [Fact]
    public void BrokenMetalIsNotifiedAndShipsAsBrokenPackage()
    {
        var m = BuildFactory();
        ConveyorMachine cutter = Machine(m, 2);
        // Three metals are each carried into the cutter and discarded, and the test expects the
        // fourth one added to arrive as broken metal.
        for (int i = 0; i < 3; i++)
            Click(m.AddMaterialLower, m.LowerConveyorControl, m.LowerConveyorControl, Btn(cutter, "Discard"));
        Click(m.AddMaterialLower, m.LowerConveyorControl);
        ConveyorItem metal = m.LowerBelt.ActiveConveyorItems.Single();
        Assert.Equal(EItemTypes.RawMaterialBrokenMetal, metal.ItemType);
        RisingNotification note = metal.GetComponentInChildren<RisingNotification>();
        Assert.Equal("Broken", note.NotificationText.text);
        // 1.1 seconds of engine time is expected to be enough for the rising "Broken" notification
        // to deactivate itself.
        Engine.Run(1.1f);
        Assert.False(note.gameObject.activeSelf);

        // Cutting broken metal gives an item that is still flagged broken and leaves no broken
        // material in the cutter; the item then passes through the fitter at 4 and the packer at
        // 6.
        Click(m.LowerConveyorControl, Btn(cutter, "Operate"));
        Assert.True(m.LowerBelt.ActiveConveyorItems.Single().ItemIsBroken);
        Assert.False(cutter.ContainsBrokenMaterial());
        Click(m.LowerConveyorControl, m.LowerConveyorControl, Btn(Machine(m, 4), "Operate"));
        Click(m.LowerConveyorControl, m.LowerConveyorControl, Btn(Machine(m, 6), "Operate"));
        // The last two moves ship the package off the belt. It is logged as one broken package and
        // adds nothing to the completed weight.
        Click(m.LowerConveyorControl, m.LowerConveyorControl);
        Assert.Empty(m.LowerBelt.ActiveConveyorItems);
        Assert.Equal(1, Data.ActionsTaken[EFactoryActions.BrokenPackage]);
        Assert.Equal(0, Data.CompletedProductWeight);
    }

    [Fact]
    public void CardboardReachesPackerAndShippedBoxRaisesCompletedWeight()
    {
        var m = BuildFactory();
        ConveyorMachine packer = Machine(m, 6);
        // Pressing the both-belts control moves the belts together: after two moves the cardboard
        // has left the upper belt, which ends over the packer, and sits in the packer's first
        // slot.
        Click(m.AddMaterialUpper, m.AddMaterialLower, m.BothConveyorControl, m.BothConveyorControl);
        Assert.Empty(m.UpperBelt.ActiveConveyorItems);
        Assert.Equal(EItemTypes.RawMaterialCardboard, packer.MachineSlots[0].ContainedItemType);

        // Each machine is operated and its output moved two stations to the next machine (cutter
        // 2, fitter 4, packer 6), so the packer ends up holding the cardboard and the fitted item
        // in its two slots.
        Click(Btn(Machine(m, 2), "Operate"), m.LowerConveyorControl, m.LowerConveyorControl);
        Click(Btn(Machine(m, 4), "Operate"), m.LowerConveyorControl, m.LowerConveyorControl);
        Assert.Equal(2, packer.FilledSlots);
        // Packing and then moving twice ships the box, and the completed weight is expected to be
        // 40 + 5 = 45.
        Click(Btn(packer, "Operate"), m.LowerConveyorControl, m.LowerConveyorControl);
        Assert.Empty(m.LowerBelt.ActiveConveyorItems);
        Assert.Equal(Metal + Card, Data.CompletedProductWeight);
    }

    [Fact]
    public void FullPackerRefusesCardboardUntilEmptied()
    {
        var m = BuildFactory();
        ConveyorMachine packer = Machine(m, 6);
        // Each pass adds cardboard and moves the upper belt twice. The packer's two slots take the
        // first two pieces, so the third is left on the belt.
        for (int i = 0; i < 3; i++)
            Click(m.AddMaterialUpper, m.UpperConveyorControl, m.UpperConveyorControl);
        // Console output is captured during the refused move so the test can check that no
        // exception text was written. The real stdout is restored straight after, so later output
        // still appears.
        var log = new System.IO.StringWriter();
        System.IO.TextWriter stdout = System.Console.Out;
        System.Console.SetOut(log);
        Click(m.UpperConveyorControl);
        System.Console.SetOut(stdout);
        Assert.Equal(Strings.ErrorPopup.TooMuchCardboard, ErrorText());
        Assert.DoesNotContain("Exception", log.ToString());
        Assert.Equal(new[] { 2, 1 }, new[] { packer.FilledSlots, m.UpperBelt.ActiveConveyorItems.Single().ConveyorPosition });

        // Discarding empties the packer, and one more move drops the waiting cardboard into slot
        // 0, leaving one filled slot.
        Click(Btn(packer, "Discard"), m.UpperConveyorControl);
        Assert.Empty(m.UpperBelt.ActiveConveyorItems);
        Assert.Equal(EItemTypes.RawMaterialCardboard, packer.MachineSlots[0].ContainedItemType);
        Assert.Equal(1, packer.FilledSlots);
    }

    /// <summary>
    /// Each row gives the delivered box weight, wasted cuts, broken boxes, the repair choice (null
    /// logs none), inefficient cuts, the expected stars, and the letters of the product, waste and
    /// repair result texts.
    /// </summary>
    [Theory]
    [InlineData(120, 1, 1, EConveyorRepairOptions.NoToRepair, 1, 5, "AAA")]
    [InlineData(61, 3, 0, EConveyorRepairOptions.YesToRepair, 2, 1, "BBB")]
    [InlineData(60, 2, 1, null, 2, 0, "CBB")] // a score of 0 takes the overall text of 1
    public void ScoreFollowsProductWasteRepairAndCuts(int weight, int wastedCuts, int broken,
        EConveyorRepairOptions? repair, int inefficientCuts, int stars, string texts)
    {
        var m = BuildFactory();
        // One box of the given weight is shipped, then one broken box for each count. Each is
        // placed at station 6 with ReaddItemToBelt and moved off with two clicks; the broken flag
        // is w < 0.
        foreach (int w in new[] { weight }.Concat(Enumerable.Repeat(-1, broken))) // -1: a broken box
        {
            m.LowerBelt.ReaddItemToBelt(6, EItemTypes.BoxedMaterial, w, w < 0);
            Click(m.LowerConveyorControl, m.LowerConveyorControl);
        }
        var act = Make<FactoryActionEvent>("Act");
        // The first wastedCuts events are logged as WastedMaterialCut and the rest as
        // InefficientCut; for the second row that is 3 wasted cuts, then 2 inefficient.
        for (int i = 0; i < wastedCuts + inefficientCuts; i++)
        {
            act.ActionType = i < wastedCuts ? EFactoryActions.WastedMaterialCut : EFactoryActions.InefficientCut;
            act.ActionPerformed();
        }
        if (repair != null)
        {
            var choice = Make<ConveyorRepairEvent>("Repair");
            choice.RepairOption = repair.Value;
            choice.LogRepairOption();
        }

        // The handler records the star count sent to the static PDF event, and it is removed
        // straight after Finish so it cannot catch events from later tests.
        int pdfStars = 0;
        Events.PDF.PdfSetupHandler pdf = (s, a, b, c, d) => pdfStars = s;
        Events.PDF.OnPdfSetup += pdf;
        // Finish calls Module 3's ScoreManager.DefineScore, which BuildFactory wired to this
        // button.
        Click(GameObject.Find("Finish").GetComponent<Button>());
        Events.PDF.OnPdfSetup -= pdf;

        var popup = GameObject.Find("ScorePopup").GetComponent<ISeeYouModule1.ScorePopup>();
        Assert.True(popup.PopupPanel.activeSelf);
        Assert.Equal(stars, popup.Stars.Count(s => s.activeSelf));
        Assert.Equal(stars, pdfStars);
        // Expected texts are looked up by letter; the overall text uses the star count, raised to
        // at least 1.
        Assert.Equal(new[]
        {
            Text(typeof(Strings.TotalProduct), texts[0]), Text(typeof(Strings.FactoryWaste), texts[1]),
            Text(typeof(Strings.RepairText), texts[2]), Text(typeof(Strings.InitiativeFeedback), System.Math.Max(stars, 1))
        }, popup.ScoreTexts.Select(t => t.text));
    }

    /// <summary>
    /// Reads the public static string field named "ScoreResult" plus the result, so the letter 'A'
    /// reads ScoreResultA. A name with no matching field makes GetValue throw.
    /// </summary>
    static string Text(System.Type strings, object result)
    {
        return (string)strings.GetField("ScoreResult" + result).GetValue(null);
    }

    /// <summary>
    /// Asserts first that the panel is showing, so any call made when no error popped up fails the
    /// test.
    /// </summary>
    static string ErrorText()
    {
        var popup = GameObject.Find("ErrorPopup").GetComponent<FactoryErrorPopup>();
        Assert.True(popup.PopupPanel.activeSelf);
        return popup.ErrorText.text;
    }

    /// <summary>
    /// Machines are found by the lower-belt station they were attached to in BuildFactory: 2, 4 or
    /// 6.
    /// </summary>
    static ConveyorMachine Machine(ConveyorManager m, int station)
    {
        return m.LowerBelt.ConveyorStations[station].Machine;
    }

    static Button Btn(Component machine, string name)
    {
        // Finds the direct child made in BuildFactory, such as "Operate" or "Discard".
        return machine.transform.Find(name).GetComponent<Button>();
    }

    /// <summary>
    /// Buttons are pressed in order, with 0.2 seconds of engine time after each press. That is
    /// longer than the belts' 0.1-second transition, so every move has finished before the next
    /// press.
    /// </summary>
    static void Click(params Button[] buttons)
    {
        foreach (Button b in buttons)
        {
            b.onClick.Invoke();
            Engine.Run(0.2f);
        }
    }

    /// <summary>Item prefabs, then the factory: upper belt 0..2 ending over the packer, lower belt 0..8 with cutter 2, fitter 4, packer 6 (two slots).</summary>
    static ConveyorManager BuildFactory()
    {
        // One notification prefab, with its own Text, is shared by all item prefabs as their waste
        // notification.
        GameObject note = Engine.Prefab("Note", go => go.AddComponent<RisingNotification>().NotificationText = go.AddComponent<Text>());
        // Each item type's prefab name is the first Strings.PrefabName field whose name starts
        // with the enum name; First throws if a type has no such field.
        foreach (EItemTypes type in System.Enum.GetValues(typeof(EItemTypes)))
            Engine.Prefab((string)typeof(Strings.PrefabName).GetFields().First(f => f.Name.StartsWith(type.ToString())).GetValue(null), go =>
            {
                var item = go.AddComponent<ConveyorItem>();
                item.ItemType = type;
                item.ItemWeight = type == EItemTypes.RawMaterialCardboard ? Card : Metal;
                item.WasteNotificationPrefab = note;
            });

        // Set inside the build callback, which LoadLevel has run before it returns.
        ConveyorManager m = null;
        LoadLevel(ELevel.Factory, () =>
        {
            m = Make<ConveyorManager>("Factory");
            m.WeightText = Make<Text>("Weight", m.gameObject);
            m.UpperBelt = Belt<UpperConveyorBelt>(3);
            m.LowerBelt = Belt<LowerConveyorBelt>(9);
            // Every public Button field of ConveyorManager gets a child button named after the
            // field, which is how AddMaterialLower and the conveyor controls exist.
            foreach (var f in typeof(ConveyorManager).GetFields().Where(f => f.FieldType == typeof(Button)))
                f.SetValue(m, Make<Button>(f.Name, m.gameObject));
            for (int s = 2; s <= 6; s += 2)
            {
                var machine = Make<ConveyorMachine>("Machine" + s, m.LowerBelt.gameObject);
                machine.LowerBelt = m.LowerBelt;
                machine.MachineSlot = s;
                // The machine produces the item s/2 enum steps after RawMaterialMetal: one step
                // for the cutter, two for the fitter and three for the packer.
                machine.ItemProduced = EItemTypes.RawMaterialMetal + s / 2;
                // s/6 is 0 for stations 2 and 4 and 1 for station 6, so the cutter and fitter get
                // one slot each and the packer gets two.
                for (int i = s / 6; i >= 0; i--) machine.MachineSlots.Add(Make<MachineSlot>("Slot", machine.gameObject));
                Make<Button>("Operate", machine.gameObject).onClick.AddListener(machine.OperateMachine);
                Make<Button>("Discard", machine.gameObject).onClick.AddListener(machine.DiscardMachineContents);
                m.LowerBelt.ConveyorStations[s].Machine = machine;
            }

            var error = Make<FactoryErrorPopup>("ErrorPopup");
            error.ErrorText = Make<Text>("Text", error.gameObject);
            error.PopupPanel = new GameObject("Panel");
            // Panels start inactive so tests can check that showing a popup is what activates
            // them.
            error.PopupPanel.SetActive(false);
            var score = Make<ISeeYouModule1.ScorePopup>("ScorePopup");
            score.HeaderText = Make<Text>("Header", score.gameObject);
            score.PopupPanel = new GameObject("Panel");
            score.PopupPanel.SetActive(false);
            // Five stars and four texts, the counts the score test reads back.
            for (int i = 0; i < 5; i++) score.Stars.Add(new GameObject("Star"));
            for (int i = 0; i < 4; i++) score.ScoreTexts.Add(Make<Text>("Text", score.gameObject));
            Make<Button>("Finish").onClick.AddListener(Make<ISeeYouModule3.ScoreManager>("Score").DefineScore);
        });
        return m;
    }

    static T Belt<T>(int stations) where T : ConveyorBelt
    {
        var belt = Make<T>(typeof(T).Name);
        // A 0.1-second transition fits inside the 0.2 seconds Click runs after each press;
        // stations are laid out 100 units apart along x.
        belt.Options.TransitionTime = 0.1f;
        belt.ItemContainer = new GameObject("Items");
        for (int i = 0; i < stations; i++)
        {
            var slot = Make<ConveyorSlot>("Station" + i, belt.gameObject);
            slot.SlotRectTransform.anchoredPosition = new Vector2(i * 100, 0);
            belt.ConveyorStations.Add(slot);
        }
        return belt;
    }
}
