namespace NewVRF.Modure
{
    /// <summary>Unit of a current; the name is the suffix written after the value ("20A").</summary>
    public enum eum_Amp
    {
        A = 0
    }

    /// <summary>Kinds of unit on an indoor row of the wiring (IndoorWiredUnit.IndrKind) and of the power tables.</summary>
    public enum eum_IndoorKind
    {
        Indoor = 0,
        RBox_Unit = 1,
        Hr = 2,
        RbMulti = 3,
        HiHr = 4
    }

    /// <summary>Indoor types that the SN layout treats apart.</summary>
    public enum enm_IndType
    {
        AH = 30003
    }

    /// <summary>Indoor types that the wiring checks treat apart (INDR_Type).</summary>
    public enum IndoorType
    {
        DXSubUnit = 30001,
        DXSubUnit_M = 30002,
        AHU_C = 30003
    }

    /// <summary>
    /// Indoor types of the remote-controller checks: OutDr is an indoor unit installed outside,
    /// the types from ERV on are outdoor-air units that a group must not mix with others.
    /// </summary>
    public enum enm_indrtype
    {
        OutDr = 30006,
        ERV = 40000
    }

    /// <summary>Installed now (0) or planned for later (1): IndoorWiredUnit.FutureFlag.</summary>
    public enum FutureFlags
    {
        Existed = 0,
        Future = 1
    }

    /// <summary>Branch outputs of an FM branch box used by a phase (Non: none).</summary>
    public enum enm_IndrWrng
    {
        Non = 0,
        One = 1,
        Two = 2,
        Three = 3
    }

    /// <summary>Kinds of primitive recorded in T_DXF.</summary>
    public enum DXFKind
    {
        Outdoor = 1,
        Line = 2,
        SignalWire = 3,
        DashWire = 4,
        DashColorWire = 5,
        Dash_Rectangle = 6,
        Rectangle = 7,
        Indoor = 8,
        String = 9,
        Size = 10,
        RBLine = 11,
        RBRectangle = 12,
        RBCircle = 13
    }

    /// <summary>Kinds of the outline rows of a unit's CAD block (Devision).</summary>
    public enum rbUnitKind
    {
        Line = 1,
        Rectangle = 2,
        Circle = 3
    }

    /// <summary>Index of a pen in the pen arrays of a colour (line width minus one).</summary>
    public enum PenIndex
    {
        bild_Green1 = 1,
        bild_Blue1 = 1
    }

    /// <summary>Language ids of the wiring notes.</summary>
    public enum enm_language
    {
        lgUPmotor = 2601,
        lgBranchS = 2602,
        lgExps = 2603
    }

    /// <summary>Brand of the preferences (Brand): the names of the F, G and X catalogues.</summary>
    public enum enm_CompanyBrand
    {
        Fcompany = 0,
        Gerneral = 1,
        Xcompany = 2
    }

    /// <summary>Tables of Utils._dstOutdoor.</summary>
    public enum enm_OutdrDS
    {
        Outdoor = 0,
        Connect = 1,
        OutdoorPipe = 2,
        IndoorPipe = 3,
        IndoorGr = 4
    }

    /// <summary>R-box kind of a row (RBPipeUnit.RBinfo): SameSmall is a row on the box of the row above.</summary>
    public enum enm_chkedRb
    {
        SameSmall = -1,
        Single = 0,
        RunStart = 1,
        Multi4 = 2,
        Multi8 = 3,
        Multi8Slave = 4
    }

    /// <summary>
    /// Layout flag of the ML wiring (DrawWiring.SimulMult): simultaneous multi (2, 3) adds a
    /// branch box, duct-below and ERV-above units need no remote controller, 6 limits the MCA.
    /// </summary>
    public enum enm_mlF
    {
        Normal = 0,
        Simul = 2,
        SimulDuct = 3,
        DuctBelow = 4,
        ERVAbove = 5,
        MCALimit = 6
    }

    /// <summary>
    /// Tags of the power drawing's primitives in T_DXF: slot 0 takes the kind of line or text,
    /// slot 1 the kind of text.
    /// </summary>
    public static class eum_drwng
    {
        public const int Pwr_I2P = 10;       // indoor unit to its breaker
        public const int Pwr_WDK = 15;       // unit without a breaker of its own
        public const int Pwr_Sbus = 16;      // tap of a shared run
        public const int Pwr_Rbox = 17;      // R-box row
        public const int Pwr_Rb = 18;        // branch-box feed
        public const int Pwr_1DBs = 41;      // outdoor module feed
        public const int Pwr_Txt = 45;       // label of a line

        public const int Pwrtxt_Brkr = 1;    // breaker / MCA label
        public const int Pwrtxt_Cable = 2;   // voltage / cable label
        public const int Pwrtxt_Cable1 = 3;  // cable label, first line
        public const int Pwrtxt_Cable2 = 4;  // cable label, second line
        public const int Pwrtxt_Ps = 5;      // supply label
        public const int Pwrtxt_1Dbbx = 6;   // switched-off module mark
        public const int Pwrtxt_1DbPs = 7;   // module phases and voltage

        public const int Pwrtotl_Bkr = 1;    // total breaker of a run
        public const int Pwrtotl_Mca = 2;    // total MCA of a run
        public const int Pwrtotl_Ps = 3;     // voltage of a run
        public const int Pwrtotl_RB = 61;    // totals of a branch box
    }

    /// <summary>An indoor slot of a layout: its row and its label.</summary>
    public struct _IndrInfo
    {
        public int index;
        public string text;
    }

    /// <summary>First and last row of the units on one port of a multi-port box (-1: unused).</summary>
    public struct _StEdIndx
    {
        public int strtIdx;
        public int endIdx;
    }
}
