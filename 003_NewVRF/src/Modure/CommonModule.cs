using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using ClsSTC_GLB;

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
    }
}
