/*
 * Stores chart labels in an XML tree through XItem wrappers, each bound to one XElement and
 * exposing child lists as XCollection views built from named child elements. XAnnotations is the
 * root, holding two branches: chart modes, which own per-area labels, and scale modes, which own
 * per-signal labels and per-point labels. AddLabel takes a label's parent kind and walks down the
 * matching branch. At each level it looks for an existing node by key and creates and adds one
 * when none matches, so repeated labels for the same key share a node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Util.Logs.ScalingGroups;
using System.Xml.Linq;
using Hardcodet.XItems;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Labels
{
    /// <summary>
    /// One signal's labels inside a scale mode, keyed by SignalId. It holds labels on the whole
    /// series plus a list of per-timestamp point nodes.
    /// </summary>
    public class SignalAnnotation : XItem
    {
        private const string IdElement = "Id";

        /// <summary>
        /// Internal because DataPointAnnotation uses it as the element name for new point nodes.
        /// </summary>
        internal const string PointElement = "Point";

        private const string PointsElement = "Points";

        private const string LabelElement = "Label";

        private const string LabelsElement = "Labels";

        public ICollection<DataPointAnnotation> DataPointAnnotations
        {
            get;
            private set;
        }

        public ICollection<Annotation> Annotations
        {
            get;
            private set;
        }

        public string SignalId
        {
            // Reads the "Id" attribute and gives an empty string when the attribute is absent.
            get { return this.GetAttributeValue(IdElement, string.Empty); }
            private set { SetAttributeValue(IdElement, IdElement, value); }
        }

        public SignalAnnotation(XElement element) : base(element)
        {
            // Both child lists wrap "Labels" and "Points" child elements, fetched or created here,
            // so a freshly built node has both lists and they are never null.
            Annotations = new XCollection<Annotation>(GetOrCreateChildElement(LabelsElement), e => new Annotation(e));
            DataPointAnnotations = new XCollection<DataPointAnnotation>(GetOrCreateChildElement(PointsElement), e => new DataPointAnnotation(e));
        }

        /// <summary>
        /// Builds a new element named by AreaAnnotation.SignalElement before setting the id, so
        /// signal nodes share the element name used on the area side.
        /// </summary>
        public SignalAnnotation(string signalId) : this(new XElement(AreaAnnotation.SignalElement))
        {
            SignalId = signalId;
        }
    }

    /// <summary>
    /// Labels attached to one data point of a signal, keyed by TimeStamp.
    /// </summary>
    public class DataPointAnnotation : XItem
    {
        private const string LabelElement = "Label";

        private const string LabelsElement = "Labels";

        private const string TimestampElement = "Timestamp";

        public DateTime TimeStamp
        {
            // A point whose element lacks the attribute reads as DateTime.MinValue.
            get { return this.GetAttributeValue(TimestampElement, DateTime.MinValue); }
            internal set { SetAttributeValue(TimestampElement, value); }
        }

        public DataPointAnnotation(XElement element) : base(element)
        {
            Annotations = new XCollection<Annotation>(GetOrCreateChildElement(LabelsElement), e => new Annotation(e));
        }

        public DataPointAnnotation(DateTime timeStamp) : this(new XElement(SignalAnnotation.PointElement))
        {
            TimeStamp = timeStamp;
        }

        public ICollection<Annotation> Annotations
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Groups signal annotations under one ScaleMode value, so the same signal can carry different
    /// labels in each scale mode.
    /// </summary>
    public class ScaleModeAnnotations : XItem
    {
        private const string SignalElement = "Signal";
        private const string SignalsElement = "Signals";

        private const string ScaleModeElement = "ScaleMode";

        public ICollection<SignalAnnotation> SignalAnnotations
        {
            get;
            private set;
        }

        public ScaleMode ScaleMode
        {
            // Falls back to default(ScaleMode) when the attribute is missing.
            get { return this.GetAttributeValue(ScaleModeElement, default(ScaleMode)); }
            internal set { SetAttributeValue(ScaleModeElement, value); }
        }

        public ScaleModeAnnotations(XElement element) : base(element)
        {
            SignalAnnotations = new XCollection<SignalAnnotation>(GetOrCreateChildElement(SignalsElement), e => new SignalAnnotation(e));
        }

        public ScaleModeAnnotations(ScaleMode scaleMode) : this(new XElement(ScaleModeElement))
        {
            ScaleMode = scaleMode;
        }
    }


    public class XAnnotations : XItem
    {
        internal const string ChartMode = "ChartMode";
        private const string ScaleModes = "ScaleModes";

        public XCollection<ScaleModeAnnotations> ScaleModesAnnotations
        {
            get;
            private set;
        }

        private readonly XCollection<ModeAnnotations> _chartModesAnnotations;

        public XAnnotations(XElement element) : base(element)
        {
            ScaleModesAnnotations = new XCollection<ScaleModeAnnotations>(GetOrCreateChildElement(ScaleModes), e => new ScaleModeAnnotations(e));
            // The child element name is built from the constant: "ChartMode" + "s" gives
            // "ChartModes".
            _chartModesAnnotations = new XCollection<ModeAnnotations>(GetOrCreateChildElement(ChartMode + "s"), e => new ModeAnnotations(e));
        }

        public XCollection<ModeAnnotations> ChartModesAnnotations
        {
            get { return _chartModesAnnotations; }
        }

        /// <summary>
        /// Добавляет аннотацию в определенную коллекцию xml файла с аннотациями
        /// </summary>
        /// <param name="e">Информация об аннотации</param>
        /// <param name="currentScaleMode">Текущий режим группирования</param>
        /// <param name="chartMode">Тип графика</param>
        /// <param name="index">Номер графика</param>
        public void AddLabel(LabelEventArgs e, ScaleMode currentScaleMode, ChartMode chartMode, int index)
        {
            // Area labels are filed by chart mode and chart index and ignore currentScaleMode and
            // the signal id entirely.
            if(e.Parent == LabelParent.Area)
            {
                // SingleOrDefault throws InvalidOperationException if two chart-mode nodes share a
                // mode, so the tree must keep modes unique.
                var chartModeAnnotations =
                    ChartModesAnnotations.Where(it => it.Mode == chartMode).SingleOrDefault();

                if(chartModeAnnotations == null)
                {
                    chartModeAnnotations = new ModeAnnotations { Mode = chartMode };
                    ChartModesAnnotations.Add(chartModeAnnotations);
                }

                // The chart index passed in as index becomes the area key, so labels on chart 0
                // and chart 1 go to different AreaAnnotation nodes.
                var areaAnnotations = chartModeAnnotations.AreaAnnotations.Where(it => it.AreaId == index).
                    FirstOrDefault();

                if(areaAnnotations == null)
                {
                    areaAnnotations = new AreaAnnotation(index);
                    chartModeAnnotations.AreaAnnotations.Add(areaAnnotations);
                }
                
                areaAnnotations.Annotations.Add(e.Annontation);
                return;
            }

            // Every non-area label is first placed under the node for the current scale mode,
            // creating it on first use.
            var scaleAnnotation =
                ScaleModesAnnotations.Where(scale => scale.ScaleMode == currentScaleMode).FirstOrDefault();
            if (scaleAnnotation == null)
            {
                scaleAnnotation = new ScaleModeAnnotations(currentScaleMode);
                ScaleModesAnnotations.Add(scaleAnnotation);
            }

            // As with chart modes, a duplicate signal id under one scale mode makes
            // SingleOrDefault throw.
            var signalAnnotation =
                scaleAnnotation.SignalAnnotations.
                Where(it => it.SignalId == e.SignalId).SingleOrDefault();

            if (signalAnnotation == null)
            {
                signalAnnotation = new SignalAnnotation(e.SignalId);
                scaleAnnotation.SignalAnnotations.Add(signalAnnotation);
            }

            // Series labels stop at the signal node, and any other parent kind is treated as a
            // point label.
            if (e.Parent == LabelParent.Series)
            {
                signalAnnotation.Annotations.Add(e.Annontation);
                return;
            }
            // The point key is e.PointTimeStamp converted with Convert.ToDateTime and compared for
            // exact equality, so two labels at the same instant share one node. For example,
            // adding a point label for signal S at time T in a new scale mode creates the scale
            // node, then the S node, then the T node, and adds the label there.
            var pointAnnotation =
                signalAnnotation.DataPointAnnotations.
                Where(it => it.TimeStamp == Convert.ToDateTime(e.PointTimeStamp)).SingleOrDefault();

            if (pointAnnotation == null)
            {
                pointAnnotation = new DataPointAnnotation(Convert.ToDateTime(e.PointTimeStamp));
                signalAnnotation.DataPointAnnotations.Add(pointAnnotation);
            }

            pointAnnotation.Annotations.Add(e.Annontation);
        }
    }

}
