namespace NewVRF.Modure
{
    /// <summary>Unit system of a preference or standard unit.</summary>
    public enum enm_PrefUnit
    {
        SI = 0,
        Imperial = 1
    }

    /// <summary>Series; the names equal Utils._Series.</summary>
    public enum enm_Series
    {
        SN,
        ML,
        FM,
        V2
    }

    /// <summary>Indoor types; the types from EvoPH on keep their full capacity share in the V2 series.</summary>
    public enum enm_IndoorType
    {
        EvoPH = 100
    }

    /// <summary>Cooling/heating kind of an indoor unit.</summary>
    public enum enm_IndrType_CHFlag
    {
        Both = 0,
        Cool = 1,
        Heat = 2
    }
}
