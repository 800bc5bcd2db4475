/*
 * Generates one chart Series per item of ItemsSource, each a copy of SeriesTemplate's bindings and
 * non-default local values, with the item as its DataContext. Changing ItemsSource, SeriesTemplate
 * or TargetChart clears the chart's series and rebuilds them at once. Additions or removals in a
 * collection that raises CollectionChanged are debounced by a one-shot timer and then rebuilt on
 * the chart's dispatcher thread. Nothing is generated until both a chart and a template are
 * present.
 */
using System.Collections.Generic;
using System.Windows;
using Infragistics.Windows.Chart;
using System.Collections.Specialized;
using System.Windows.Data;

namespace Chart_Test.Helper
{
    /// <summary>
    /// Derives from FrameworkElement so it can carry a DataContext and hold bindings, such as one
    /// on ItemsSource.
    /// </summary>
    public class SeriesBindingInfo : FrameworkElement
    {
        public static DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(System.Collections.IEnumerable), typeof(SeriesBindingInfo),
            new FrameworkPropertyMetadata(null, (o, e) => { (o as SeriesBindingInfo).OnItemsSourceChanged(e); } ));
        public static DependencyProperty SeriesTemplateProperty = DependencyProperty.Register("SeriesTemplate", typeof(Series), typeof(SeriesBindingInfo),  
            new FrameworkPropertyMetadata(null, (o, e) => { (o as SeriesBindingInfo).OnSeriesTemplateChanged(e); } ));

        Infragistics.Windows.Chart.XamChart targetChart;
        /// <summary>
        /// One-shot timer (AutoReset false) that coalesces bursts of collection changes into a
        /// single rebuild.
        /// </summary>
        System.Timers.Timer _Timer = new System.Timers.Timer();

        public SeriesBindingInfo()
        {
            _Timer.Elapsed += new System.Timers.ElapsedEventHandler(_Timer_Elapsed);
            _Timer.AutoReset = false;
        }

        public XamChart TargetChart
        {
            get { return targetChart; }
            set
            {
                targetChart = value;

                // Mirrors the chart's DataContext so bindings declared on this object resolve
                // against the same data as the chart.
                Binding b = new Binding("DataContext") { Source = targetChart };
                SetBinding(DataContextProperty, b);

                Clear();

                UpdateFromCollection(ItemsSource);
            }
        }

        public System.Collections.IEnumerable ItemsSource
        {
            get { return (System.Collections.IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public Series SeriesTemplate
        {
            get { return (Series)GetValue(SeriesTemplateProperty); }
            set { SetValue(SeriesTemplateProperty, value); }
        }

        protected void OnItemsSourceChanged(DependencyPropertyChangedEventArgs e)
        {
            // Old subscriptions are dropped before new ones are added, so an old collection no
            // longer triggers rebuilds; a null new source leaves the chart empty.
            Clear();

            if (e.OldValue != null)
            {
                UnRegCollection(e.OldValue as System.Collections.IEnumerable);
            }

            if (e.NewValue != null)
            {
                RegCollection(e.NewValue as System.Collections.IEnumerable);
                UpdateFromCollection(e.NewValue as System.Collections.IEnumerable);
            }
        }

        protected void OnSeriesTemplateChanged(DependencyPropertyChangedEventArgs e)
        {
            Clear();
            UpdateFromCollection(ItemsSource);
        }

        void Clear()
        {
            if (TargetChart == null) return;

            TargetChart.Series.Clear();
        }

        void UpdateFromCollection(System.Collections.IEnumerable collection)
        {
            if (collection == null) return;

            foreach (object item in collection)
            {
                AddItem(item);
            }
        }

        void AddItem(object item)
        {
            // Each item becomes one Series; without a template or a chart the item is skipped.
            if (SeriesTemplate == null || TargetChart == null) return;

            Series s = new Series();
            s.DataContext = item;
            SetSeriesBindings(s);

            TargetChart.Series.Add(s);
        }

        void SetSeriesBindings(Series series)
        {
            if (SeriesTemplate == null) return;

            foreach (var dependencyProperty in DependencyPropertyEnumerator.DependencyProperties(typeof(Series)))
            {
                BindingExpression be;
                object o;
                // A binding on the template wins over a local value: its Binding is reapplied so
                // it evaluates against the new series' DataContext, the item; properties with
                // neither keep their defaults.
                if (DependencyPropertyEnumerator.DependencyPropertyHasBinding(SeriesTemplate, dependencyProperty, out be))
                {
                    series.SetBinding(dependencyProperty, be.ParentBinding);
                }
                else if (DependencyPropertyEnumerator.DependencyPropertyHasValue(SeriesTemplate, dependencyProperty, out o))
                {
                    series.SetValue(dependencyProperty, o);
                }
            }
        }

        void RegCollection(System.Collections.IEnumerable collection)
        {
            if (collection is System.Collections.Specialized.INotifyCollectionChanged)
            {
                (collection as System.Collections.Specialized.INotifyCollectionChanged).CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(SeriesBindingInfo_CollectionChanged);
            }
        }

        void UnRegCollection(System.Collections.IEnumerable collection)
        {
            if (collection is System.Collections.Specialized.INotifyCollectionChanged)
            {
                (collection as System.Collections.Specialized.INotifyCollectionChanged).CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(SeriesBindingInfo_CollectionChanged);
            }
        }

        void SeriesBindingInfo_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (TargetChart == null) return;

            System.Diagnostics.Debug.WriteLine("SeriesBindingInfo_CollectionChanged");

            // Setting Interval on a running timer restarts the countdown, so a burst of changes
            // yields one rebuild 250 ms after the last change.
            _Timer.Interval = 250; //idle for 250 ms
            _Timer.Enabled = true;
        }

        void _Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            System.Diagnostics.Debug.WriteLine("_Timer_Elapsed");
            // Elapsed runs on a thread-pool thread, hence the dispatcher check in RefreshChart.
            RefreshChart();
        }

        private delegate void Refresher();

        void RefreshChart()
        {
            // Off the UI thread the method reinvokes itself synchronously through the chart's
            // dispatcher at DataBind priority; on it, BeginInit and EndInit bracket the clear and
            // refill as one initialization batch.
            if (TargetChart.Dispatcher.CheckAccess())
            {
                lock (this)
                {
                    TargetChart.BeginInit();
                    Clear();
                    UpdateFromCollection(ItemsSource);
                    TargetChart.EndInit();
                }
            }
            else
            {
                TargetChart.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.DataBind, new Refresher(RefreshChart));
            }
        }
    }
}
