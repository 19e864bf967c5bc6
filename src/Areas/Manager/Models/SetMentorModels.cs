/*
 * Models for assigning mentors to projects: SetMentorModels carries one project's leader and up to
 * two mentors for the form, ListMentorModels is one row of existing assignments, and
 * ViewModelSetMentor pairs the two for a single view.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;


namespace SPM.Web.Areas.Manager.Models
{
    public class SetMentorModels
    {
        /// <summary>
        /// Required marks the project and the first mentor as the fields the form must supply.
        /// </summary>
        [Required(ErrorMessage = "Required")]
        public int projectID { get; set; }
        public string projectName { get; set; }
        public int leaderID { get; set; }
        public string leaderName { get; set; }
        [Required(ErrorMessage = "Required")]
        public int mentorOneID { get; set; }
        public string mentorOneName { get; set; }
        public int mentorTwoID { get; set; }
        public string mentorTwoName { get; set; }

    }


    public class ListMentorModels
    {
        public int projectId { get; set; }
        public string projectName { get; set; }
        public int leaderId { get; set; }
        public string leaderName { get; set; }
        public int mentorOneId { get; set; }
        public string mentorOneName { get; set; }
        /// <summary>
        /// Nullable because a listed project may have no second mentor, unlike the form's
        /// mentorTwoID.
        /// </summary>
        public int? mentorTwoId { get; set; }
        public string mentorTwoName { get; set; }
        
    }

    public class ViewModelSetMentor
    {
        public SetMentorModels setMentor { get; set; }
        public List<ListMentorModels> listMentor { get; set; }
    }
}
