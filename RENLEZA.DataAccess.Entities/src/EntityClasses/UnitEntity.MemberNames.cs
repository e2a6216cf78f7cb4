namespace RENLEZA.DataAccess.Entities.EntityClasses {

	public partial class UnitEntity	{
		///<summary>Names of all the related entity properties.</summary>
		public static class MemberNames {

			///<summary>Member name DataPoints.</summary>
			public static readonly string DataPoints = "DataPoints";
			///<summary>Member name Localizations.</summary>
			public static readonly string Localizations = "Localizations";
			#region Included Code

			#endregion
		}
	}
}
