/*
 * Supplies the operator lists offered by the text, numeric and date filter controls, plus a shared
 * operator-to-image map. Each list property builds a new List on every access, so a caller can
 * change its copy without affecting others. The image map is built once and reused. Every operator
 * that appears in the three non-empty lists has an entry in the image map.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DRAVEVIO.PLCRC.Common.Properties;

namespace DRAVEVIO.PLCRC.Common.Forms
{
	/// <summary>
	/// Provides FilterOperators for textboxes and number boxes
	/// </summary>
	internal static class OperatorsProvider
	{
		#region Static fileds

	    /// <summary>
	    /// Null until FilterImages is first read; after that it holds the one cached dictionary.
	    /// </summary>
	    private static Dictionary<FilterOperator, Image> _filterImages;

		#endregion

		#region Properties

		/// <summary>
		/// Empty filter for use with textboxes
		/// </summary>
        public static IEnumerable<FilterInfo> Empty
		{
			get
			{
				return new List<FilterInfo>
					   {
                       };
			}
		}

	    /// <summary>
	    /// Filter images for the filter operators
	    /// </summary>
	    public static Dictionary<FilterOperator, Image> FilterImages
	    {
            // The first read calls CreateFilterImages and stores the result. Later reads return
            // that same instance, so a change made to it is seen by every caller.
            get { return _filterImages ?? (_filterImages = CreateFilterImages()); }
	    }

	    /// <summary>
		/// Filter operators for to use with textboxes
		/// </summary>
		public static IEnumerable<FilterInfo> TextOperator
		{
			get
			{
			    // Text filters offer Like and RegEx in addition to the equality tests, with no
			    // ordering comparisons.
			    return new List<FilterInfo>
					   {
                           new FilterInfo(FilterOperator.Like, FilterResources.FilterWildcardText),
                           new FilterInfo(FilterOperator.Equality, FilterResources.FilterEqualsText),
                           new FilterInfo(FilterOperator.Inequality, FilterResources.FilterNotEqualsText),
                           new FilterInfo(FilterOperator.RegEx, FilterResources.FilterRegExText),
					   };
			}
		}

		/// <summary>
		/// Filter operators for to use with number inputs
		/// </summary>
		public static IEnumerable<FilterInfo> NumerticOperator
		{
			get
			{
				// Numeric filters get equality plus the four ordering comparisons, but not Like,
				// RegEx or Range.
				return new List<FilterInfo>
					   {
                            new FilterInfo(FilterOperator.Equality, FilterResources.FilterEqualsText),
                            new FilterInfo(FilterOperator.Inequality, FilterResources.FilterNotEqualsText),
                            new FilterInfo(FilterOperator.Greater, FilterResources.FilterGreaterText),
                            new FilterInfo(FilterOperator.GreaterOrEqual, FilterResources.FilterGreaterEqualsText),
                            new FilterInfo(FilterOperator.Less, FilterResources.FilterLessText),
                            new FilterInfo(FilterOperator.LessOrEqual, FilterResources.FilterLessEqualText)
					   };
			}
		}

		public static IEnumerable<FilterInfo> DateTimeOperator 
		{
			get
			{
				// Dates reuse the ordering operators with time-oriented wording, with Greater
				// paired with the newest text. They add Range, which appears in no other list.
				return new List<FilterInfo>
					   {
                            new FilterInfo(FilterOperator.Greater, FilterResources.FilterNewestText),
                            new FilterInfo(FilterOperator.GreaterOrEqual, FilterResources.FilterNewestEqualText),
                            new FilterInfo(FilterOperator.Less, FilterResources.FilterOlderText),
                            new FilterInfo(FilterOperator.LessOrEqual, FilterResources.FilterOlderEqualText),
                            new FilterInfo(FilterOperator.Range, FilterResources.FilterRangeText)
					   };
			}
		}

        #endregion

		#region Methods

        private static Dictionary<FilterOperator, Image> CreateFilterImages()
        {
            // Keys must be unique, because the collection initializer calls Add. A duplicate
            // operator here would throw ArgumentException when the map is first built.
            var images = new Dictionary<FilterOperator, Image>
            {
                { FilterOperator.Equality, Resources.Equal },
                { FilterOperator.Greater, Resources.Greater },
                { FilterOperator.GreaterOrEqual, Resources.GreaterThatOrEquals },
                { FilterOperator.Inequality, Resources.NotEquals },
                { FilterOperator.Less, Resources.LessThan },
                { FilterOperator.LessOrEqual, Resources.LessThanOrEqual },
                { FilterOperator.RegEx, Resources.RegEx },
                { FilterOperator.Like, Resources.Like },
                { FilterOperator.Range, Resources.Range }
            };

            return images;
        }

		#endregion
	}
}
