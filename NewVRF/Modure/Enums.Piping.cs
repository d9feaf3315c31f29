namespace NewVRF.Modure
{
    /// <summary>Drawing mode of the piping diagram (indoor unit size and orientation).</summary>
    public enum IndrUnitKind
    {
        /// <summary>Units in one column, full size, with the pipe diameters.</summary>
        Normal = 0,
        /// <summary>Units in one column, small.</summary>
        Wide = 1,
        /// <summary>Units in one row below the branches.</summary>
        Narrow = 2,
        /// <summary>Units in one row below the branches, small.</summary>
        HorizontalNarrow = 3
    }

    /// <summary>Status of an outdoor system or indoor unit (the list icon).</summary>
    public enum CalcErrorPriority
    {
        Noerror = 0,
        Mass = 1,
        CatlogdataError = 2,
        DesignError = 3,
        Discontinuance = 4
    }

    /// <summary>
    /// Kind of unit an entered pipe length belongs to (UnitKind of T_PpLengthErr). An indoor row
    /// has the value of PpHitRectanKind.IndoorUnit, which the height-difference check writes.
    /// </summary>
    public enum PipeLengthErrKind
    {
        IndoorPipeLengthError = 1,
        OutdoorPipeLengthError = 2
    }

    /// <summary>Pipe-length rules; each value is the language id of its message.</summary>
    public enum PipeLengthErrSpec
    {
        InputNumericvalueError = 1501,
        EachIndoorUnitePipeLengthOver = 1502,
        TotalPipeLengthOver = 1503,
        MaximumIndoorPipeLengthOver = 1504,
        MinimumIndoorPipeLengthOver = 1505,
        ComelightPipeLengthOver = 1506,
        ThreebranchComelightPipeLengthOver = 1507,
        RefrigerantCheckValueBelow = 1508,
        HighestIndoorAttachPointOver = 1509
    }

    /// <summary>
    /// Where a click on the diagram falls: the outdoor or an indoor unit, and the outdoor pipe
    /// segments (index of the combination run).
    /// </summary>
    public enum PpHitRectanKind
    {
        OutDoor = 0,
        IndoorUnit = 1,
        Idx_ActualDistance = 0,
        Idx_Combinelite = 1,
        Idx_HyderaulicSeparator = 2,
        Idx_SecondCombinelite = 3
    }

    /// <summary>Pipe lines of combined outdoor units.</summary>
    public enum OutdoorPipeLineType
    {
        Main = 0,
        Branch = 1
    }

    /// <summary>Position of the outdoor unit against the indoor units (D_Outdoor.Position).</summary>
    public enum OutdrPositionKind
    {
        High = 0,
        Horizontal = 1,
        Low = 2
    }

    /// <summary>Unit codes of Utils.getUnitDescription.</summary>
    public enum UnitSelect
    {
        Temperature = 1,
        Length = 3,
        Capacity = 4,
        Weight = 8
    }

    /// <summary>Length unit of the preferences.</summary>
    public enum enm_LengthUnit
    {
        enm_LengthUnit_m = 0,
        enm_LengthUnit_ft = 1
    }

    /// <summary>Kind of a heat-recovery branch box (RBPipeUnit.RBinfo).</summary>
    public enum RB_PIPE_INFO
    {
        NONE = -1,
        NORMAL = 0,
        B_F_INDEPENDENT = 1,
        D_2 = 2,
        D_3 = 3,
        D_4 = 4,
        B_F_COOLING = 5
    }

    /// <summary>Port check of a multi-port branch box.</summary>
    public enum OCCU_PORT_RET
    {
        O_A_AVAILABLE = 0,
        O_A_DUPLIATED = -1
    }

    /// <summary>Header kind of an indoor unit (IndoorPipeUnit.HdrInfo); 0 is none.</summary>
    public enum HEADER_INFO
    {
        NORMAL = 0
    }

    /// <summary>Cooling/heating mode of an indoor unit on a heat-recovery system.</summary>
    public enum COOL_HEAT_MODE
    {
        Mode_CH = 0,
        Mode_C = 1,
        Mode_H = 2
    }

    /// <summary>Future flag of an indoor unit (D_Indoor.FutureFlag).</summary>
    public enum IND_FUTURE
    {
        REAL = 0,
        FUTURE = 1,
        MANAGED = 2
    }

    /// <summary>DX kit kind of an indoor model (M_Indoor.DXKitKind).</summary>
    public enum DXKIT_KIND
    {
        NONE = 0,
        KIT_SMALL = 1,
        KIT_BIG = 2
    }

    /// <summary>Indoor types with their own rules on a heat-recovery system.</summary>
    public enum INDOOR_VRF_KIND
    {
        AC_EM = 90,
        AC_SMDC = 91
    }

    /// <summary>Branch part at a unit's dan (IndoorPipeUnit.SPInfo); 100 marks a DX kit reducer.</summary>
    public enum SP_INFO
    {
        NONE = 0,
        NORMAL = 1,
        D_2_BRANCH = 2
    }

    /// <summary>Drawing style of a shut-off valve.</summary>
    public enum enm_SODStyle
    {
        hor = 0,
        head = 1,
        ver = 2,
        s_ver = 3
    }

    /// <summary>Kind of a CAD (T_DXF) row of the piping diagram.</summary>
    public enum enm_DXFPipeKind
    {
        Outdoor = 1,
        Indoor = 2,
        Pipe = 3,
        String = 4,
        Line = 5,
        SP = 6,
        Header = 7,
        XMark = 8,
        ShutOff = 9,
        Size = 10
    }

    /// <summary>
    /// Summed indoor model codes at a unit's branch (D_ConnectInfo.Sum_INDR_ModelCD_Hor/Ver):
    /// Hol goes on along the unit's row, Ver down the branch line; NosRH/NosRV count the units.
    /// </summary>
    public struct _TtlIndrModelCD
    {
        public double Hol;
        public double Ver;
        public int NosRH;
        public int NosRV;
    }
}
