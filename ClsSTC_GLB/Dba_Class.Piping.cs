using System.Data;
using NewVRF.Modure;

namespace ClsSTC_GLB
{
    /// <summary>
    /// Masters and work tables of the piping diagram: pipe diameters and headers, the outdoor
    /// combinations, the pipe-length tables (T_PipeLength, T_PpLengthErr), the unit errors
    /// (T_UnitErr), the branch-box limits and the CAD rows (T_DXF).
    /// </summary>
    public partial class Dba_Class
    {
        #region *** Outdoor ***
        /// <summary>Outdoor units of an outdoor model's combination, in order (one row for a single unit).</summary>
        public DataTable Get_OutdoorCombineName(string ps_OutdrModel)
        {
            return Select("SELECT * FROM M_OutdoorComb WHERE Outdr_Model = @p0 ORDER BY ModuleNo", STC_GLB.Cnvrt_int(0, ps_OutdrModel));
        }

        /// <summary>Model name of an outdoor model in the brand (0: F, 1: G, other: X).</summary>
        public string Get_OutdoorModelName(string ps_OutdrModel, int pi_Brand)
        {
            string ls_Col = (pi_Brand == (int)enm_CompanyBrand.Fcompany) ? "OutDR_Name_F" : ((pi_Brand == (int)enm_CompanyBrand.Gerneral) ? "OutDR_Name_G" : "OutDR_Name_X");
            return Get_Value(Select("SELECT " + ls_Col + " FROM M_Outdoor WHERE Outdr_Model = @p0", STC_GLB.Cnvrt_int(0, ps_OutdrModel)));
        }

        /// <summary>Pipe sizes of the outdoor unit's own ports {liquid, gas} (mm); null when the model has none.</summary>
        public string[] OutdrPPDia(string ps_OutdrModel)
        {
            DataTable ldt = Select("SELECT Port_Liquid, Port_Gas FROM M_Outdoor WHERE Outdr_Model = @p0", STC_GLB.Cnvrt_int(0, ps_OutdrModel));
            if (ldt.Rows.Count == 0) return null;
            return new string[] { ldt.Rows[0]["Port_Liquid"].ToString(), ldt.Rows[0]["Port_Gas"].ToString() };
        }

        /// <summary>True when the outdoor type's main pipe size changes with the actual pipe length.</summary>
        public bool Ischange_PipeDiaSize_B(string ps_Series, int pi_OutdrType)
        {
            return STC_GLB.Cnvrt_int(0, Get_Value(Select("SELECT PipeB_Change FROM M_OutdrType WHERE Series = @p0 AND Outdr_Type = @p1", ps_Series, pi_OutdrType))) == 1;
        }
        #endregion

        #region *** Pipe diameters and headers ***
        /// <summary>
        /// Pipe diameters of the series for summed model codes: pi_Kind 1 a branch pipe, 2 the pipe
        /// into one indoor unit; in the preference's unit (Piping 1: inches).
        /// </summary>
        public _PipeDia get_M_PipeDia(string ps_Series, int pi_Kind, double pd_ModelCD)
        {
            _PipeDia lo_Dia = new _PipeDia();
            lo_Dia.Dia_Gas = "";
            lo_Dia.Dia_Liquid = "";
            lo_Dia.Dia_Discharge = "";
            DataTable ldt = Select("SELECT * FROM M_PipeDia WHERE Series = @p0 AND Pipe_Kind = @p1 AND CD_From <= @p2 AND CD_To >= @p2 ORDER BY CD_From LIMIT 1",
                                   ps_Series, pi_Kind, pd_ModelCD);
            if (ldt.Rows.Count == 0) return lo_Dia;
            string ls_ft = (STC_GLB.Cnvrt_int(0, NewVRF.Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1) ? "_ft" : "";
            lo_Dia.Dia_Gas = ldt.Rows[0]["Dia_Gas" + ls_ft].ToString();
            lo_Dia.Dia_Liquid = ldt.Rows[0]["Dia_Liquid" + ls_ft].ToString();
            return lo_Dia;
        }

        /// <summary>The smallest header of the kind (HdrInfo) that takes the summed model codes.</summary>
        public DataTable get_M_Header(string ps_Series, int pi_HdrInfo, double pd_ModelCD)
        {
            return Select("SELECT * FROM M_Header WHERE Series = @p0 AND HdrInfo = @p1 AND INDR_ModelCD >= @p2 ORDER BY INDR_ModelCD LIMIT 1",
                          ps_Series, pi_HdrInfo, pd_ModelCD);
        }

        /// <summary>The header kind with the fewest ports for pi_Nos indoor units (0: none has that many).</summary>
        public int get_HeaderKind(string ps_Series, int pi_Nos)
        {
            return STC_GLB.Cnvrt_int(0, Get_Value(Select("SELECT HdrInfo FROM M_Header WHERE Series = @p0 AND Ports >= @p1 ORDER BY Ports, HdrInfo LIMIT 1", ps_Series, pi_Nos)));
        }
        #endregion

        #region *** Pipe lengths ***
        public void Delete_T_PpLengthErr()
        {
            Execute("DELETE FROM T_PpLengthErr");
        }

        /// <summary>A broken pipe-length rule (PipeLengthErrSpec) of a unit (PipeLengthErrKind, position) with its limit.</summary>
        public void Ins_PpLengthErr(int pi_ErrKind, int pi_UnitKind, int pi_UnitIndex, string ps_Limit)
        {
            Execute("INSERT INTO T_PpLengthErr (ErrKind, UnitKind, UnitIndex, LimitVal) VALUES (@p0, @p1, @p2, @p3)", pi_ErrKind, pi_UnitKind, pi_UnitIndex, ps_Limit);
        }

        /// <summary>The broken rules in the order found, with the rule's text (Message).</summary>
        public DataTable get_PipeLengthError()
        {
            return Select("SELECT e.ErrKind, e.UnitKind, e.UnitIndex, e.LimitVal, l.Text AS Message FROM T_PpLengthErr e " +
                          "LEFT JOIN M_Language l ON l.LangID = e.ErrKind ORDER BY e.rowid");
        }

        public void Delete_T_PipeLength(string ps_Outdr_Index, string ps_Series)
        {
            Execute("DELETE FROM T_PipeLength WHERE Outdr_Index = @p0 AND Series = @p1", STC_GLB.Cnvrt_int(0, ps_Outdr_Index), ps_Series);
        }

        /// <summary>
        /// A pipe of the system: kind 1 gas, 2 liquid; its diameter (mm or inch as shown, kept with
        /// the masters' ".") and length (m).
        /// </summary>
        public void Ins_T_PipeLength(string ps_Outdr_Index, string ps_Series, int pi_PipeKind, string ps_PipeDia, double pd_Length)
        {
            Execute("INSERT INTO T_PipeLength (Outdr_Index, Series, Pipe_Kind, PipeDia, Plength) VALUES (@p0, @p1, @p2, @p3, @p4)",
                    STC_GLB.Cnvrt_int(0, ps_Outdr_Index), ps_Series, pi_PipeKind,
                    new UnitConversion().ConvertDecimalSeparator_PPDia((ps_PipeDia ?? "").Trim()), pd_Length);
        }

        /// <summary>
        /// Refrigerant to add (kg) for the liquid pipes of T_PipeLength of the system: each length
        /// times the charge per m of its diameter (mm or inch).
        /// </summary>
        public double get_RefrigerantCharge(string ps_Outdr_Index, string ps_Series)
        {
            return STC_GLB.Cnvrt_Double(Get_Value(Select("SELECT SUM(t.Plength * c.Charge) FROM T_PipeLength t JOIN M_RefrgCharge c ON c.Series = t.Series " +
                                                         "AND (c.Dia_Liquid = t.PipeDia OR c.Dia_Liquid_ft = t.PipeDia) " +
                                                         "WHERE t.Outdr_Index = @p0 AND t.Series = @p1 AND t.Pipe_Kind = 2", STC_GLB.Cnvrt_int(0, ps_Outdr_Index), ps_Series)));
        }
        #endregion

        #region *** Unit errors ***
        public void Delete_T_UnitErr()
        {
            Execute("DELETE FROM T_UnitErr");
        }

        /// <summary>The broken layout rules in the order found, with the rule's text (Message).</summary>
        public DataTable get_UnitErr()
        {
            return Select("SELECT e.ErrCode, e.ErrKind, e.UnitIndex, l.Text AS Message FROM T_UnitErr e " +
                          "LEFT JOIN M_Language l ON l.LangID = e.ErrCode ORDER BY e.rowid");
        }

        /// <summary>A broken layout rule (language id) of a unit (1 header, 2-6 branch box) at a position.</summary>
        public void Ins_T_UnitErr(int pi_ErrCode, int pi_ErrKind, int pi_Index)
        {
            Execute("INSERT INTO T_UnitErr (ErrCode, ErrKind, UnitIndex) VALUES (@p0, @p1, @p2)", pi_ErrCode, pi_ErrKind, pi_Index);
        }
        #endregion

        #region *** Branch boxes ***
        /// <summary>Most indoor units on a branch box of pi_Ports ports (0: the outdoor type has none).</summary>
        public int get_RbMaxIndoor(string ps_Series, string ps_OutdrType, int pi_Ports)
        {
            return STC_GLB.Cnvrt_int(0, Get_Value(Select("SELECT MaxIndoor FROM M_RbLimit WHERE Series = @p0 AND Outdr_Type = @p1 AND Ports = @p2",
                                                         ps_Series, STC_GLB.Cnvrt_int(0, ps_OutdrType), pi_Ports)));
        }

        /// <summary>Capacity limits (summed model codes) of a branch box: {whole box, one port}.</summary>
        public double[] get_RbMaxCapa(string ps_Series, string ps_OutdrType, int pi_Ports)
        {
            DataTable ldt = Select("SELECT Ttl_Capa, Nzl_Capa FROM M_RbLimit WHERE Series = @p0 AND Outdr_Type = @p1 AND Ports = @p2",
                                   ps_Series, STC_GLB.Cnvrt_int(0, ps_OutdrType), pi_Ports);
            if (ldt.Rows.Count == 0) return new double[] { 0, 0 };
            return new double[] { STC_GLB.Cnvrt_Double(ldt.Rows[0]["Ttl_Capa"].ToString()), STC_GLB.Cnvrt_Double(ldt.Rows[0]["Nzl_Capa"].ToString()) };
        }

        /// <summary>The branch boxes stored for the rows of an outdoor system (D_ConnectRBInfo) go.</summary>
        public void Delete_D_ConnectRBInfo(string ps_Series, string ps_Outdr_Index)
        {
            Execute("DELETE FROM D_ConnectRBInfo WHERE Outdr_Index = @p0 AND Series = @p1", STC_GLB.Cnvrt_int(0, ps_Outdr_Index), ps_Series);
        }

        /// <summary>
        /// The branch box of one indoor row (connection order) of an outdoor system: its kind in the
        /// stored numbering, its dan, the connection order of its first row, the port, the box model
        /// and the connection order of the box it is joined to.
        /// </summary>
        public void Ins_D_ConnectRBInfo(string ps_Outdr_Index, string ps_Series, int pi_CnectOrder, int pi_RBInfo, int pi_CurrentDan,
                                        int pi_RbDanInfo, int pi_NozzleNo, int pi_RbModel, int pi_RB_Mconnect)
        {
            Execute("INSERT INTO D_ConnectRBInfo (Outdr_Index, Series, CnectOrder, RBInfo, CurrentDan, RbDanInfo, NozzleNo, RbModel, RB_Mconnect) " +
                    "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)",
                    STC_GLB.Cnvrt_int(0, ps_Outdr_Index), ps_Series, pi_CnectOrder, pi_RBInfo, pi_CurrentDan, pi_RbDanInfo, pi_NozzleNo, pi_RbModel, pi_RB_Mconnect);
        }
        #endregion

        #region *** CAD rows ***
        /// <summary>
        /// One drawn element of a diagram (pi_DrawKind 0 piping, 1/2 wiring) as a CAD row: its kind,
        /// four points, four texts and four parameters.
        /// </summary>
        public void Ins_T_DXF(string ps_Outdr_Index, string ps_Series, int pi_DrawKind, long pl_SeqNo, int pi_DXFKind,
                              double[] pd_X, double[] pd_Y, string[] ps_Data, int[] pi_Param)
        {
            Execute("INSERT INTO T_DXF (Outdr_Index, Series, DrawKind, SeqNo, DXFKind, PosX_1, PosX_2, PosX_3, PosX_4, PosY_1, PosY_2, PosY_3, PosY_4, " +
                    "Data_1, Data_2, Data_3, Data_4, Param_1, Param_2, Param_3, Param_4) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, " +
                    "@p11, @p12, @p13, @p14, @p15, @p16, @p17, @p18, @p19, @p20)",
                    STC_GLB.Cnvrt_int(0, ps_Outdr_Index), ps_Series, pi_DrawKind, pl_SeqNo, pi_DXFKind,
                    pd_X[0], pd_X[1], pd_X[2], pd_X[3], pd_Y[0], pd_Y[1], pd_Y[2], pd_Y[3],
                    ps_Data[0], ps_Data[1], ps_Data[2], ps_Data[3], pi_Param[0], pi_Param[1], pi_Param[2], pi_Param[3]);
        }
        #endregion
    }
}
