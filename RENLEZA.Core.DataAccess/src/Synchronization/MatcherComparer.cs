
/*
 * Runs a fixed set of differs as one: RunDiffer hands the same target and source to each differ in
 * enumeration order; a null sequence throws only once RunDiffer iterates it.
 */
namespace RENLEZA.Core.DataAccess.Synchronization
{
	using System.Collections.Generic;

	public class MatcherComparer<TTarget, TSource> : IDiffer<TTarget, TSource> where TTarget : IWriteableEntityProvider where TSource : IEntityProvider
	{
		private readonly IEnumerable<IDiffer<TTarget, TSource>> _differs;

		public MatcherComparer(IEnumerable<IDiffer<TTarget, TSource>> differs)
		{
			_differs = differs;
		}

		public void RunDiffer(TTarget target, TSource source)
		{
			foreach (var differ in _differs)
			{
				differ.RunDiffer(target, source);
			}
		}
	}
}
