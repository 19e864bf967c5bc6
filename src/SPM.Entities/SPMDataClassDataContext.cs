/*
 * Gives the program LINQ to SQL access to the SPM database. The constructor builds an unopened
 * connection from the SPMConnectionString entry, using the provider factory that entry names, and
 * passes it to DataContext together with one shared attribute-based mapping. Eighteen table
 * properties give queryable, change-tracked access to the mapped entity types. Every other public
 * method wraps one database routine. Each passes its own MethodInfo and its arguments to
 * ExecuteMethodCall, which reads the Function attribute to choose the routine and binds the
 * arguments by position. Results come back as an integer return code, a single-pass sequence of
 * typed rows, or, for the one composable function, a string.
 */
using System;
using System.Configuration;
using System.Data.Common;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Reflection;

namespace SPM.Entities
{
    /// <summary>
    /// LINQ to SQL data context of the SPM database: its tables and stored procedures.
    /// The connection comes from the SPMConnectionString connection string, through the provider that it names.
    /// </summary>
    public class SPMDataClassDataContext : DataContext
    {
        /// <summary>
        /// Static, so every context instance reuses one mapping source rather than building a new
        /// one each time. Because it is an AttributeMappingSource, the mapping comes only from the
        /// Function, Table and Column attributes in code, and no external mapping file is read.
        /// </summary>
        private static readonly MappingSource mappingSource = new AttributeMappingSource();

        /// <summary>
        /// Constructor arguments are evaluated before DataContext's constructor runs. A missing or
        /// bad configuration entry therefore throws here, when the context is created, not at the
        /// first query. Each new context gets its own connection object, and DataContext opens it
        /// when a query or call needs it.
        /// </summary>
        public SPMDataClassDataContext()
            : base(CreateConnection(), mappingSource)
        {
        }

        /// <summary>
        /// Builds the connection through DbProviderFactories instead of naming a concrete
        /// connection class, so the provider is chosen by configuration and not by this code.
        /// </summary>
        private static DbConnection CreateConnection()
        {
            // The indexer returns null when no entry has this name, and the next line then throws
            // before any database work starts.
            ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["SPMConnectionString"];
            // GetFactory looks up the entry's provider invariant name among the registered data
            // providers and throws if none matches. CreateConnection returns a new, closed
            // connection of that provider's type.
            DbConnection connection = DbProviderFactories.GetFactory(setting.ProviderName).CreateConnection();
            // The connection string is read verbatim from configuration, so its syntax must suit
            // the provider resolved on the line above.
            connection.ConnectionString = setting.ConnectionString;
            return connection;
        }

        /// <summary>
        /// Each table property calls GetTable on every access. Queries composed on the returned
        /// Table are translated to SQL only when enumerated. Inserts and deletes made through it
        /// stay pending until SubmitChanges is called on this same context.
        /// </summary>
        public Table<USER> USERs { get { return this.GetTable<USER>(); } }
        public Table<PROJECT> PROJECTs { get { return this.GetTable<PROJECT>(); } }
        public Table<TEAM> TEAMs { get { return this.GetTable<TEAM>(); } }
        public Table<TEAM_MEMBER> TEAM_MEMBERs { get { return this.GetTable<TEAM_MEMBER>(); } }
        public Table<TEAM_ROLE> TEAM_ROLEs { get { return this.GetTable<TEAM_ROLE>(); } }
        public Table<PERMISSION_OF_COMMENT> PERMISSION_OF_COMMENTs { get { return this.GetTable<PERMISSION_OF_COMMENT>(); } }
        public Table<COMMENT> COMMENTs { get { return this.GetTable<COMMENT>(); } }
        public Table<MENTOR> MENTORs { get { return this.GetTable<MENTOR>(); } }
        public Table<DEADLINE> DEADLINEs { get { return this.GetTable<DEADLINE>(); } }
        public Table<MILESTONE> MILESTONEs { get { return this.GetTable<MILESTONE>(); } }
        public Table<PROJECT_TYPE> PROJECT_TYPEs { get { return this.GetTable<PROJECT_TYPE>(); } }
        public Table<PROGRAM> PROGRAMs { get { return this.GetTable<PROGRAM>(); } }
        public Table<DEPARTMENT> DEPARTMENTs { get { return this.GetTable<DEPARTMENT>(); } }
        /// <summary>
        /// This property keeps the entity type's name instead of the plural form used by the
        /// others, so callers write STATUS, not STATUSs.
        /// </summary>
        public Table<STATUS> STATUS { get { return this.GetTable<STATUS>(); } }
        public Table<TYPEEVENT> TYPEEVENTs { get { return this.GetTable<TYPEEVENT>(); } }
        public Table<OBJECTIVE> OBJECTIVEs { get { return this.GetTable<OBJECTIVE>(); } }
        public Table<PROJECT_OBJECTIVE> PROJECT_OBJECTIVEs { get { return this.GetTable<PROJECT_OBJECTIVE>(); } }
        public Table<NEEDEDFILE> NEEDEDFILEs { get { return this.GetTable<NEEDEDFILE>(); } }

        /// <summary>
        /// For wrappers declared to return int, LINQ to SQL hands back the routine's RETURN status
        /// in ReturnValue. That status is not a row count of the statements inside it.
        /// </summary>
        [Function(Name = "SP_CHANGE_MEMBER_TEAMS")]
        public int SP_CHANGE_MEMBER_TEAMS(int projectA, int projectB, int leadA, int leadB, int memberId)
        {
            // Arguments are bound to the routine's parameters by their position in this method's
            // parameter list. Reordering the C# parameters without changing the call site would
            // silently swap projectA with projectB or leadA with leadB.
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), projectA, projectB, leadA, leadB, memberId);
            // The cast unboxes the return status. It matches because the declared return type
            // tells LINQ to SQL to produce an int.
            return (int)result.ReturnValue;
        }

        /// <summary>
        /// This wrapper sends projectId first and newLeaderId second. Its neighbour below takes
        /// oldLeaderId first and projectId second, so the two must not be called with the same
        /// argument order.
        /// </summary>
        [Function(Name = "SP_UPDATE_TEAM_ROLE_BY_PROJECT_ID")]
        public int SP_UPDATE_TEAM_ROLE_BY_PROJECT_ID(int projectId, int newLeaderId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), projectId, newLeaderId);
            return (int)result.ReturnValue;
        }

        /// <summary>
        /// The parameter order here, leader then project, is the reverse of the wrapper above, and
        /// callers must follow this signature.
        /// </summary>
        [Function(Name = "SP_UPDATE_TEAM_ROLE_BY_PROJECT_ID_CHANGE_MEMBER")]
        public int SP_UPDATE_TEAM_ROLE_BY_PROJECT_ID_CHANGE_MEMBER(int oldLeaderId, int projectId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), oldLeaderId, projectId);
            return (int)result.ReturnValue;
        }

        /// <summary>
        /// Like the other int-returning wrappers, this one returns only the status code. Any rows
        /// the routine removes are not reflected in the result.
        /// </summary>
        [Function(Name = "SP_DELETE_MILESTONE_BY_DEADLINE_ID")]
        public int SP_DELETE_MILESTONE_BY_DEADLINE_ID(int deadlineId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), deadlineId);
            return (int)result.ReturnValue;
        }

        /// <summary>
        /// Row-returning wrappers cast ReturnValue to ISingleResult of a generated result class.
        /// Each column is filled into the member mapped to the same name. The sequence can be
        /// enumerated only once, so callers that need it twice must copy it first, for example with
        /// ToList.
        /// </summary>
        [Function(Name = "SP_GET_ALL_PROJECT_PUBLISH")]
        public ISingleResult<SP_GET_ALL_PROJECT_PUBLISHResult> SP_GET_ALL_PROJECT_PUBLISH()
        {
            // With no arguments after the MethodInfo, ExecuteMethodCall calls a routine that takes
            // no parameters. The MethodInfo must still come from this method so that the Function
            // attribute above is found.
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod());
            return (ISingleResult<SP_GET_ALL_PROJECT_PUBLISHResult>)result.ReturnValue;
        }

        /// <summary>
        /// A null string argument reaches the routine as SQL NULL. How NULL or an empty string
        /// affects the search is decided inside the routine.
        /// </summary>
        [Function(Name = "SP_SEARCH_PROJECT_PUBLISHED")]
        public ISingleResult<SP_SEARCH_PROJECT_PUBLISHEDResult> SP_SEARCH_PROJECT_PUBLISHED(string projectName, string statusName, string studentName)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), projectName, statusName, studentName);
            return (ISingleResult<SP_SEARCH_PROJECT_PUBLISHEDResult>)result.ReturnValue;
        }

        /// <summary>
        /// This wrapper has the same shape as SP_GET_ALL_PROJECT_PUBLISH, and only the routine name
        /// and the result class differ.
        /// </summary>
        [Function(Name = "SP_GET_ALL_PROJECT_UNPUBLISH")]
        public ISingleResult<SP_GET_ALL_PROJECT_UNPUBLISHResult> SP_GET_ALL_PROJECT_UNPUBLISH()
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod());
            return (ISingleResult<SP_GET_ALL_PROJECT_UNPUBLISHResult>)result.ReturnValue;
        }

        /// <summary>
        /// The routine called is the one named in the attribute, spelled exactly as it is in the
        /// database. Renaming the C# method does not change the target, but editing Name does.
        /// </summary>
        [Function(Name = "SP_SEARCH_UNPULISHEDPROJECT")]
        public ISingleResult<SP_SEARCH_UNPULISHEDPROJECTResult> SP_SEARCH_UNPULISHEDPROJECT(string projectName, string statusName, string studentName)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), projectName, statusName, studentName);
            return (ISingleResult<SP_SEARCH_UNPULISHEDPROJECTResult>)result.ReturnValue;
        }

        /// <summary>
        /// The manager is identified by an email string, and no check is made on this side. An
        /// empty or unknown email is sent unchanged.
        /// </summary>
        [Function(Name = "SP_GET_ALL_PROJECTS_OF_MANAGER_DEPARTMENT")]
        public ISingleResult<SP_GET_ALL_PROJECTS_OF_MANAGER_DEPARTMENTResult> SP_GET_ALL_PROJECTS_OF_MANAGER_DEPARTMENT(string managerEmail)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), managerEmail);
            return (ISingleResult<SP_GET_ALL_PROJECTS_OF_MANAGER_DEPARTMENTResult>)result.ReturnValue;
        }

        /// <summary>
        /// Four strings are bound in order: manager email, project name, status name, student name.
        /// </summary>
        [Function(Name = "SP_SEARCH_PROJECT_OF_MANAGER")]
        public ISingleResult<SP_SEARCH_PROJECT_OF_MANAGERResult> SP_SEARCH_PROJECT_OF_MANAGER(string managerEmail, string projectName, string statusName, string studentName)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), managerEmail, projectName, statusName, studentName);
            return (ISingleResult<SP_SEARCH_PROJECT_OF_MANAGERResult>)result.ReturnValue;
        }

        [Function(Name = "SP_GET_ALL_PROJECTS_UNPUBLISHED_OF_MANAGER_DEPARTMENT")]
        public ISingleResult<SP_GET_ALL_PROJECTS_UNPUBLISHED_OF_MANAGER_DEPARTMENTResult> SP_GET_ALL_PROJECTS_UNPUBLISHED_OF_MANAGER_DEPARTMENT(string managerEmail)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), managerEmail);
            return (ISingleResult<SP_GET_ALL_PROJECTS_UNPUBLISHED_OF_MANAGER_DEPARTMENTResult>)result.ReturnValue;
        }

        /// <summary>
        /// This routine takes the same four arguments in the same order as
        /// SP_SEARCH_PROJECT_OF_MANAGER, but it is bound to a different routine and a different
        /// result class.
        /// </summary>
        [Function(Name = "SP_SEARCH_PROJECT_UNPUBLISHED_OF_MANAGER")]
        public ISingleResult<SP_SEARCH_PROJECT_UNPUBLISHED_OF_MANAGERResult> SP_SEARCH_PROJECT_UNPUBLISHED_OF_MANAGER(string managerEmail, string projectName, string statusName, string studentName)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), managerEmail, projectName, statusName, studentName);
            return (ISingleResult<SP_SEARCH_PROJECT_UNPUBLISHED_OF_MANAGERResult>)result.ReturnValue;
        }

        /// <summary>
        /// Each wrapper has its own result class even where the columns may look alike. Rows from
        /// different wrappers cannot be mixed in one typed list without mapping them.
        /// </summary>
        [Function(Name = "SP_GET_ALL_PROJECT_BY_FACULTY_EMAIL")]
        public ISingleResult<SP_GET_ALL_PROJECT_BY_FACULTY_EMAILResult> SP_GET_ALL_PROJECT_BY_FACULTY_EMAIL(string facultyEmail)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), facultyEmail);
            return (ISingleResult<SP_GET_ALL_PROJECT_BY_FACULTY_EMAILResult>)result.ReturnValue;
        }

        /// <summary>
        /// Unlike the other project searches, this one puts studentName before statusName and adds
        /// code last.
        /// </summary>
        [Function(Name = "SP_SEARCH_PROJECT_BY_FACULTY_EMAIL")]
        public ISingleResult<SP_SEARCH_PROJECT_BY_FACULTY_EMAILResult> SP_SEARCH_PROJECT_BY_FACULTY_EMAIL(string facultyEmail, string projectName, string studentName, string statusName, string code)
        {
            // Values are bound positionally, so a caller copying argument order from
            // SP_SEARCH_PROJECT_PUBLISHED would put the status into the student slot.
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), facultyEmail, projectName, studentName, statusName, code);
            return (ISingleResult<SP_SEARCH_PROJECT_BY_FACULTY_EMAILResult>)result.ReturnValue;
        }

        [Function(Name = "SP_GET_PROJECT_FOR_COMMENT")]
        public ISingleResult<SP_GET_PROJECT_FOR_COMMENTResult> SP_GET_PROJECT_FOR_COMMENT(string facultyEmail)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), facultyEmail);
            return (ISingleResult<SP_GET_PROJECT_FOR_COMMENTResult>)result.ReturnValue;
        }

        [Function(Name = "SP_GET_ALL_PROJECT_BY_FACULTY_EMAIL_FOR_REPORT")]
        public ISingleResult<SP_GET_ALL_PROJECT_BY_FACULTY_EMAIL_FOR_REPORTResult> SP_GET_ALL_PROJECT_BY_FACULTY_EMAIL_FOR_REPORT(string facultyEmail)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), facultyEmail);
            return (ISingleResult<SP_GET_ALL_PROJECT_BY_FACULTY_EMAIL_FOR_REPORTResult>)result.ReturnValue;
        }

        /// <summary>
        /// The student is identified by email here, while SP_GET_PROJECT_BY_USER_ID_STUDENT below
        /// takes a numeric user id, so the two cannot be swapped without converting the key.
        /// </summary>
        [Function(Name = "SP_GET_ALL_PROJECT_BY_STUDENT_EMAIL")]
        public ISingleResult<SP_GET_ALL_PROJECT_BY_STUDENT_EMAILResult> SP_GET_ALL_PROJECT_BY_STUDENT_EMAIL(string studentEmail)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), studentEmail);
            return (ISingleResult<SP_GET_ALL_PROJECT_BY_STUDENT_EMAILResult>)result.ReturnValue;
        }

        /// <summary>
        /// Int parameters are non-nullable here, so SQL NULL can never be sent. A default of zero
        /// would be passed as the value 0.
        /// </summary>
        [Function(Name = "SP_GET_PROJECT_BY_USER_ID_STUDENT")]
        public ISingleResult<SP_GET_PROJECT_BY_USER_ID_STUDENTResult> SP_GET_PROJECT_BY_USER_ID_STUDENT(int userId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), userId);
            return (ISingleResult<SP_GET_PROJECT_BY_USER_ID_STUDENTResult>)result.ReturnValue;
        }

        /// <summary>
        /// The user id comes first, followed by three filter strings in the order project name,
        /// status name, mentor name.
        /// </summary>
        [Function(Name = "SP_SEARCH_MY_PROJECT_OF_STU")]
        public ISingleResult<SP_SEARCH_MY_PROJECT_OF_STUResult> SP_SEARCH_MY_PROJECT_OF_STU(int userId, string projectName, string statusName, string mentorName)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), userId, projectName, statusName, mentorName);
            return (ISingleResult<SP_SEARCH_MY_PROJECT_OF_STUResult>)result.ReturnValue;
        }

        /// <summary>
        /// The project id is the only argument, and the rows are returned through its own result
        /// class.
        /// </summary>
        [Function(Name = "SP_GET_ALL_PROJECT_FOR_COMMENT_FUNCTION_TEST")]
        public ISingleResult<SP_GET_ALL_PROJECT_FOR_COMMENT_FUNCTION_TESTResult> SP_GET_ALL_PROJECT_FOR_COMMENT_FUNCTION_TEST(int projectId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), projectId);
            return (ISingleResult<SP_GET_ALL_PROJECT_FOR_COMMENT_FUNCTION_TESTResult>)result.ReturnValue;
        }

        /// <summary>
        /// This routine returns its answer as rows of SP_COUNT_COMMENTResult, not as the int return
        /// status, so callers read the value from the sequence.
        /// </summary>
        [Function(Name = "SP_COUNT_COMMENT")]
        public ISingleResult<SP_COUNT_COMMENTResult> SP_COUNT_COMMENT()
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod());
            return (ISingleResult<SP_COUNT_COMMENTResult>)result.ReturnValue;
        }

        /// <summary>
        /// With no parameters, this wrapper reads whatever rows the routine returns for the whole
        /// database.
        /// </summary>
        [Function(Name = "SP_GET_ALL_TEAM_MEMBERS")]
        public ISingleResult<SP_GET_ALL_TEAM_MEMBERSResult> SP_GET_ALL_TEAM_MEMBERS()
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod());
            return (ISingleResult<SP_GET_ALL_TEAM_MEMBERSResult>)result.ReturnValue;
        }

        [Function(Name = "SP_GET_MEMBER_BY_PROJECT_ID")]
        public ISingleResult<SP_GET_MEMBER_BY_PROJECT_IDResult> SP_GET_MEMBER_BY_PROJECT_ID(int projectId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), projectId);
            return (ISingleResult<SP_GET_MEMBER_BY_PROJECT_IDResult>)result.ReturnValue;
        }

        /// <summary>
        /// No range check happens on this side. Zero or negative ids reach the routine unchanged.
        /// </summary>
        [Function(Name = "SP_GET_ALL_PROJECT_NOT_PROJECTA")]
        public ISingleResult<SP_GET_ALL_PROJECT_NOT_PROJECTAResult> SP_GET_ALL_PROJECT_NOT_PROJECTA(int projectAId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), projectAId);
            return (ISingleResult<SP_GET_ALL_PROJECT_NOT_PROJECTAResult>)result.ReturnValue;
        }

        [Function(Name = "SP_GET_LEADER_OF_PROJECT")]
        public ISingleResult<SP_GET_LEADER_OF_PROJECTResult> SP_GET_LEADER_OF_PROJECT(int projectId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), projectId);
            return (ISingleResult<SP_GET_LEADER_OF_PROJECTResult>)result.ReturnValue;
        }

        /// <summary>
        /// Like its neighbours, this wrapper passes projectId straight through and leaves all
        /// filtering to the routine.
        /// </summary>
        [Function(Name = "SP_GET_ALL_STUDENT_NOT_LEAD")]
        public ISingleResult<SP_GET_ALL_STUDENT_NOT_LEADResult> SP_GET_ALL_STUDENT_NOT_LEAD(int projectId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), projectId);
            return (ISingleResult<SP_GET_ALL_STUDENT_NOT_LEADResult>)result.ReturnValue;
        }

        [Function(Name = "SP_GET_TEAM_MEMBER_BY_LEADER_ID")]
        public ISingleResult<SP_GET_TEAM_MEMBER_BY_LEADER_IDResult> SP_GET_TEAM_MEMBER_BY_LEADER_ID(int leaderId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), leaderId);
            return (ISingleResult<SP_GET_TEAM_MEMBER_BY_LEADER_IDResult>)result.ReturnValue;
        }

        [Function(Name = "SP_GET_TEAM_MEMBER_BY_PROJECT_ID")]
        public ISingleResult<SP_GET_TEAM_MEMBER_BY_PROJECT_IDResult> SP_GET_TEAM_MEMBER_BY_PROJECT_ID(int projectId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), projectId);
            return (ISingleResult<SP_GET_TEAM_MEMBER_BY_PROJECT_IDResult>)result.ReturnValue;
        }

        /// <summary>
        /// This routine takes only a project id, while the wrapper below also takes a faculty email
        /// as the second argument.
        /// </summary>
        [Function(Name = "SP_GET_COMMENT_CONTENT_BY_PROJECT_ID_TEST")]
        public ISingleResult<SP_GET_COMMENT_CONTENT_BY_PROJECT_ID_TESTResult> SP_GET_COMMENT_CONTENT_BY_PROJECT_ID_TEST(int projectId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), projectId);
            return (ISingleResult<SP_GET_COMMENT_CONTENT_BY_PROJECT_ID_TESTResult>)result.ReturnValue;
        }

        /// <summary>
        /// Two arguments are bound in order: the project id as int, then the faculty email as
        /// string.
        /// </summary>
        [Function(Name = "SP_GET_COMMENT_CONTENT_BY_PROJECT_ID_AND_FACULTY_EMAIL_TEST")]
        public ISingleResult<SP_GET_COMMENT_CONTENT_BY_PROJECT_ID_AND_FACULTY_EMAIL_TESTResult> SP_GET_COMMENT_CONTENT_BY_PROJECT_ID_AND_FACULTY_EMAIL_TEST(int projectId, string facultyEmail)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), projectId, facultyEmail);
            return (ISingleResult<SP_GET_COMMENT_CONTENT_BY_PROJECT_ID_AND_FACULTY_EMAIL_TESTResult>)result.ReturnValue;
        }

        [Function(Name = "SP_GET_LIST_SET_COMMENT_BY_FACULTY")]
        public ISingleResult<SP_GET_LIST_SET_COMMENT_BY_FACULTYResult> SP_GET_LIST_SET_COMMENT_BY_FACULTY()
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod());
            return (ISingleResult<SP_GET_LIST_SET_COMMENT_BY_FACULTYResult>)result.ReturnValue;
        }

        [Function(Name = "SP_GET_ALL_PROJECT_APPROVED")]
        public ISingleResult<SP_GET_ALL_PROJECT_APPROVEDResult> SP_GET_ALL_PROJECT_APPROVED()
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod());
            return (ISingleResult<SP_GET_ALL_PROJECT_APPROVEDResult>)result.ReturnValue;
        }

        [Function(Name = "SP_GET_ALL_FACULTY_TO_COMMENT")]
        public ISingleResult<SP_GET_ALL_FACULTY_TO_COMMENTResult> SP_GET_ALL_FACULTY_TO_COMMENT()
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod());
            return (ISingleResult<SP_GET_ALL_FACULTY_TO_COMMENTResult>)result.ReturnValue;
        }

        /// <summary>
        /// The project id is passed as the routine's sole parameter, and the result class defines
        /// which columns the caller can read.
        /// </summary>
        [Function(Name = "SP_GET_FULLNAME_NOT_EXIST_SET_COMMENT")]
        public ISingleResult<SP_GET_FULLNAME_NOT_EXIST_SET_COMMENTResult> SP_GET_FULLNAME_NOT_EXIST_SET_COMMENT(int projectId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), projectId);
            return (ISingleResult<SP_GET_FULLNAME_NOT_EXIST_SET_COMMENTResult>)result.ReturnValue;
        }

        /// <summary>
        /// Permission checks come back as result rows, not as a boolean or a return status. Callers
        /// must inspect the sequence and its result class to get the answer.
        /// </summary>
        [Function(Name = "SP_CHECK_FACULTY_HAVE_PERMISSION_MENTOR")]
        public ISingleResult<SP_CHECK_FACULTY_HAVE_PERMISSION_MENTORResult> SP_CHECK_FACULTY_HAVE_PERMISSION_MENTOR(int projectId, string facultyEmail)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), projectId, facultyEmail);
            return (ISingleResult<SP_CHECK_FACULTY_HAVE_PERMISSION_MENTORResult>)result.ReturnValue;
        }

        /// <summary>
        /// Same argument order as the mentor check above: project id first, then faculty email.
        /// </summary>
        [Function(Name = "SP_CHECK_FACULTY_HAVE_PERMISSION_COMMENT")]
        public ISingleResult<SP_CHECK_FACULTY_HAVE_PERMISSION_COMMENTResult> SP_CHECK_FACULTY_HAVE_PERMISSION_COMMENT(int projectId, string facultyEmail)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), projectId, facultyEmail);
            return (ISingleResult<SP_CHECK_FACULTY_HAVE_PERMISSION_COMMENTResult>)result.ReturnValue;
        }

        /// <summary>
        /// The project id is the only argument, and each row of the duplication result is read into
        /// SP_GET_DUPLICATION_RESULT_BY_PROJECT_IDResult.
        /// </summary>
        [Function(Name = "SP_GET_DUPLICATION_RESULT_BY_PROJECT_ID")]
        public ISingleResult<SP_GET_DUPLICATION_RESULT_BY_PROJECT_IDResult> SP_GET_DUPLICATION_RESULT_BY_PROJECT_ID(int projectId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), projectId);
            return (ISingleResult<SP_GET_DUPLICATION_RESULT_BY_PROJECT_IDResult>)result.ReturnValue;
        }

        /// <summary>
        /// Reports are selected by a numeric role id. The meaning of each id value is defined by
        /// the database, not here.
        /// </summary>
        [Function(Name = "SP_GET_ALL_REPORT_BY_ROLE")]
        public ISingleResult<SP_GET_ALL_REPORT_BY_ROLEResult> SP_GET_ALL_REPORT_BY_ROLE(int roleId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), roleId);
            return (ISingleResult<SP_GET_ALL_REPORT_BY_ROLEResult>)result.ReturnValue;
        }

        [Function(Name = "SP_GET_DETAIL_OF_REPORT_BY_ID")]
        public ISingleResult<SP_GET_DETAIL_OF_REPORT_BY_IDResult> SP_GET_DETAIL_OF_REPORT_BY_ID(int reportId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), reportId);
            return (ISingleResult<SP_GET_DETAIL_OF_REPORT_BY_IDResult>)result.ReturnValue;
        }

        [Function(Name = "SP_GET_ALL_REPORT_BY_EMAIL")]
        public ISingleResult<SP_GET_ALL_REPORT_BY_EMAILResult> SP_GET_ALL_REPORT_BY_EMAIL(string email)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), email);
            return (ISingleResult<SP_GET_ALL_REPORT_BY_EMAILResult>)result.ReturnValue;
        }

        /// <summary>
        /// The arguments are email, project name, status name, and progress. Progress is passed as
        /// a string, not a number.
        /// </summary>
        [Function(Name = "SP_SEARCH_REPORT_OF_FACULTY")]
        public ISingleResult<SP_SEARCH_REPORT_OF_FACULTYResult> SP_SEARCH_REPORT_OF_FACULTY(string email, string projectName, string statusName, string progress)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), email, projectName, statusName, progress);
            return (ISingleResult<SP_SEARCH_REPORT_OF_FACULTYResult>)result.ReturnValue;
        }

        /// <summary>
        /// This routine takes the same argument shape as the faculty report search, but it targets
        /// a different routine and result class.
        /// </summary>
        [Function(Name = "SP_SEARCH_REPORT_OF_STU")]
        public ISingleResult<SP_SEARCH_REPORT_OF_STUResult> SP_SEARCH_REPORT_OF_STU(string email, string projectName, string statusName, string progress)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), email, projectName, statusName, progress);
            return (ISingleResult<SP_SEARCH_REPORT_OF_STUResult>)result.ReturnValue;
        }

        [Function(Name = "SP_GET_ALL_REPORT_OF_STUDENT_BY_FACULTY_EMAIL")]
        public ISingleResult<SP_GET_ALL_REPORT_OF_STUDENT_BY_FACULTY_EMAILResult> SP_GET_ALL_REPORT_OF_STUDENT_BY_FACULTY_EMAIL(string facultyEmail)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), facultyEmail);
            return (ISingleResult<SP_GET_ALL_REPORT_OF_STUDENT_BY_FACULTY_EMAILResult>)result.ReturnValue;
        }

        /// <summary>
        /// The third argument here is a team lead's name, where the other report searches take a
        /// status name.
        /// </summary>
        [Function(Name = "SP_SEARCH_REPORT_FACULTY_FROM_STU")]
        public ISingleResult<SP_SEARCH_REPORT_FACULTY_FROM_STUResult> SP_SEARCH_REPORT_FACULTY_FROM_STU(string facultyEmail, string projectName, string teamLeadName, string progress)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), facultyEmail, projectName, teamLeadName, progress);
            return (ISingleResult<SP_SEARCH_REPORT_FACULTY_FROM_STUResult>)result.ReturnValue;
        }

        /// <summary>
        /// Email comes first and the report id second, the reverse of the project permission
        /// checks, which take the id first.
        /// </summary>
        [Function(Name = "SP_CHECK_PERMISSION_FOR_REPORT")]
        public ISingleResult<SP_CHECK_PERMISSION_FOR_REPORTResult> SP_CHECK_PERMISSION_FOR_REPORT(string email, int reportId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), email, reportId);
            return (ISingleResult<SP_CHECK_PERMISSION_FOR_REPORTResult>)result.ReturnValue;
        }

        /// <summary>
        /// The attribute's Name differs from the method and result-class names. The database
        /// routine actually called is the one in Name, so searches for the method name will not
        /// find it in the database.
        /// </summary>
        [Function(Name = "SP_GET_ALL_PROJECT_PENDING_SAME_PROGRAM_AS_MANAGER_NO_MENTOR")]
        public ISingleResult<SP_GET_ALL_PROJECT_PENDING_HAVE_SAME_PROGRAM_AS_MANAGER_AND_DONT_SET_MENTOR_YETResult> SP_GET_ALL_PROJECT_PENDING_HAVE_SAME_PROGRAM_AS_MANAGER_AND_DONT_SET_MENTOR_YET(int programId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), programId);
            return (ISingleResult<SP_GET_ALL_PROJECT_PENDING_HAVE_SAME_PROGRAM_AS_MANAGER_AND_DONT_SET_MENTOR_YETResult>)result.ReturnValue;
        }

        [Function(Name = "SP_GET_ALL_FACULTY_HAVE_SAME_PROGRAM_AS_MANAGER")]
        public ISingleResult<SP_GET_ALL_FACULTY_HAVE_SAME_PROGRAM_AS_MANAGERResult> SP_GET_ALL_FACULTY_HAVE_SAME_PROGRAM_AS_MANAGER(int programId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), programId);
            return (ISingleResult<SP_GET_ALL_FACULTY_HAVE_SAME_PROGRAM_AS_MANAGERResult>)result.ReturnValue;
        }

        /// <summary>
        /// Two ints are bound in order, mentorOneId then programId. Swapping them still compiles,
        /// because both are int.
        /// </summary>
        [Function(Name = "SP_GET_ALL_FACULTY_FOR_MENTOR_2")]
        public ISingleResult<SP_GET_ALL_FACULTY_FOR_MENTOR_2Result> SP_GET_ALL_FACULTY_FOR_MENTOR_2(int mentorOneId, int programId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), mentorOneId, programId);
            return (ISingleResult<SP_GET_ALL_FACULTY_FOR_MENTOR_2Result>)result.ReturnValue;
        }

        [Function(Name = "SP_GET_ALL_MENTOR_BY_MANAGER_PROGRAM")]
        public ISingleResult<SP_GET_ALL_MENTOR_BY_MANAGER_PROGRAMResult> SP_GET_ALL_MENTOR_BY_MANAGER_PROGRAM(int programId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), programId);
            return (ISingleResult<SP_GET_ALL_MENTOR_BY_MANAGER_PROGRAMResult>)result.ReturnValue;
        }

        /// <summary>
        /// The email is the only input, and the caller reads the role information from the returned
        /// rows.
        /// </summary>
        [Function(Name = "SP_GET_ROLE_BY_EMAIL")]
        public ISingleResult<SP_GET_ROLE_BY_EMAILResult> SP_GET_ROLE_BY_EMAIL(string email)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), email);
            return (ISingleResult<SP_GET_ROLE_BY_EMAILResult>)result.ReturnValue;
        }

        /// <summary>
        /// The routine takes no parameters, so what counts as admin is decided entirely inside it.
        /// </summary>
        [Function(Name = "SP_GET_ROLE_WITHOUT_ADMIN")]
        public ISingleResult<SP_GET_ROLE_WITHOUT_ADMINResult> SP_GET_ROLE_WITHOUT_ADMIN()
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod());
            return (ISingleResult<SP_GET_ROLE_WITHOUT_ADMINResult>)result.ReturnValue;
        }

        [Function(Name = "SP_GET_ALL_USER")]
        public ISingleResult<SP_GET_ALL_USERResult> SP_GET_ALL_USER()
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod());
            return (ISingleResult<SP_GET_ALL_USERResult>)result.ReturnValue;
        }

        /// <summary>
        /// The four filters are bound in order: full name, email, role name, program name.
        /// </summary>
        [Function(Name = "SP_SEARCH_USER")]
        public ISingleResult<SP_SEARCH_USERResult> SP_SEARCH_USER(string fullName, string email, string roleName, string programName)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), fullName, email, roleName, programName);
            return (ISingleResult<SP_SEARCH_USERResult>)result.ReturnValue;
        }

        /// <summary>
        /// The attribute name is spelled as the database routine is named, with the doubled letter.
        /// Correcting the spelling here alone would point the call at a routine that does not
        /// exist.
        /// </summary>
        [Function(Name = "SP_CHECK_DUPLICCATE_EMAIL")]
        public ISingleResult<SP_CHECK_DUPLICCATE_EMAILResult> SP_CHECK_DUPLICCATE_EMAIL(string email)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), email);
            return (ISingleResult<SP_CHECK_DUPLICCATE_EMAILResult>)result.ReturnValue;
        }

        /// <summary>
        /// The user id is the only argument, and the result class decides which user columns the
        /// caller can read.
        /// </summary>
        [Function(Name = "SP_GET_INFOR_OF_USER_BY_ID")]
        public ISingleResult<SP_GET_INFOR_OF_USER_BY_IDResult> SP_GET_INFOR_OF_USER_BY_ID(int userId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), userId);
            return (ISingleResult<SP_GET_INFOR_OF_USER_BY_IDResult>)result.ReturnValue;
        }

        [Function(Name = "SP_GET_ALL_DEADLINE")]
        public ISingleResult<SP_GET_ALL_DEADLINEResult> SP_GET_ALL_DEADLINE()
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod());
            return (ISingleResult<SP_GET_ALL_DEADLINEResult>)result.ReturnValue;
        }

        /// <summary>
        /// Two strings are bound in order, the code and then the program name.
        /// </summary>
        [Function(Name = "SP_SEARCH_DEADLINE_CODE_PROG")]
        public ISingleResult<SP_SEARCH_DEADLINE_CODE_PROGResult> SP_SEARCH_DEADLINE_CODE_PROG(string code, string programName)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), code, programName);
            return (ISingleResult<SP_SEARCH_DEADLINE_CODE_PROGResult>)result.ReturnValue;
        }

        [Function(Name = "SP_GET_ALL_DEPARTMENT")]
        public ISingleResult<SP_GET_ALL_DEPARTMENTResult> SP_GET_ALL_DEPARTMENT()
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod());
            return (ISingleResult<SP_GET_ALL_DEPARTMENTResult>)result.ReturnValue;
        }

        [Function(Name = "SP_GET_ALL_PROGRAM")]
        public ISingleResult<SP_GET_ALL_PROGRAMResult> SP_GET_ALL_PROGRAM()
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod());
            return (ISingleResult<SP_GET_ALL_PROGRAMResult>)result.ReturnValue;
        }

        /// <summary>
        /// A lookup by id still returns a sequence. Callers take the first row, and that sequence
        /// is empty when nothing matches.
        /// </summary>
        [Function(Name = "SP_GET_DEADLINE_BY_ID")]
        public ISingleResult<SP_GET_DEADLINE_BY_IDResult> SP_GET_DEADLINE_BY_ID(int deadlineId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), deadlineId);
            return (ISingleResult<SP_GET_DEADLINE_BY_IDResult>)result.ReturnValue;
        }

        [Function(Name = "SP_GET_ALL_MILESTONE_BY_DEADLINE_ID")]
        public ISingleResult<SP_GET_ALL_MILESTONE_BY_DEADLINE_IDResult> SP_GET_ALL_MILESTONE_BY_DEADLINE_ID(int deadlineId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), deadlineId);
            return (ISingleResult<SP_GET_ALL_MILESTONE_BY_DEADLINE_IDResult>)result.ReturnValue;
        }

        /// <summary>
        /// The maximum id is returned as a row of SP_GET_MAX_DEADLINE_IDResult, not as the return
        /// status. Callers read it from the first and only expected row.
        /// </summary>
        [Function(Name = "SP_GET_MAX_DEADLINE_ID")]
        public ISingleResult<SP_GET_MAX_DEADLINE_IDResult> SP_GET_MAX_DEADLINE_ID()
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod());
            return (ISingleResult<SP_GET_MAX_DEADLINE_IDResult>)result.ReturnValue;
        }

        /// <summary>
        /// Whether deletion is allowed is reported in the returned rows. Only the routine decides,
        /// and this wrapper does no deleting.
        /// </summary>
        [Function(Name = "SP_CHECK_DEADLINE_IS_ABLE_TO_DELETED")]
        public ISingleResult<SP_CHECK_DEADLINE_IS_ABLE_TO_DELETEDResult> SP_CHECK_DEADLINE_IS_ABLE_TO_DELETED(int deadlineId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), deadlineId);
            return (ISingleResult<SP_CHECK_DEADLINE_IS_ABLE_TO_DELETEDResult>)result.ReturnValue;
        }

        /// <summary>
        /// Like the other parameterless wrappers, this one returns every row the routine produces
        /// as one typed sequence.
        /// </summary>
        [Function(Name = "SP_LIST_PROJECT_SET_DAY")]
        public ISingleResult<SP_LIST_PROJECT_SET_DAYResult> SP_LIST_PROJECT_SET_DAY()
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod());
            return (ISingleResult<SP_LIST_PROJECT_SET_DAYResult>)result.ReturnValue;
        }

        [Function(Name = "SP_GET_CODE_NOT_SET_DAY_SEND_MAIL")]
        public ISingleResult<SP_GET_CODE_NOT_SET_DAY_SEND_MAILResult> SP_GET_CODE_NOT_SET_DAY_SEND_MAIL()
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod());
            return (ISingleResult<SP_GET_CODE_NOT_SET_DAY_SEND_MAILResult>)result.ReturnValue;
        }

        /// <summary>
        /// The attribute name is spelled exactly as the database routine is named, and the student
        /// id is its only argument.
        /// </summary>
        [Function(Name = "SP_GET_DEADLINE_FOR_STUDENT_BY_STUDEN_ID")]
        public ISingleResult<SP_GET_DEADLINE_FOR_STUDENT_BY_STUDEN_IDResult> SP_GET_DEADLINE_FOR_STUDENT_BY_STUDEN_ID(int studentId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), studentId);
            return (ISingleResult<SP_GET_DEADLINE_FOR_STUDENT_BY_STUDEN_IDResult>)result.ReturnValue;
        }

        /// <summary>
        /// This is the faculty counterpart of the wrapper above. It takes a faculty id and returns
        /// its own result class.
        /// </summary>
        [Function(Name = "SP_GET_DEADLINE_FOR_FACULTY_BY_FACULTY_ID")]
        public ISingleResult<SP_GET_DEADLINE_FOR_FACULTY_BY_FACULTY_IDResult> SP_GET_DEADLINE_FOR_FACULTY_BY_FACULTY_ID(int facultyId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), facultyId);
            return (ISingleResult<SP_GET_DEADLINE_FOR_FACULTY_BY_FACULTY_IDResult>)result.ReturnValue;
        }

        [Function(Name = "SP_GET_ALL_EVENT")]
        public ISingleResult<SP_GET_ALL_EVENTResult> SP_GET_ALL_EVENT()
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod());
            return (ISingleResult<SP_GET_ALL_EVENTResult>)result.ReturnValue;
        }

        [Function(Name = "SP_GET_INFOR_EVENT_BY_ID")]
        public ISingleResult<SP_GET_INFOR_EVENT_BY_IDResult> SP_GET_INFOR_EVENT_BY_ID(int eventId)
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), eventId);
            return (ISingleResult<SP_GET_INFOR_EVENT_BY_IDResult>)result.ReturnValue;
        }

        [Function(Name = "SP_GET_ALL_STATUS")]
        public ISingleResult<SP_GET_ALL_STATUSResult> SP_GET_ALL_STATUS()
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod());
            return (ISingleResult<SP_GET_ALL_STATUSResult>)result.ReturnValue;
        }

        /// <summary>
        /// The routine takes no parameters, and its rows are read into SP_GET_ALL_PROGRESSResult.
        /// </summary>
        [Function(Name = "SP_GET_ALL_PROGRESS")]
        public ISingleResult<SP_GET_ALL_PROGRESSResult> SP_GET_ALL_PROGRESS()
        {
            IExecuteResult result = this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod());
            return (ISingleResult<SP_GET_ALL_PROGRESSResult>)result.ReturnValue;
        }

        /// <summary>
        /// IsComposable marks this as a database function rather than a procedure. Called inside a
        /// LINQ query, it is translated into the generated SQL. Called directly, it runs at once
        /// and returns its scalar value.
        /// </summary>
        [Function(Name = "SP_GET_MEMBER_NAME_OF_TEAM", IsComposable = true)]
        public string SP_GET_MEMBER_NAME_OF_TEAM(int? teamId)
        {
            // Because teamId is nullable, a null argument is sent as SQL NULL. A NULL result from
            // the function arrives as a null string, so callers must allow for null.
            return (string)this.ExecuteMethodCall(this, (MethodInfo)MethodInfo.GetCurrentMethod(), teamId).ReturnValue;
        }
    }
}
