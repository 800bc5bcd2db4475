/*
 * Provides the BindingInfo attached property: setting it on a XamChart hands the chart to the
 * SeriesBindingInfo, which then regenerates the chart's series; on other targets the value is only
 * stored.
 */
using System.Windows;
using Infragistics.Windows.Chart;

namespace Chart_Test.Helper
{
    public class SeriesBinder : DependencyObject
    {
        public static DependencyProperty BindingInfoProperty = DependencyProperty.RegisterAttached("BindingInfo", typeof(SeriesBindingInfo), typeof(SeriesBinder),
            new PropertyMetadata(null, (o,e) => { 
                if(o is XamChart){
                    SeriesBindingInfo info = e.OldValue as SeriesBindingInfo;
                    // The previous info loses its chart so it stops rebuilding it; the new info's
                    // TargetChart setter clears and refills the chart.
                    if(info != null && info.TargetChart != null){
                        info.TargetChart = null;
                    }
                
                    if(e.NewValue != null)
                        (e.NewValue as SeriesBindingInfo).TargetChart  = (XamChart)o;
                }
        }));

        public static void SetBindingInfo(DependencyObject target, SeriesBindingInfo info)
        {
            target.SetValue(BindingInfoProperty, info);
        }

        public static SeriesBindingInfo GetBindingInfo(DependencyObject target)
        {
            return (SeriesBindingInfo)target.GetValue(BindingInfoProperty);
        }
    }
}
