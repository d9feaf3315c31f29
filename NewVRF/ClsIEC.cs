using System;
using System.Windows.Forms;
using NewVRF.Modure;
using System.Data.SqlClient;

namespace NewVRF
{
    public class ClsIEC
    {
        CommonModule CM = new CommonModule();

        #region Global Variables
        private double _RefLimit = 79.82;
        private double _RefLowA = 1.842;
        private double _LFL = 0.307;
        private double _LFL_Z2 = 0.75;
        private double _LFL_Z1 = 0.5;
        public string gs_Room = null;
        public double gd_H = 2.2;
        public double gd_H0 = 2.2;
        public double gd_RefCharge = 0.0;
        public double gd_RefLimitSystem = 0.0;
        private double _ATEL = 0.3;
        private bool _US = false;

        /// <summary>
        /// Unit under 304mm
        /// </summary>
        public bool gb_LowGround = false;
        /// <summary>
        /// Halt
        /// </summary>
        public double gd_Halt = 0.0;
        /// <summary>
        /// _AF0 is reset here but never read.
        /// </summary>
        private double _AF0 = 1.0;
        private double _AF = 1.0;
        /// <summary>
        /// Room circulation focus
        /// </summary>
        public bool gb_Circ = false;
        #endregion

        public ClsIEC(bool pb_US = false)
        {
            // US mode swaps in its own charge limit, low threshold and LFL. It must be chosen when
            // the object is created, because these values are read-only afterwards.
            _US = pb_US;
            if (_US)
            {
                _RefLimit = 79.56;
                _RefLowA = 1.836;
                _LFL = 0.306;
            }

            gd_Halt = 0.0;
            _AF0 = 1.0;
            _AF = 1.0;

            gb_Circ = false;
        }

        /// <summary>
        /// Limit of refrigerant Unit Type
        /// </summary>
        public double RefLimit
        {
            get { return _RefLimit; }
        }

        /// <summary>
        /// Free Area
        /// </summary>
        public double RefLowA
        {
            get { return _RefLowA; }
        }

        /// <summary>
        /// US (Bool)
        /// </summary>
        public bool US
        {
            get { return _US; }
        }

        /// <summary>
        /// ATEL of Refrigerant Unit
        /// </summary>
        public double ATEL
        {
            get { return _ATEL; }
        }

        /// <summary>
        /// Refrigerant limit of LFL
        /// </summary>
        /// <param name="pd_area">㎡</param>
        public double RefLimit_LFL(double pd_area)
        {
            // Allowed charge is LFL times effective height times area, scaled by the altitude
            // factor. For example, 0.307 × 2.2 × 10 × 1.0 gives about 6.75 for a 10 ㎡ room.
            return _LFL * Hr(gd_H0) * pd_area * _AF;
        }

        public double RefLimit_ATEL(double pd_area)
        {
            // The toxicity limit uses the raw installation height gd_H, not the capped height used
            // for the flammability limits.
            return _ATEL * gd_H * pd_area * _AF;
        }

        /// <summary>
        /// Refrigerant limit of LFL3 (No safety measures)
        /// </summary>
        /// <param name="pd_area">㎡</param>
        public double RefLimit_NoSM(double pd_area)
        {
            // This limit grows with the square root of the area rather than linearly. For example,
            // quadrupling the area from 4 to 16 ㎡ only doubles it.
            return 2.5 * Math.Pow(_LFL, 1.25) * Hr(gd_H0) * Math.Pow(pd_area, 1 / 2.0) * _AF;
        }

        /// <summary>
        /// Refrigerant limit of LFL1
        /// </summary>
        /// <param name="pd_area">㎡</param>
        public double RefLimit_Z1(double pd_area)
        {
            return _LFL * _LFL_Z1 * Hr(gd_H0) * pd_area * _AF;
        }

        /// <summary>
        /// Refrigerant limit of LFL2
        /// </summary>
        /// <param name="pd_area">The pd_area.</param>
        /// <returns></returns>
        public double RefLimit_Z2(double pd_area)
        {
            return _LFL * _LFL_Z2 * Hr(gd_H0) * pd_area * _AF;
        }

        /// <summary>
        /// Determines the zone.
        /// </summary>
        /// <param name="pd_area">The pd_area.</param>
        /// <param name="pd_ref">The pd_ref.</param>
        /// <returns></returns>
        public enum_IEC determineZone(double pd_area, double pd_ref = 0)
        {
            // A charge of zero means "not given", so the stored system charge is used instead. An
            // explicit zero can therefore never be checked.
            if (pd_ref == 0)
            {
                pd_ref = gd_RefCharge;
            }

            // The checks run in order from strictest to loosest. A charge above the absolute limit
            // is forbidden before any area-based test is applied.
            if (_RefLimit < pd_ref)
            {
                return enum_IEC.Forbid;
            }
            else if (pd_ref < _RefLowA)
            {
                return enum_IEC.NoSafety;
            }
            else if (pd_ref < RefLimit_Z1(pd_area))
            {
                // Within the Z1 band, a charge still below the no-measures limit is treated as
                // needing no safety.
                if (pd_ref < RefLimit_NoSM(pd_area))
                {
                    return enum_IEC.NoSafety;
                }
                else
                {
                    return enum_IEC.LFL_Z1;
                }
            }
            else if (pd_ref < RefLimit_Z2(pd_area))
            {
                return enum_IEC.LFL_Z2;
            }
            else
            {
                return enum_IEC.LFL_Z3;
            }
        }

        /// <summary>
        /// Determines the IEC.
        /// </summary>
        /// <param name="pd_area">The pd_area.</param>
        /// <param name="pd_ref">The pd_ref.</param>
        /// <returns></returns>
        public bool IsOverLFL(double pd_area, double pd_ref = 0)
        {
            if (pd_ref == 0)
            {
                pd_ref = gd_RefCharge;
            }

            if (RefLimit_LFL(pd_area) < pd_ref)
            {
                return true;
            }
            return false;
        }

        private double Hr(double pd_H0)
        {
            // Any height of 1.8 or more, or a room with circulation, is capped at 2.2. Only
            // heights below 1.8 are used as given, so a 1.2 m unit stays at 1.2.
            if (1.8 <= pd_H0 || gb_Circ)
            {
                pd_H0 = 2.2;
            }

            return pd_H0;
        }

        /// <summary>
        /// Determines the density
        /// </summary>
        /// <param name="pd_area">The pd_area.</param>
        /// <param name="pd_ref">The pd_ref.</param>
        /// <returns></returns>
        public double RefDensity(double pd_area, double pd_ref = 0)
        {
            if (pd_ref == 0)
            {
                pd_ref = gd_RefCharge;
            }

            double ld_Density = 0.0;
            // If the area, height or charge is zero, the density is reported as 0 instead of
            // dividing by zero. The ATEL check then reports that it is not exceeded.
            if (pd_area != 0.0 && gd_H != 0 && pd_ref != 0)
            {
                ld_Density = pd_ref / (pd_area * gd_H);
            }

            return ld_Density;
        }

        /// <summary>
        /// Determines the ATEL
        /// </summary>
        /// <param name="pd_area">The pd_area.</param>
        /// <param name="pd_ref">The pd_ref.</param>
        /// <returns></returns>
        public bool IsOverATEL(double pd_area, double pd_ref = 0)
        {
            if (pd_ref == 0)
            {
                pd_ref = gd_RefCharge;
            }

            if (_ATEL < RefDensity(pd_area, pd_ref))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        ///  AF Factor Input
        /// </summary>
        /// <param name="pd_Halt"></param>
        public void GetAF(double pd_Halt)
        {
            // The altitude is normalised first, and the factor _AF is then looked up for R32 at
            // that altitude. Every limit method multiplies by this factor.
            gd_Halt = CM.Halt(pd_Halt);
            _AF = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_AltitudeAF(Utils._RefrigR32, gd_Halt);
        }
    }
}
