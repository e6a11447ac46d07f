// Stand-in for the host instrument framework's measurement plug-in contract (not the real
// framework): the factory export, the measurement base class, result groupings and traces, with
// the public calls through which the host sets the traces up and runs the availability update.
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.Mode
{
    /// <summary>Marks the factory through which the host finds a measurement of a mode.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportMeasurementFactoryAttribute : Attribute
    {
        public ExportMeasurementFactoryAttribute(string measurement, string mode)
        {
            Measurement = measurement;
            Mode = mode;
        }

        public string Measurement { get; }
        public string Mode { get; }
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn.Internal
{
    using NationalInstruments.InstrumentFramework.RFSigAn;

    public abstract class BaseMeasurementResultsFormatter : IMeasurementResultsFormatter
    {
        public abstract IReadOnlyDictionary<string, IEnumerable<string>> GetResultGroupings();
    }
}

namespace NationalInstruments.InstrumentFramework.RFSigAn.Resources
{
    /// <summary>The host's own strings that the plug-in shows.</summary>
    public static class Strings
    {
        public const string LoadReferenceWaveform = "Load Reference Waveform";
        public const string Subcarrier = "Subcarrier";
        public const string Symbol = "Symbol";
    }
}

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    public enum AxisType { Logarithmic }

    public interface IMarkerCollection
    {
    }

    public interface IMeasurementResultsFormatter
    {
        /// <summary>Result tags by the label of the group they are shown under.</summary>
        IReadOnlyDictionary<string, IEnumerable<string>> GetResultGroupings();
    }

    public interface IMeasurementFactory
    {
        string MeasurementName { get; }
        int MeasurementEnabledAttributeIdentifier { get; }
        IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection);
    }

    public interface IMeasurement
    {
        string Name { get; }
        string ShortName { get; }
        bool SupportsCompositeMeasurement { get; }
        IDriverAttribute MeasurementEnabledAttribute { get; }
        IMeasurementSettingsPanel SettingsPanel { get; }
        IEnumerable<ITrace> DefaultVisibleTraces { get; }
        IEnumerable<IDriverAttribute> PrimaryResultsAttributes { get; }
        IEnumerable<ITrace> Traces { get; }
        IEnumerable<IDriverAttribute> CreateAttributes();
        IEnumerable<string> GetDataCaptureConfigurationAttributesTag();
        IEnumerable<IDriverAttribute> CreateResults();
        IMeasurementResultsFormatter CreateResultsFormatter();
        IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections();
        IEnumerable<IRepeatedAttributesCollection> CreateResultCollections();
        /// <summary>Creates the traces over the mode's attributes and the given measurement attributes, and keeps them.</summary>
        void SetUpTraces(IEnumerable<IDriverAttribute> measurementAttributes, IEnumerable<IRepeatedAttributesCollection> resultCollections);
        /// <summary>What the host runs after an acquisition; the attributes are the measurement's settings and results.</summary>
        void UpdateAvailability(IDriverOperations driverOperations, IDeviceCapabilities deviceCapabilities, IEnumerable<IDriverAttribute> measurementAttributes, IRepeatedAttributeSourceManager collectionManager);
    }

    public abstract class BaseMeasurement : IMeasurement
    {
        private readonly IEnumerable<IDriverAttribute> modeAttributes;
        private readonly IMarkerCollection modeMarkerCollection;

        protected BaseMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection)
        {
            this.modeAttributes = modeAttributes;
            this.modeMarkerCollection = modeMarkerCollection;
        }

        public abstract string Name { get; }
        public abstract string ShortName { get; }
        public abstract bool SupportsCompositeMeasurement { get; }
        public abstract IDriverAttribute MeasurementEnabledAttribute { get; }
        public abstract IMeasurementSettingsPanel SettingsPanel { get; }
        public abstract IEnumerable<ITrace> DefaultVisibleTraces { get; }
        public abstract IEnumerable<IDriverAttribute> PrimaryResultsAttributes { get; }
        public IEnumerable<ITrace> Traces { get; private set; }

        public abstract IEnumerable<IDriverAttribute> CreateAttributes();
        public abstract IEnumerable<string> GetDataCaptureConfigurationAttributesTag();
        public abstract IEnumerable<IDriverAttribute> CreateResults();
        public abstract IMeasurementResultsFormatter CreateResultsFormatter();
        public abstract IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections();
        public abstract IEnumerable<IRepeatedAttributesCollection> CreateResultCollections();
        public abstract IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection);
        protected abstract void UpdateResultsAvailability(IDriverOperations driverOperations, IDeviceCapabilities deviceCapabilities, IEnumerable<IDriverAttribute> modeAttributes, IRepeatedAttributeSourceManager collectionManager);

        public void SetUpTraces(IEnumerable<IDriverAttribute> measurementAttributes, IEnumerable<IRepeatedAttributesCollection> resultCollections)
        {
            Traces = CreateTraces(modeAttributes.Concat(measurementAttributes).ToList(), resultCollections, modeMarkerCollection).ToList();
        }

        public void UpdateAvailability(IDriverOperations driverOperations, IDeviceCapabilities deviceCapabilities, IEnumerable<IDriverAttribute> measurementAttributes, IRepeatedAttributeSourceManager collectionManager)
        {
            UpdateResultsAvailability(driverOperations, deviceCapabilities, modeAttributes.Concat(measurementAttributes).ToList(), collectionManager);
        }
    }

    public interface ITrace
    {
        string Label { get; }
        string ConfigurationName { get; }
        string XAxisLabel { get; }
        AxisType? AxisType { get; }
        IEnumerable<IDriverAttribute> AvailabilityAttributes { get; }
        Visibility Visibility { get; }
        void CheckState(IEnumerable<IDriverAttribute> modeAttributes, IRepeatedAttributeSourceManager collectionManager, IDeviceCapabilities deviceCapabilities);
        /// <summary>The data of each selector string: one for a single attribute, one per user for a user collection.</summary>
        IReadOnlyList<object> Fetch(IDriverOperations driverOperations);
    }

    public static class TraceFactory
    {
        public static ITrace CreateConstellationTrace(IDriverAttribute attribute, IEnumerable<IDriverAttribute> availabilityAttributes, string label, string configurationName)
            => new Trace(label, configurationName, null, null, availabilityAttributes, attribute, null);

        public static ITrace CreateConstellationTrace(IRepeatedAttributesCollection userCollection, IEnumerable<IDriverAttribute> availabilityAttributes, string label, string configurationName)
            => new Trace(label, configurationName, null, null, availabilityAttributes, null, userCollection);

        public static ITrace CreateModAccTrace(IDriverAttribute attribute, IEnumerable<IDriverAttribute> availabilityAttributes, string xAxisLabel, string label, string configurationName, AxisType axisType)
            => new Trace(label, configurationName, xAxisLabel, axisType, availabilityAttributes, attribute, null);

        public static ITrace CreateModAccTrace(IRepeatedAttributesCollection userCollection, IEnumerable<IDriverAttribute> availabilityAttributes, string xAxisLabel, string label, string configurationName, AxisType axisType)
            => new Trace(label, configurationName, xAxisLabel, axisType, availabilityAttributes, null, userCollection);

        public static ITrace CreateSpectralFlatnessMeanTrace(IDriverAttribute attribute, IEnumerable<IDriverAttribute> availabilityAttributes, string label, string configurationName)
            => new Trace(label, configurationName, null, null, availabilityAttributes, attribute, null);

        public static ITrace CreateModAccFrequencyTrace(IDriverAttribute attribute, IEnumerable<IDriverAttribute> availabilityAttributes, string label, string configurationName)
            => new Trace(label, configurationName, null, null, availabilityAttributes, attribute, null);

        public static ITrace CreateUnusedToneErrorMeanTrace(IDriverAttribute attribute, IEnumerable<IDriverAttribute> availabilityAttributes, string label, string configurationName)
            => new Trace(label, configurationName, null, null, availabilityAttributes, attribute, null);

        public static ITrace CreateEVMPointWaveformsTrace(IDriverAttribute attribute, string xAxisLabel, string label, string configurationName)
            => new Trace(label, configurationName, xAxisLabel, null, Enumerable.Empty<IDriverAttribute>(), attribute, null);

        private sealed class Trace : ITrace
        {
            private readonly IDriverAttribute attribute;
            private readonly IRepeatedAttributesCollection userCollection;

            public Trace(string label, string configurationName, string xAxisLabel, AxisType? axisType, IEnumerable<IDriverAttribute> availabilityAttributes, IDriverAttribute attribute, IRepeatedAttributesCollection userCollection)
            {
                Label = label;
                ConfigurationName = configurationName;
                XAxisLabel = xAxisLabel;
                AxisType = axisType;
                AvailabilityAttributes = availabilityAttributes;
                this.attribute = attribute;
                this.userCollection = userCollection;
            }

            public string Label { get; }
            public string ConfigurationName { get; }
            public string XAxisLabel { get; }
            public AxisType? AxisType { get; }
            public IEnumerable<IDriverAttribute> AvailabilityAttributes { get; }
            public Visibility Visibility => (attribute ?? userCollection.CountAttribute).Visibility;

            public void CheckState(IEnumerable<IDriverAttribute> modeAttributes, IRepeatedAttributeSourceManager collectionManager, IDeviceCapabilities deviceCapabilities)
            {
                if (userCollection == null)
                    attribute.CheckState(modeAttributes, deviceCapabilities);
                else
                    userCollection.CheckState(modeAttributes, collectionManager, deviceCapabilities);
            }

            public IReadOnlyList<object> Fetch(IDriverOperations driverOperations)
            {
                var attributes = userCollection == null ? new[] { attribute } : userCollection.Instances.SelectMany(instance => instance.Attributes);
                return attributes.Cast<TraceAttribute>().SelectMany(traceAttribute => traceAttribute.Fetch(driverOperations)).ToList();
            }
        }
    }
}
