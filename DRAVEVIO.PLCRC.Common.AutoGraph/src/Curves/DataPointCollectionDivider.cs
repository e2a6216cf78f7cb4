using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DRAVEVIO.PLCRC.Common.AutoGraph;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Curves
{

	internal class DataPointCollectionDivider
	{

		private readonly List<Fragment> fragments = new List<Fragment>();
		private readonly DataPointCollection pointsCollection;

		internal DataPointCollectionDivider(DataPointCollection points)
		{
			pointsCollection = points;
			fragments.Add(new Fragment(pointsCollection, 0, pointsCollection.Count - 1, DataPointOrder.NotMonotonic));
			ExcludeNans();
			DivideMonotonic();
		}

		private void DivideMonotonic()
		{
			for (var ii = 0; ii < fragments.Count; ii++)
			{
				var fragment = fragments[ii];
				var direction = fragment.Order;
				var prev = pointsCollection[fragment.StartIndex];
				for (var jj = fragment.StartIndex + 1; jj <= fragment.EndIndex; jj++)
				{
					var curr = pointsCollection[jj];
					if (MonotonicBroken(ref direction, curr, prev))
					{
						fragments.RemoveAt(ii);
						fragments.Insert(ii, fragment.Right(jj));
						fragments.Insert(ii, fragment.Left(jj - 1, direction));
						break;
					}
					prev = curr;
				}
				fragment.Order = direction;
			}
			fragments.RemoveAll(f => f.StartIndex > f.EndIndex);
		}

		private static bool MonotonicBroken(ref DataPointOrder direction, DataPoint curr, DataPoint prev)
		{
			var broke = false;
			switch (direction)
			{
				case DataPointOrder.NotMonotonic:
					if (curr.X > prev.X)
						direction = DataPointOrder.Ascending;
					else if (curr.X < prev.X)
						direction = DataPointOrder.Descending;
					break;
				case DataPointOrder.Ascending:
					if (curr.X < prev.X)
						broke = true;
					break;
				case DataPointOrder.Descending:
					if (curr.X > prev.X)
						broke = true;
					break;
			}
			return broke;
		}

		private void ExcludeNans()
		{
			for (var ii = 0; ii < fragments.Count; ii++)
			{
				var fragment = fragments[ii];
				for (var jj = fragment.StartIndex; jj <= fragment.EndIndex; jj++)
				{
					if (pointsCollection[jj].YIsNan)
					{
						fragments.RemoveAt(ii);
						fragments.Insert(ii, fragment.Right(jj + 1));
						fragments.Insert(ii, fragment.Left(jj - 1));
						break;
					}
				}
			}
			fragments.RemoveAll(f => f.StartIndex > f.EndIndex);
		}

		public IEnumerable<Fragment> GetFragments(int startIndex, int endIndex)
		{
			return from f in fragments
						 where f.EndIndex >= startIndex && f.StartIndex <= endIndex
						 select f;
		}

		public IEnumerable<Fragment> OverlapingFragments(double xValue, double xValueNext)
		{
			return from fragment in fragments
						 where fragment.Overlaps(xValue, xValueNext)
						 select fragment.OverlapingFragment(xValue, xValueNext);
		}
	}

	/// <summary>
	/// Fragment of data points.
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("Fragment {StartIndex} - {EndIndex} {Order}")]
	public class Fragment
	{
		private readonly DataPointCollection datapointCollection;
		private readonly List<DataPoint> rawPoints;

		internal DataPointOrder Order { get; set; }

		/// <summary>
		/// Gets the index of the start.
		/// </summary>
		/// <value>The index of the start.</value>
		public int StartIndex { get; private set; }

		/// <summary>
		/// Gets the index of the end.
		/// </summary>
		/// <value>The index of the end.</value>
		public int EndIndex { get; private set; }

		internal Fragment(int startIndex, int endIndex, DataPointOrder order) : this(null, startIndex, endIndex, order) { }
		internal Fragment(DataPointCollection points, int startIndex, int endIndex) : this(points, startIndex, endIndex, DataPointOrder.NotMonotonic) { }
		internal Fragment(DataPointCollection points, int startIndex, int endIndex, DataPointOrder order)
		{
			datapointCollection = points;
			if (points != null)
				rawPoints = points.dataPoints;
			StartIndex = startIndex;
			EndIndex = endIndex;
			Order = order;
		}

		/// <summary>
		/// Gets the count of the datapoints in the fragment.
		/// </summary>
		/// <value>The count.</value>
		public int Count {
			get { return EndIndex - StartIndex + 1; }
		}

		/// <summary>
		/// Gets a value indicating whether data points are contained in this instance.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if contains data; otherwise, <c>false</c>.
		/// </value>
		public bool ContainsData {
			get { return Count > 0; }
		}

		/// <summary>
		/// Gets the datapoints of the fragment.
		/// </summary>
		/// <returns></returns>
		public IEnumerable<DataPoint> GetPoints()
		{
			for (var ii = StartIndex; ii <= EndIndex; ii++)
				yield return rawPoints[ii];
		}

		/// <summary>
		/// Gets the first DataPoint of the fragment.
		/// </summary>
		/// <returns></returns>
		public DataPoint GetFirst()
		{
			return rawPoints[StartIndex];
		}

		/// <summary>
		/// Gets the last DataPoint of the fragment.
		/// </summary>
		/// <returns></returns>
		public DataPoint GetLast()
		{
			return rawPoints[EndIndex];
		}

		internal Fragment Right(int startIndex)
		{
			return new Fragment(datapointCollection, startIndex, EndIndex, Order);
		}

		internal Fragment Left(int endIndex)
		{
			return Left(endIndex, Order);
		}

		internal Fragment Left(int endIndex, DataPointOrder order)
		{
			return new Fragment(datapointCollection, StartIndex, endIndex, order);
		}

		/// <summary>
		/// Divides the Fragment into smaller fragments. Fragment dimensions are determined by 
		/// delegate that takes X value of the fragments lower boundary and returns step size.
		/// </summary>
		/// <param name="xStepAt"></param>
		public IEnumerable<Fragment> Divide(Func<double, double> xStepAt)
		{
			var xRef = GetFirst().X;
			var ascending = (Order == DataPointOrder.Ascending);
			var start = StartIndex;
			while (start < EndIndex)
			{
				if (ascending)
					xRef += xStepAt(xRef);
				else
					xRef -= xStepAt(xRef);
				var end = QFindEnd(xRef, start);
				yield return new Fragment(datapointCollection, start, end, Order);
				start = end;
			}
		}

		internal bool Overlaps(double xValue, double xValueNext)
		{
			if (Order == DataPointOrder.Ascending)
				return OverlapsAscending(xValue, xValueNext);
			if (Order == DataPointOrder.Descending)
				return OverlapsDescending(xValue, xValueNext);
			return GetPoints().Any(p => p.X >= xValue && p.X <= xValueNext);
		}

		internal Fragment OverlapingFragment(double xValue, double xValueNext)
		{
			if (Order == DataPointOrder.NotMonotonic)
				return this;
			var first = Math.Min(xValue, xValueNext);
			var next = Math.Max(xValue, xValueNext);
			if (Order == DataPointOrder.Descending)
			{
				var swap = first;
				first = next;
				next = swap;
			}
			var start = QFindStart(first);
			var end = QFindEnd(next, start);
			return new Fragment(datapointCollection, start, end, Order);
		}

		/// <summary>
		/// Calculates the min and max extend value.
		/// </summary>
		/// <param name="minExtendValue">The min extend value.</param>
		/// <param name="maxExtendValue">The max extend value.</param>
		public void CalculateExtendValues(out double minExtendValue, out double maxExtendValue)
		{
			var mm = datapointCollection.GetMinMax(this);
			minExtendValue = mm.Minimum;
			maxExtendValue = mm.Maximum;
		}

		private int QFindStart(double xRef)
		{
			var start = StartIndex;
			var end = EndIndex;
			QFind(xRef, ref start, ref end);
			return start;
		}

		private int QFindEnd(double xRef, int start)
		{
			var end = EndIndex;
			QFind(xRef, ref start, ref end);
			return end;
		}

		private void QFind(double xRef, ref int startIndex, ref int endIndex)
		{
			var ascending = Order == DataPointOrder.Ascending;
			while ((endIndex - startIndex) > 1)
			{
				int compareIndex = startIndex + (endIndex - startIndex) / 2;
				if (ascending)
				{
					if (xRef <= rawPoints[compareIndex].X)
						endIndex = compareIndex;
					else
						startIndex = compareIndex;
				}
				else
				{
					if (xRef >= rawPoints[compareIndex].X)
						endIndex = compareIndex;
					else
						startIndex = compareIndex;
				}
			}
		}

		private bool OverlapsAscending(double xValue, double xValueNext)
		{
			var first = Math.Max(rawPoints[StartIndex].X, xValue);
			var next = Math.Min(rawPoints[EndIndex].X, xValueNext);
			return first <= next;
		}

		private bool OverlapsDescending(double xValue, double xValueNext)
		{
			var first = Math.Max(rawPoints[EndIndex].X, xValue);
			var next = Math.Min(rawPoints[StartIndex].X, xValueNext);
			return first <= next;
		}

	}

	[System.Diagnostics.DebuggerDisplay("{Minimum} - {Maximum}")]
	internal struct MinMax
	{
		public readonly double Minimum;
		public readonly double Maximum;

		public MinMax(double value)
		{
			Maximum = Minimum = value;
		}

		public MinMax(double value1, double value2)
		{
			if (value1 < value2)
			{
				Minimum = value1;
				Maximum = value2;
			}
			else
			{
				Minimum = value2;
				Maximum = value1;
			}
		}

		public MinMax(MinMax left, MinMax right)
		{
			Maximum = (left.Maximum > right.Maximum || double.IsNaN(right.Maximum)) ? left.Maximum : right.Maximum;
			Minimum = (left.Minimum < right.Minimum || double.IsNaN(right.Minimum)) ? left.Minimum : right.Minimum;
		}

		public override string ToString()
		{
			return Minimum + " " + Maximum;
		}
	}

	internal class MinMaxTree
	{
		private readonly DataPointCollection m_data;
		private readonly MinMax[][] m_dataIndexes;

		public MinMaxTree(DataPointCollection data)
		{
			m_data = data;
			m_dataIndexes = Initialize();
		}

		private MinMax[][] Initialize()
		{
			var yArr = m_data.ToArray();
			var m = new MinMax[yArr.Length];
			for (var ii = 0; ii < yArr.Length; ii++)
				m[ii] = new MinMax(yArr[ii].Y);
			var result = new List<MinMax[]>((int)Math.Log(yArr.Length, 2) + 1);
			while (m.Length > 1)
			{
				var sDiv = m.Length / 2;
				var sMod = m.Length % 2;
				var newM = new MinMax[sDiv + sMod];
				for (var ii = 0; ii < sDiv; ii++)
					newM[ii] = new MinMax(m[2 * ii], m[2 * ii + 1]);
				if (sMod == 1)
					newM[sDiv] = new MinMax(m[2 * sDiv], m[2 * sDiv]);
				result.Add(newM);
				m = newM;
			}
			return result.ToArray();
		}

		public MinMax GetMinMax(int start, int end)
		{
			var minStart = new MinMax(m_data[start].Y);
			var maxEnd = new MinMax(m_data[end].Y);
			int ii = 0;
			while (end - start >= 2)
			{
				var arr = m_dataIndexes[ii];
				start = start / 2 + start % 2;
				end = (end - 1) / 2;
				minStart = new MinMax(minStart, arr[start]);
				maxEnd = new MinMax(maxEnd, arr[end]);
				ii++;
			}
			return new MinMax(minStart, maxEnd);
		}
	}

}
