/*
 * Holds the settings of one category axis as plain mutable properties, each backed by a private
 * field with no checks in its getter or setter. The constructor fills most nullable settings with
 * fixed starting values, so a new instance is already populated rather than empty. Identifiers,
 * gridlines, title and shape properties start as null. Reference-typed values are stored as given,
 * so one object assigned to two axes is shared between them.
 */
namespace Valrozo.Documents.Drawing.Charts
{
    public class CategoryAxis : BaseChartAxis
    {
        public CategoryAxis()
        {
            // A fresh Scaling is built for each instance, so changing one axis's orientation never
            // affects another axis.
            var scaling = new Scaling();
            scaling.Orientation = OrientationType.MinMax;
            this.Scaling = scaling;
            this.Delete = false;
            this.AxisPosition = AxisPositionType.Bottom;
            // Stored as a raw string; no parsing or validation happens here or in the setter.
            this.NumberingFormat = "General";
            this.MajorTickMark = TickMarkType.Outside;
            this.MinorTickMark = TickMarkType.None;
            this.TickLabelPosition = TickLabelPositionType.NextTo;
            this.Crosses = CrossesType.AutoZero;
            this.AutoLabeled = true;
            this.LabelAlignment = LabelAlignmentType.Center;
            // The class has no range checks, so any int, including a negative one, is accepted
            // here and by the setter.
            this.LabelOffset = 100;
            this.TickLabelSkip = true;
            this.TickMarkSkip = true;
            this.NoMultiLevelLabels = false;
            // TextProperties is the only object member given an instance besides Scaling;
            // ChartShapeProperties, Title and both gridline members stay null until assigned, so
            // readers must check them.
            this.TextProperties = new TextBody();
        }

        /// <summary>
        /// Left null by the constructor and not generated here, so an axis has no identifier until
        /// a caller assigns one; uniqueness across axes is not checked.
        /// </summary>
        private int? _axisId;
        public int? AxisId
        {
            get { return _axisId; }
            set { _axisId = value; }
        }

        private Scaling _scaling;
        public Scaling Scaling
        {
            get { return _scaling; }
            set { _scaling = value; }
        }

        private bool? _delete;
        public bool? Delete
        {
            get { return _delete; }
            set { _delete = value; }
        }

        private AxisPositionType? _axisPosition;
        public AxisPositionType? AxisPosition
        {
            get { return _axisPosition; }
            set { _axisPosition = value; }
        }

        private ChartLines _majorGridlines;
        public ChartLines MajorGridlines
        {
            get { return _majorGridlines; }
            set { _majorGridlines = value; }
        }

        private ChartLines _minorGridlines;
        public ChartLines MinorGridlines
        {
            get { return _minorGridlines; }
            set { _minorGridlines = value; }
        }

        private Title _title;
        public Title Title
        {
            get { return _title; }
            set { _title = value; }
        }

        private string _numberingFormat;
        public string NumberingFormat
        {
            get { return _numberingFormat; }
            set { _numberingFormat = value; }
        }

        private TickMarkType? _majorTickMark;
        public TickMarkType? MajorTickMark
        {
            get { return _majorTickMark; }
            set { _majorTickMark = value; }
        }

        private TickMarkType? _minorTickMark;
        public TickMarkType? MinorTickMark
        {
            get { return _minorTickMark; }
            set { _minorTickMark = value; }
        }

        private TickLabelPositionType? _tickLabelPosition;
        public TickLabelPositionType? TickLabelPosition
        {
            get { return _tickLabelPosition; }
            set { _tickLabelPosition = value; }
        }

        private ShapeProperties _shapeProperties;
        public ShapeProperties ChartShapeProperties
        {
            get { return _shapeProperties; }
            set { _shapeProperties = value; }
        }

        private TextBody _textBody;
        public TextBody TextProperties
        {
            get { return _textBody; }
            set { _textBody = value; }
        }

        /// <summary>
        /// Also left null by the constructor, and no code here checks that its value matches the
        /// AxisId of any other axis.
        /// </summary>
        private int? _crossingAxis;
        public int? CrossingAxis
        {
            get { return _crossingAxis; }
            set { _crossingAxis = value; }
        }

        /// <summary>
        /// Crosses and CrossesAt are independent fields: the constructor sets only Crosses to
        /// AutoZero, and neither setter clears the other, so both can hold values at once.
        /// </summary>
        private CrossesType? _crosses;
        public CrossesType? Crosses
        {
            get { return _crosses; }
            set { _crosses = value; }
        }

        private double? _crossesAt;
        public double? CrossesAt
        {
            get { return _crossesAt; }
            set { _crossesAt = value; }
        }

        private bool? _autoLabeled;
        public bool? AutoLabeled
        {
            get { return _autoLabeled; }
            set { _autoLabeled = value; }
        }

        private LabelAlignmentType? _labelAlignment;
        public LabelAlignmentType? LabelAlignment
        {
            get { return _labelAlignment; }
            set { _labelAlignment = value; }
        }

        private int? _labelOffset;
        public int? LabelOffset
        {
            get { return _labelOffset; }
            set { _labelOffset = value; }
        }

        /// <summary>
        /// These skip members are bool?, so they carry only true, false or null; the constructor
        /// sets both to true.
        /// </summary>
        private bool? _tickLabelSkip;
        public bool? TickLabelSkip
        {
            get { return _tickLabelSkip; }
            set { _tickLabelSkip = value; }
        }

        private bool? _tickMarkSkip;
        public bool? TickMarkSkip
        {
            get { return _tickMarkSkip; }
            set { _tickMarkSkip = value; }
        }

        private bool? _noMultiLevelLabels;
        public bool? NoMultiLevelLabels
        {
            get { return _noMultiLevelLabels; }
            set { _noMultiLevelLabels = value; }
        }
    }
}
