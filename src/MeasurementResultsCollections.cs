/*
 * Describes the per-user and per-custom-gate result fields of an OFDM modulation accuracy
 * measurement as repeated attribute collections. CreateResultsCollections returns two collections.
 * Each pairs a read-only count attribute and an index attribute with a callback that takes the
 * parent collection and an index. CreateUserResultsInstance or CreateGateResultsInstance is that
 * callback, and it builds one group of fields for the given user or gate. Every field finds its
 * value through a selector dictionary whose keys name the signal, result, user or gate level, with
 * the instance index under the user or gate key. Visibility of each field comes from composed
 * state checkers that are built fresh for every instance.
 */
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.OFDMModAcc.Internal
{
	/// <summary>
	/// The class holds no state beyond the constants below, and every call builds new attribute and
	/// checker objects.
	/// </summary>
	internal static class MeasurementResultsCollections
	{
		/// <summary>
		/// Folder for the gate count, the gate index and every per-gate field.
		/// </summary>
		private const string GateMeasurementFolder = "Custom Gate";

		/// <summary>
		/// Folder for the user count, the user index and every per-user field.
		/// </summary>
		private const string UserMeasurementFolder = "User Results";

		/// <summary>
		/// Tag string of the measurement-enabled attribute, computed once. Every
		/// MeasurementResultStateChecker below is built from it, so all result fields follow the
		/// same enable switch.
		/// </summary>
		private static readonly string MeasurementEnabledTag = AttributeTag.OFDMModAccMeasurementEnabled.ToString();

		/// <summary>
		/// Returns the user collection first and the gate collection second, and callers enumerate
		/// them in that order.
		/// </summary>
		public static IEnumerable<IRepeatedAttributesCollection> CreateResultsCollections()
		{
			// One checker instance is shared by both count attributes and the gate index
			// attribute. The user index gets a DefaultStateChecker instead.
			MeasurementResultStateChecker stateChecker = new MeasurementResultStateChecker(MeasurementEnabledTag);
			List<IRepeatedAttributesCollection> list = new List<IRepeatedAttributesCollection>();
			// User collection: the count is read-only, defaults to 0 and is bounded 0 to
			// int.MaxValue, and its selector also fixes WLANResult 0. The index enum starts with
			// the single choice 0 and is marked ConfigureListDependent.
			list.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(AttributeFactory.CreateIntegerCoercibleAttribute(AttributeAccess.Read, UpdateBehavior.UpdatingAttribute, 10502197, new Dictionary<string, int> {
				{
					"WLANSignal",
					0
				},
				{
					"WLANResult",
					0
				}
			}, isCoercible: true, isSetableAfterCommit: true, "Number of Users", AttributeTag.OFDMModAccNumberOfUsers.ToString(), UserMeasurementFolder, stateChecker, 0L, new DefaultMetricUnitsChecker(Units.None), new global::NationalInstruments.InstrumentFramework.RFmx.RFSigAn.Range(0L, int.MaxValue), true), AttributeFactory.CreateEnumAttribute(AttributeAccess.Read, UpdateBehavior.ConfigureListDependent, 0, new Dictionary<string, int> { 
			{
				"WLANSignal",
				0
			} }, isCoercible: false, isSetableAfterCommit: true, "User Index", AttributeTag.OFDMModAccUserIndex.ToString(), UserMeasurementFolder, new DefaultStateChecker(), new Dictionary<long, string> { { 0L, "0" } }, 0L, true, false), CreateUserResultsInstance));
			// Gate collection: it has the same shape as the user one, but the count's selector
			// holds only WLANSignal 0 and its range is 0 to 100.
			list.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(AttributeFactory.CreateIntegerCoercibleAttribute(AttributeAccess.Read, UpdateBehavior.UpdatingAttribute, 10502168, new Dictionary<string, int> {
				{
					"WLANSignal",
					0
				}
			}, isCoercible: true, isSetableAfterCommit: true, "Power Number of Custom Gates", AttributeTag.OFDMModAccNumberOfCustomGates.ToString(), GateMeasurementFolder, stateChecker, 0L, new DefaultMetricUnitsChecker(Units.None), new global::NationalInstruments.InstrumentFramework.RFmx.RFSigAn.Range(0L, 100L), true), AttributeFactory.CreateEnumAttribute(AttributeAccess.Read, UpdateBehavior.ConfigureListDependent, 0, new Dictionary<string, int> { 
			{
				"WLANSignal",
				0
			} }, isCoercible: false, isSetableAfterCommit: true, "Gate Index", AttributeTag.OFDMModAccGateIndex.ToString(), GateMeasurementFolder, stateChecker, new Dictionary<long, string> { { 0L, "0" } }, 0L, true, false), CreateGateResultsInstance));
			return list;
		}

		/// <summary>
		/// Gate callback: wraps the four fields for the given gate index in a group.
		/// </summary>
		public static IRepeatedAttributeGroup CreateGateResultsInstance(IRepeatedAttributesCollection parent, int index)
		{
			List<IDriverAttribute> list = CreateGateResults(index);
			// The empty list has capacity 0 because gate and user groups are leaves and hold no
			// repeated collections of their own.
			List<IRepeatedAttributesCollection> childCollections = new List<IRepeatedAttributesCollection>(0);
			return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(list, childCollections);
		}

		/// <summary>
		/// Same pattern as the gate callback, but it builds the seven user fields for the given
		/// user index.
		/// </summary>
		public static IRepeatedAttributeGroup CreateUserResultsInstance(IRepeatedAttributesCollection parent, int index)
		{
			List<IDriverAttribute> list = CreateUserResults(index);
			List<IRepeatedAttributesCollection> childCollections = new List<IRepeatedAttributesCollection>(0);
			return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(list, childCollections);
		}

		/// <summary>
		/// Returns four read-only gate fields. Start and stop times are addressed by the
		/// OFDMModAccGate key, while power results sit under WLANResult 0 and OFDMModAccGateResult.
		/// For index 3 the selectors are WLANSignal 0 with OFDMModAccGate 3, and WLANSignal 0 with
		/// WLANResult 0 and OFDMModAccGateResult 3.
		/// </summary>
		private static List<IDriverAttribute> CreateGateResults(int index)
		{
			// Built per call, so each gate group has its own checker chain rather than sharing the
			// one from CreateResultsCollections. All four fields of one gate share the chain built
			// next.
			MeasurementResultStateChecker stateChecker = new MeasurementResultStateChecker(MeasurementEnabledTag);
			// Gate fields are shown only when the measurement is enabled and
			// OFDMModAccPowerMeasurementEnabled is true, so gate rows stay hidden while power results are off
			// even if the gate count is nonzero.
			VisibilityStateChecker visibilityStateChecker = new VisibilityStateChecker(new List<IStateChecker>
			{
				stateChecker,
				new AutoAttributeBasedVisibilityStateChecker(AttributeTag.OFDMModAccPowerMeasurementEnabled.ToString(), true)
			});
			List<IDriverAttribute> list = new List<IDriverAttribute>();
			// Times default to NaN until a result is read, have no range limit, and are shown in
			// seconds through SecondsFormatter.
			list.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Read, UpdateBehavior.UpdatingAttribute, 10502169, new Dictionary<string, int>
			{
				{
					"WLANSignal",
					0
				},
				{
					"OFDMModAccGate",
					index
				}
			}, isCoercible: true, isSetableAfterCommit: true, "Gate Start Time", AttributeTag.OFDMModAccGateStartTime.ToString(), GateMeasurementFolder, visibilityStateChecker, double.NaN, new DefaultMetricUnitsChecker(Units.Seconds), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new SecondsFormatter(), true));
			list.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Read, UpdateBehavior.UpdatingAttribute, 10502170, new Dictionary<string, int>
			{
				{
					"WLANSignal",
					0
				},
				{
					"OFDMModAccGate",
					index
				}
			}, isCoercible: true, isSetableAfterCommit: true, "Gate Stop Time", AttributeTag.OFDMModAccGateStopTime.ToString(), GateMeasurementFolder, visibilityStateChecker, double.NaN, new DefaultMetricUnitsChecker(Units.Seconds), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new SecondsFormatter(), true));
			// Power values are in dBm, formatted by LogUnitsFormatter, default to NaN and are
			// unbounded; the peak field below follows the same pattern.
			list.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Read, UpdateBehavior.UpdatingAttribute, 10502242, new Dictionary<string, int>
			{
				{
					"WLANSignal",
					0
				},
				{
					"WLANResult",
					0
				},
				{
					"OFDMModAccGateResult",
					index
				}
			}, isCoercible: true, isSetableAfterCommit: true, "Average Power Mean", AttributeTag.OFDMModAccPowerAverageMean.ToString(), GateMeasurementFolder, visibilityStateChecker, double.NaN, new DefaultMetricUnitsChecker(Units.DecibelsRelativeToMilliwatt), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true));
			list.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Read, UpdateBehavior.UpdatingAttribute, 10502243, new Dictionary<string, int>
			{
				{
					"WLANSignal",
					0
				},
				{
					"WLANResult",
					0
				},
				{
					"OFDMModAccGateResult",
					index
				}
			}, isCoercible: true, isSetableAfterCommit: true, "Peak Power Maximum", AttributeTag.OFDMModAccPowerPeakMaximum.ToString(), GateMeasurementFolder, visibilityStateChecker, double.NaN, new DefaultMetricUnitsChecker(Units.DecibelsRelativeToMilliwatt), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), new LogUnitsFormatter(), true));
			return list;
		}

		/// <summary>
		/// Builds one user's fields, where three visibility rules apply: EVM and MCS depend only on
		/// the PPDU type check, resource unit fields also need a multi-user standard, and the stream
		/// count also allows 802.11ac.
		/// </summary>
		private static List<IDriverAttribute> CreateUserResults(int index)
		{
			// Each of the three visibility chains below starts with this one checker, so all user
			// fields depend on the same enable switch.
			MeasurementResultStateChecker stateChecker = new MeasurementResultStateChecker(MeasurementEnabledTag);
			// The stream count is shown only when the measurement is enabled and the standard is
			// 802.11ac, 802.11be or 802.11ax; the PPDU type check marks the field Advanced for HT
			// mixed packets rather than hiding it.
			VisibilityStateChecker spaceTimeStreamsVisibility = new VisibilityStateChecker(new List<IStateChecker>
			{
				stateChecker,
				new StandardBasedVisibilityStateChecker(new List<StandardEnum>
				{
					StandardEnum.Standard802_11ac,
					StandardEnum.Standard802_11be,
					StandardEnum.Standard802_11ax
				}),
				new PPDUTypeBasedVisibilityStateChecker(AttributeTag.OFDMModAccPpduType.ToString(), new List<PPDUTypeEnum> { PPDUTypeEnum.Mixed }, Visibility.Advanced)
			});
			// Resource unit offset and size are limited to the multi-user standards 802.11be and
			// 802.11ax; unlike the stream count, 802.11ac is left out, so changing one list does
			// not change the other.
			VisibilityStateChecker resourceUnitVisibility = new VisibilityStateChecker(new List<IStateChecker>
			{
				stateChecker,
				new StandardBasedVisibilityStateChecker(new List<StandardEnum>
				{
					StandardEnum.Standard802_11be,
					StandardEnum.Standard802_11ax
				}),
				new PPDUTypeBasedVisibilityStateChecker(AttributeTag.OFDMModAccPpduType.ToString(), new List<PPDUTypeEnum> { PPDUTypeEnum.Mixed }, Visibility.Advanced)
			});
			// Chain for the three EVM fields and the MCS index. It has no standard checker, so
			// these fields are not filtered by standard, only by the enable switch and the PPDU
			// type rule.
			VisibilityStateChecker ppduTypeVisibility = new VisibilityStateChecker(new List<IStateChecker>
			{
				stateChecker,
				new PPDUTypeBasedVisibilityStateChecker(AttributeTag.OFDMModAccPpduType.ToString(), new List<PPDUTypeEnum> { PPDUTypeEnum.Mixed }, Visibility.Advanced)
			});
			// Fields are added in the order they appear in each user group: three EVM values, RU
			// offset, RU size, MCS index, then stream count.
			List<IDriverAttribute> list = new List<IDriverAttribute>();
			// Every EVM field reads stream result 0 only, so one value per user is shown whatever
			// the stream count; its units follow the OFDMModAccEvmUnit attribute through EVMUnitsChecker.
			list.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Read, UpdateBehavior.UpdatingAttribute, 10502263, new Dictionary<string, int>
			{
				{
					"WLANSignal",
					0
				},
				{
					"WLANResult",
					0
				},
				{
					"WLANUserResult",
					index
				},
				{
					"OFDMModAccStreamResult",
					0
				}
			}, isCoercible: true, isSetableAfterCommit: true, "RMS EVM Mean", AttributeTag.OFDMModAccUserRmsEvmMean.ToString(), UserMeasurementFolder, ppduTypeVisibility, double.NaN, new EVMUnitsChecker(AttributeTag.OFDMModAccEvmUnit.ToString()), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2, DoubleFormattingMode.PercentDefinedToDecimals, isSetableAfterConfigureList: true));
			// Data and pilot EVM use the same selector shape, units checker and formatting
			// arguments as RMS EVM Mean; only the attribute number and tag differ.
			list.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Read, UpdateBehavior.UpdatingAttribute, 10502264, new Dictionary<string, int>
			{
				{
					"WLANSignal",
					0
				},
				{
					"WLANResult",
					0
				},
				{
					"WLANUserResult",
					index
				},
				{
					"OFDMModAccStreamResult",
					0
				}
			}, isCoercible: true, isSetableAfterCommit: true, "Data RMS EVM Mean", AttributeTag.OFDMModAccUserDataRmsEvmMean.ToString(), UserMeasurementFolder, ppduTypeVisibility, double.NaN, new EVMUnitsChecker(AttributeTag.OFDMModAccEvmUnit.ToString()), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2, DoubleFormattingMode.PercentDefinedToDecimals, isSetableAfterConfigureList: true));
			list.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Read, UpdateBehavior.UpdatingAttribute, 10502265, new Dictionary<string, int>
			{
				{
					"WLANSignal",
					0
				},
				{
					"WLANResult",
					0
				},
				{
					"WLANUserResult",
					index
				},
				{
					"OFDMModAccStreamResult",
					0
				}
			}, isCoercible: true, isSetableAfterCommit: true, "Pilot RMS EVM Mean", AttributeTag.OFDMModAccUserPilotRmsEvmMean.ToString(), UserMeasurementFolder, ppduTypeVisibility, double.NaN, new EVMUnitsChecker(AttributeTag.OFDMModAccEvmUnit.ToString()), new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity), 2, DoubleFormattingMode.PercentDefinedToDecimals, isSetableAfterConfigureList: true));
			// Integer user fields have no stream key, so their selector ends at WLANUserResult.
			// For user 2 it is WLANSignal 0, WLANResult 0, WLANUserResult 2. They default to 0 and
			// accept the full int range.
			list.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.Read, UpdateBehavior.UpdatingAttribute, 10502196, new Dictionary<string, int>
			{
				{
					"WLANSignal",
					0
				},
				{
					"WLANResult",
					0
				},
				{
					"WLANUserResult",
					index
				}
			}, isCoercible: true, isSetableAfterCommit: true, "RU Offset", AttributeTag.OFDMModAccUserRuOffset.ToString(), UserMeasurementFolder, resourceUnitVisibility, 0L, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue), isSetableAfterConfigureList: true));
			// RU size shares resourceUnitVisibility with RU offset, so the two always show or hide
			// together.
			list.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.Read, UpdateBehavior.UpdatingAttribute, 10502195, new Dictionary<string, int>
			{
				{
					"WLANSignal",
					0
				},
				{
					"WLANResult",
					0
				},
				{
					"WLANUserResult",
					index
				}
			}, isCoercible: true, isSetableAfterCommit: true, "RU Size", AttributeTag.OFDMModAccUserRuSize.ToString(), UserMeasurementFolder, resourceUnitVisibility, 0L, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue), isSetableAfterConfigureList: true));
			// MCS uses ppduTypeVisibility rather than resourceUnitVisibility, so it stays
			// available outside the multi-user standards.
			list.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.Read, UpdateBehavior.UpdatingAttribute, 10502194, new Dictionary<string, int>
			{
				{
					"WLANSignal",
					0
				},
				{
					"WLANResult",
					0
				},
				{
					"WLANUserResult",
					index
				}
			}, isCoercible: true, isSetableAfterCommit: true, "MCS Index", AttributeTag.OFDMModAccUserMcsIndex.ToString(), UserMeasurementFolder, ppduTypeVisibility, 0L, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue), isSetableAfterConfigureList: true));
			// The stream count is the only field on spaceTimeStreamsVisibility. Adding a standard
			// to that list affects this field alone.
			list.Add(AttributeFactory.CreateIntegerAttribute(AttributeAccess.Read, UpdateBehavior.UpdatingAttribute, 10502201, new Dictionary<string, int>
			{
				{
					"WLANSignal",
					0
				},
				{
					"WLANResult",
					0
				},
				{
					"WLANUserResult",
					index
				}
			}, isCoercible: true, isSetableAfterCommit: true, "Number of Space Time Streams", AttributeTag.OFDMModAccUserNumberOfSpaceTimeStreams.ToString(), UserMeasurementFolder, spaceTimeStreamsVisibility, 0L, new DefaultMetricUnitsChecker(Units.None), new DefaultIntegerRangeChecker(int.MinValue, int.MaxValue), isSetableAfterConfigureList: true));
			// A new list is returned on each call, so groups for different users share no field
			// objects.
			return list;
		}
	}
}
