/*
 * Holds an id, a type name and a nested AddModel.
 */
using SPM.Entities;

namespace SPM.Web.Models
{
	public class SelectModel
	{
		public int id { get; set; }
		public string typeUser { get; set; }
		public AddModel list { get; set; }
	}
}
