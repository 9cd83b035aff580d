using System;


/// <summary>
/// Enums containing all the levels/scenes in the game
/// </summary>
public enum ELevel
{
    /// <summary>
    /// None is first, so it is 0 and default(ELevel) is None. Values follow position, so inserting
    /// a member shifts every later value.
    /// </summary>
    None,
    Loading,
    TitleScreen, Intro, HotSpotMap,   // Game 1
    TitleScreen2, Intro2, OfficeMap,  // Game 2
    TitleScreen3, Intro3, Factory,    // Game 3
    TitleScreen4, Intro4, GanttManagement, // Game 4
    TitleScreen5, Intro5, CompromiseConversations // Game 5
};

/// <summary>
/// A collection of location indentifiers
/// </summary>
public enum ELocationIds
{
    None,
    LocationA,
    LocationB,
    LocationC,
    LocationD,
    LocationE,
    LocationF,
    LocationG,
    LocationH,
    LocationI,
    LocationJ
};

/// <summary>
/// Enum containing all the modules IDs
/// </summary>
public enum EModuleIds
{
    Module1,
    Module2,
    Module3,
    Module4,
    Module5,
};

/// <summary>
/// Language enum for localization
/// </summary>
public enum ELanguages
{
    enGB,
    enLOL,
    test
};

/// <summary>
/// A collection of popup types
/// </summary>
public enum EPopupTypes
{
    Confirmation,
    Scoring,
    ForceGoalSelection,
    Tutorial,
    IncorrectAction,
    BrokenConveyorBelt,
    TaskInfo,
    Message
};

/// <summary>
/// A collection of Task IDs
/// </summary>
public enum ETaskIDs
{
    TaskA, TaskB, TaskC, TaskD,
    TaskE, TaskF, TaskG, TaskH,
    TaskI, TaskJ, TaskK, TaskL,
    TaskM, TaskN, TaskO, TaskP,
    TaskQ, TaskR, TaskS, TaskT,
    /// <summary>
    /// None is last, with value 22, so default(ETaskIDs) is TaskA, not None.
    /// </summary>
    TaskU, TaskV, None
}

/// <summary>
/// A collection of office locations
/// </summary>
public enum EOfficeLocations
{
    /// <summary>
    /// There is no None here, so LocationA is 0 and also the default value.
    /// </summary>
    LocationA,
    LocationB,
    LocationC
}


/// <summary>
/// Waveform curves for different wave actions
/// </summary>
public enum EWaveFunction
{
    Sinerp,
    Cosinerp,
    Exponetial,
    Smoothstep,
    Smootherstep
}

/// <summary>
/// A collection of types of items for the factory (game 3)
/// </summary>
public enum EItemTypes
{
    RawMaterialCardboard,
    RawMaterialBrokenMetal,
    RawMaterialMetal,
    RefinedMaterial,
    FittedMaterial,
    BoxedMaterial
}

public enum EStartRatings
{
    /// <summary>
    /// OneStar is 0, so casting to int gives the star count minus one. For example, FiveStar is 4.
    /// </summary>
    OneStar,
    TwoStar,
    ThreeStar,
    FourStar,
    FiveStar,
};
