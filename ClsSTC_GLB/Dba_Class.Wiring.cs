using System.Data;

namespace ClsSTC_GLB
{
    /// <summary>Masters and work table of the wiring screen.</summary>
    public partial class Dba_Class
    {
        #region *** Wiring masters ***
        /// <summary>Wiring parameters of an outdoor type of the series (drawType, terminal and supply labels, MaxMCA, breaker).</summary>
        public DataTable Get_M_Series(string ps_Series, string ps_OutdrType)
        {
            return Select("SELECT * FROM M_Series WHERE Series = @p0 AND Outdr_Type = @p1", ps_Series, ps_OutdrType);
        }

        /// <summary>Most indoor units of the type on one leakage breaker of the current (mA).</summary>
        public DataTable Get_Current_Leakage(string ps_Series, int pi_Current_Leakage, string ps_IndrType)
        {
            return Select("SELECT CnnctIndr_MaxNos FROM M_CurrentLeakage WHERE Series = @p0 AND Current_Leakage = @p1 AND INDR_Type = @p2",
                          ps_Series, pi_Current_Leakage, ps_IndrType);
        }

        /// <summary>Picture file of an outdoor model ("" when none).</summary>
        public string Get_OutdoorPict_FileName(string ps_OutdrModel)
        {
            return Get_Value(Select("SELECT Pict_FileName FROM M_Outdoor WHERE Outdr_Model = @p0", ps_OutdrModel));
        }

        /// <summary>Remote-controller type: names by brand, transmission lines, group and single-use limits.</summary>
        public DataTable Get_M_RCType(int pi_RCType)
        {
            return Select("SELECT * FROM M_RCType WHERE RCType = @p0", pi_RCType);
        }

        /// <summary>Remote-controller type of a controller code ('RC-W') or number; 0 when none.</summary>
        public int Get_RCTypeNo(string ps_RCType)
        {
            if (ps_RCType == "") return 0;
            if (STC_GLB.Isnumeric(ps_RCType)) return STC_GLB.Cnvrt_int(0, ps_RCType);
            return STC_GLB.Cnvrt_int(0, Get_Value(Select("SELECT RCType FROM M_RCType WHERE RC_Code = @p0", ps_RCType)));
        }

        /// <summary>Controller code of a remote-controller type ("" for 0 or an unknown type).</summary>
        public string Get_RCTypeCode(int pi_RCType)
        {
            if (pi_RCType <= 0) return "";
            return Get_Value(Select("SELECT RC_Code FROM M_RCType WHERE RCType = @p0", pi_RCType));
        }

        /// <summary>Option kind: names, model, line on the controller bus, single-use and R32 safety kind.</summary>
        public DataTable Get_M_OptionKind(string ps_OptnKind)
        {
            return Select("SELECT * FROM M_IndoorOptionKind WHERE Optn_Kind = @p0", STC_GLB.Cnvrt_int(0, ps_OptnKind));
        }
        #endregion

        #region *** Rooms ***
        /// <summary>Rooms of the indoor units of the series; a 0 floor, room or indoor index takes all.</summary>
        public DataTable get_D_RoomIndoor(int pi_FloorIndex, int pi_RoomIndex, string ps_Series, int pi_INDR_Index)
        {
            return Select("SELECT * FROM D_RoomIndoor WHERE Series = @p0 AND (@p1 = 0 OR FloorIndex = @p1) AND (@p2 = 0 OR RoomIndex = @p2) " +
                          "AND (@p3 = 0 OR INDR_Index = @p3)", ps_Series, pi_FloorIndex, pi_RoomIndex, pi_INDR_Index);
        }
        #endregion
    }
}
