// Stand-in for the Infragistics WPF editors assembly (XamNumericEditor), written from what Chart_Test
// calls: a text box whose Value shows as its text and whose typed text becomes Value.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://infragistics.com/Editors", "Infragistics.Windows.Editors")]

namespace Infragistics.Windows.Editors
{
    public class XamNumericEditor : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(object), typeof(XamNumericEditor),
            new PropertyMetadata(null, (o, e) => ((XamNumericEditor)o).OnValueChanged(e.NewValue)));
        public static readonly DependencyProperty ValueTypeProperty = DependencyProperty.Register("ValueType", typeof(Type), typeof(XamNumericEditor),
            new PropertyMetadata(typeof(double)));

        private bool _Syncing;

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public Type ValueType
        {
            get { return (Type)GetValue(ValueTypeProperty); }
            set { SetValue(ValueTypeProperty, value); }
        }

        private void OnValueChanged(object value)
        {
            if (_Syncing) return;
            _Syncing = true;
            Text = value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
            _Syncing = false;
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (_Syncing) return;
            _Syncing = true;
            try
            {
                Value = Text.Trim().Length == 0 ? null : Convert.ChangeType(Text, ValueType, CultureInfo.CurrentCulture);
            }
            catch (FormatException)
            {
                // Text that is not yet a number, such as a lone "-", leaves Value as it was.
            }
            catch (OverflowException)
            {
            }
            finally
            {
                _Syncing = false;
            }
        }
    }
}
