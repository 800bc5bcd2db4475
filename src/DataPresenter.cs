/*
 * Builds sample data for a chart. LoadJobData gets seeded random jobs from GetJobDictionary, each
 * paired with an empty line series colored by GetColor from its status. It then walks every date
 * from today through today plus days. For each date it appends one point per job with that day's
 * summed hours, and one point to an area series. Finally it assigns a new list to DataSeries,
 * whose setter raises PropertyChanged so bound views refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Chart_Test.Helper;
using Infragistics.Windows.Chart;

namespace Chart_Test
{
    /// <summary>
    /// Holds the chart series built by LoadData or LoadJobData; replacing the list raises
    /// PropertyChanged so a bound chart picks up the new series.
    /// </summary>
    public partial class DataPresenter : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private List<DataSeries> _DataSeries = null;
        public List<DataSeries> DataSeries
        {
            get { return _DataSeries; }
            set
            {
                // The comparison is by reference, so adding items to the current list raises
                // nothing; only assigning a different list notifies.
                if(value != _DataSeries)
                {
                    _DataSeries = value;
                    OnPropertyChanged(nameof(DataSeries));
                }
            }
        }

        #region Methods
        
        /// <summary>
        /// Create the chart series from randomly generated jobs
        /// </summary>
        /// <param name="days">The Number of Days to show in the Chart</param>
        internal void LoadJobData(int days, int jobCount, int pointThickness)
        {
            var start = DateTime.Today;
            // The loop below includes both ends, so days = 2 yields three dates: today, tomorrow
            // and the day after.
            var ende = start.AddDays(days);
            // A negative days value makes the span negative, and Random.Next then throws
            // ArgumentOutOfRangeException inside GetJobDictionary.
            var jobDataSeries = GetJobDictionary(start, ende, jobCount);
            var jobs = jobDataSeries.Keys.ToArray();
            // Holds each job's hours for the date being processed; it is zeroed again after every
            // date, so plotted values are daily totals, not running sums.
            var hourDict = new Dictionary<Job, double>(jobs.Length);
            foreach(var job in jobs)
            {
                hourDict[job] = 0;
            }

            // This area series is added after all job series, so it comes last in DataSeries.
            var barSeries = new DataSeries()
            {
                ChartType = ChartType.Area,
                DataMapping = "Label = Label; Value = Value; ToolTip = Value",
                DataSource = new List<DataSeriesItem>(),
                Color = "Red",
                Thickness = pointThickness
            };
            #region DataLoad
            var item = new DataSeriesItem();
            while (start <= ende)
            {
                // The item is replaced after each date, so every area point gets the value 32
                // rather than a growing total.
                item.Value += 32;//Statisch/Testnutzung
                foreach(var job in jobs)
                {
                    // Matching needs exact DateTime equality; it works because both sides are
                    // built from DateTime.Today plus whole days, so all are at midnight.
                    var workday = job.WorkingDays.Where(day => day.Day == start).AsQueryable();
                    if (workday != null)
                    {
                        hourDict[job] += workday.Sum(day => day.Hours);
                    }
                }
                // The "d" format is the short date pattern of the current culture, so labels
                // change with regional settings.
                item.Label = start.ToString("d");
                (barSeries.DataSource as List<DataSeriesItem>).Add(item);
                item = new DataSeriesItem();

                foreach(var jobSeries in jobDataSeries)
                {
                    (jobSeries.Value.DataSource as List<DataSeriesItem>).Add(new DataSeriesItem
                    {
                        Label = start.ToString("d"),
                        Value = hourDict[jobSeries.Key]
                    });
                    hourDict[jobSeries.Key] = 0;//reset hours
                }

                // Example: with days = 1, dates today and tomorrow are processed, then start
                // passes ende and the loop stops.
                start = start.AddDays(1);
            }
            #endregion

            // A new list is built every call, so the setter always sees a different reference and
            // notifies.
            DataSeries = new List<DataSeries>(jobDataSeries.Values.Concat(new List<DataSeries>() {barSeries })); 
           
        }

        /// <summary>
        /// Create a Dictionary of Job and its corresponding DataSource and the Contents of the DataSeries
        /// </summary>
        /// <param name="start">Start-Day of the Chart</param>
        /// <param name="ende">Last Day of the Chart</param>
        /// <param name="jobCount">Number of Jobs to create</param>
        /// <returns>A Dicitionary of Job and its corresponding DataSource</returns>
        private Dictionary<Job, DataSeries> GetJobDictionary(DateTime start, DateTime ende, int jobCount)
        {
            var jobDict = new Dictionary<Job, DataSeries>();
            // Seeding with jobCount makes the same jobCount always produce the same jobs, dates
            // and hours.
            var random = new Random(jobCount);
            #region Random Create
            var jobs = new Job[jobCount];
            // Random.Next(timeSpan) returns 0 to timeSpan minus 1, so a job can start on any date
            // except the last; with timeSpan 0 every job starts on start.
            var timeSpan = (ende - start).Days;
            for (int j = 0; j < jobCount; j++)
            {
                jobs[j] = new Job()
                {
                    ID = j,
                    Name = "Job " + j,
                    Status = random.Next(7),
                    Start = start.AddDays(random.Next(timeSpan)),
                    Deadline = start.AddDays(random.Next(4)),
                    Taskname = "Random Task"
                };
                // Each job works three consecutive days from its start, with 0 to 8 hours rounded
                // to two decimals; days past ende are never plotted.
                jobs[j].WorkingDays = new List<WorkDay>()
                {
                    new WorkDay() {Day = jobs[j].Start, Hours = Math.Round(random.NextDouble() * 8,2) },
                    new WorkDay() {Day = jobs[j].Start.AddDays(1), Hours = Math.Round(random.NextDouble() * 8,2) },
                    new WorkDay() {Day = jobs[j].Start.AddDays(2), Hours = Math.Round(random.NextDouble() * 8,2) }
                };
            }
            #endregion

            foreach (var job in jobs)
            {
                // Each series begins empty; LoadJobData fills it with one point per date.
                jobDict[job] = new DataSeries()
                {
                    ChartType = ChartType.Line,
                    DataMapping = "Label = Label; Value = Value",
                    DataSource = new List<DataSeriesItem>(),
                    Color = GetColor(job.Status),
                    Thickness = 2,
                    ToolTip = $"Name: {job.Name}\r\nTask: {job.Taskname}\r\nStart: {job.Start}\r\nStatus: {job.Status}\r\nDeadline: {job.Deadline}"
                };
            }
            return jobDict;
        }

        /// <summary>
        /// Map an Int to a System.Windows.Media.Brushes equivalent for charting
        /// </summary>
        /// <param name="jobStatus">The Job Status</param>
        /// <returns>A Color-equivalent depending on the Status</returns>
        private string GetColor(int jobStatus)
        {
            string val;
            // Brush.ToString gives a "#AARRGGBB" color string; statuses come from Random.Next(7),
            // so only 0 to 6 occur here.
            switch (jobStatus)
            {
                case 0: val = Brushes.DarkViolet.ToString();
                    break;
                case 1: val = Brushes.CornflowerBlue.ToString();
                    break;
                case 2: val = Brushes.Yellow.ToString();
                    break;
                case 3: val = Brushes.LightGreen.ToString();
                    break;
                case 4: val = Brushes.LightGray.ToString();
                    break;
                case 5: val = Brushes.DarkGray.ToString();
                    break;
                case 6: val = Brushes.Red.ToString();
                    break;
                default: val = Brushes.Red.ToString();
                    break;
            }

            return val;
        }
        #endregion

        #region Events
        public event PropertyChangingEventHandler PropertyChanging;
        private void OnPropertyChanging(string prop)
        {
            if (PropertyChanging != null)
            {
                PropertyChanging(this, new PropertyChangingEventArgs(prop));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised only from the DataSeries setter; nothing is raised if no handler is attached.
        /// </summary>
        private void OnPropertyChanged(string prop)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }
        #endregion
    }
}
