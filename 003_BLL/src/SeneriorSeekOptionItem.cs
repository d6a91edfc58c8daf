/*
 * Holds the options of one search request, with defaults that leave each criterion as wide as
 * possible. The text criteria start empty, the application type starts unset and the date ranges
 * start at DateTime.MinValue to DateTime.MaxValue. Callers set only the properties they need, and
 * each property reads and writes its backing field directly, with no checks.
 */
using System;
using Model;

namespace BLL
{
    public class SeneriorSeekOptionItem
    {
        private EmSeniorSeekType _type = EmSeniorSeekType.GeneralSeek;
        /// <summary>
        /// Nullable, so "no type chosen" can be told apart from FMSQ, the first enum value.
        /// </summary>
        private EmSQLX? _sqlx = null;
        private string _fmmc = "";
        private string _sqh = ""; 
        private string _ajmc = "";
        private string _ajh = "";
        private string _tzsmc = "";
        private string _zcdm = "";
        private string _pctsqh = "";
		/// <summary>
		/// Starts false, so a caller must set it for the date ranges below to be meant as a filter.
		/// </summary>
		private bool _usefilterdate = false;
		/// <summary>
		/// MinValue and MaxValue bound the full DateTime range, so a range left at its defaults
		/// excludes no date.
		/// </summary>
		private DateTime _startdate = DateTime.MinValue;
        private DateTime _enddate = DateTime.MaxValue;
		private DateTime _fwstartdate = DateTime.MinValue;
        private DateTime _fwenddate = DateTime.MaxValue;

		public bool UseFilterDate
		{
			get { return _usefilterdate; }
			set { _usefilterdate = value; }
		}

        public DateTime StartDate
		{
			get { return _startdate; }
			set { _startdate = value; }
		}

        public DateTime EndDate
		{
			get { return _enddate; }
			set { _enddate = value; }
		}

		public DateTime FwStartDate
		{
			get { return _fwstartdate; }
			set { _fwstartdate = value; }
		}

        public DateTime FwEndDate
		{
			get { return _fwenddate; }
			set { _fwenddate = value; }
		}

        public string ZCDM
        {
            get { return _zcdm; }
            set { _zcdm = value; }
        }

        public string TZSMC
        {
            get { return _tzsmc; }
            set { _tzsmc = value; }
        }

        public string AJMC
        {
            get { return _ajmc; }
            set { _ajmc = value; }
        }

        public string AJH
        {
            get { return _ajh; }
            set { _ajh = value; }
        }

        public string SQH
        {
            get { return _sqh; }
            set { _sqh = value; }
        }

        public string PCTSQH
        {
            get { return _pctsqh; }
            set { _pctsqh = value; }
        }


        public EmSeniorSeekType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string FMMC
        {
            get { return _fmmc; }
            set { _fmmc = value; }
        }

        public EmSQLX? SQLX
        {
            get { return _sqlx; }
            set { _sqlx = value; }
        }
    }
}
