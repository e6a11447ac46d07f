// Stand-in for the host instrument framework's state and units checkers (not the real framework):
// each reads the attributes it names, by tag, from the mode attributes it is handed.
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>Ordered from least to most restrictive, so combining checkers takes the largest.</summary>
    public enum Visibility { Visible, Advanced, Hidden }

    public interface IStateChecker
    {
        Visibility Check(IEnumerable<IDriverAttribute> modeAttributes, IDeviceCapabilities deviceCapabilities);
    }

    public class DefaultStateChecker : IStateChecker
    {
        public Visibility Check(IEnumerable<IDriverAttribute> modeAttributes, IDeviceCapabilities deviceCapabilities) => Visibility.Visible;
    }

    /// <summary>Visible when the boolean attribute with the tag has the value, else hidden.</summary>
    public class AutoAttributeBasedVisibilityStateChecker : IStateChecker
    {
        private readonly string tag;
        private readonly bool value;

        public AutoAttributeBasedVisibilityStateChecker(string tag, bool value)
        {
            this.tag = tag;
            this.value = value;
        }

        public Visibility Check(IEnumerable<IDriverAttribute> modeAttributes, IDeviceCapabilities deviceCapabilities)
        {
            return ((IBooleanAttribute)AttributeUtility.GetAttributeFromTag(modeAttributes, tag)).CurrentValue == value ? Visibility.Visible : Visibility.Hidden;
        }
    }

    public class MeasurementResultStateChecker : AutoAttributeBasedVisibilityStateChecker
    {
        public MeasurementResultStateChecker(string measurementEnabledTag) : base(measurementEnabledTag, true)
        {
        }
    }

    /// <summary>Hidden if any checker hides, else advanced if any is advanced, else visible.</summary>
    public class VisibilityStateChecker : IStateChecker
    {
        private readonly IEnumerable<IStateChecker> stateCheckers;

        public VisibilityStateChecker(IEnumerable<IStateChecker> stateCheckers)
        {
            this.stateCheckers = stateCheckers;
        }

        public Visibility Check(IEnumerable<IDriverAttribute> modeAttributes, IDeviceCapabilities deviceCapabilities)
        {
            return stateCheckers.Select(checker => checker.Check(modeAttributes, deviceCapabilities)).DefaultIfEmpty(Visibility.Visible).Max();
        }
    }

    public class MeasurementTraceStateChecker : VisibilityStateChecker
    {
        public MeasurementTraceStateChecker(string measurementEnabledTag, string tracesEnabledTag)
            : base(new[] { new MeasurementResultStateChecker(measurementEnabledTag), new MeasurementResultStateChecker(tracesEnabledTag) })
        {
        }
    }

    public interface IUnitsChecker
    {
        Units GetUnits(IEnumerable<IDriverAttribute> modeAttributes);
    }

    public class DefaultMetricUnitsChecker : IUnitsChecker
    {
        private readonly Units units;

        public DefaultMetricUnitsChecker(Units units)
        {
            this.units = units;
        }

        public Units GetUnits(IEnumerable<IDriverAttribute> modeAttributes) => units;
    }

    /// <summary>Percent when the EVM unit setting is 0, dB otherwise.</summary>
    public class EVMUnitsChecker : IUnitsChecker
    {
        private readonly string evmUnitTag;

        public EVMUnitsChecker(string evmUnitTag)
        {
            this.evmUnitTag = evmUnitTag;
        }

        public Units GetUnits(IEnumerable<IDriverAttribute> modeAttributes)
        {
            return ((Attribute<long>)AttributeUtility.GetAttributeFromTag(modeAttributes, evmUnitTag)).CurrentValue == 0 ? Units.Percent : Units.Decibel;
        }
    }
}
