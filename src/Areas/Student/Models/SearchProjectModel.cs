/*
 * Carries the student project search form: three text filters plus the list of matching projects,
 * each exposed through a property over a private field.
 */
using SPM.Entities;
using System.Collections.Generic;

namespace SPM.Web.Areas.Student.Models
{
    public class SearchProjectModel
    {
        string SearchProjectName;
        string SearchMentor;
        string SearchProjectStatus;

        /// <summary>
        /// Stays null until assigned, and the list property returns this same reference.
        /// </summary>
        List<SelectProjectModel> ProjectList;


        public string searchProjectName
        {
            get => SearchProjectName;
            set => SearchProjectName = value;
        }

        public string searchMentor
        {
            get => SearchMentor;
            set => SearchMentor = value;
        }
        public string searchProjectStatus
        {
            get => SearchProjectStatus;
            set => SearchProjectStatus = value;
        }

        public List<SelectProjectModel> list
        {
            get => ProjectList;
            set => ProjectList = value;
        }
    }
}
