/*
 * Plain data holders for chart content: DataSeries describes one chart series (type, data source,
 * mapping, label, styling), and DataSeriesItem is one labeled numeric point within a source.
 */
using Infragistics.Windows.Chart;

namespace Chart_Test.Helper
{
    public class DataSeries
    {
        public DataSeries()
        {
            Color = string.Empty;
        }
        public ChartType ChartType { get; set; }
        public string DataMapping { get; set; }
        public object DataSource { get; set; }
        public string Label { get; set; }
        public Animation Animation { get; set; }
        public string Color { get; set; }
        public object ToolTip { get; set; }
        public int Thickness { get; set; }
    }

    public class DataSeriesItem
    {
        public string Label { get; set; }
        public double Value { get; set; }
    }
}
