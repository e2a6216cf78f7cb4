using System.Linq;

namespace RENLEZA.Framework.Plugins.ResourceAccessAssessors
{
    /// <summary>
    /// Grants access when every one of its assessors grants it.
    /// </summary>
    public class ConjunctiveResourceAccessAssessor<T> : IResourceAccessAssessor<T>
    {
        private readonly IResourceAccessAssessor<T>[] _assessors;

        public ConjunctiveResourceAccessAssessor(params IResourceAccessAssessor<T>[] assessors)
        {
            _assessors = assessors;
        }

        public bool CanAccess(T resource)
        {
            return _assessors.All(a => a.CanAccess(resource));
        }
    }
}
