namespace NationalInstruments.InstrumentFramework.RFmx.Wlan
{
    /// <summary>
    /// Values of the mode's Standard attribute. Every standard but 802.11b is an OFDM standard.
    /// </summary>
    public enum StandardEnum
    {
        Standard802_11ag,
        Standard802_11b,
        Standard802_11j,
        Standard802_11p,
        Standard802_11n,
        Standard802_11ac,
        Standard802_11ax,
        Standard802_11be
    }

    /// <summary>
    /// Codes of the PPDU Type result.
    /// </summary>
    internal enum PPDUTypeEnum
    {
        Mixed = 1,
        Greenfield = 2,
        SU = 3,
        MU = 4,
        TriggerBased = 6
    }
}
