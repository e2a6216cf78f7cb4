/*
 * Pairs a tag name, fixed at construction, with a changeable flag telling whether the tag is
 * selected for filtering.
 */
namespace DRAVEVIO.CT.Common.WinForms.Parameters.Filter
{
    public class FilterTag
    {
        private readonly string _tagName;

        public string TagName
        {
            get { return _tagName; }
        }

        public bool IsIncluded { get; set; }

        public FilterTag(string tagName, bool included)
        {
            _tagName = tagName;
            IsIncluded = included;
        }
    }
}
