/*
 * Defines the custom gate collection: a count attribute, an index attribute, and
 * CreateGateInstance as the factory for each gate index. Each gate's group holds a start time and
 * a stop time, addressed to that gate through the OFDMModAccGate selector.
 */
namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.OFDMModAcc.Internal
{
    using System.Collections.Generic;
    using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
    using NationalInstruments.InstrumentFramework.RFSigAn;

    internal static class MeasurementRepeatedAttributesCollections
    {
        private const string GateMeasurementFolder = "OFDMModAcc Gate Configurations";

        public static IEnumerable<IRepeatedAttributesCollection> CreateRepeatedAttributesCollections()
        {
            var gateCollection = new List<IRepeatedAttributesCollection>();

            // The count is a coercible integer limited to 0 through 100 with a default of 0, so no
            // gates exist by default. Gate Index is read-only, must be queried, and starts with
            // the single entry 0.
            gateCollection.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(AttributeFactory.CreateIntegerCoercibleAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502168, new Dictionary<string, int>() { { "WLANSignal", 0 } }, true, false, "Number of Custom Gates", AttributeTag.OFDMModAccNumberOfCustomGates.ToString(), GateMeasurementFolder, new DefaultStateChecker(), 0, new DefaultMetricUnitsChecker(Units.None), new Range(0, 100), true), AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadOnly, UpdateBehavior.MustQuery, 0, new Dictionary<string, int>() { { "WLANSignal", 0 } }, false, false, "Gate Index", AttributeTag.OFDMModAccGateIndex.ToString(), GateMeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string>() { { 0, "0" } }, 0, true, false), CreateGateInstance));
            return gateCollection;
        }

        /// <summary>
        /// Each gate gets its own attribute list and an empty list of nested collections, so a gate
        /// contains no further collections.
        /// </summary>
        public static IRepeatedAttributeGroup CreateGateInstance(IRepeatedAttributesCollection parent, int index)
        {
            var gateAttributes = CreateGateAttributes(index);
            var repeatedAttributesCollections = new List<IRepeatedAttributesCollection>(0);
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(gateAttributes, repeatedAttributesCollections);
        }

        private static List<IDriverAttribute> CreateGateAttributes(int index)
        {
            var gateAttributes = new List<IDriverAttribute>();
            // The selector adds the gate index to signal 0, so each gate's start time addresses
            // only that gate. The default start is 0 s.
            gateAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502169, new Dictionary<string, int>() { { "WLANSignal", 0 }, { "OFDMModAccGate", index } }, true, false, "Gate Start Time", AttributeTag.OFDMModAccGateStartTime.ToString(), GateMeasurementFolder, new DefaultStateChecker(), 0.0, new DefaultMetricUnitsChecker(Units.Second), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new SecondsFormatter(), true));
            // The default stop time is 0.00001 s, that is 10 µs after the default start of 0.
            gateAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 10502170, new Dictionary<string, int>() { { "WLANSignal", 0 }, { "OFDMModAccGate", index } }, true, false, "Gate Stop Time", AttributeTag.OFDMModAccGateStopTime.ToString(), GateMeasurementFolder, new DefaultStateChecker(), 0.00001, new DefaultMetricUnitsChecker(Units.Second), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new SecondsFormatter(), true));
            return gateAttributes;
        }
    }
}
