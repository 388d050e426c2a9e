namespace PortUsageAnalyzer_CUC
{
    /// <summary>
    /// One port's number paired with its display name.
    /// </summary>
    class PortIdNameCollection
    {
        internal int PortNumber;
        internal string PortName;
    }
}
