namespace NewVRF
{
    /// <summary>Refrigerant-safety zone of a room; the values index the graph's series and texts.</summary>
    public enum enum_IEC
    {
        NoSafety = 0,
        LFL_Z1 = 1,
        LFL_Z2 = 2,
        LFL_Z3 = 3,
        Forbid = 4
    }
}
