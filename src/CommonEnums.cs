/// <summary>
/// Shared enumerations for characters, repair choices, documents, expand directions, factory
/// actions and errors, fades, goal definitions, interaction combos and intro choices. Each enum
/// numbers its members from zero in declaration order, so reordering or inserting members changes
/// any stored or serialized values.
/// </summary>
public enum ECharacters
{
    /// <summary>
    /// None is value 0, the default for an unset ECharacters field.
    /// </summary>
    None,
    CorneliuIonesca,
    LukasNovak,
    CiaraOBrien,
    MonicaVega,
    Stakeholder1,
    Stakeholder2,
    Stakeholder3,
    LeonHerriot,
    IagoPuga
}

public enum EConveyorRepairOptions
{
    YesToRepair,
    NoToRepair,
}

public enum EDocuments
{
    /// <summary>
    /// None is value 0, the default for an unset EDocuments field.
    /// </summary>
    None,
    CompanyPolicy,
    CaseStudy1,
    CaseStudy2,
    CaseStudy3,
    CulturalBackground
}

public enum EExpandDirection
{
    UpLeft,
    UpRight,
    DownLeft,
    DownRight,
}

/// <summary>
/// Values run on across the three groups marked below, so Cut9 is 11, FitMaterial is 12 and Package
/// is 14.
/// </summary>
public enum EFactoryActions
{
    //Metal Cutting
    AddMaterialMetal,
    AddMaterialPackaging,
    MoveLowerConveyor,
    MoveUpperConveyor,
    MoveBothConveyors,
    DiscardCutting,
    MeasureCutting,
    InefficientCut,
    WastedMaterialCut,
    Cut3,
    Cut6,
    Cut9,

    //Fitting
    FitMaterial,
    DiscardFit,

    //Packaging
    Package,
    DiscardPackage,
    BrokenPackage,
}

public enum EFactoryErrorTypes
{
    BlockedMetal,
    BlockedCardboard,
    BlockedCuttingMachine,
    BlockedFittingMachine,
    BlockedPackagingMachine,
    MissingCardboard,
    TooMuchCardboard,
}

/// <summary>
/// ScreenFader starts a fade only for Out and OutThenIn; In and InThenOut do nothing there.
/// </summary>
public enum EFadeTypes
{
    In,
    Out,
    InThenOut,
    OutThenIn,
}

public enum EGoalDefinitions
{
    DefinitionA,
    DefinitionB,
    DefinitionC,
    DefinitionD,
    DefinitionE,
    DefinitionF,
    DefinitionG,
    DefinitionH,
    DefinitionI,
    DefinitionJ,
    DefinitionK,
    DefinitionL
}

public enum EInteractionCombo
{
    ComboA,
    ComboB,
    ComboC,
    ComboD,
    ComboE,
    ComboF,
    ComboG,
    ComboH
}

public enum EIntroChoices
{
    Island,
    Deliverables,
    GoalSetting
}
