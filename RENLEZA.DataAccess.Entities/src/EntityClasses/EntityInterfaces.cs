/*
 * Declares contracts that entity classes implement on top of the LLBLGen IEntity2 base: localized
 * text per culture, a place in a group hierarchy, a qualified name, role assignment and tagging.
 * IEntityLocalization points each localization back to its ILocalizableEntity through ParentEntity
 * and LocalizedParentId, and IEntityTag points back to its ITaggableEntity through TaggedEntity.
 * IRolableEntity, IEntityTag and IEntityRoleRelation build on IWriteableEntity, which adds an
 * IsDeleted flag to IEntity2.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace RENLEZA.DataAccess.Entities.EntityClasses
{
	#region ILocalizableEntity

	public interface ILocalizableEntity
	{
		/// <summary>
		/// Two indexers offer the same lookup, keyed by a culture name string or by a CultureInfo.
		/// </summary>
		IEntityLocalization this[string cultureName] { get; }
		IEntityLocalization this[CultureInfo culture] { get; }
		IEnumerable<IEntityLocalization> Localizations { get; }
	}

	#endregion

	#region ILocalizationRoot

	public interface ILocalizationRoot
	{
		IEnumerable<IEntityLocalization> Localizations { get; }
	}

	#endregion

	#region IEntityLocalization

	public interface IEntityLocalization : IEntity2
	{
		int LocalizedParentId { get; }

		ILocalizableEntity ParentEntity { get; }

		string Locale { get; }
		CultureInfo Culture { get; }
		string LocalizedName { get; set; }
		string LocalizedDescription { get; set; }
	}

	#endregion

	#region IGroupedEntity

	public interface IGroupedEntity
	{
		GroupEntity ParentGroup { get; set; }
		GroupEntity GetRootGroup();
		bool IsChildOf(GroupEntity parent);
	}

	#endregion

	#region IQualifiedEntity

	public interface IQualifiedEntity
	{
		string QualifiedName { get; }
	}

	#endregion

	#region IRolableEntity

	public interface IRolableEntity : IWriteableEntity
	{
		IEnumerable<RoleEntity> ReletedRoles { get; }
		void AddRole(RoleEntity roleEntity);
		void RemoveRole(RoleEntity roleEntity);
	}

	#endregion

	#region ITaggableEntity

	public interface ITaggableEntity
	{
		IEnumerable Tags { get; }
		IEntityTag TryGetTag(AppTagEntity tagName);
		IEntityTag TryGetTag(string tagName);
		bool HasExplicitTag(AppTagEntity tagName);
		bool HasImplicitTag(AppTagEntity tagName);
		bool HasTag(AppTagEntity tagName);
		void BubbleTagStatusChange(IEntityTag tag);
	}

	#endregion

	#region IEntityTag

	public interface IEntityTag : IWriteableEntity
	{
		AppTagEntity AppTag { get; }
		/// <summary>
		/// Separates a tag set directly from one marked implicit, the two kinds that HasExplicitTag
		/// and HasImplicitTag query.
		/// </summary>
		bool IsImplicit { get; set; }
		ITaggableEntity TaggedEntity { get; }
	}

	#endregion

	#region IWriteableEntity

	public interface IWriteableEntity : IEntity2
	{
		bool IsDeleted { get; set; }
	}

	#endregion

	#region IEntityRoleRelation

	public interface IEntityRoleRelation : IWriteableEntity
	{
		RoleEntity Role { get; }
	}

	#endregion
}
