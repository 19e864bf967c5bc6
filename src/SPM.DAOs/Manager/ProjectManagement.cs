using System;
using System.Collections.Generic;
using System.Linq;
using SPM.DAOs.IManager;
using SPM.Entities;

namespace SPM.DAOs.Manager
{
    public class ProjectManagement : IProjectManagement
    {
        private SPMDataClassDataContext ctx = new SPMDataClassDataContext();

        public PROJECT GetById(int id)
        {
            return ctx.PROJECTs.Where(p => p.PROJECT_ID == id).FirstOrDefault();
        }

        public void Save(PROJECT project)
        {
            ctx.SubmitChanges();
        }

        public void Add(PROJECT project)
        {
            ctx.PROJECTs.InsertOnSubmit(project);
            ctx.SubmitChanges();
        }

        public void Delete(int id)
        {
            ctx.PROJECTs.DeleteOnSubmit(GetById(id));
            ctx.SubmitChanges();
        }

        public IEnumerable<PROJECT> GetAll()
        {
            return ctx.PROJECTs.ToList();
        }

        /// <summary>
        /// Sets the published status of a project (1 published, 0 unpublished).
        /// </summary>
        public void EditStatus(int projectId, int value)
        {
            GetById(projectId).PUBLISHED_STATUS = value;
            ctx.SubmitChanges();
        }

        /// <summary>
        /// The other projects of the same type, to compare a project with.
        /// </summary>
        public IEnumerable<PROJECT> GetProjectByIdAndType(int projectId, int projectTypeId)
        {
            return ctx.PROJECTs.Where(p => p.PROJECT_TYPE_ID == projectTypeId && p.PROJECT_ID != projectId).ToList();
        }

        /// <summary>
        /// Compares the project with each project to check (name and abstract, word by word), fills the names,
        /// the percentages and the projects, most similar first, stores the results and marks the project checked.
        /// </summary>
        public void Check(int projectId, string[] content, string[] percent, PROJECT project, List<PROJECT> projectToCheck, PROJECT[] duplicates, int count)
        {
            Dictionary<string, int> words = Words(project);
            var results = projectToCheck.Take(count)
                .Select(p => new { Project = p, Percent = Math.Round(Similarity(words, Words(p)) * 100, 2) })
                .OrderByDescending(r => r.Percent).ToList();
            ctx.ExecuteCommand("DELETE FROM DUPLICATION_RESULT WHERE PROJECT1_ID = {0}", projectId);
            for (int i = 0; i < results.Count; i++)
            {
                content[i] = results[i].Project.PROJECT_NAME;
                percent[i] = results[i].Percent.ToString();
                duplicates[i] = results[i].Project;
                ctx.ExecuteCommand("INSERT INTO DUPLICATION_RESULT (PROJECT1_ID, PROJECT_ID, PERCENT) VALUES ({0}, {1}, {2})",
                    projectId, results[i].Project.PROJECT_ID, results[i].Percent);
            }
            GetById(projectId).CHECKED = 1;
            ctx.SubmitChanges();
        }

        // cosine similarity of two projects' word counts
        private static double Similarity(Dictionary<string, int> x, Dictionary<string, int> y)
        {
            double dot = x.Where(w => y.ContainsKey(w.Key)).Sum(w => (double)w.Value * y[w.Key]);
            double norm = Math.Sqrt(x.Values.Sum(v => (double)v * v)) * Math.Sqrt(y.Values.Sum(v => (double)v * v));
            return norm == 0 ? 0 : dot / norm;
        }

        // the word counts of a project's name and abstract
        private static Dictionary<string, int> Words(PROJECT p)
        {
            return (p.PROJECT_NAME + " " + p.PROJECT_ABSTRACT).ToLowerInvariant()
                .Split(new[] { ' ', '\t', '\r', '\n', '.', ',', ';', ':', '!', '?', '(', ')', '"', '\'' }, StringSplitOptions.RemoveEmptyEntries)
                .GroupBy(w => w).ToDictionary(g => g.Key, g => g.Count());
        }
    }
}
