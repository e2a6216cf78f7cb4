/*
 * Arranges legend items into rows inside a rectangle. CreateLayout walks the items in order and
 * starts a new row when the next item would reach the right edge. CalculateHorizontalLoactions
 * then assigns each item's Location, aligns each row left, centered or right per ItemLocationMode,
 * and moves down by the tallest item in the row plus the vertical margin. Item sizes must already
 * be computed. The items are copied to an array in the constructor, so later changes to the source
 * sequence are not seen.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Linq;
using DRAVEVIO.PLCRC.Common.AutoGraph.Legends;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Components
{
	internal class LegendItemLayoutEngine
	{
		private readonly Legend legend;
		private readonly LegendItem[] legendItems;

		public LegendItemLayoutEngine(Legend legend, IEnumerable<LegendItem> legendItems)
		{
			this.legend = legend;
			this.legendItems = legendItems.ToArray();
		}

		public void DoLayout(Rectangle bounds)
		{
			IEnumerable<List<LegendItem>> layout = CreateLayout(bounds);
			DoHorizontalLayout(bounds, layout);
		}

		private void DoHorizontalLayout(Rectangle bounds, IEnumerable<List<LegendItem>> layout)
		{
			CalculateHorizontalLoactions(bounds, layout, legend.ItemLocationMode);
		}

		private void CalculateHorizontalLoactions(Rectangle bounds, IEnumerable<List<LegendItem>> layout, ItemLocation location)
		{
			int offsetY = bounds.Y + legend.ItemMargin.Top;
			foreach (List<LegendItem> line in layout)
			{
				int offsetX = bounds.X + legend.ItemMargin.Left + GetHorizontalOffset(bounds.Width, location, line);
				foreach (LegendItem legendItem in line)
				{
					legendItem.Location = new Point(offsetX, offsetY);
					offsetX += legendItem.Size.Width + legend.ItemMargin.Horizontal;
				}

				// Row height is the tallest item in that row, so mixed heights never overlap the
				// next row.
				offsetY += line.Max(x => x.Size.Height) + legend.ItemMargin.Vertical;
			}
		}

		private int GetHorizontalOffset(int parentWidth, ItemLocation itemLocation, IEnumerable<LegendItem> layout)
		{
			int line = 0;
			switch (itemLocation)
			{
				case ItemLocation.Left:
					line = 0;
					break;
				case ItemLocation.Centered:
					// Every item counts with its full horizontal margin; e.g. width 300 with items
					// 100 and 80 and margin 10 gives (300 - 200) / 2 = 50, added after
					// ItemMargin.Left.
					return (parentWidth - layout.Sum(x => x.Size.Width + legend.ItemMargin.Horizontal)) / 2;
				case ItemLocation.Right:
					return parentWidth - layout.Sum(x => x.Size.Width + legend.ItemMargin.Horizontal);
			}

			return line;
		}

		private IEnumerable<List<LegendItem>> CreateLayout(Rectangle bounds)
		{
			int offsetX = bounds.X + legend.ItemMargin.Left;
			int offsetY = bounds.Y + legend.ItemMargin.Top;
			LayoutCollection layout = new LayoutCollection();
			int currentLine = 0;
			for (int i = 0; i < legendItems.Length; i++)
			{
				LegendItem legendItem = legendItems[i];
				// The indexer creates the row on first access, so currentLine may only advance by
				// one at a time.
				layout[currentLine].Add(legendItem);
				offsetX += legendItem.Size.Width + legend.ItemMargin.Horizontal;
				// The last item has no successor to look ahead at.
				if (i + 1 >= legendItems.Length)
				{
					break;
				}

				LegendItem nextItem = legendItems[i + 1];
				Size nextSize = nextItem.Size;
				// Breaks are decided before placing the next item; e.g. Right 300, left margin 5,
				// horizontal 10, items 100 and 120 give offsetX 245, and a next width of 60
				// reaches 305 and starts a new row. An item wider than the bounds still gets
				// placed, alone on its row.
				if (offsetX + nextSize.Width >= bounds.Right)
				{
					offsetX = bounds.X + legend.ItemMargin.Left;
					offsetY += nextSize.Height + legend.ItemMargin.Vertical;
					currentLine++;
				}
			}

			return layout;
		}

		/// <summary>
		/// Row list that grows only by appending: asking for index Count adds an empty row, and
		/// anything higher throws.
		/// </summary>
		private class LayoutCollection : IEnumerable<List<LegendItem>>
		{
			private readonly List<List<LegendItem>> layout = new List<List<LegendItem>>();

			public List<LegendItem> this[int line]
			{
				get
				{
					if (line > layout.Count)
					{
						throw new ArgumentException("Line index is to high");
					}

					if (line == layout.Count)
					{
						layout.Add(new List<LegendItem>());
					}

					return layout[line];
				}
			}

			public IEnumerator<List<LegendItem>> GetEnumerator()
			{
				return layout.GetEnumerator();
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}
		}
	}
}
