// Stand-in for the host instrument framework's attribute model (not the real framework): plain
// attributes with only the members the plug-in and its host call. An attribute keeps its driver
// id and selector, its current value, a dirty flag, and the visibility and units its checkers give.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Numerics;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework
{
    public enum AttributeAccess { HVNM, Read, ReadOnly, ReadData }
}

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    public enum UpdateBehavior { MustIgnoreAndCompareValue, MustQuery, UpdatingAttribute, ConfigureListDependent, NotSettable, OnlyInFreshAcquisition, Measurement }

    public enum Units { None, Unknown, Second, Seconds, Hertz, Decibel, DeciBels, Dbm, DecibelsRelativeToMilliwatt, Degrees, Radians, Percent, PartsPerMillion }

    public enum DoubleFormattingMode { SignificantDigits, PercentDefinedToDecimals }

    public interface IRFmxAttribute
    {
        int Id { get; }
        IDictionary<string, int> Selector { get; }
    }

    public interface IDriverAttribute : IRFmxAttribute
    {
        string Name { get; }
        string Tag { get; }
        Visibility Visibility { get; }
        Units Units { get; }
        bool IsDirty { get; }
        string ValueText { get; }
        /// <summary>Reads the current value from the driver; a null selector string means the attribute's own.</summary>
        void Query(IDriverOperations driverOperations, string selectorString);
        void CheckState(IEnumerable<IDriverAttribute> modeAttributes, IDeviceCapabilities deviceCapabilities);
        /// <summary>Sets the value as the user or a loaded configuration gives it, through the range check.</summary>
        void SetValue(object value);
        /// <summary>Writes the current value to the driver, as the host does on commit.</summary>
        void Apply(IDriverOperations driverOperations);
    }

    public interface IBooleanAttribute : IDriverAttribute
    {
        bool CurrentValue { get; set; }
    }

    public interface IStringAttribute : IDriverAttribute
    {
        string CurrentValue { get; set; }
    }

    public interface IDeviceCapabilities
    {
    }

    public class Attribute<T> : IDriverAttribute
    {
        private readonly IStateChecker stateChecker;
        private readonly IUnitsChecker unitsChecker;
        private readonly RangeChecker rangeChecker;

        public Attribute(int id, IDictionary<string, int> selector, string name, string tag, string folder, IStateChecker stateChecker, IUnitsChecker unitsChecker, RangeChecker rangeChecker, T defaultValue)
        {
            Id = id;
            Selector = selector;
            Name = name;
            Tag = tag;
            Folder = folder;
            DefaultValue = defaultValue;
            this.stateChecker = stateChecker;
            this.unitsChecker = unitsChecker;
            this.rangeChecker = rangeChecker;
            CurrentValue = defaultValue;
        }

        public int Id { get; }
        public IDictionary<string, int> Selector { get; }
        public string Name { get; }
        public string Tag { get; }
        public string Folder { get; }
        public Visibility Visibility { get; private set; } = Visibility.Visible;
        public Units Units { get; private set; }
        public bool IsDirty { get; private set; }
        public T DefaultValue { get; }
        public T CurrentValue { get; set; }
        public virtual string ValueText => Convert.ToString(CurrentValue, CultureInfo.InvariantCulture);

        public void MarkDirty() => IsDirty = true;

        public void Query(IDriverOperations driverOperations, string selectorString)
        {
            CurrentValue = (T)Convert.ChangeType(driverOperations.GetAttribute(Id, selectorString ?? AttributeUtility.ToSelectorString(Selector)), typeof(T), CultureInfo.InvariantCulture);
        }

        public void CheckState(IEnumerable<IDriverAttribute> modeAttributes, IDeviceCapabilities deviceCapabilities)
        {
            Visibility = stateChecker.Check(modeAttributes, deviceCapabilities);
            Units = unitsChecker?.GetUnits(modeAttributes) ?? Units.None;
        }

        public void SetValue(object value)
        {
            var converted = (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
            rangeChecker?.Check(Name, Convert.ToDouble(converted, CultureInfo.InvariantCulture));
            CurrentValue = converted;
            MarkDirty();
        }

        public void Apply(IDriverOperations driverOperations)
        {
            driverOperations.SetAttribute(Id, AttributeUtility.ToSelectorString(Selector), CurrentValue);
            IsDirty = false;
        }
    }

    public class EnumAttribute<T> : Attribute<T>
    {
        public EnumAttribute(int id, IDictionary<string, int> selector, string name, string tag, string folder, IStateChecker stateChecker, IReadOnlyDictionary<T, string> valueTable, T defaultValue)
            : base(id, selector, name, tag, folder, stateChecker, null, null, defaultValue)
        {
            ValueTable = valueTable;
        }

        public IReadOnlyDictionary<T, string> ValueTable { get; }
        public override string ValueText => ValueTable.TryGetValue(CurrentValue, out var text) ? text : base.ValueText;
    }

    public class BooleanAttribute : Attribute<bool>, IBooleanAttribute
    {
        public BooleanAttribute(int id, IDictionary<string, int> selector, string name, string tag, string folder, IStateChecker stateChecker, bool defaultValue)
            : base(id, selector, name, tag, folder, stateChecker, null, null, defaultValue)
        {
        }
    }

    public class StringAttribute : Attribute<string>, IStringAttribute
    {
        public StringAttribute(int id, IDictionary<string, int> selector, string name, string tag, string folder, IStateChecker stateChecker, string defaultValue)
            : base(id, selector, name, tag, folder, stateChecker, null, null, defaultValue)
        {
        }
    }

    /// <summary>
    /// What the host runs when the user presses the action's control, before the attribute's own action.
    /// </summary>
    public abstract class ActionAttributeCustomVisualStrategy
    {
        public abstract Action ToExecute { get; }
    }

    public class ActionAttribute : StringAttribute
    {
        private readonly Action<IDriverOperations> action;

        public ActionAttribute(int id, IDictionary<string, int> selector, string name, string tag, string folder, IStateChecker stateChecker, ActionAttributeCustomVisualStrategy customVisualStrategy, Action<IDriverOperations> action)
            : base(id, selector, name, tag, folder, stateChecker, string.Empty)
        {
            CustomVisualStrategy = customVisualStrategy;
            this.action = action;
        }

        public ActionAttributeCustomVisualStrategy CustomVisualStrategy { get; }

        public void Execute(IDriverOperations driverOperations)
        {
            CustomVisualStrategy?.ToExecute?.Invoke();
            action(driverOperations);
        }
    }

    /// <summary>
    /// A trace's data attribute: fetched through its delegate, once per selector string, never queried.
    /// </summary>
    public class TraceAttribute : Attribute<object>
    {
        private readonly ISelectorStringsBuilder selectorStringsBuilder;
        private readonly Func<IDriverOperations, string, object> fetch;

        public TraceAttribute(IDictionary<string, int> selector, string label, string tag, string grouping, IStateChecker stateChecker, IUnitsChecker unitsChecker, ISelectorStringsBuilder selectorStringsBuilder, Func<IDriverOperations, string, object> fetch)
            : base(0, selector, label, tag, grouping, stateChecker, unitsChecker, null, null)
        {
            this.selectorStringsBuilder = selectorStringsBuilder;
            this.fetch = fetch;
        }

        public IEnumerable<object> Fetch(IDriverOperations driverOperations)
        {
            var selectorStrings = selectorStringsBuilder?.SelectorStrings ?? new[] { AttributeUtility.ToSelectorString(Selector) };
            return selectorStrings.Select(selectorString => fetch(driverOperations, selectorString)).ToList();
        }
    }

    public interface ISelectorStringsBuilder
    {
        IEnumerable<string> SelectorStrings { get; }
    }

    public class SingleElementSelectorStringsBuilder : ISelectorStringsBuilder
    {
        public SingleElementSelectorStringsBuilder(IDictionary<string, int> selector)
        {
            SelectorStrings = new[] { AttributeUtility.ToSelectorString(selector) };
        }

        public IEnumerable<string> SelectorStrings { get; }
    }

    public class RangeChecker
    {
        private readonly double lowerBound;
        private readonly double upperBound;

        public RangeChecker(double lowerBound, double upperBound)
        {
            this.lowerBound = lowerBound;
            this.upperBound = upperBound;
        }

        public void Check(string name, double value)
        {
            if (value < lowerBound || value > upperBound)
                throw new ArgumentOutOfRangeException(nameof(value), $"{name} must be from {lowerBound} to {upperBound}, not {value}.");
        }
    }

    public class DefaultDoubleRangeChecker : RangeChecker
    {
        public DefaultDoubleRangeChecker(double lower_bound, double upper_bound) : base(lower_bound, upper_bound)
        {
        }
    }

    public class DefaultIntegerRangeChecker : RangeChecker
    {
        public DefaultIntegerRangeChecker(long lower_bound, long upper_bound) : base(lower_bound, upper_bound)
        {
        }
    }

    /// <summary>Display formatters: the stand-in shows plain values, so they carry nothing.</summary>
    public interface IValueFormatter
    {
    }

    public class SecondsFormatter : IValueFormatter
    {
    }

    public class LogUnitsFormatter : IValueFormatter
    {
    }

    public class FrequencyFormatter : IValueFormatter
    {
    }

    public class PercentageFormatter : IValueFormatter
    {
    }

    public static class AttributeFactory
    {
        public delegate double[] FetchAnalogWaveformDelegate(IDriverOperations driverOperations, string selectorString);
        public delegate double[][] FetchWaveformArrayDelegate(IDriverOperations driverOperations, string selectorString);
        public delegate (double X, double Y)[] FetchPointArrayDelegate(IDriverOperations driverOperations, string selectorString);
        public delegate Complex[][] FetchComplexTraceArrayDelegate(IDriverOperations driverOperations, string selectorString);

        public static Attribute<long> CreateIntegerCoercibleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int id, IDictionary<string, int> selector, bool isCoercible, bool isSetableAfterCommit, string name, string tag, string folder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, RFmx.RFSigAn.Range range, bool isSetableAfterConfigureList)
        {
            return new Attribute<long>(id, selector, name, tag, folder, stateChecker, unitsChecker, range, defaultValue);
        }

        public static Attribute<long> CreateIntegerAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int id, IDictionary<string, int> selector, bool isCoercible, bool isSetableAfterCommit, string name, string tag, string folder, IStateChecker stateChecker, long defaultValue, IUnitsChecker unitsChecker, DefaultIntegerRangeChecker rangeChecker, bool isSetableAfterConfigureList)
        {
            return new Attribute<long>(id, selector, name, tag, folder, stateChecker, unitsChecker, rangeChecker, defaultValue);
        }

        public static Attribute<double> CreateDoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int id, IDictionary<string, int> selector, bool isCoercible, bool isSetableAfterCommit, string name, string tag, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, DefaultDoubleRangeChecker rangeChecker, IValueFormatter formatter, bool isSetableAfterConfigureList)
        {
            return new Attribute<double>(id, selector, name, tag, folder, stateChecker, unitsChecker, rangeChecker, defaultValue);
        }

        public static Attribute<double> CreateDoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int id, IDictionary<string, int> selector, bool isCoercible, bool isSetableAfterCommit, string name, string tag, string folder, IStateChecker stateChecker, double defaultValue, IUnitsChecker unitsChecker, DefaultDoubleRangeChecker rangeChecker, int significantDigits, DoubleFormattingMode formattingMode, bool isSetableAfterConfigureList)
        {
            return new Attribute<double>(id, selector, name, tag, folder, stateChecker, unitsChecker, rangeChecker, defaultValue);
        }

        public static EnumAttribute<T> CreateEnumAttribute<T>(AttributeAccess access, UpdateBehavior updateBehavior, int id, IDictionary<string, int> selector, bool isCoercible, bool isSetableAfterCommit, string name, string tag, string folder, IStateChecker stateChecker, Dictionary<T, string> valueTable, T defaultValue, bool isConfig, bool cacheValue)
        {
            return new EnumAttribute<T>(id, selector, name, tag, folder, stateChecker, valueTable, defaultValue);
        }

        public static BooleanAttribute CreateBooleanAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int id, IDictionary<string, int> selector, bool isCoercible, bool isSetableAfterCommit, string name, string tag, string folder, IStateChecker stateChecker, bool defaultValue)
        {
            return new BooleanAttribute(id, selector, name, tag, folder, stateChecker, defaultValue);
        }

        public static StringAttribute CreateStringAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int id, IDictionary<string, int> selector, bool isCoercible, bool isSetableAfterCommit, string name, string tag, string folder, IStateChecker stateChecker, string defaultValue)
        {
            return new StringAttribute(id, selector, name, tag, folder, stateChecker, defaultValue);
        }

        public static Attribute<string[]> CreateStringArrayAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int id, IDictionary<string, int> selector, bool isCoercible, bool isSetableAfterCommit, string name, string tag, string folder, IStateChecker stateChecker, string[] defaultValue)
        {
            return new Attribute<string[]>(id, selector, name, tag, folder, stateChecker, null, null, defaultValue);
        }

        public static ActionAttribute CreateActionAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int id, IDictionary<string, int> selector, bool isCoercible, bool isSetableAfterCommit, string name, string tag, string folder, IStateChecker stateChecker, ActionAttributeCustomVisualStrategy customVisualStrategy, Action<IDriverOperations> action)
        {
            return new ActionAttribute(id, selector, name, tag, folder, stateChecker, customVisualStrategy, action);
        }

        public static ActionAttribute CreateActionAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int id, IDictionary<string, int> selector, bool isCoercible, bool isSetableAfterCommit, string name, string tag, string folder, IStateChecker stateChecker, ActionAttributeCustomVisualStrategy customVisualStrategy, Action action)
        {
            return new ActionAttribute(id, selector, name, tag, folder, stateChecker, customVisualStrategy, driverOperations => action());
        }

        public static TraceAttribute CreateFloatWaveformAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int id, IDictionary<string, int> selector, bool isSetableAfterCommit, string label, string tag, string grouping, IStateChecker stateChecker, FetchAnalogWaveformDelegate fetch, IUnitsChecker unitsChecker, Units baseUnits, double defaultValue)
        {
            return new TraceAttribute(selector, label, tag, grouping, stateChecker, unitsChecker, null, fetch.Invoke);
        }

        public static TraceAttribute CreateFloatWaveformArrayAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int id, IDictionary<string, int> selector, bool isSetableAfterCommit, string label, string tag, string grouping, IStateChecker stateChecker, ISelectorStringsBuilder selectorStringsBuilder, FetchWaveformArrayDelegate fetch, IUnitsChecker unitsChecker, IEnumerable<string> plotLegendLabels)
        {
            return new TraceAttribute(selector, label, tag, grouping, stateChecker, unitsChecker, selectorStringsBuilder, fetch.Invoke);
        }

        public static TraceAttribute CreatePointWaveformArrayAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int id, IDictionary<string, int> selector, bool isSetableAfterCommit, string label, string tag, string grouping, IStateChecker stateChecker, ISelectorStringsBuilder selectorStringsBuilder, Units baseUnits, FetchPointArrayDelegate fetch, IUnitsChecker unitsChecker)
        {
            return new TraceAttribute(selector, label, tag, grouping, stateChecker, unitsChecker, selectorStringsBuilder, fetch.Invoke);
        }

        public static TraceAttribute CreateComplexSingleArrayAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int id, IDictionary<string, int> selector, bool isSetableAfterCommit, string label, string tag, string grouping, IStateChecker stateChecker, ISelectorStringsBuilder selectorStringsBuilder, FetchComplexTraceArrayDelegate fetch, IUnitsChecker unitsChecker, IEnumerable<string> plotLegendLabels)
        {
            return new TraceAttribute(selector, label, tag, grouping, stateChecker, unitsChecker, selectorStringsBuilder, fetch.Invoke);
        }
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    using NationalInstruments.InstrumentFramework.RFSigAn;

    public class Range : RangeChecker
    {
        public Range(long lower_bound, long upper_bound) : base(lower_bound, upper_bound)
        {
        }
    }

    public static class AttributeUtility
    {
        public static IDriverAttribute GetAttributeFromTag(IEnumerable<IDriverAttribute> attributes, string tag)
        {
            return attributes.FirstOrDefault(attribute => attribute.Tag == tag) ?? throw new KeyNotFoundException($"No attribute has the tag {tag}.");
        }

        public static IRepeatedAttributesCollection GetRepeatedAttributesCollectionFromIndexTag(IEnumerable<IRepeatedAttributesCollection> collections, string indexTag)
        {
            return collections.FirstOrDefault(collection => collection.IndexAttribute.Tag == indexTag) ?? throw new KeyNotFoundException($"No collection has the index tag {indexTag}.");
        }

        public static IDictionary<string, int> AppendSelectorString(IDriverAttribute indexAttribute, string key, int index)
        {
            return new Dictionary<string, int>(indexAttribute.Selector) { [key] = index };
        }

        /// <summary>The driver's selector string: "key:index" elements joined by '/'.</summary>
        public static string ToSelectorString(IDictionary<string, int> selector)
        {
            return string.Join("/", selector.Select(element => $"{element.Key}:{element.Value}"));
        }
    }
}
