// Stand-in for the host instrument framework's repeated attribute collections (not the real
// framework): a count attribute, an index attribute and one group of attributes per instance,
// rebuilt through the plug-in's delegate whenever the count changes.
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    public interface IRepeatedAttributeGroup
    {
        IEnumerable<IDriverAttribute> Attributes { get; }
    }

    public interface IRepeatedAttributesCollection
    {
        IDriverAttribute CountAttribute { get; }
        IDriverAttribute IndexAttribute { get; }
        IReadOnlyList<IRepeatedAttributeGroup> Instances { get; }
        /// <summary>Builds one instance for each of the count attribute's current value.</summary>
        void RebuildInstances();
        /// <summary>Queries the count from the driver, rebuilds, and records the count in the manager.</summary>
        void QueryCountAttributes(IDriverOperations driverOperations, IRepeatedAttributeSourceManager collectionManager);
        /// <summary>Takes the count recorded under the count's id, if any, then checks every attribute.</summary>
        void CheckState(IEnumerable<IDriverAttribute> modeAttributes, IRepeatedAttributeSourceManager collectionManager, IDeviceCapabilities deviceCapabilities);
    }

    /// <summary>Counts of the collections, by the driver id of their count attribute.</summary>
    public interface IRepeatedAttributeSourceManager
    {
        void RecordCount(int countId, long count);
        bool TryGetCount(int countId, out long count);
    }

    public class RepeatedAttributeSourceManager : IRepeatedAttributeSourceManager
    {
        private readonly Dictionary<int, long> counts = new Dictionary<int, long>();

        public void RecordCount(int countId, long count) => counts[countId] = count;

        public bool TryGetCount(int countId, out long count) => counts.TryGetValue(countId, out count);
    }

    public static class RepeatedAttributeGroupFactory
    {
        public static IRepeatedAttributeGroup CreateRepeatedAttributeGroup(IEnumerable<IDriverAttribute> attributes, IEnumerable<IRepeatedAttributesCollection> repeatedAttributesCollections)
        {
            return new RepeatedAttributeGroup(attributes);
        }

        private sealed class RepeatedAttributeGroup : IRepeatedAttributeGroup
        {
            public RepeatedAttributeGroup(IEnumerable<IDriverAttribute> attributes)
            {
                Attributes = attributes;
            }

            public IEnumerable<IDriverAttribute> Attributes { get; }
        }
    }

    public static class RepeatedAttributesCollectionFactory
    {
        public delegate IRepeatedAttributeGroup CreateInstanceDelegate(IRepeatedAttributesCollection parent, int index);

        public static IRepeatedAttributesCollection CreateRepeatedAttributesCollection(IDriverAttribute countAttribute, IDriverAttribute indexAttribute, CreateInstanceDelegate createInstance)
        {
            return new RepeatedAttributesCollection((Attribute<long>)countAttribute, indexAttribute, createInstance);
        }

        private sealed class RepeatedAttributesCollection : IRepeatedAttributesCollection
        {
            private readonly Attribute<long> countAttribute;
            private readonly CreateInstanceDelegate createInstance;

            public RepeatedAttributesCollection(Attribute<long> countAttribute, IDriverAttribute indexAttribute, CreateInstanceDelegate createInstance)
            {
                this.countAttribute = countAttribute;
                IndexAttribute = indexAttribute;
                this.createInstance = createInstance;
                RebuildInstances();
            }

            public IDriverAttribute CountAttribute => countAttribute;
            public IDriverAttribute IndexAttribute { get; }
            public IReadOnlyList<IRepeatedAttributeGroup> Instances { get; private set; }

            public void RebuildInstances()
            {
                Instances = Enumerable.Range(0, (int)countAttribute.CurrentValue).Select(index => createInstance(this, index)).ToList();
            }

            public void QueryCountAttributes(IDriverOperations driverOperations, IRepeatedAttributeSourceManager collectionManager)
            {
                countAttribute.Query(driverOperations, null);
                RebuildInstances();
                collectionManager.RecordCount(countAttribute.Id, countAttribute.CurrentValue);
            }

            public void CheckState(IEnumerable<IDriverAttribute> modeAttributes, IRepeatedAttributeSourceManager collectionManager, IDeviceCapabilities deviceCapabilities)
            {
                if (collectionManager.TryGetCount(countAttribute.Id, out var count) && count != countAttribute.CurrentValue)
                {
                    countAttribute.CurrentValue = count;
                    RebuildInstances();
                }

                foreach (var attribute in new[] { CountAttribute, IndexAttribute }.Concat(Instances.SelectMany(instance => instance.Attributes)))
                    attribute.CheckState(modeAttributes, deviceCapabilities);
            }
        }
    }
}
