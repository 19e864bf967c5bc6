/*
 * Holds one project's details as strings plus an upload time, with no validation attributes, so
 * any string value, including null, is accepted.
 */
using System;

namespace SPM.Web.Areas.Admin.Models
{
    public class DetailsInformation
    {
        public string projectType { get; set; }

        public string projectName { get; set; }

        public string teamName { get; set; }

        public string teamMember { get; set; }

        public string abstractProject { get; set; }

        public string code { get; set; }

        public string status { get; set; }

        public string uploadFile { get; set; }

        /// <summary>
        /// Non-nullable, so it reads as DateTime.MinValue when never set.
        /// </summary>
        public DateTime uploadDate { get; set; }
    }
}
