/*
 * Drives the Wlan OFDMModAcc plug-in as the instrument host would, against a simulated driver
 * session. The constructor finds the exported factory by reflection and builds the single Standard
 * mode attribute. It then asks the measurement for its attributes, results, formatter and repeated
 * collections, and wires traces to them last. Set and SetGate change values through each
 * attribute's SetValue, Commit writes them to Driver, and Acquire runs once capture data is in
 * Driver, updating availability before querying what is visible. Tier1, Tier2 and Execute expose
 * the settings panel and action controls, which share ChosenFile as the file chooser's answer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Wlan;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace Example
{
    /// <summary>
    /// The host application's part, and no more: it loads the plug-in through its export, builds
    /// the Wlan mode's Standard attribute, creates the measurement and all it declares, commits
    /// settings to the driver stand-in, and runs the availability update after an acquisition.
    /// </summary>
    public sealed class Host
    {
        /// <summary>
        /// Simple assembly name passed to Assembly.Load; if it cannot be loaded, FindFactory
        /// throws, and so does the Host constructor.
        /// </summary>
        public const string PlugInAssembly = "NationalInstruments.InstrumentFramework.RFmx.Wlan";
        /// <summary>
        /// Tag of the count attribute of the custom-gates collection; Gates finds the collection by
        /// it, and Set sends it down the rebuild path instead of a plain SetValue.
        /// </summary>
        public const string GateCountTag = "OFDMModAccNumberOfCustomGates";

        /// <summary>
        /// Holds just the Standard attribute. It goes to CreateMeasurement, heads the tag
        /// dictionary for the settings panel, and heads the list used for result-collection state
        /// checks, so checkers that read the standard by tag find it there.
        /// </summary>
        private readonly List<IDriverAttribute> modeAttributes;

        public Host(StandardEnum standard)
        {
            // Throws if the plug-in exports no factory, or several, for OFDMModAcc in Wlan.
            Factory = FindFactory("OFDMModAcc", "Wlan");
            // Value table for the Standard attribute, keyed by the enum's number: Standard802_11ag
            // gives 0 to "Standard802_11ag", and Standard802_11ax gives 6. The keys are long so
            // the attribute is an EnumAttribute<long>, which StandardBasedVisibilityStateChecker
            // casts to Attribute<long> to read the current value.
            var standards = Enum.GetValues<StandardEnum>().ToDictionary(value => (long)value, value => value.ToString());
            // Id 0 with an empty selector; this attribute is never written to Driver, because
            // Commit covers only the measurement's attributes and the gates. Its tag "Standard" is
            // the one the standard-based checkers look up.
            modeAttributes = new List<IDriverAttribute> { AttributeFactory.CreateEnumAttribute(AttributeAccess.HVNM, UpdateBehavior.MustIgnoreAndCompareValue, 0, new Dictionary<string, int>(), false, false, "Standard", "Standard", "Wlan", new DefaultStateChecker(), standards, (long)standard, true, false) };
            Measurement = Factory.CreateMeasurement(modeAttributes, null);
            Attributes = Measurement.CreateAttributes().ToList();
            Results = Measurement.CreateResults().ToList();
            Formatter = Measurement.CreateResultsFormatter();
            AttributeCollections = Measurement.CreateAttributeCollections().ToList();
            ResultCollections = Measurement.CreateResultCollections().ToList();
            // Runs last because it takes both the created attributes and the result collections.
            Measurement.SetUpTraces(Attributes, ResultCollections);
        }

        public IMeasurementFactory Factory { get; }
        public IMeasurement Measurement { get; }
        public List<IDriverAttribute> Attributes { get; }
        public List<IDriverAttribute> Results { get; }
        public IMeasurementResultsFormatter Formatter { get; }
        public List<IRepeatedAttributesCollection> AttributeCollections { get; }
        public List<IRepeatedAttributesCollection> ResultCollections { get; }
        /// <summary>
        /// Stands in for the analyzer session: Commit writes to it, Program loads capture values
        /// and traces into it, and Acquire and trace fetches read from it.
        /// </summary>
        public SimulatedDriverSession Driver { get; } = new SimulatedDriverSession();
        /// <summary>
        /// The same manager goes to UpdateAvailability, the count queries and CheckState in every
        /// Acquire for the life of this Host.
        /// </summary>
        public RepeatedAttributeSourceManager CollectionManager { get; } = new RepeatedAttributeSourceManager();

        /// <summary>The answer of the file chooser that the settings panel opens; null cancels.</summary>
        public string ChosenFile { get; set; }

        public static IMeasurementFactory FindFactory(string measurement, string mode)
        {
            // Single throws when no type, or more than one, carries an export attribute matching
            // both the measurement and the mode name.
            var factoryType = Assembly.Load(PlugInAssembly).GetTypes().Single(type =>
                type.GetCustomAttribute<ExportMeasurementFactoryAttribute>() is ExportMeasurementFactoryAttribute export && export.Measurement == measurement && export.Mode == mode);
            // Activator.CreateInstance needs a parameterless constructor on the factory type.
            return (IMeasurementFactory)Activator.CreateInstance(factoryType);
        }

        /// <summary>
        /// Searches only the measurement's attributes, not the mode attribute or collection rows;
        /// SetGate reaches the gate rows.
        /// </summary>
        public IDriverAttribute Attribute(string tag) => AttributeUtility.GetAttributeFromTag(Attributes, tag);

        /// <summary>
        /// Re-evaluated on each access; throws if no collection, or several, has the gate count as
        /// its count tag.
        /// </summary>
        public IRepeatedAttributesCollection Gates => AttributeCollections.Single(collection => collection.CountAttribute.Tag == GateCountTag);

        /// <summary>
        /// Sets a setting through its range check; the gate count rebuilds the gates.
        /// </summary>
        public void Set(string tag, object value)
        {
            // Every tag except the gate count is a plain range-checked set.
            if (tag != GateCountTag)
            {
                Attribute(tag).SetValue(value);
                return;
            }

            // The count is set first and the instances rebuilt second; if SetValue throws on
            // range, the rebuild is skipped and the old instances stay.
            Gates.CountAttribute.SetValue(value);
            Gates.RebuildInstances();
        }

        public void SetGate(int gate, string tag, object value)
        {
            // gate is a zero-based index into the current instances, so the gate count must be
            // set, and the gates rebuilt, before per-gate values are set.
            AttributeUtility.GetAttributeFromTag(Gates.Instances[gate].Attributes, tag).SetValue(value);
        }

        /// <summary>
        /// Writes every setting the driver sees to it, as the host does on commit.
        /// </summary>
        public void Commit()
        {
            // Writes measurement attributes with a non-zero id (id 0 ones, such as the traces, are
            // skipped), then the gate count, then every gate's row attributes in instance order.
            foreach (var attribute in Attributes.Where(attribute => attribute.Id != 0).Append(Gates.CountAttribute).Concat(Rows(Gates)))
                attribute.Apply(Driver);
        }

        /// <summary>
        /// After an acquisition: the measurement's availability update, then the result collections
        /// refreshed from the driver, then the visible results and rows queried.
        /// </summary>
        public void Acquire()
        {
            // One list of settings and results goes to UpdateAvailability and, behind the mode
            // attribute, to each collection's CheckState.
            var attributesAndResults = Attributes.Concat(Results).ToList();
            // Hidden results are skipped below, so any visibility change this call makes must
            // happen before that filter.
            Measurement.UpdateAvailability(Driver, null, attributesAndResults, CollectionManager);
            var all = modeAttributes.Concat(attributesAndResults).ToList();
            foreach (var collection in ResultCollections)
            {
                // Each result collection queries its counts from Driver before its state is
                // checked, and all collections finish both steps before any row is queried.
                collection.QueryCountAttributes(Driver, CollectionManager);
                collection.CheckState(all, CollectionManager, null);
            }

            // Covers the plain results and every row of every result collection; hidden ones are
            // not queried and keep their previous values.
            foreach (var result in Results.Concat(ResultCollections.SelectMany(Rows)).Where(result => result.Visibility != Visibility.Hidden))
                result.Query(Driver, null);
        }

        /// <summary>
        /// Flattens a collection into its rows: instances in order, each instance's attributes in
        /// turn; an empty collection gives nothing.
        /// </summary>
        public static IEnumerable<IDriverAttribute> Rows(IRepeatedAttributesCollection collection) => collection.Instances.SelectMany(instance => instance.Attributes);

        public IEnumerable<IViewModelAttribute> Tier1()
        {
            // The chooser callback ignores its title and returns ChosenFile as it stands when the
            // panel asks, not as it stood when Tier1 was called.
            return Measurement.SettingsPanel.CreateTier1ViewModelAttributes(new SettingsPanelBuilder(title => ChosenFile), AttributeDictionary(), CollectionDictionary());
        }

        public IInstrumentPanelsTierTwoListItem Tier2()
        {
            // The cast throws if the panel does not support multiple measurements, and Single
            // below needs exactly one tier-two item.
            var panel = (IMeasurementSettingsPanelMultipleMeasurements)Measurement.SettingsPanel;
            return panel.CreateTierTwoListItems(new SettingsPanelBuilder(title => ChosenFile), AttributeDictionary(), CollectionDictionary()).Single();
        }

        /// <summary>Presses an action attribute's control.</summary>
        public void Execute(string tag) => ((ActionAttribute)Attribute(tag)).Execute(Driver);

        /// <summary>
        /// Mode attribute first, then the measurement's; ToDictionary throws on any duplicate tag,
        /// including a clash with "Standard".
        /// </summary>
        private Dictionary<string, IDriverAttribute> AttributeDictionary() => modeAttributes.Concat(Attributes).ToDictionary(attribute => attribute.Tag);

        /// <summary>
        /// Keyed by count tag, the same key Gates searches by; a duplicate tag throws.
        /// </summary>
        private Dictionary<string, IRepeatedAttributesCollection> CollectionDictionary() => AttributeCollections.ToDictionary(collection => collection.CountAttribute.Tag);
    }
}
