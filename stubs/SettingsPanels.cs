// Stand-in for the host instrument framework's settings-panel builders (not the real framework):
// instead of controls they make plain view models that pair a label with an attribute, or a
// label with the items of a row, group, auto composite or list-mode control.
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    public interface IViewModelAttribute
    {
        string Label { get; }
        /// <summary>The attribute of a single control; null for a row, group, composite or list.</summary>
        IDriverAttribute Attribute { get; }
        IReadOnlyList<IViewModelAttribute> Items { get; }
    }

    public delegate IEnumerable<IViewModelAttribute> ViewModelAttributeListCreatorDelegate();

    public interface IInstrumentPanelsTierTwoListItem
    {
        string ShortName { get; }
        string Name { get; }
        /// <summary>Runs the plug-in's creator delegate; the host asks only when the item is shown.</summary>
        IEnumerable<IViewModelAttribute> CreateViewModelAttributes();
    }

    public interface IMeasurementSettingsPanel
    {
        IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);
    }

    public interface IMeasurementSettingsPanelMultipleMeasurements : IMeasurementSettingsPanel
    {
        IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);
    }

    public interface ISettingsPanelBuilder
    {
        /// <summary>Asks the host's file chooser for a TDMS file and writes the chosen path into the attribute.</summary>
        void CreateTDMSFileDialog(IStringAttribute attribute, string title);
    }

    public interface ITierOneSettingsPanelBuilder : ISettingsPanelBuilder
    {
        IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(IEnumerable<IEnumerable<string>> rows, Dictionary<string, IDriverAttribute> attributeDictionary);
    }

    public interface ITierTwoSettingsPanelBuilder : ISettingsPanelBuilder
    {
        IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(IEnumerable<string> tags, Dictionary<string, IDriverAttribute> attributeDictionary);
        IEnumerable<IViewModelAttribute> CreateAutoCompositeViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary, IEnumerable<(string, string)> valueAndAutoTags);
        IEnumerable<IViewModelAttribute> CreateGroupWithAttributes(string label, IEnumerable<IViewModelAttribute> items);
        IEnumerable<IViewModelAttribute> CreateGroupViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IList<string>> groups);
        IEnumerable<IViewModelAttribute> CreateListModeControlViewModelAttributes(IEnumerable<IViewModelAttribute> columns);
        /// <summary>The collection's count, then the attributes with the tags in each of its instances.</summary>
        IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromCollection(string countTag, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary, IEnumerable<string> tags);
    }

    public sealed class ViewModelAttribute : IViewModelAttribute
    {
        public ViewModelAttribute(string label, IDriverAttribute attribute, IEnumerable<IViewModelAttribute> items)
        {
            Label = label;
            Attribute = attribute;
            Items = items.ToList();
        }

        public static IViewModelAttribute Of(IDriverAttribute attribute) => new ViewModelAttribute(attribute.Name, attribute, Enumerable.Empty<IViewModelAttribute>());

        public string Label { get; }
        public IDriverAttribute Attribute { get; }
        public IReadOnlyList<IViewModelAttribute> Items { get; }
    }

    /// <summary>Both tiers' builder; the host hands it the file chooser (title in, path or null out).</summary>
    public sealed class SettingsPanelBuilder : ITierOneSettingsPanelBuilder, ITierTwoSettingsPanelBuilder
    {
        private readonly Func<string, string> chooseFile;

        public SettingsPanelBuilder(Func<string, string> chooseFile)
        {
            this.chooseFile = chooseFile;
        }

        public void CreateTDMSFileDialog(IStringAttribute attribute, string title)
        {
            var path = chooseFile(title);
            if (path != null)
                attribute.CurrentValue = path;
        }

        public IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(IEnumerable<IEnumerable<string>> rows, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return rows.Select(row => new ViewModelAttribute(string.Empty, null, CreateViewModelAttributesFromTags(row, attributeDictionary))).ToList();
        }

        public IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(IEnumerable<string> tags, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return tags.Select(tag => ViewModelAttribute.Of(attributeDictionary[tag])).ToList();
        }

        public IEnumerable<IViewModelAttribute> CreateAutoCompositeViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary, IEnumerable<(string, string)> valueAndAutoTags)
        {
            return valueAndAutoTags.Select(pair => new ViewModelAttribute(attributeDictionary[pair.Item1].Name, null, CreateViewModelAttributesFromTags(new[] { pair.Item1, pair.Item2 }, attributeDictionary))).ToList();
        }

        public IEnumerable<IViewModelAttribute> CreateGroupWithAttributes(string label, IEnumerable<IViewModelAttribute> items)
        {
            return new[] { new ViewModelAttribute(label, null, items) };
        }

        public IEnumerable<IViewModelAttribute> CreateGroupViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IList<string>> groups)
        {
            return groups.SelectMany(group => CreateGroupWithAttributes(group.Key, CreateViewModelAttributesFromTags(group.Value, attributeDictionary))).ToList();
        }

        public IEnumerable<IViewModelAttribute> CreateListModeControlViewModelAttributes(IEnumerable<IViewModelAttribute> columns)
        {
            return new[] { new ViewModelAttribute(string.Empty, null, columns) };
        }

        public IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromCollection(string countTag, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary, IEnumerable<string> tags)
        {
            var collection = attributeCollectionDictionary[countTag];
            var instanceAttributes = collection.Instances.SelectMany(instance => tags.Select(tag => AttributeUtility.GetAttributeFromTag(instance.Attributes, tag)));
            return new[] { collection.CountAttribute }.Concat(instanceAttributes).Select(ViewModelAttribute.Of).ToList();
        }
    }

    public static class ListModeControlColumnParametersFactory
    {
        /// <summary>One column a tag, each pairing the label with the array attribute it lists.</summary>
        public static IEnumerable<IViewModelAttribute> CreateListModeControlColumnParameters(IEnumerable<string> arrayAttributeTags, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return arrayAttributeTags.Select(tag => ViewModelAttribute.Of(attributeDictionary[tag])).ToList();
        }
    }

    public static class InstrumentPanelsTierTwoListItemFactory
    {
        public static IInstrumentPanelsTierTwoListItem CreateInstrumentPanelsTierTwoListItem(string shortName, string name, ViewModelAttributeListCreatorDelegate viewModelAttributeListCreator)
        {
            return new InstrumentPanelsTierTwoListItem(shortName, name, viewModelAttributeListCreator);
        }

        private sealed class InstrumentPanelsTierTwoListItem : IInstrumentPanelsTierTwoListItem
        {
            private readonly ViewModelAttributeListCreatorDelegate viewModelAttributeListCreator;

            public InstrumentPanelsTierTwoListItem(string shortName, string name, ViewModelAttributeListCreatorDelegate viewModelAttributeListCreator)
            {
                ShortName = shortName;
                Name = name;
                this.viewModelAttributeListCreator = viewModelAttributeListCreator;
            }

            public string ShortName { get; }
            public string Name { get; }

            public IEnumerable<IViewModelAttribute> CreateViewModelAttributes() => viewModelAttributeListCreator();
        }
    }
}
