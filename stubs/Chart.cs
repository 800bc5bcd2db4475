// Stand-in for the Infragistics WPF chart assembly (XamChart, Series, ChartType, Animation), written
// from what Chart_Test calls. A chart is a renderer: this one draws nothing, it holds its series.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://infragistics.com/Chart", "Infragistics.Windows.Chart")]

namespace Infragistics.Windows.Chart
{
    /// <summary>
    /// DataSource and DataMapping are only stored here; the Infragistics chart reads the source
    /// through the mapping to build each series' data points, which this stub never does.
    /// </summary>
    public enum ChartType
    {
        Line,
        Area,
        PieChart
    }

    public class Animation
    {
    }

    public class Series : FrameworkContentElement
    {
        public static readonly DependencyProperty ChartTypeProperty = DependencyProperty.Register("ChartType", typeof(ChartType), typeof(Series));
        public static readonly DependencyProperty DataMappingProperty = DependencyProperty.Register("DataMapping", typeof(string), typeof(Series));
        public static readonly DependencyProperty DataSourceProperty = DependencyProperty.Register("DataSource", typeof(object), typeof(Series));
        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register("Label", typeof(string), typeof(Series));

        public ChartType ChartType
        {
            get { return (ChartType)GetValue(ChartTypeProperty); }
            set { SetValue(ChartTypeProperty, value); }
        }

        public string DataMapping
        {
            get { return (string)GetValue(DataMappingProperty); }
            set { SetValue(DataMappingProperty, value); }
        }

        public object DataSource
        {
            get { return GetValue(DataSourceProperty); }
            set { SetValue(DataSourceProperty, value); }
        }

        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }
    }

    public class XamChart : Control
    {
        private readonly ObservableCollection<Series> _Series = new ObservableCollection<Series>();

        public ObservableCollection<Series> Series
        {
            get { return _Series; }
        }
    }
}
