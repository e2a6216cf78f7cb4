/*
 * Renders a chart export to an image. A chart picture stream and a descriptor are wrapped in a
 * model and set as the DataContext of a grid loaded from an embedded XAML resource. The grid is
 * laid out at its own Width and Height, rasterized at 96 DPI and returned as a PNG-encoded
 * System.Drawing.Image. CreatePng depends on CreateChartControl having run layout, since the
 * bitmap size comes from ActualWidth and ActualHeight.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Point = System.Windows.Point;
using Size = System.Windows.Size;

namespace DRAVEVIO.CT.Common.ChartExport
{
    public class ChartImageGenerator
    {
        public System.Drawing.Image CreateChartExportImage(Stream chartImageStream, IChartImageDescriptor chartDescriptor, bool makeWhiteBackground = false)
        {
            return CreatePng(CreateChartControl(chartImageStream, chartDescriptor), makeWhiteBackground);
        }

        static FrameworkElement CreateChartControl(Stream chartImageStream, IChartImageDescriptor chartDescriptor)
        {
            using (var xamlStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("DRAVEVIO.CT.Common.ChartExport.ChartImage.xaml"))
            {
                // GetManifestResourceStream returns null when no embedded resource has exactly
                // this namespace-qualified name.
                if (xamlStream == null)
                    throw new InvalidOperationException("Missing chart XAML");

                var grid = (FrameworkElement)System.Windows.Markup.XamlReader.Load(xamlStream);
                grid.BeginInit();
                grid.DataContext = new ChartImageDescriptorModel(chartImageStream, chartDescriptor);
                // Arranging at the XAML's own Width and Height sets the ActualWidth and
                // ActualHeight that CreatePng sizes its bitmap from.
                grid.Arrange(new Rect(new Size(grid.Width, grid.Height)));
                grid.UpdateLayout();
                grid.EndInit();

                return grid;
            }
        }

        static System.Drawing.Image CreatePng(Visual document, bool makeWhiteBackground = false)
        {
            var frameworkElement = (FrameworkElement)document;
            // The int casts truncate, so an element 800.7 wide yields an 800-pixel bitmap; Pbgra32
            // keeps alpha, so unpainted areas stay transparent.
            RenderTargetBitmap bmp = new RenderTargetBitmap((int)frameworkElement.ActualWidth, (int)frameworkElement.ActualHeight,
                96, 96, PixelFormats.Pbgra32);

            if (makeWhiteBackground)
            {
                var visual = new VisualBrush(frameworkElement);

                // Create a drawingVisual for drawing  
                var dVisual = new DrawingVisual();
                using (var dc = dVisual.RenderOpen())
                {
                    var rect = new Rect(0, 0, frameworkElement.RenderSize.Width, frameworkElement.RenderSize.Height);
                    // The white rectangle is drawn first so it sits beneath the element's
                    // VisualBrush copy.
                    dc.DrawRectangle(new SolidColorBrush(System.Windows.Media.Colors.White), null, rect);
                    dc.DrawRectangle(visual, null, rect);
                }

                bmp.Render(dVisual);
            }
            else
            {
                bmp.Render(frameworkElement);
            }

            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bmp));
            // The stream is not disposed here because System.Drawing.Image.FromStream needs its
            // source stream open for the image's lifetime.
            var ms = new MemoryStream();
            encoder.Save(ms);

            return System.Drawing.Image.FromStream(ms);
        }
    }

    /// <summary>
    /// Exposes the decoded chart picture and the descriptor as the properties the loaded XAML's
    /// bindings can read.
    /// </summary>
    public class ChartImageDescriptorModel
    {
        public ChartImageDescriptorModel(Stream chartImageStream, IChartImageDescriptor chartDescriptor)
        {
            var image = new BitmapImage();
            image.BeginInit();
            image.StreamSource = chartImageStream;
            image.EndInit();
            
            ChartImage = image;
            ChartDescriptor = chartDescriptor;
        }
        public ImageSource ChartImage { get; private set; }
        public IChartImageDescriptor ChartDescriptor { get; private set; }
    }

    public class ChartExportSignalData
    {
        public object SelectionStartValue { get; set; }
        public object SelectionEndValue { get; set; }
        public string SignalName { get; set; }
    }

    /// <summary>
    /// Supplies the selection, range and colour-mode values reachable from the XAML through
    /// ChartImageDescriptorModel.ChartDescriptor.
    /// </summary>
    public interface IChartImageDescriptor
    {
        List<ChartExportSignalData> Signals { get; }
        DateTime SelectionStartTimestamp { get; }
        bool HasSelectionEnd { get; }
        DateTime? SelectionEndTimestamp { get; }
        TimeSpan Range { get; }
        DateTime Date { get; }
        bool DrawBlackAndWhite { get; }
    }
}
