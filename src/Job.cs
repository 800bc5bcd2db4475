using System;
using System.Collections.Generic;

namespace Chart_Test
{
    //Job and WorkDay Classes to hold some data
    /// <summary>
    /// Job is used as a dictionary key with reference equality, so two Jobs with equal fields
    /// are still distinct keys.
    /// </summary>
    public class Job
    {
        int _ID;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        string _Taskname;
        public string Taskname
        {
            get { return _Taskname; }
            set { _Taskname = value; }
        }
        DateTime _Start;
        public DateTime Start
        {
            get { return _Start; }
            set { _Start = value; }
        }
        DateTime _Deadline;
        public DateTime Deadline
        {
            get { return _Deadline; }
            set { _Deadline = value; }
        }
        int _Status;
        public int Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        /// <summary>
        /// Each entry's Day is matched exactly against chart days when summing hours.
        /// </summary>
        List<WorkDay> _WorkingDays;
        public List<WorkDay> WorkingDays
        {
            get { return _WorkingDays; }
            set { _WorkingDays = value; }
        }

    }
}
