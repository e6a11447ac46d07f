// Stand-in for the analyzer driver (not the real driver, and no instrument behind it): a simulated
// session. It answers with what the host loaded into it from a capture, attribute values by id
// and selector string and trace data by trace name and selector string, and it records what it
// is told: the values written and the noise calibrations asked for.
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    public interface IDriverOperations
    {
        object GetAttribute(int id, string selectorString);
        void SetAttribute(int id, string selectorString, object value);
        /// <summary>The trace's plots, each an array of values.</summary>
        double[][] FetchTrace(string traceName, string selectorString);
        void NoiseCalibrate(string measurement, bool sharedLOConnectionEnabled);
    }

    public sealed class SimulatedDriverSession : IDriverOperations
    {
        private readonly Dictionary<(int, string), object> values = new Dictionary<(int, string), object>();
        private readonly Dictionary<(string, string), double[][]> traces = new Dictionary<(string, string), double[][]>();

        public List<(int Id, string SelectorString, object Value)> Written { get; } = new List<(int, string, object)>();
        public List<(string Measurement, bool SharedLOConnectionEnabled)> NoiseCalibrations { get; } = new List<(string, bool)>();

        public void LoadAttribute(int id, string selectorString, object value) => values[(id, selectorString)] = value;

        public void LoadTrace(string traceName, string selectorString, double[][] plots) => traces[(traceName, selectorString)] = plots;

        public object GetAttribute(int id, string selectorString)
        {
            return values.TryGetValue((id, selectorString), out var value) ? value : throw new KeyNotFoundException($"The session holds no value of attribute {id} for \"{selectorString}\".");
        }

        public void SetAttribute(int id, string selectorString, object value)
        {
            Written.Add((id, selectorString, value));
            values[(id, selectorString)] = value;
        }

        public double[][] FetchTrace(string traceName, string selectorString)
        {
            return traces.TryGetValue((traceName, selectorString), out var plots) ? plots : throw new KeyNotFoundException($"The session holds no {traceName} data for \"{selectorString}\".");
        }

        public void NoiseCalibrate(string measurement, bool sharedLOConnectionEnabled) => NoiseCalibrations.Add((measurement, sharedLOConnectionEnabled));
    }
}
