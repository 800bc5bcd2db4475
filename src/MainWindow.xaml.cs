/*
 * Fills a DataPresenter with randomly generated pie-chart series and lets two buttons trigger
 * loading; the window's DataContext is the presenter, created lazily on the first click. Both
 * handlers pass the three numeric editors' values as series count, items per series and maximum
 * value.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.Chart;

namespace Chart_Test
{
    public partial class DataPresenter : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Example: LoadData(2, 3, 10) builds series "Serie 0" and "Serie 1", each with items
        /// labeled "0", "1", "2" whose values are drawn from 0 to 9.
        /// </summary>
        public void LoadData(int seriesCount, int seriesItems, int maxValue)
        {
            List<Helper.DataSeries> seriesList = new List<Helper.DataSeries>();
            Random rnd = new Random();

            for (int i = 0; i < seriesCount; i++)
            {
                List<Helper.DataSeriesItem> items = new List<Helper.DataSeriesItem>();

                for (int x = 0; x < seriesItems; x++)
                {
                    items.Add(new Helper.DataSeriesItem() { Label = x.ToString(), Value = rnd.Next(maxValue) });
                }

                Helper.DataSeries series = new Helper.DataSeries();
                series.ChartType = ChartType.PieChart;
                series.DataSource = items;
                // Pairs the names value and label with DataSeriesItem's Value and Label
                // properties.
                series.DataMapping = "value:Value,label:Label";
                series.ToolTip = "Serie " + i;
                series.Thickness = 5;
                series.Label = "Serie " + i;

                seriesList.Add(series);
            }

            // The whole list is replaced in one assignment rather than updated item by item.
            DataSeries = seriesList;
        }
    }

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        public DataPresenter Presenter
        {
            // Returns null while the DataContext is unset or holds another type.
            get { return DataContext as DataPresenter; }
            set { DataContext = value; }
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            if(Presenter == null)
            {
                Presenter = new DataPresenter();
            }

            Presenter.LoadData((int)xamNumericEditor1.Value,(int)xamNumericEditor2.Value,(int)xamNumericEditor3.Value);
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            if(Presenter == null)
            {
                Presenter = new DataPresenter();
            }

            Presenter.LoadJobData((int)xamNumericEditor1.Value,(int)xamNumericEditor2.Value,(int)xamNumericEditor3.Value);
        }
    }
}
