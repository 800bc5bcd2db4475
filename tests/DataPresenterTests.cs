/*
 * Checks DataPresenter through its PropertyChanged events and DataSeries: LoadData(2, 3, 10) must
 * notify once and build two pie series of three items each, and assigning the current list back
 * must notify nobody.
 */
using System.Collections.Generic;
using System.Linq;
using Chart_Test.Helper;
using Infragistics.Windows.Chart;
using Xunit;

namespace Chart_Test.Tests
{
    public class DataPresenterTests
    {
        [Fact]
        public void LoadData_BuildsOnePieSeriesPerCountAndNotifies()
        {
            var presenter = new DataPresenter();
            var changed = new List<string>();
            presenter.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            presenter.LoadData(2, 3, 10);

            Assert.Equal(new[] { "DataSeries" }, changed);
            Assert.Equal(new[] { "Serie 0", "Serie 1" }, presenter.DataSeries.Select(s => s.Label));
            foreach (var series in presenter.DataSeries)
            {
                Assert.Equal(ChartType.PieChart, series.ChartType);
                var items = Assert.IsType<List<DataSeriesItem>>(series.DataSource);
                Assert.Equal(new[] { "0", "1", "2" }, items.Select(i => i.Label));
                // With 10 as the third argument every value must lie in 0 to 9, so the test treats
                // that limit as exclusive.
                Assert.All(items, i => Assert.InRange(i.Value, 0, 9));
            }
        }

        [Fact]
        public void DataSeries_SameListRaisesNoChange()
        {
            var presenter = new DataPresenter();
            presenter.LoadData(1, 1, 1);
            var changed = 0;
            // The handler is attached only after LoadData, so the load's own notification is not
            // counted and only the reassignment can raise one.
            presenter.PropertyChanged += (s, e) => changed++;

            presenter.DataSeries = presenter.DataSeries;

            Assert.Equal(0, changed);
        }
    }
}
