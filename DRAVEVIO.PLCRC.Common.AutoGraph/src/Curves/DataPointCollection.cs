/*
 * Wraps a list of DataPoint values as both a generic and a non-generic list for one plotted curve.
 * After each change it rebuilds a MinMaxTree and a DataPointCollectionDivider over the whole list,
 * then recomputes the cached X and Y extremes from them. A lookup by horizontal position goes
 * through IndexAt, which uses the divider's fragments and the cached X range.
 * FindNearestAtPosition then turns the fractional indices IndexAt returns into an actual point.
 * Dump and Load write and read the points in a binary form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.IO;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Curves
{
    public class DataPointCollection :
        IList<DataPoint>, IList, ICollection
    {
        /// <summary>
        /// Other code in the assembly can reach this list directly, and changes made that way skip
        /// the rebuild of the helpers and of the cached extremes.
        /// </summary>
        internal List<DataPoint> dataPoints = new List<DataPoint>();
        private DataPointCollectionDivider dataHelper;
        /// <summary>
        /// Both helpers are rebuilt from scratch by UpdateDataInfo on every change. Adding points
        /// one at a time rebuilds them once per point, while AddRange rebuilds them once.
        /// </summary>
        private MinMaxTree minMaxTree;

        public DataPointCollection()
        {
            InitializeDataInfo();
        }

        [Browsable(false)]
        public bool IsEmpty
        {
            get { return this.Count == 0; }
        }

        /// <summary>
        /// All four extremes are NaN in a new collection and after Clear, until points are added.
        /// </summary>
        [Browsable(false)]
        public double XMax { get; private set; }

        [Browsable(false)]
        public double XMin { get; private set; }

        [Browsable(false)]
        public double YMax { get; private set; }

        [Browsable(false)]
        public double YMin { get; private set; }

        /// <summary>
        /// Afterwards both collections share one point list and the same helper objects. The
        /// extremes are copied, so each instance refreshes its own values only when that instance
        /// itself is changed.
        /// </summary>
        public void Attach(DataPointCollection other)
        {
            this.dataPoints = other.dataPoints;
            this.minMaxTree = other.minMaxTree;
            this.dataHelper = other.dataHelper;
            this.XMin = other.XMin;
            this.XMax = other.XMax;
            this.YMin = other.YMin;
            this.YMax = other.YMax;
        }

        #region ICollection Members

        void ICollection.CopyTo(Array array, int index)
        {
            ((ICollection)dataPoints).CopyTo(array, index);
        }

        [Browsable(false)]
        Object ICollection.SyncRoot
        {
            get { return ((ICollection)dataPoints).SyncRoot; }
        }

        [Browsable(false)]
        bool ICollection.IsSynchronized
        {
            get { return ((ICollection)dataPoints).IsSynchronized; }
        }

        int IList.Add(object value)
        {
            var result = ((IList)dataPoints).Add(value);
            this.UpdateDataInfo();
            return result;
        }

        bool IList.Contains(object value)
        {
            return ((IList)this.dataPoints).Contains(value);
        }

        int IList.IndexOf(object value)
        {
            return ((IList)this.dataPoints).IndexOf(value);
        }

        void IList.Insert(int index, object value)
        {
            ((IList)dataPoints).Insert(index, value);
            this.UpdateDataInfo();
        }

        void IList.Remove(object value)
        {
            ((IList)dataPoints).Remove(value);
            // Unlike Remove(DataPoint), this always resets and recomputes the extremes.
            InicializeAndUpdateDataInfo();
        }

        [Browsable(false)]
        Object IList.this[int index]
        {
            get { return ((IList)dataPoints)[index]; }
            set
            {
                ((IList)dataPoints)[index] = value;
                this.UpdateDataInfo();
            }
        }

        [Browsable(false)]
        bool IList.IsFixedSize
        {
            get { return ((IList)dataPoints).IsFixedSize; }
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region IList<DataPoint> Members

        public IEnumerator<DataPoint> GetEnumerator()
        {
            // List<T> has a struct enumerator, and the cast boxes it so it can be returned as the
            // interface.
            return (IEnumerator<DataPoint>)this.dataPoints.GetEnumerator();
        }

        public void Add(DataPoint item)
        {
            dataPoints.Add(item);
            this.UpdateDataInfo();
        }

        public void Clear()
        {
            this.dataPoints.Clear();
            this.InitializeDataInfo();
        }

        public bool Contains(DataPoint item)
        {
            return dataPoints.Contains(item);
        }

        public void CopyTo(DataPoint[] array, int arrayIndex)
        {
            dataPoints.CopyTo(array, arrayIndex);
        }

        public bool Remove(DataPoint item)
        {
            if (dataPoints.Remove(item))
            {
                // The extremes only need recomputing when the removed point matched one of them,
                // because a point strictly inside the range leaves them unchanged.
                if (IsBoundaryPoint(item) || this.IsEmpty)
                {
                    InicializeAndUpdateDataInfo();
                }
                else
                {
                    this.UpdateDataInfo();
                }
                return true;
            }
            return false;
        }

        [Browsable(false)]
        public int Count
        {
            get { return dataPoints.Count; }
        }

        [Browsable(false)]
        public bool IsReadOnly
        {
            get { return false; }
        }

        public int IndexOf(DataPoint item)
        {
            return dataPoints.IndexOf(item);
        }

        public void Insert(int index, DataPoint item)
        {
            dataPoints.Insert(index, item);
            this.UpdateDataInfo();
        }

        public void RemoveAt(int index)
        {
            dataPoints.RemoveAt(index);
            InicializeAndUpdateDataInfo();
        }

        public DataPoint this[int index]
        {
            get { return dataPoints[index]; }
            set
            {
                dataPoints[index] = value;
                this.UpdateDataInfo();
            }
        }

        public void AddRange(double[] x, double[] y)
        {
            if (x.Length != y.Length) throw new ArgumentException("Lenght of x array should be equal to y", "x,y");
            // Pairs the arrays by index, so x[i] goes with y[i].
            AddRange(x.Select((t, i) => new DataPoint(t, y[i])));
        }

        public void AddRange(DateTime[] x, double[] y)
        {
            if (x.Length != y.Length) throw new ArgumentException("Lenght of x array should be equal to y", "x,y");
            AddRange(x.Select((t, i) => new DataPoint(t, y[i])));

        }
        public void AddRange(IEnumerable<DataPoint> points)
        {
            // An empty sequence returns early and leaves the helpers and the extremes untouched.
            if (!points.Any())
            {
                return;
            }
            this.dataPoints.AddRange(points);
            this.UpdateDataInfo();
        }        

        public DataPoint[] ToArray()
        {
            return dataPoints.ToArray();
        }

        #endregion

        internal DataPoint FindNearestAtXPosition(double xValue)
        {
            return FindNearestAtPosition(xValue);
        }

        internal static double DistanceToInteger(double x)
        {
            // Gives how far x lies from its nearest whole number. For example, 2.3 gives 0.3, and
            // 2.5 rounds to 2 and gives 0.5.
            var y = Math.Round(x, MidpointRounding.ToEven);
            return Math.Min(Math.Abs(x - y), Math.Abs(y - x));
        }

        internal DataPoint FindNearestAtPosition(double value)
        {
            // Each candidate from IndexAt is a fractional index, and the one closest to a whole
            // index is taken. For example, candidates 3.4 and 7.9 give distances 0.4 and 0.1, so
            // 7.9 wins, rounds to 8, and this[8] is returned.
            var order = this.IndexAt(value).OrderBy(DistanceToInteger);
            if (! order.Any())
            {
                // With no crossing found, because the collection is empty or the value lies
                // outside XMin..XMax, the default DataPoint is returned.
                return default(DataPoint);
            }

            var index = order.First();
            index = Math.Round(index, MidpointRounding.ToEven);
            return this[(int)index];
        }

        internal IEnumerable<double> IndexAt(double x)
        {
            // Values outside the cached X range yield nothing, so the fragment walk runs only for
            // positions the curve spans.
            if (this.Count == 0 || !Beetween(x, this.XMin, this.XMax, 0)) yield break;
            foreach (var d in this.GetFragments(x, x))
            {
                var point = d.GetPoints().First();
                // Walks each consecutive pair of points in the fragment, starting from the first
                // point GetPoints returns. Beetween accepts the two X values in either order, so a
                // curve running backwards in X still yields a crossing, and one value can yield
                // several indices.
                for (var i = d.StartIndex + 1; i <= d.EndIndex; i++)
                {
                    var current = this[i];

                    if (Beetween(x, point.X, current.X, 0))
                    {
                        yield return this.InterpolateIndex(x, i - 1);
                    }
                    point = current;
                }
            }
        }

        private double InterpolateIndex(double val, int idx)
        {
            if (idx == this.Count - 1)
            {
                return val;
            }

            // Gives the linear position between idx and idx+1 by X. For example, X[4]=10, X[5]=20
            // and val=12.5 give 4 + 2.5/10 = 4.25.
            if (this[idx + 1].X == this[idx].X)
            {
                return idx;
            }
            return idx + (val - this[idx].X) / (this[idx + 1].X - this[idx].X);
        }

        internal MinMax GetMinMax(Fragment bounds)
        {
            // Reads the Y range over the fragment's inclusive index span from the tree built by
            // the last UpdateDataInfo.
            return this.minMaxTree.GetMinMax(bounds.StartIndex, bounds.EndIndex);
        }

        internal IEnumerable<Fragment> GetFragments(double minimum, double maximum)
        {
            return this.dataHelper.OverlapingFragments(minimum, maximum);
        }       

        private void InitializeDataInfo()
        {
            this.XMin = Double.NaN;
            this.XMax = Double.NaN;
            this.YMin = Double.NaN;
            this.YMax = Double.NaN;
        }

        /// <summary>
        /// Compares for exact equality against the cached extremes, and a point matching any one of
        /// the four counts.
        /// </summary>
        private bool IsBoundaryPoint(DataPoint dataPoint)
        {
            return dataPoint.X == XMin || dataPoint.X == XMax
                || dataPoint.Y == YMin || dataPoint.Y == YMax;
        }

        private void InicializeAndUpdateDataInfo()
        {
            this.InitializeDataInfo();
            this.UpdateDataInfo();
        }

        /// <summary>
        /// When the list is empty, this returns after rebuilding the helpers and leaves the
        /// extremes as they were. Callers that need NaN therefore call InitializeDataInfo first.
        /// </summary>
        private void UpdateDataInfo()
        {
            this.minMaxTree = new MinMaxTree(this);
            this.dataHelper = new DataPointCollectionDivider(this);

            if (this.Count == 0)
            {
                return;
            }

            var minMax = this.minMaxTree.GetMinMax(0, this.Count - 1);
            YMin = minMax.Minimum;
            YMax = minMax.Maximum;
            // The X extremes come only from the first and last point of each fragment found over
            // the full double range.
            var yBoundaries = this.GetFragments(Double.MinValue, Double.MaxValue)
                .SelectMany(f => new[] { f.GetFirst(), f.GetLast() }).ToArray();

            if (yBoundaries.Any())
            {
                XMin = yBoundaries.Min(p => p.X);
                XMax = yBoundaries.Max(p => p.X);
            }
        }

        private static bool Beetween(double x, double xlo, double xhi, double margin)
        {
            // An inclusive test that works with the bounds in either order, with margin widening
            // both ends. For example, x=5 with bounds 10 and 0 is true.
            return (xhi + margin >= x && x >= xlo - margin) ||
                   (xlo + margin >= x && x >= xhi - margin);
        }

        public void Dump(string fileName)
        {
            using (var stream = File.Open(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite))
            using (var writer = new BinaryWriter(stream))
            {
                // The layout is an Int32 count, then X and Y as doubles for each point in list
                // order, and Load reads the same layout.
                writer.Write(this.dataPoints.Count);
                foreach (var point in this.dataPoints)
                {
                    writer.Write(point.X);
                    writer.Write(point.Y);
                }
            }
        }

        /// <summary>
        /// Returns the points as a new list without touching this collection, so the result must be
        /// passed to AddRange to show it. A file shorter than its count makes BinaryReader throw
        /// EndOfStreamException.
        /// </summary>
        public IEnumerable<DataPoint> Load(string fileName)
        {
            using (var stream = File.Open(fileName, FileMode.Open, FileAccess.Read))
            using (var reader = new BinaryReader(stream))
            {
                var count = reader.ReadInt32();
                var points = new List<DataPoint>();
                for (var i = 0; i < count; i++)
                {
                    var x = reader.ReadDouble();
                    var y = reader.ReadDouble();
                    points.Add(new DataPoint(x, y));
                }
                return points;
            }
        }
    }
}
