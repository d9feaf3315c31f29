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
