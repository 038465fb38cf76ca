using System;

namespace MyCalendar
{
    /// <summary>One appointment of a day view, as ResolveAppointmentsEventArgs lists them.</summary>
    public class Appointment
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string Title { get; set; }
    }
}
