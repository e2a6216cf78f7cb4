/*
 * Brings one data point from a source model into a target provider, either by creating it when the
 * source is new or by reconciling a source/target pair already linked through SyncItem.
 * RunSynchronization checks the pair, syncs the user-defined column descriptors, and then takes
 * one of three paths: it imports a new point, flags a local-only target as deleted, or goes on to
 * copy data. Related entities (units, tags, roles, bit fields, enums, column values) and plain
 * fields are copied only when the context asks for changed properties or the point was just
 * created. SynchronizeUnitLocalizations is a separate entry point that copies only localized unit
 * names between two providers. GroupSynchronizer must be set before a New source is imported,
 * because the parent group tree is built through it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using RENLEZA.Core.DataAccess.Synchronization.Contex;
using RENLEZA.Core.DataAccess.Synchronization.Entities;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns;
using RENLEZA.Core.DataAccess.Util;
using RENLEZA.DataAccess;
using RENLEZA.DataAccess.Entities.EntityClasses;
using RENLEZA.DataAccess.Entities.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;
using RENLEZA.DataAccess.Entities;

namespace RENLEZA.Core.DataAccess.Synchronization
{
	public class DataPointSynchronizer : TaggableEntitySynchronizerBase<SyncDataPoint, IDataPointSynchronizerContext, IWriteableDataEntityProvider>
	{
		private const string BothDataPointNullMessage = "Both source and target data points are null";
		private const string SourceDataPointIsNullMessage = "Source data point is null although target data point '{0}' is linked to data point '{1}'.";
		private const string TargetDataPointCanOnlyBeNull = "Target data point can only be null if the status of source data point '{0}' is set to [New].";
		private const string TargetDataPointIsNullMessage = "Target data point is null although source data point '{0}' is linked to data point '{1}'.";
		private const string SourceDataPointHasNoValidDataPoint = "Source data point '{0}' has no valid reference link to the target item.";
		private const string TargetDataPointhasNoValidReference = "Target has no valid reference link to the source data point '{0}'.";
		private const string CultureNotSupported = "Culture {0} is not supported by the target provider";
		/// <summary>
		/// Id columns left out when bit fields and their localizations are copied, so the target
		/// rows keep their own keys.
		/// </summary>
		private readonly List<string> _ignoredBitFieldProperties = new List<string> { "DpBfId", "Id", "DpId" };

		/// <summary>
		/// Only used when importing a New source, to build its parent group chain in the target; if
		/// it is unset there, that call throws a NullReferenceException.
		/// </summary>
		public GroupSynchronizer GroupSynchronizer { private get; set; }

		protected override void AddTagToEntity(ITaggableEntity target, AppTagEntity tagEntity)
		{
			TagUtil.SetDataPointTag((DataPointEntity)target, tagEntity, true);
		}

		protected override void RemoveTagFromEntity(ITaggableEntity target, AppTagEntity tagEntity)
		{
			TagUtil.RemoveDataPointTag((DataPointEntity)target, tagEntity, true);
		}

		public override void RunSynchronization(SyncDataPoint source, SyncDataPoint target, IWriteableDataEntityProvider targetProvider,
			IDataPointSynchronizerContext context)
		{
			if (context == null)
			{
				throw new ArgumentNullException("context");
			}
			// Throws unless the null cases are allowed and a non-null pair points at each other
			// through SyncItem.
			ValidateDataPointParameters(source, target);

			// Column descriptors are synchronized on every call, even when the method returns
			// early below.
			var columnSynchronizer = new ColumnSynchronizer<IWriteableDataEntityProvider>(UserDefinedColumnType.DataPoint);
			columnSynchronizer.RunSynchronization(targetProvider, context);

			//this variable is used in the end to determine if some datapoint properties has to be overwritten. 
			//If synchronization context's SynchronizeChangedProperies is set to true the datapoint properties are synchronized despite the source's status.
			bool isNew = false;

			// A New source is skipped entirely when ImportNewData is false; otherwise a freshly
			// created target replaces the one passed in.
			if (source != null && source.SyncStatus == SyncStatus.New)
			{
				isNew = true;
				if (!context.ImportNewData)
				{
					return;
				}

				target = targetProvider.CreateDataPointInstance();
				target.QualifiedName = source.QualifiedName;
				target.Hash = source.Hash;

				//create localized content instances (default, regardless of the context)
				foreach (AppLocaleEntity loc in targetProvider.GetLocales())
				{
					DataPointLocalizationEntity targetLoc = target.Localizations.AddNew();
					targetLoc.Locale = loc.LocaleId;
				}

				SyncGroup parentGroup = GroupSynchronizer.EnsureParentGroupTree((SyncGroup)source.ParentGroup, targetProvider);
				// The two-way link is exactly what ValidateDataPointParameters demands on later
				// runs.
				target.SyncItem = source;
				source.SyncItem = target;

				//mark all userdefinedcoumn descritors as changed. Because we are creating a new datapoint so none of the descriptors exist yet
				foreach (UserDefinedColumnValue udcValue in target.ColumnsList)
				{
					udcValue.Descriptor.SyncStatus = SyncStatus.Changed;
				}

				source.SyncStatus = target.SyncStatus = SyncStatus.Synced;
				parentGroup.DataPoints.Add(target);
				targetProvider.RegisterDataPoint(target);
				source.SyncStatus = target.SyncStatus = SyncStatus.Synced;
			}
			else if (target != null && target.SyncStatus == SyncStatus.Local)
			{
				if (context.DeleteLocalOnly)
				{
					target.IsDeleted = true;
				}
				return;
			}

			if (target == null)
			{
				return;
			}
			// Any target that reaches this point is kept, so an earlier deletion flag is cleared.
			if (target.IsDeleted)
			{
				target.IsDeleted = false;
			}

			// isNew forces the full copy, so a new point is filled even when
			// SynchronizeChangedProperties is off.
			if (context.SynchronizeChangedProperties || isNew)
			{
				SynchronizeRelatedEntities(source, target, targetProvider, context);
				SynchronizeDataPointEntityFields(context, source, target);
			}

			if (source != null)
			{
				source.SyncStatus = SyncStatus.Synced;
			}
			target.SyncStatus = SyncStatus.Synced;
		}

		/// <summary>
		/// Each group is gated by its own context flag, except user column values, which are always
		/// synchronized.
		/// </summary>
		private void SynchronizeRelatedEntities(SyncDataPoint source, SyncDataPoint target, IWriteableDataEntityProvider targetProvider, IDataPointSynchronizerContext context)
		{
			if (context.SynchronizeUnits)
			{
				SynchronizeUnits(source, target, targetProvider);
			}
			if (context.SynchronizeTags)
			{
				SynchronizeTags(source, target, targetProvider);
			}
			if (context.SynchronizeRoles)
			{
				SynchronizeRoles(source, target, targetProvider);
			}
			if (context.SynchronizeBitFields)
			{
				SynchronizeBitFields(source, target, targetProvider, context);
			}

			if (context.SynchronizeEnums)
			{
				SynchronizeEnums(source, target, targetProvider);
			}

			SynchronizeUserColumnsValues(source, target, context);
		}

		private void SynchronizeEnums(SyncDataPoint source, SyncDataPoint target, IWriteableDataEntityProvider targetProvider)
		{
			EnumEntity sourceEnum = source.Enum;
			// SingleOrDefault throws if the provider holds two enums with the same name.
			EnumEntity targetEnum = targetProvider.GetEnums().SingleOrDefault(x => source.EnumName == x.Name);
			if(sourceEnum == null && targetEnum == null)
			{
				return;
			}

			// No source enum means the target's enum is cleared; a missing target enum is created
			// by name only and registered before it is assigned.
			if(sourceEnum == null)
			{
				target.Enum = null;
				return;
			}

			if(targetEnum == null)
			{
				targetEnum = new EnumEntity { Name = sourceEnum.Name };
				targetProvider.RegisterEnum(targetEnum);
				target.Enum = targetEnum;
			}

			target.Enum = targetEnum;
		}

		private void SynchronizeBitFields(SyncDataPoint source, SyncDataPoint target, IWriteableDataEntityProvider targetProvider, IDataPointSynchronizerContext context)
		{
			// Bit fields are matched by Index; the method does nothing when neither side is a bit
			// field.
			if (!source.IsBitField && !target.IsBitField)
			{
				return;
			}

			target.IsBitField = source.IsBitField;

			// A target bit field whose Index is absent from the source is deleted. Its
			// localizations are flagged only for cultures in SynchronizationCultures, and the
			// invariant culture, whose Name is empty, is excluded.
			foreach (DpBitFieldEntity bitField in target.DpBitFields)
			{
				if (source.DpBitFields.SingleOrDefault(bf => bitField.Index == bf.Index) == null)
				{
					foreach (DpBitFieldLocalizedEntity bfLocal in bitField.DpBitFieldsLocalized)
					{
						IList<CultureInfo> cultures = context.SynchronizationCultures;
						CultureInfo culture = cultures.SingleOrDefault(locale => locale.Name == bfLocal.Locale);
						if (culture != null && culture.Name != string.Empty)
						{
							bfLocal.IsDeleted = true;
						}
					}
					bitField.IsDeleted = true;
				}
			}

			// Each source bit field is found by Index or added, then its fields, optional roles
			// and localizations are copied. Only localizations whose locale is in the synchronized
			// cultures are copied.
			foreach (DpBitFieldEntity sourceBf in source.DpBitFields)
			{
				DpBitFieldEntity targetBf = target.DpBitFields.SingleOrDefault(bf => bf.Index == sourceBf.Index);
				if (targetBf == null)
				{
					targetBf = new SyncDpBitField();
					target.DpBitFields.Add(targetBf);
				}
				SynchronizeEntityFields(sourceBf, targetBf, _ignoredBitFieldProperties);

				if (context.SynchronizeRoles)
				{
					SynchronizeRoles(sourceBf, targetBf, targetProvider);
				}

				foreach (DpBitFieldLocalizedEntity sourceBfLocal in sourceBf.DpBitFieldsLocalized)
				{
					CultureInfo culture = context.SynchronizationCultures.SingleOrDefault(locale => locale.Name == sourceBfLocal.Locale);
					if (culture != null)
					{
						DpBitFieldLocalizedEntity targetBfLocal = targetBf.DpBitFieldsLocalized.FirstOrDefault(bfl => bfl.Locale == sourceBfLocal.Locale)
							?? targetBf.DpBitFieldsLocalized.AddNew();

						SynchronizeEntityFields(sourceBfLocal, targetBfLocal, _ignoredBitFieldProperties);
					}
				}

				// Unlike the removal pass above, this pass applies no culture filter: any target
				// localization with no source row for the same locale is flagged deleted.
				foreach (DpBitFieldLocalizedEntity targetBfLocal in targetBf.DpBitFieldsLocalized)
				{
					DpBitFieldLocalizedEntity sourceBfLocal = sourceBf.DpBitFieldsLocalized.FirstOrDefault(bfl => bfl.Locale == targetBfLocal.Locale);
					if (sourceBfLocal == null)
					{
						targetBfLocal.IsDeleted = true;
					}
				}
			}
		}

		/// <summary>
		/// Roles are matched by Name. The target's roles are snapshotted with ToArray before
		/// removal, because RemoveRole changes the collection being iterated. Each source role then
		/// reuses the provider's role of that name, or a new one is registered, and it is added
		/// only if the target lacks it.
		/// </summary>
		private static void SynchronizeRoles(IRolableEntity source, IRolableEntity target, IWriteableEntityProvider targetProvider)
		{
			IEnumerable<RoleEntity> targetRoles = targetProvider.GetRoles();
			foreach (var targetRole in target.ReletedRoles.ToArray())
			{
				if (!source.ReletedRoles.Any(r => r.Name == targetRole.Name))
				{
					target.RemoveRole(targetRole);
				}
			}
			foreach (var sourceRole in source.ReletedRoles)
			{
				RoleEntity targetRole = targetRoles.SingleOrDefault(r => r.Name == sourceRole.Name);
				if (targetRole == null)
				{
					targetRole = CreateNewRole(sourceRole);
					targetProvider.RegisterRole(targetRole);
				}
				if (target.ReletedRoles.SingleOrDefault(r => r.Name == sourceRole.Name) == null)
				{
					target.AddRole(targetRole);
				}
			}
		}

		private static RoleEntity CreateNewRole(RoleEntity role)
		{
			return new RoleEntity { Name = role.Name };
		}

		private static void SynchronizeUnits(SyncDataPoint source, SyncDataPoint target, IWriteableDataEntityProvider provider)
		{
			// A missing unit, or one with no default name, clears the target's unit; a target
			// already on the same DefaultName is left alone.
			if (source.Unit == null || string.IsNullOrEmpty(source.Unit.DefaultName))
			{
				target.Unit = null;
				return;
			}
			string defaultName = source.Unit.DefaultName;
			if (target.Unit != null && target.Unit.DefaultName == defaultName)
			{
				return;
			}
			SyncUnit unit = provider.TryGetUnit(defaultName);

			// A unit the provider lacks is built with one row per provider locale, using the name
			// falling back to DefaultName. For example, source "kWh" with only a de row and
			// locales de/en gives en the name "kWh".
			if (unit == null)
			{
				unit = new SyncUnit { DefaultName = defaultName };
				foreach (AppLocaleEntity locale in provider.GetLocales())
				{
					UnitLocalizationEntity actLocal = source.Unit.TryGetLocalizedContent(locale.Culture);
					UnitLocalizationEntity targetLocal = unit.Localizations.AddNew();
					targetLocal.Locale = locale.LocaleId;
					targetLocal.LocalizedName = (actLocal == null) ? defaultName : actLocal.LocalizedName;
				}
				provider.RegisterUnit(unit);
			}
			target.Unit = unit;
		}

		/// <summary>
		/// Copies plain fields except IgnoredProperties, then each synchronized culture the source
		/// has a localization for, adding the target row when missing; cultures the source lacks
		/// leave the target untouched.
		/// </summary>
		private void SynchronizeDataPointEntityFields(IComparerContext context, DataPointEntity source, DataPointEntity target)
		{
			SynchronizeEntityFields(source, target, context.IgnoredProperties);
			foreach (CultureInfo culture in context.SynchronizationCultures)
			{
				DataPointLocalizationEntity actualLocal = source.TryGetLocalizedContent(culture);
				if (actualLocal != null)
				{
					DataPointLocalizationEntity targetLocal = target.TryGetLocalizedContent(culture);
					if (targetLocal == null)
					{
						targetLocal = target.Localizations.AddNew();
						targetLocal.Locale = culture.Name;
					}
					SynchronizeEntityFields(actualLocal, targetLocal, context.IgnoredLocalizedProperties);
				}
			}
		}

		/// <summary>
		/// Allowed states: source null with an unlinked target, or a New source with a null target;
		/// any pair of two non-null items must reference each other both ways.
		/// </summary>
		private static void ValidateDataPointParameters(SyncDataPoint source, SyncDataPoint target)
		{
			if (source == null && target == null)
			{
				throw new InvalidOperationException(BothDataPointNullMessage);
			}
			if (source == null)
			{
				if (target.SyncItem != null)
				{
					throw new ArgumentException(string.Format(SourceDataPointIsNullMessage, target.QualifiedName, target.SyncItem.Hash), "source");
				}
			}
			else if (source.SyncStatus != SyncStatus.New && target == null)
			{
				throw new ArgumentNullException("target", string.Format(TargetDataPointCanOnlyBeNull, source.QualifiedName));
			}

			if (target == null)
			{
				if (source.SyncItem != null)
				{
					throw new ArgumentException(string.Format(TargetDataPointIsNullMessage, source.QualifiedName, source.SyncItem.Hash), "source");
				}
			}
			else if (source != null)
			{
				if (source.SyncItem == null || !ReferenceEquals(source.SyncItem, target))
				{
					throw new InvalidOperationException(string.Format(SourceDataPointHasNoValidDataPoint, source.QualifiedName));
				}
				if (target.SyncItem == null || !ReferenceEquals(target.SyncItem, source))
				{
					throw new InvalidOperationException(string.Format(TargetDataPointhasNoValidReference, source.QualifiedName));
				}
			}
		}

		public void SynchronizeUnitLocalizations(IDataEntityProvider source, IDataEntityProvider target, IEnumerable<CultureInfo> cultures)
		{
			if (cultures == null)
			{
				throw new ArgumentNullException("cultures");
			}
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}
			// Every requested culture must be supported by the target, checked before anything is
			// changed.
			List<CultureInfo> supportedCultures = target.GetSupportedCultures();
			foreach (CultureInfo culture in cultures)
			{
				if (!supportedCultures.Contains(culture))
				{
					throw new InvalidOperationException(string.Format(CultureNotSupported, culture.EnglishName));
				}
			}

			// ToDictionary throws if two source units share a DefaultName.
			Dictionary<string, SyncUnit> sourceUnits = source.GetUnits().ToDictionary(srcUnit => srcUnit.DefaultName);
			// Every field except LocalizedName is ignored, so only the name is copied.
			List<string> ignoreFields = new UnitLocalizationEntity().Fields.Cast<IEntityField2>().Select(field => field.Name).ToList();
			ignoreFields.Remove(UnitLocalizationFields.LocalizedName.Name);

			foreach (SyncUnit actualUnit in target.GetUnits())
			{
				SyncUnit sourceUnit;
				bool matchFound = sourceUnits.TryGetValue(actualUnit.DefaultName, out sourceUnit);
				if (matchFound)
				{
					foreach (CultureInfo culture in cultures)
					{
						// Despite its name, sourceLoc belongs to the target's unit and receives
						// the copy. A missing row is first seeded with the unit's DefaultName, so
						// it keeps that name when the source unit has no row for the culture.
						UnitLocalizationEntity sourceLoc = actualUnit.TryGetLocalizedContent(culture);
						if (sourceLoc == null)
						{
							sourceLoc = actualUnit.Localizations.AddNew();
							sourceLoc.Locale = culture.Name;
							sourceLoc.LocalizedParentId = actualUnit.UnitId;
							sourceLoc.LocalizedName = actualUnit.DefaultName;
						}

						UnitLocalizationEntity targetLoc = sourceUnit.TryGetLocalizedContent(culture);
						if (targetLoc != null)
						{
							SynchronizeEntityFields(targetLoc, sourceLoc, ignoreFields);
						}
					}
				}
			}
		}

	}
}
