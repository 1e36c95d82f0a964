// Stand-in for the ProgressGraph library, which no registry serves: a speed graph control with
// only the members the program calls. It keeps at most MaximumValues values, newest first, and
// draws them as bars or a line scaled to the largest, over a grid, with the current value as text.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ProgressGraph
{
    public enum GraphType
    {
        Bar,
        Line
    }

    public class GradientBrush
    {
        public float Agnle { get; set; }
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }

        internal Brush Create(Rectangle bounds)
        {
            return new LinearGradientBrush(bounds, StartColor, EndColor, Agnle);
        }
    }

    public class GraphPen
    {
        public Color Color { get; set; }
        public DashStyle DashStyle { get; set; }
        public float Width { get; set; }

        internal Pen Create()
        {
            return new Pen(Color, Width) { DashStyle = DashStyle };
        }
    }

    /// <summary>
    /// Values of a graph, newest first: [0] is the last value added.
    /// </summary>
    public class GraphData
    {
        private readonly List<decimal> _values = new List<decimal>();

        public int MaximumValues { get; set; }

        public int Count { get { return _values.Count; } }

        public decimal this[int index] { get { return _values[index]; } }

        public void AddValue(decimal value)
        {
            _values.Insert(0, value);
            if (MaximumValues > 0 && _values.Count > MaximumValues)
                _values.RemoveRange(MaximumValues, _values.Count - MaximumValues);
        }

        /// <summary>
        /// Adds the other graph's values into this one, newest to newest, so that the result is
        /// the sum of both at each point in time.
        /// </summary>
        public void MergeGraphData(GraphData other)
        {
            for (int i = 0; i < other.Count; i++)
            {
                if (i < _values.Count)
                    _values[i] += other[i];
                else if (MaximumValues <= 0 || i < MaximumValues)
                    _values.Add(other[i]);
            }
        }
    }

    public class ProgressGraph : Control
    {
        public ProgressGraph()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Data = new GraphData();
            BackgroundBrush = new GradientBrush { StartColor = Color.DimGray, EndColor = Color.Black, Agnle = 90F };
            BarBrush = new GradientBrush { StartColor = Color.LawnGreen, EndColor = Color.White, Agnle = 90F };
            CurrentValuePen = new GraphPen { Color = Color.Gold, Width = 1F };
            GridLinePen = new GraphPen { Color = Color.Lime, Width = 1F };
            HorizontalGridPen = new GraphPen { Color = Color.Gray, Width = 1F };
            VerticalGridPen = new GraphPen { Color = Color.Gray, Width = 1F };
            CurrentValueFont = Font;
            CurrentValue = "";
            GridLinesSpacing = 10;
            GridValueSpacing = 1;
            BorderStyle = Border3DStyle.Flat;
        }

        public GraphData Data { get; set; }
        public string CurrentValue { get; set; }
        public GraphType Type { get; set; }
        public GradientBrush BackgroundBrush { get; set; }
        public GradientBrush BarBrush { get; set; }
        public Border3DStyle BorderStyle { get; set; }
        public Font CurrentValueFont { get; set; }
        public GraphPen CurrentValuePen { get; set; }
        public GraphPen GridLinePen { get; set; }
        /// <summary>Pixels between two grid lines.</summary>
        public int GridLinesSpacing { get; set; }
        /// <summary>Pixels between two values.</summary>
        public int GridValueSpacing { get; set; }
        public GraphPen HorizontalGridPen { get; set; }
        public GraphPen VerticalGridPen { get; set; }
        public SmoothingMode SmoothingMode { get; set; }

        private bool _showCurrentValue;

        /// <summary>
        /// Redraws the graph from Data; the current value text is drawn while showCurrentValue is
        /// true.
        /// </summary>
        public void UpdateGraph(bool showCurrentValue)
        {
            _showCurrentValue = showCurrentValue;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle area = ClientRectangle;
            if (area.Width <= 0 || area.Height <= 0)
                return;
            g.SmoothingMode = SmoothingMode;
            using (Brush background = BackgroundBrush.Create(area))
                g.FillRectangle(background, area);

            int spacing = Math.Max(2, GridLinesSpacing);
            using (Pen horizontal = HorizontalGridPen.Create())
                for (int y = area.Bottom - spacing; y > area.Top; y -= spacing)
                    g.DrawLine(horizontal, area.Left, y, area.Right, y);
            using (Pen vertical = VerticalGridPen.Create())
                for (int x = area.Right - spacing; x > area.Left; x -= spacing)
                    g.DrawLine(vertical, x, area.Top, x, area.Bottom);

            int step = Math.Max(1, GridValueSpacing);
            int shown = Math.Min(Data.Count, area.Width / step + 1);
            decimal largest = 0;
            for (int i = 0; i < shown; i++)
                largest = Math.Max(largest, Data[i]);
            if (largest > 0)
            {
                var points = new List<PointF>();
                for (int i = 0; i < shown; i++)
                {
                    float x = area.Right - 1 - i * step;
                    float y = area.Bottom - (float)(Data[i] / largest) * (area.Height - 2);
                    points.Add(new PointF(x, y));
                }
                using (Pen line = GridLinePen.Create())
                {
                    if (Type == GraphType.Bar)
                    {
                        using (Brush bar = BarBrush.Create(area))
                            foreach (PointF p in points)
                            {
                                var rect = new RectangleF(p.X - step + 1, p.Y, step, area.Bottom - p.Y);
                                g.FillRectangle(bar, rect);
                                if (line.Width > 0)
                                    g.DrawLine(line, p.X, p.Y, p.X, area.Bottom);
                            }
                    }
                    else if (points.Count > 1)
                        g.DrawLines(line, points.ToArray());
                }
            }

            if (_showCurrentValue && !string.IsNullOrEmpty(CurrentValue))
                using (Brush text = new SolidBrush(CurrentValuePen.Color))
                    g.DrawString(CurrentValue, CurrentValueFont ?? Font, text, area.Left + 4, area.Top + 4);

            ControlPaint.DrawBorder3D(g, area, BorderStyle);
        }
    }
}
