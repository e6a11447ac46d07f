/*
 * Command-line run of Host: reads a JSON capture, configures and commits the OFDMModAcc
 * measurement, loads the capture's values and traces into the simulated driver, runs Acquire and
 * prints what is visible. Settings go in by tag, then per gate, and are committed before driver
 * data is loaded; Acquire comes after the load. After the results, traces, groupings and
 * settings-panel layout are printed, the reference-waveform and noise-calibration actions are
 * pressed and their effects shown. Main returns 2 on a missing argument and 0 after a full run,
 * while any exception other than a rejected range ends it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Text.Json;
using NationalInstruments.InstrumentFramework.RFmx.Wlan;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace Example
{
    /// <summary>
    /// dotnet run --project example -- CAPTURE.json [REFERENCE.tdms]
    /// The capture gives the standard, the settings to apply by tag (and per gate), and what the
    /// simulated analyzer session holds: values as [id, selector string, value] and traces as
    /// [configuration name, selector string, plots].
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // The capture path is required; the reference waveform path is optional.
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- CAPTURE.json [REFERENCE.tdms]");
                return 2;
            }

            var capture = JsonDocument.Parse(File.ReadAllText(args[0])).RootElement;
            // A missing "standard" gives 802.11ax. A present one must spell a StandardEnum member
            // exactly, for example "Standard802_11ac", or Enum.Parse throws.
            var standard = capture.TryGetProperty("standard", out var standardName) ? Enum.Parse<StandardEnum>(standardName.GetString()) : StandardEnum.Standard802_11ax;

            var host = new Host(standard);
            Console.WriteLine($"Factory: {host.Factory.MeasurementName}, enable attribute {host.Factory.MeasurementEnabledAttributeIdentifier}");
            var measurement = host.Measurement;
            Console.WriteLine($"Measurement: {measurement.Name} ({measurement.ShortName}), composite: {measurement.SupportsCompositeMeasurement}, standard {standard}");
            Console.WriteLine($"Created {host.Attributes.Count} attributes, {host.Results.Count} results, {host.AttributeCollections.Count} attribute collection(s), {host.ResultCollections.Count} result collections, {measurement.Traces.Count()} traces");
            Console.WriteLine($"Primary result: {string.Join(", ", measurement.PrimaryResultsAttributes.Select(result => result.Name))}");
            Console.WriteLine($"Default visible traces: {string.Join(", ", measurement.DefaultVisibleTraces.Select(trace => trace.Label))}");

            Console.WriteLine("\nSettings:");
            // "settings" is required, and GetProperty throws without it. Settings are applied in
            // the JSON object's order, so a gate count listed here is set, and the gates rebuilt,
            // before the gates array below is read.
            foreach (var setting in capture.GetProperty("settings").EnumerateObject())
                Apply(setting.Name, setting.Value, () => host.Set(setting.Name, Value(setting.Value)));
            var gates = capture.TryGetProperty("gates", out var gateList) ? gateList.EnumerateArray().ToList() : new List<JsonElement>();
            // Only as many gate objects as there are instances are used: with 3 objects in the
            // capture and 2 gates, the third is ignored. The lambda captures the shared loop
            // variable gate, which holds the right value only because Apply invokes the lambda at
            // once.
            for (var gate = 0; gate < Math.Min(gates.Count, host.Gates.Instances.Count); gate++)
                foreach (var setting in gates[gate].EnumerateObject())
                    Apply($"gate {gate} {setting.Name}", setting.Value, () => host.SetGate(gate, setting.Name, Value(setting.Value)));
            // Writes everything set so far to the driver before the capture's own driver data is
            // loaded.
            host.Commit();

            // Each entry is [id, selector string, value]; Value keeps the JSON kind of the value.
            foreach (var entry in capture.GetProperty("values").EnumerateArray())
                host.Driver.LoadAttribute(entry[0].GetInt32(), entry[1].GetString(), Value(entry[2]));
            // Plots are read as an array of number arrays; how many a fetch needs depends on the
            // trace, for example four for a constellation.
            foreach (var entry in capture.GetProperty("traces").EnumerateArray())
                host.Driver.LoadTrace(entry[0].GetString(), entry[1].GetString(), entry[2].Deserialize<double[][]>());
            host.Acquire();

            Console.WriteLine("\nVisible results:");
            foreach (var result in host.Results.Where(Visible))
                Console.WriteLine($"  {result.Name} = {Show(result)}");
            // Rows are labelled with the collection's count attribute name and the zero-based
            // instance index.
            foreach (var collection in host.ResultCollections)
                for (var index = 0; index < collection.Instances.Count; index++)
                    foreach (var row in collection.Instances[index].Attributes.Where(Visible))
                        Console.WriteLine($"  {collection.CountAttribute.Name} row {index}: {row.Name} = {Show(row)}");

            Console.WriteLine("\nVisible traces:");
            foreach (var trace in measurement.Traces.Where(trace => trace.Visibility != Visibility.Hidden))
                Console.WriteLine($"  {trace.Label} [{trace.ConfigurationName}]: {string.Join("; ", trace.Fetch(host.Driver).Select(Describe))}");

            Console.WriteLine("\nResult groupings:");
            foreach (var group in host.Formatter.GetResultGroupings())
                Console.WriteLine($"  {group.Key}: {string.Join(", ", group.Value)}");
            Console.WriteLine($"\nData-capture configuration tags: {string.Join(", ", measurement.GetDataCaptureConfigurationAttributesTag())}");

            Console.WriteLine("\nSettings panel, tier one:");
            foreach (var row in host.Tier1())
                Console.WriteLine($"  row: {string.Join(" | ", row.Items.Select(item => item.Label))}");
            var tier2 = host.Tier2();
            Console.WriteLine($"Settings panel, tier two ({tier2.ShortName}, {tier2.Name}):");
            foreach (var group in tier2.CreateViewModelAttributes())
                Console.WriteLine($"  group \"{group.Label}\": {string.Join(" | ", group.Items.Select(Label))}");

            // Must be set before Execute, because the chooser reads ChosenFile when the action
            // runs; with no second argument it stays null.
            host.ChosenFile = args.Length > 1 ? args[1] : null;
            host.Execute("ReferenceWaveformFilePath");
            Console.WriteLine($"\nReference waveform: path \"{host.Attribute("ReferenceWaveformFilePath").ValueText}\", EVM reference data symbols mode {host.Attribute("OFDMModAccEvmReferenceDataSymbolsMode").ValueText}");
            // Both noise-calibration actions run against the same driver, and the calibrations it
            // records are printed next.
            host.Execute("OFDMModAccNoiseCalibrate");
            host.Execute("OFDMModAccNoiseCalibrateChannel");
            Console.WriteLine($"Noise calibrations: {string.Join(", ", host.Driver.NoiseCalibrations.Select(calibration => $"{calibration.Measurement} with shared LO {calibration.SharedLOConnectionEnabled}"))}; noise calibrate channel enabled: {host.Attribute("OFDMModAccNoiseCalibrateChannelEnabled").ValueText}");
            return 0;
        }

        /// <summary>
        /// Runs one setting and reports it. Only ArgumentOutOfRangeException, the range check's
        /// rejection, is caught, so an unknown tag or a value that cannot be converted stops the
        /// run.
        /// </summary>
        private static void Apply(string name, JsonElement value, Action apply)
        {
            try
            {
                apply();
                Console.WriteLine($"  {name} = {value}");
            }
            catch (ArgumentOutOfRangeException exception)
            {
                Console.WriteLine($"  {name} = {value} rejected: {exception.Message}");
            }
        }

        /// <summary>
        /// Maps a JSON value to the object SetValue and LoadAttribute receive: true or false to
        /// bool, a string to string, a whole number that fits in 64 bits to long, and any other
        /// number to double. So 3 gives 3L and 2.5 gives 2.5, while null, arrays and objects make
        /// GetDouble throw.
        /// </summary>
        private static object Value(JsonElement element) => element.ValueKind switch
        {
            JsonValueKind.True or JsonValueKind.False => element.GetBoolean(),
            JsonValueKind.String => element.GetString(),
            _ => element.TryGetInt64(out var integer) ? integer : element.GetDouble(),
        };

        /// <summary>
        /// Advanced attributes count as visible; only Hidden is filtered out.
        /// </summary>
        private static bool Visible(IDriverAttribute attribute) => attribute.Visibility != Visibility.Hidden;

        /// <summary>
        /// For example, value text 1.5 with units Decibel and Advanced visibility prints "1.5
        /// Decibel (advanced)".
        /// </summary>
        private static string Show(IDriverAttribute attribute)
        {
            var advanced = attribute.Visibility == Visibility.Advanced ? " (advanced)" : string.Empty;
            return $"{attribute.ValueText} {attribute.Units}{advanced}";
        }

        /// <summary>
        /// Recursive: a leaf prints its label, and a group prints its label and then its children
        /// in brackets, giving text such as "A[B, C[D]]".
        /// </summary>
        private static string Label(IViewModelAttribute item)
        {
            return item.Items.Count == 0 ? item.Label : $"{item.Label}[{string.Join(", ", item.Items.Select(Label))}]";
        }

        /// <summary>
        /// Matched by runtime type, one arm for each fetch shape: a single waveform, several plots,
        /// complex data and pilot plots, or (x, y) points; anything else falls back to ToString. An
        /// empty array prints its element type's default as the first value.
        /// </summary>
        private static string Describe(object data) => data switch
        {
            double[] waveform => $"{waveform.Length} values from {waveform.FirstOrDefault()}",
            double[][] plots => string.Join(", ", plots.Select(plot => $"{plot.Length} values from {plot.FirstOrDefault()}")),
            Complex[][] points => string.Join(", ", points.Select(plot => $"{plot.Length} points from {plot.FirstOrDefault()}")),
            ValueTuple<double, double>[] points => $"{points.Length} points from {points.FirstOrDefault()}",
            _ => data.ToString(),
        };
    }
}
