/*
 * Shape of an event row, with its type given by name and its date as a DateTime.
 */
using System;

namespace SPM.Web.Areas.Admin.Models
{
    public class SelectEventModel
    {
        public int eventId { get; set; }

        public string eventTypeName { get; set; }

        public string eventTitle { get; set; }

        public string eventContent { get; set; }

        public DateTime eventDate { get; set; }
    }
}
