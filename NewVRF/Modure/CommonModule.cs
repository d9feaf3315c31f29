using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using ClsSTC_GLB;
using NewVRF.CustomTool;

namespace NewVRF.Modure
{
    /// <summary>
    /// Common helpers of the screens and calculations.
    /// </summary>
    public partial class CommonModule
    {
        /// <summary>Altitude step of the altitude-factor table (m).</summary>
        private const double cd_HaltStep = 200.0;

        /// <summary>
        /// Normalises an installation altitude to the step of the altitude-factor table:
        /// below sea level counts as 0, any other altitude is rounded up to the next step.
        /// </summary>
        public double Halt(double pd_Halt)
        {
            if (pd_Halt <= 0) return 0.0;
            return Math.Ceiling(pd_Halt / cd_HaltStep) * cd_HaltStep;
        }

        /// <summary>Picture of an outdoor unit (no art ships: a blank picture).</summary>
        public Image get_OutdoorPictureImage(string ps_FileName)
        {
            return new Bitmap(100, 100);
        }

        /// <summary>Picture of an indoor unit (no art ships: a blank picture).</summary>
        public Image get_IndoorPictureImage(string ps_Model)
        {
            return new Bitmap(100, 100);
        }

        /// <summary>-1 when the outdoor model of the system (ps_Nodes[0]) is no longer sold, else 0.</summary>
        public int Is_Outdoor_Sales_discontinuance(string ps_Series, List<string> ps_Nodes)
        {
            return Is_Outdoor_Sales_discontinuance(ps_Series, ps_Nodes[0]);
        }

        /// <summary>-1 when the outdoor model of the system is no longer sold, else 0.</summary>
        public int Is_Outdoor_Sales_discontinuance(string ps_Series, string ps_Outdr_Index)
        {
            DataRow ldr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { ps_Outdr_Index, ps_Series });
            if (ldr == null) return 0;
            DataTable ldt = STC_GLB.mgo_Dba.Get_OutdoorSpec(STC_GLB.Cnvrt_int(0, ldr["Outdr_Model"].ToString()));
            if (ldt.Rows.Count > 0 && STC_GLB.Cnvrt_int(0, ldt.Rows[0]["Sales_End"].ToString()) == 1) return -1;
            return 0;
        }

        /// <summary>A name without the characters that file names cannot hold.</summary>
        public string RemoveFileNoUseChar(string ps_Name)
        {
            foreach (char c in "\\/:*?\"<>|")
            {
                ps_Name = ps_Name.Replace(c.ToString(), "");
            }
            return ps_Name;
        }

        /// <summary>-1 when the indoor model is no longer sold, else 0.</summary>
        public int Is_Sales_discontinuance(string ps_Series, string ps_IndrType, string ps_IndrModel)
        {
            DataTable ldt = STC_GLB.mgo_Dba.Get_IndoorSpec(STC_GLB.Cnvrt_int(0, ps_IndrModel));
            if (ldt.Rows.Count > 0 && STC_GLB.Cnvrt_int(0, ldt.Rows[0]["Sales_End"].ToString()) == 1) return -1;
            return 0;
        }

        /// <summary>The outdoor model stored for the system ("" for a new one).</summary>
        public string get_OutdrModel(string ps_Series, string ps_Outdr_Index)
        {
            DataRow ldr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { ps_Outdr_Index, ps_Series });
            return (ldr == null) ? "" : ldr["Outdr_Model"].ToString();
        }

        /// <summary>Deletes the piping connection (branch groups) of the outdoor system.</summary>
        public void DeleteConnectionInfo(string ps_Outdr_Index)
        {
            foreach (DataRow ldr in Utils._dstOutdoor.Tables[(int)enm_OutdrDS.Connect].Select("Outdr_Index = " + STC_GLB.Cnvrt_int(0, ps_Outdr_Index)))
            {
                ldr.Delete();
            }
        }

        /// <summary>The first remote controller is always the one given: a lone second one moves up, a repeated one goes.</summary>
        public void ReplaceRC(ref string ps_RC1, ref string ps_RC2)
        {
            if (ps_RC1 == "")
            {
                ps_RC1 = ps_RC2;
                ps_RC2 = "";
            }
            if (ps_RC1 == ps_RC2) ps_RC2 = "";
        }

        /// <summary>The first remote controller of the indoor unit: the type's standard one when it has none.</summary>
        public string Add_Indispensable_Remocn(DataRow pdr_Indoor)
        {
            if (pdr_Indoor["RC1_Type"].ToString() != "" || pdr_Indoor["RC2_Type"].ToString() != "") return pdr_Indoor["RC1_Type"].ToString();
            DataTable ldt = STC_GLB.mgo_Dba.Select("SELECT Default_RC FROM M_IndoorType WHERE Series = @p0 AND INDR_Type = @p1", Utils._Series, pdr_Indoor["INDR_Type"].ToString());
            return (ldt.Rows.Count == 0) ? "" : ldt.Rows[0][0].ToString();
        }

        /// <summary>Sets the real pipe length of the system in the data set.</summary>
        public void set_realActPLength2dstOutdoor(string ps_Outdr_Index, double pd_Length)
        {
            DataRow ldr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { ps_Outdr_Index, Utils._Series });
            if (ldr != null) ldr["realActPLength"] = pd_Length;
        }

        /// <summary>Options of the outdoor unit belong to its model: they go when the model changes.</summary>
        public void Delete_partOutdoorOption(string ps_Outdr_Index, string ps_OldModel, string ps_NewModel)
        {
            if (ps_OldModel == ps_NewModel) return;
            STC_GLB.mgo_Dba.Execute("DELETE FROM D_OutdoorOption WHERE Outdr_Index = @p0 AND Series = @p1", ps_Outdr_Index, Utils._Series);
        }

        /// <summary>A new system gets the user options that every system of the series must have.</summary>
        public void Mandatry_UserOption(string ps_Series, string ps_Outdr_Index)
        {
            STC_GLB.mgo_Dba.Execute("INSERT INTO D_UserOption (Outdr_Index, Series, Optn_Kind, Nos) SELECT @p0, Series, Optn_Kind, 1 FROM M_UserOption " +
                                    "WHERE Series = @p1 AND Mandatory = 1", ps_Outdr_Index, ps_Series);
        }

        /// <summary>The protect flag of each listed outdoor system is its item's check.</summary>
        public void OutdoorProtectFlag(Macs_ListView po_List)
        {
            foreach (ListViewItemEx lo_Item in po_List.Items)
            {
                DataRow ldr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { lo_Item.ItemKey, Utils._Series });
                if (ldr != null) ldr["PrtectFlag"] = lo_Item.Checked ? 1 : 0;
            }
        }
    }
}
