namespace NewVRF.Modure
{
    /// <summary>
    /// Look-ups of the piping and wiring screens on the masters (their members stand in the
    /// other parts of this class).
    /// </summary>
    public partial class DataAccessIF_Class
    {
    }
}
