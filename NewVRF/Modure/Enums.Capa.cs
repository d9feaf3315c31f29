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

namespace NewVRF.Modure
{
    /// <summary>R32 safety options of an indoor unit.</summary>
    public enum enm_R32Safe
    {
        None = 0,
        LeakSensor = 1,
        ShutValve = 2,
        ExpKit = 3
    }

    /// <summary>Pipe diameters of a pipe section (gas, liquid, discharge) and its SP model.</summary>
    public struct _PipeDia
    {
        public string Dia_Gas;
        public string Dia_Liquid;
        public string Dia_Discharge;
        public string SP_Model;
        /// <summary>Where the piping diagram draws the pipe's text (0, 0: the pipe is not drawn).</summary>
        public int X;
        public int Y;
    }
}
