using System;
using System.Collections.Generic;
namespace MyCalendar 
{	public class ResolveAppointmentsEventArgs : EventArgs
	{
		DateTime m_StartDate;
		DateTime m_EndDate;
		List<Appointment> m_Appointments;

		public ResolveAppointmentsEventArgs(DateTime start, DateTime end)
		{
			m_StartDate = start;
			m_EndDate = end;
			// Starts as an empty list so event handlers can add the appointments for the range
			// directly.
			m_Appointments = new List<Appointment>();
		}

		public DateTime StartDate
		{
			get { return m_StartDate; }
			set { m_StartDate = value; }
		}
		public DateTime EndDate
		{
			get { return m_EndDate; }
			set { m_EndDate = value; }
		}
		public List<Appointment> Appointments
		{
			get { return m_Appointments; }
			set { m_Appointments = value; }
		}
	}
}
