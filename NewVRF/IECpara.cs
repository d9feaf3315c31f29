namespace NewVRF
{
    /// <summary>
    /// The room that the refrigerant-safety graph shows: area (m2), volume (m3), installation
    /// height of the unit (m), refrigerant charge and the system's charge limit (kg).
    /// </summary>
    public class IECpara
    {
        public string RoomName { get; set; }
        public double Area { get; set; }
        public double Volume { get; set; }
        public double H0 { get; set; }
        public double RefCharge { get; set; }
        public double RefLimitSystem { get; set; }
        public bool Circ { get; set; }
    }
}
