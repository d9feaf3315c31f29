namespace NewVRF
{
    /// <summary>Refrigerant-safety zone of a room; the values index the graph's series and texts.</summary>
    public enum enum_IEC
    {
        NoSafety = 0,
        LFL_Z1 = 1,
        LFL_Z2 = 2,
        LFL_Z3 = 3,
        Forbid = 4
    }
}

namespace NewVRF
{
    /// <summary>Error messages; each value is the language id of its text.</summary>
    public enum ErrorMessageType
    {
        CompulsoryError = 1001,
        CoolingTemperatureExceededLimits = 1002,
        InstallPipeLengthExceedsNormalRange = 1003,
        InstallPipeHeightExceedsNormalRange = 1004,
        InstalledPipeLength_IndrLessThan_id = 1005,
        OutdrNotExact = 1006
    }
}

namespace NewVRF.Modure
{
    /// <summary>Cooling/heating kind of an outdoor type.</summary>
    public enum enm_OutdrType_CHFlag
    {
        Both = 0,
        Cool = 1,
        Heat = 2
    }
}

namespace NewVRF
{
    /// <summary>Kinds of control that take a caption from the language table (value + 1 is the kind there; 49 on: no caption).</summary>
    public enum enm_Control
    {
        Label = 0,
        UnitLabel = 1,
        Button = 2,
        RadioButton = 3,
        CheckBox = 4,
        GroupBox = 5,
        Panel = 6,
        PictureBox = 7,
        StatusStrip = 8,
        NmTextBox = 49,
        TextBox = 50,
        ComboBox = 51,
        Macs_TreeView = 52,
        Macs_ListView = 53
    }

    /// <summary>Messages with an OK button; each value is the language id of its text.</summary>
    public enum MessageType
    {
        OntdrDiscon = 1010,
        ResetPipeLength = 1011
    }
}

namespace NewVRF.Modure
{
    /// <summary>Combo boxes that Make_CombBox fills.</summary>
    public enum enm_OutdrCombModel
    {
        Type = 0,
        Model = 1
    }

    /// <summary>Defaults of the number conversions.</summary>
    public enum enm_Direction
    {
        Error = -1,
        Backward = 0
    }
}
