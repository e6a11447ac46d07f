namespace NationalInstruments.InstrumentFramework.RFmx.Wlan
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using NationalInstruments.InstrumentFramework.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

    /// <summary>
    /// Visible when the mode's standard is one of the given standards, else hidden.
    /// </summary>
    internal class StandardBasedVisibilityStateChecker : IStateChecker
    {
        private readonly IEnumerable<StandardEnum> standards;

        public StandardBasedVisibilityStateChecker(IEnumerable<StandardEnum> standards)
        {
            this.standards = standards;
        }

        public Visibility Check(IEnumerable<IDriverAttribute> modeAttributes, IDeviceCapabilities deviceCapabilities)
        {
            var standard = (StandardEnum)((Attribute<long>)AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.Standard.ToString())).CurrentValue;
            return standards.Contains(standard) ? Visibility.Visible : Visibility.Hidden;
        }
    }

    /// <summary>
    /// Shown for every OFDM standard, hidden for 802.11b.
    /// </summary>
    internal class OFDMAttributesVisibilityStateChecker : StandardBasedVisibilityStateChecker
    {
        public OFDMAttributesVisibilityStateChecker() :
            base(Enum.GetValues<StandardEnum>().Where(standard => standard != StandardEnum.Standard802_11b).ToArray())
        {
        }
    }

    /// <summary>
    /// The standard rule, and the power measurement switched on.
    /// </summary>
    internal class OFDMModAccPowerMeasurementAndStandardBasedVisibilityStateChecker : VisibilityStateChecker
    {
        public OFDMModAccPowerMeasurementAndStandardBasedVisibilityStateChecker(IEnumerable<StandardEnum> standards) :
            base(new IStateChecker[] {
                new StandardBasedVisibilityStateChecker(standards),
                new AutoAttributeBasedVisibilityStateChecker(AttributeTag.OFDMModAccPowerMeasurementEnabled.ToString(), true) })
        {
        }
    }

    /// <summary>
    /// Visible when the I/Q impairments are measured.
    /// </summary>
    internal class IQImpairmentsPerSubCarrierStateChecker : AutoAttributeBasedVisibilityStateChecker
    {
        public IQImpairmentsPerSubCarrierStateChecker() : base(AttributeTag.MeasureIQImpairments.ToString(), true)
        {
        }
    }

    /// <summary>
    /// When the PPDU type read under the tag is listed, the given visibility; when it is not, hidden
    /// if the given visibility is Visible, else visible.
    /// </summary>
    internal class PPDUTypeBasedVisibilityStateChecker : IStateChecker
    {
        private readonly string ppduTypeTag;
        private readonly IEnumerable<PPDUTypeEnum> ppduTypes;
        private readonly Visibility visibility;

        public PPDUTypeBasedVisibilityStateChecker(string ppduTypeTag, IEnumerable<PPDUTypeEnum> ppduTypes, Visibility visibility)
        {
            this.ppduTypeTag = ppduTypeTag;
            this.ppduTypes = ppduTypes;
            this.visibility = visibility;
        }

        public Visibility Check(IEnumerable<IDriverAttribute> modeAttributes, IDeviceCapabilities deviceCapabilities)
        {
            var ppduType = (PPDUTypeEnum)((Attribute<long>)AttributeUtility.GetAttributeFromTag(modeAttributes, ppduTypeTag)).CurrentValue;
            if (ppduTypes.Contains(ppduType))
                return visibility;
            return visibility == Visibility.Visible ? Visibility.Hidden : Visibility.Visible;
        }
    }
}
