/*
 * Maps each class to the table named in its Table attribute, one property per column, for the LINQ
 * to SQL contexts that the manager classes use. Every key is marked IsDbGenerated, so an insert
 * leaves it for the database to assign and the context writes it back after SubmitChanges. No
 * column sets UpdateCheck, so each update compares every original column value and raises a change
 * conflict if the row was altered elsewhere after it was loaded.
 */
using System;
using System.Data.Linq.Mapping;

namespace SPM.Entities
{
    /// <summary>
    /// EMAIL is the field that UserManagement.GetByEmail matches; PASSWORD receives exactly the
    /// string that ImportUser is given as passwordHash.
    /// </summary>
    [Table(Name = "USER")]
    public class USER
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int USER_ID { get; set; }
        [Column]
        public string FULL_NAME { get; set; }
        [Column]
        public DateTime? BIRTHDAY { get; set; }
        [Column]
        public string WORK_PLACE { get; set; }
        [Column]
        public string EMAIL { get; set; }
        [Column]
        public string PHONE_NUMBER { get; set; }
        [Column]
        public string PASSWORD { get; set; }
        /// <summary>
        /// These three ids are nullable in the mapping, but ImportUser always sets them from plain
        /// int arguments.
        /// </summary>
        [Column]
        public int? DEPARTMENT_ID { get; set; }
        [Column]
        public int? PROGRAM_ID { get; set; }
        [Column]
        public int? ROLE_ID { get; set; }
    }

    /// <summary>
    /// ProjectManagement.Check lowercases PROJECT_NAME and PROJECT_ABSTRACT, splits them on spaces
    /// and punctuation and counts the words; a null in either only drops that part of the text,
    /// because string concatenation treats null as empty.
    /// </summary>
    [Table(Name = "PROJECT")]
    public class PROJECT
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int PROJECT_ID { get; set; }
        [Column]
        public string PROJECT_NAME { get; set; }
        [Column]
        public string PROJECT_ABSTRACT { get; set; }
        /// <summary>
        /// GetProjectByIdAndType compares this column with a plain int in SQL, so projects whose
        /// type is NULL never appear among the candidates.
        /// </summary>
        [Column]
        public int? PROJECT_TYPE_ID { get; set; }
        [Column]
        public int? STATUS_ID { get; set; }
        [Column]
        public int? USER_ID { get; set; }
        [Column]
        public int? DEADLINE_ID { get; set; }
        [Column]
        public string CODE { get; set; }
        [Column]
        public string TEAM_NAME { get; set; }
        [Column]
        public int? TEAM_ID { get; set; }
        [Column]
        public int? PUBLISHED_STATUS { get; set; }
        [Column]
        public DateTime? DATE_UPLOAD { get; set; }
        [Column]
        public string UPLOAD_FILE { get; set; }
        /// <summary>
        /// Set to 1 by ProjectManagement.Check after it has written that project's
        /// DUPLICATION_RESULT rows.
        /// </summary>
        [Column]
        public int? CHECKED { get; set; }
    }

    [Table(Name = "TEAM")]
    public class TEAM
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int TEAM_ID { get; set; }
        [Column]
        public string TEAM_NAME { get; set; }
    }

    [Table(Name = "TEAM_MEMBER")]
    public class TEAM_MEMBER
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int TEAM_MEMBER_ID { get; set; }
        [Column]
        public int? USER_ID { get; set; }
        [Column]
        public int? TEAM_ID { get; set; }
        [Column]
        public DateTime? JOINED_DATE { get; set; }
    }

    /// <summary>
    /// PROJECT_ID is a non-nullable int, so an object inserted without setting it stores 0; LEAD_ID
    /// and MEMBER_ID may be left null.
    /// </summary>
    [Table(Name = "TEAM_ROLE")]
    public class TEAM_ROLE
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int TEAM_ROLE_ID { get; set; }
        [Column]
        public int PROJECT_ID { get; set; }
        [Column]
        public int? LEAD_ID { get; set; }
        [Column]
        public int? MEMBER_ID { get; set; }
    }

    /// <summary>
    /// PROJECT_ID is non-nullable here as well and is stored as 0 if left unset.
    /// </summary>
    [Table(Name = "PERMISSION_OF_COMMENT")]
    public class PERMISSION_OF_COMMENT
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int PERMISSION_ID { get; set; }
        [Column]
        public int PROJECT_ID { get; set; }
        [Column]
        public int? FACULTY_ID { get; set; }
    }

    [Table(Name = "COMMENT")]
    public class COMMENT
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int COMMENT_ID { get; set; }
        [Column]
        public int? PROJECT_ID { get; set; }
        [Column]
        public int? USER_ID { get; set; }
        [Column]
        public string COMMENT_CONTENT { get; set; }
        [Column]
        public DateTime? COMMENT_TIME { get; set; }
    }

    /// <summary>
    /// Inserted through MentorManagement.Add; PROJECT_ID is stored as 0 if left unset, and Note is
    /// the one member not spelled in upper case.
    /// </summary>
    [Table(Name = "MENTOR")]
    public class MENTOR
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int MENTOR_ID { get; set; }
        [Column]
        public int PROJECT_ID { get; set; }
        [Column]
        public int? FACULTY_ID { get; set; }
        [Column]
        public string Note { get; set; }
    }

    /// <summary>
    /// Has no time column of its own; MILESTONE and SETDAYSENDMAIL rows each hold a DEADLINE_ID
    /// value of the same name.
    /// </summary>
    [Table(Name = "DEADLINE")]
    public class DEADLINE
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int DEADLINE_ID { get; set; }
        [Column]
        public string CODE { get; set; }
        [Column]
        public string DESCRIPTION { get; set; }
        [Column]
        public int? PROGRAM_ID { get; set; }
        [Column]
        public int? DEPARTMENT_ID { get; set; }
    }

    [Table(Name = "MILESTONE")]
    public class MILESTONE
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int MILESTONE_ID { get; set; }
        [Column]
        public int? DEADLINE_ID { get; set; }
        [Column]
        public string MILESTONE_DESCRIPTION { get; set; }
        [Column]
        public DateTime? MILESTONE_ENDTIME { get; set; }
    }

    [Table(Name = "PROJECT_TYPE")]
    public class PROJECT_TYPE
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int PROJECT_TYPE_ID { get; set; }
        [Column]
        public string PROJECT_TYPE_NAME { get; set; }
    }

    [Table(Name = "PROGRAM")]
    public class PROGRAM
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int PROGRAM_ID { get; set; }
        [Column]
        public string PROGRAM_NAME { get; set; }
    }

    [Table(Name = "DEPARTMENT")]
    public class DEPARTMENT
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int DEPARTMENT_ID { get; set; }
        [Column]
        public string DEPARTMENT_NAME { get; set; }
    }

    [Table(Name = "STATUS")]
    public class STATUS
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int STATUS_ID { get; set; }
        [Column]
        public string STATUS_NAME { get; set; }
    }

    [Table(Name = "TYPEEVENT")]
    public class TYPEEVENT
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int TYPE_ID { get; set; }
        [Column]
        public string TYPE_NAME { get; set; }
    }

    [Table(Name = "OBJECTIVE")]
    public class OBJECTIVE
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int OBJECTIVE_ID { get; set; }
        [Column]
        public string CONTENTS { get; set; }
        [Column]
        public int? OBJECTIVE_TYPE { get; set; }
    }

    /// <summary>
    /// OBJECTIVE_ID is non-nullable, unlike PROJECT_ID and TYPE_ID, so it is inserted as 0 when
    /// left unset.
    /// </summary>
    [Table(Name = "PROJECT_OBJECTIVE")]
    public class PROJECT_OBJECTIVE
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int PROJECT_OBJECTIVE_ID { get; set; }
        [Column]
        public int? PROJECT_ID { get; set; }
        [Column]
        public int OBJECTIVE_ID { get; set; }
        [Column]
        public int? TYPE_ID { get; set; }
    }

    [Table(Name = "NEEDEDFILE")]
    public class NEEDEDFILE
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int NEEDEDFILE_ID { get; set; }
        [Column]
        public int? PROJECT_OBJECTIVE_ID { get; set; }
    }

    /// <summary>
    /// No entity maps PROGRESS_ID; the result types below pair a column of that name with
    /// PROGRESS_DESCRIPTION.
    /// </summary>
    [Table(Name = "REPORT")]
    public class REPORT
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int REPORT_ID { get; set; }
        [Column]
        public int? USER_ID { get; set; }
        [Column]
        public int? PROJECT_ID { get; set; }
        [Column]
        public string TITLE { get; set; }
        [Column]
        public string CONTENTS { get; set; }
        [Column]
        public DateTime? TIME { get; set; }
        [Column]
        public int? PROGRESS_ID { get; set; }
    }

    [Table(Name = "EVENT")]
    public class EVENT
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int EVENT_ID { get; set; }
        [Column]
        public int? TYPE_ID { get; set; }
        [Column]
        public string EVENT_TITLE { get; set; }
        [Column]
        public string EVENT_CONTENT { get; set; }
        [Column]
        public DateTime? EVENT_DATE { get; set; }
    }

    /// <summary>
    /// Handled by MilestonesManagement, which looks rows up by SET_DAY_ID; DAY_TO_SEND is a
    /// nullable int.
    /// </summary>
    [Table(Name = "SETDAYSENDMAIL")]
    public class SETDAYSENDMAIL
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int SET_DAY_ID { get; set; }
        [Column]
        public int? DEADLINE_ID { get; set; }
        [Column]
        public int? DAY_TO_SEND { get; set; }
    }

    /// <summary>
    /// Its key is named plain ID, unlike the other tables, and TypeUserManager.GetById matches on
    /// it.
    /// </summary>
    [Table(Name = "TypeUser")]
    public class TypeUser
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }
        [Column]
        public string Type { get; set; }
    }
}
