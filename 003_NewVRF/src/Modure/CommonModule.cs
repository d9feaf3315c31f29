using System;

namespace NewVRF.Modure
{
    /// <summary>
    /// Common helpers of the screens and calculations.
    /// </summary>
    public class CommonModule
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
    }
}
