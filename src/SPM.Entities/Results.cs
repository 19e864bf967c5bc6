/*
 * Declares row shapes for query results: classes with no Table attribute whose properties carry
 * bare Column attributes, so each member binds to the result column of the same name, in any
 * order. Many shapes repeat with only one member renamed, such as code for CODE or Project_ID for
 * PROJECT_ID, and callers must use each class's own spelling. A member typed int cannot take a
 * NULL from the result, while the int? and DateTime? members can.
 */
using System;
using System.Data.Linq.Mapping;

namespace SPM.Entities
{
    /// <summary>
    /// Eight columns of a published project listing; USER_ID is a non-nullable int, so every row
    /// must supply a value for it.
    /// </summary>
    public class SP_GET_ALL_PROJECT_PUBLISHResult
    {
        [Column] public int PROJECT_ID { get; set; }
        [Column] public string PROJECT_TYPE_NAME { get; set; }
        [Column] public string PROJECT_NAME { get; set; }
        [Column] public string FULL_NAME { get; set; }
        [Column] public string EMAIL { get; set; }
        [Column] public string STATUS_NAME { get; set; }
        [Column] public string CODE { get; set; }
        [Column] public int USER_ID { get; set; }
    }

    /// <summary>
    /// Same columns as SP_GET_ALL_PROJECT_PUBLISHResult except that the code column is bound as
    /// lower-case code, so logic shared between listing and search rows cannot read both through
    /// one property name.
    /// </summary>
    public class SP_SEARCH_PROJECT_PUBLISHEDResult
    {
        [Column] public int PROJECT_ID { get; set; }
        [Column] public string PROJECT_TYPE_NAME { get; set; }
        [Column] public string PROJECT_NAME { get; set; }
        [Column] public string FULL_NAME { get; set; }
        [Column] public string EMAIL { get; set; }
        [Column] public string STATUS_NAME { get; set; }
        [Column] public string code { get; set; }
        [Column] public int USER_ID { get; set; }
    }

    /// <summary>
    /// Identical in members to the published listing type but a separate class, so a list of one
    /// cannot be assigned to a variable of the other without mapping.
    /// </summary>
    public class SP_GET_ALL_PROJECT_UNPUBLISHResult
    {
        [Column] public int PROJECT_ID { get; set; }
        [Column] public string PROJECT_TYPE_NAME { get; set; }
        [Column] public string PROJECT_NAME { get; set; }
        [Column] public string FULL_NAME { get; set; }
        [Column] public string EMAIL { get; set; }
        [Column] public string STATUS_NAME { get; set; }
        [Column] public string CODE { get; set; }
        [Column] public int USER_ID { get; set; }
    }

    /// <summary>
    /// Unpublished search rows, with code in lower case as in SP_SEARCH_PROJECT_PUBLISHEDResult
    /// rather than CODE.
    /// </summary>
    public class SP_SEARCH_UNPULISHEDPROJECTResult
    {
        [Column] public int PROJECT_ID { get; set; }
        [Column] public string PROJECT_TYPE_NAME { get; set; }
        [Column] public string PROJECT_NAME { get; set; }
        [Column] public string FULL_NAME { get; set; }
        [Column] public string EMAIL { get; set; }
        [Column] public string STATUS_NAME { get; set; }
        [Column] public string code { get; set; }
        [Column] public int USER_ID { get; set; }
    }

    /// <summary>
    /// Uses user_student_id, a non-nullable int, where the other listings have USER_ID.
    /// </summary>
    public class SP_GET_ALL_PROJECTS_OF_MANAGER_DEPARTMENTResult
    {
        [Column] public int PROJECT_ID { get; set; }
        [Column] public string PROJECT_TYPE_NAME { get; set; }
        [Column] public string PROJECT_NAME { get; set; }
        [Column] public string FULL_NAME { get; set; }
        [Column] public string EMAIL { get; set; }
        [Column] public string STATUS_NAME { get; set; }
        [Column] public string CODE { get; set; }
        [Column] public int user_student_id { get; set; }
    }

    /// <summary>
    /// Seven columns with no user id at all, unlike the department listing it otherwise mirrors.
    /// </summary>
    public class SP_SEARCH_PROJECT_OF_MANAGERResult
    {
        [Column] public int PROJECT_ID { get; set; }
        [Column] public string PROJECT_TYPE_NAME { get; set; }
        [Column] public string PROJECT_NAME { get; set; }
        [Column] public string FULL_NAME { get; set; }
        [Column] public string EMAIL { get; set; }
        [Column] public string STATUS_NAME { get; set; }
        [Column] public string CODE { get; set; }
    }

    /// <summary>
    /// Same members as SP_GET_ALL_PROJECTS_OF_MANAGER_DEPARTMENTResult, including user_student_id.
    /// </summary>
    public class SP_GET_ALL_PROJECTS_UNPUBLISHED_OF_MANAGER_DEPARTMENTResult
    {
        [Column] public int PROJECT_ID { get; set; }
        [Column] public string PROJECT_TYPE_NAME { get; set; }
        [Column] public string PROJECT_NAME { get; set; }
        [Column] public string FULL_NAME { get; set; }
        [Column] public string EMAIL { get; set; }
        [Column] public string STATUS_NAME { get; set; }
        [Column] public string CODE { get; set; }
        [Column] public int user_student_id { get; set; }
    }

    /// <summary>
    /// Same members as SP_SEARCH_PROJECT_OF_MANAGERResult, again with no user id.
    /// </summary>
    public class SP_SEARCH_PROJECT_UNPUBLISHED_OF_MANAGERResult
    {
        [Column] public int PROJECT_ID { get; set; }
        [Column] public string PROJECT_TYPE_NAME { get; set; }
        [Column] public string PROJECT_NAME { get; set; }
        [Column] public string FULL_NAME { get; set; }
        [Column] public string EMAIL { get; set; }
        [Column] public string STATUS_NAME { get; set; }
        [Column] public string CODE { get; set; }
    }

    /// <summary>
    /// Spells the key Project_ID and carries STATUS_ID next to STATUS_NAME, both ids as
    /// non-nullable ints.
    /// </summary>
    public class SP_GET_ALL_PROJECT_BY_FACULTY_EMAILResult
    {
        [Column] public int Project_ID { get; set; }
        [Column] public string PROJECT_NAME { get; set; }
        [Column] public string FULL_NAME { get; set; }
        [Column] public int USER_ID { get; set; }
        [Column] public string STATUS_NAME { get; set; }
        [Column] public string CODE { get; set; }
        [Column] public int STATUS_ID { get; set; }
        [Column] public string EMAIL { get; set; }
    }

    /// <summary>
    /// Member for member the same as SP_GET_ALL_PROJECT_BY_FACULTY_EMAILResult, including the
    /// Project_ID spelling.
    /// </summary>
    public class SP_SEARCH_PROJECT_BY_FACULTY_EMAILResult
    {
        [Column] public int Project_ID { get; set; }
        [Column] public string PROJECT_NAME { get; set; }
        [Column] public string FULL_NAME { get; set; }
        [Column] public int USER_ID { get; set; }
        [Column] public string STATUS_NAME { get; set; }
        [Column] public string CODE { get; set; }
        [Column] public int STATUS_ID { get; set; }
        [Column] public string EMAIL { get; set; }
    }

    /// <summary>
    /// Seven columns; USER_ID sits between PROJECT_NAME and FULL_NAME, which does not matter
    /// because binding is by name.
    /// </summary>
    public class SP_GET_PROJECT_FOR_COMMENTResult
    {
        [Column] public int PROJECT_ID { get; set; }
        [Column] public string PROJECT_TYPE_NAME { get; set; }
        [Column] public string PROJECT_NAME { get; set; }
        [Column] public int USER_ID { get; set; }
        [Column] public string FULL_NAME { get; set; }
        [Column] public string STATUS_NAME { get; set; }
        [Column] public string CODE { get; set; }
    }

    /// <summary>
    /// Only a project key and a name per row.
    /// </summary>
    public class SP_GET_ALL_PROJECT_BY_FACULTY_EMAIL_FOR_REPORTResult
    {
        [Column] public int PROJECT_ID { get; set; }
        [Column] public string PROJECT_NAME { get; set; }
    }

    /// <summary>
    /// Same two members as SP_GET_ALL_PROJECT_BY_FACULTY_EMAIL_FOR_REPORTResult.
    /// </summary>
    public class SP_GET_ALL_PROJECT_BY_STUDENT_EMAILResult
    {
        [Column] public int PROJECT_ID { get; set; }
        [Column] public string PROJECT_NAME { get; set; }
    }

    /// <summary>
    /// mentorId is int?, so a row whose mentor column is NULL loads with null there;
    /// PUBLISHED_STATUS is int?, as on PROJECT, where EditStatus writes it.
    /// </summary>
    public class SP_GET_PROJECT_BY_USER_ID_STUDENTResult
    {
        [Column] public int PROJECT_ID { get; set; }
        [Column] public string STATUS_NAME { get; set; }
        [Column] public string PROJECT_TYPE_NAME { get; set; }
        [Column] public string PROJECT_NAME { get; set; }
        [Column] public string PROJECT_ABSTRACT { get; set; }
        [Column] public string UPLOAD_FILE { get; set; }
        [Column] public int? mentorId { get; set; }
        [Column] public string mentorName { get; set; }
        [Column] public string CODE { get; set; }
        [Column] public int? PUBLISHED_STATUS { get; set; }
    }

    /// <summary>
    /// Same ten members as SP_GET_PROJECT_BY_USER_ID_STUDENTResult, with the same nullable
    /// mentorId.
    /// </summary>
    public class SP_SEARCH_MY_PROJECT_OF_STUResult
    {
        [Column] public int PROJECT_ID { get; set; }
        [Column] public string STATUS_NAME { get; set; }
        [Column] public string PROJECT_TYPE_NAME { get; set; }
        [Column] public string PROJECT_NAME { get; set; }
        [Column] public string PROJECT_ABSTRACT { get; set; }
        [Column] public string UPLOAD_FILE { get; set; }
        [Column] public int? mentorId { get; set; }
        [Column] public string mentorName { get; set; }
        [Column] public string CODE { get; set; }
        [Column] public int? PUBLISHED_STATUS { get; set; }
    }

    /// <summary>
    /// The one project row type here with no PROJECT_ID member; it carries TEAM_NAME, STATUS_ID and
    /// the nullable DATE_UPLOAD instead.
    /// </summary>
    public class SP_GET_ALL_PROJECT_FOR_COMMENT_FUNCTION_TESTResult
    {
        [Column] public string PROJECT_TYPE_NAME { get; set; }
        [Column] public string PROJECT_NAME { get; set; }
        [Column] public string TEAM_NAME { get; set; }
        [Column] public string PROJECT_ABSTRACT { get; set; }
        [Column] public string CODE { get; set; }
        [Column] public string STATUS_NAME { get; set; }
        [Column] public int STATUS_ID { get; set; }
        [Column] public DateTime? DATE_UPLOAD { get; set; }
        [Column] public string UPLOAD_FILE { get; set; }
    }

    /// <summary>
    /// Pairs a project key with NUMBER_OF_COMMENT, a non-nullable int, so each row must carry a
    /// count value.
    /// </summary>
    public class SP_COUNT_COMMENTResult
    {
        [Column] public int PROJECT_ID { get; set; }
        [Column] public int NUMBER_OF_COMMENT { get; set; }
    }

    /// <summary>
    /// TEAM_MEMBER is a string here, not an id, next to the project columns.
    /// </summary>
    public class SP_GET_ALL_TEAM_MEMBERSResult
    {
        [Column] public string TEAM_MEMBER { get; set; }
        [Column] public string FULL_NAME { get; set; }
        [Column] public int PROJECT_ID { get; set; }
        [Column] public string PROJECT_TYPE_NAME { get; set; }
        [Column] public string PROJECT_NAME { get; set; }
        [Column] public string STATUS_NAME { get; set; }
    }

    /// <summary>
    /// One USER_ID and FULL_NAME pair per row.
    /// </summary>
    public class SP_GET_MEMBER_BY_PROJECT_IDResult
    {
        [Column] public int USER_ID { get; set; }
        [Column] public string FULL_NAME { get; set; }
    }

    public class SP_GET_ALL_PROJECT_NOT_PROJECTAResult
    {
        [Column] public int PROJECT_ID { get; set; }
        [Column] public string PROJECT_NAME { get; set; }
    }

    /// <summary>
    /// Adds EMAIL to the USER_ID and FULL_NAME pair.
    /// </summary>
    public class SP_GET_LEADER_OF_PROJECTResult
    {
        [Column] public int USER_ID { get; set; }
        [Column] public string FULL_NAME { get; set; }
        [Column] public string EMAIL { get; set; }
    }

    /// <summary>
    /// Another USER_ID and FULL_NAME pair, with USER_ID non-nullable.
    /// </summary>
    public class SP_GET_ALL_STUDENT_NOT_LEADResult
    {
        [Column] public int USER_ID { get; set; }
        [Column] public string FULL_NAME { get; set; }
    }

    /// <summary>
    /// Team_Member is a mixed-case string member, unlike TEAM_MEMBER in
    /// SP_GET_ALL_TEAM_MEMBERSResult.
    /// </summary>
    public class SP_GET_TEAM_MEMBER_BY_LEADER_IDResult
    {
        [Column] public string Team_Member { get; set; }
        [Column] public string FULL_NAME { get; set; }
    }

    /// <summary>
    /// Same two members as SP_GET_TEAM_MEMBER_BY_LEADER_IDResult, including the Team_Member
    /// spelling.
    /// </summary>
    public class SP_GET_TEAM_MEMBER_BY_PROJECT_IDResult
    {
        [Column] public string Team_Member { get; set; }
        [Column] public string FULL_NAME { get; set; }
    }

    /// <summary>
    /// COMMENT_TIME is DateTime?, as on COMMENT, and the row carries EMAIL rather than a user id.
    /// </summary>
    public class SP_GET_COMMENT_CONTENT_BY_PROJECT_ID_TESTResult
    {
        [Column] public string COMMENT_CONTENT { get; set; }
        [Column] public DateTime? COMMENT_TIME { get; set; }
        [Column] public string EMAIL { get; set; }
    }

    /// <summary>
    /// Same three members as SP_GET_COMMENT_CONTENT_BY_PROJECT_ID_TESTResult.
    /// </summary>
    public class SP_GET_COMMENT_CONTENT_BY_PROJECT_ID_AND_FACULTY_EMAIL_TESTResult
    {
        [Column] public string COMMENT_CONTENT { get; set; }
        [Column] public DateTime? COMMENT_TIME { get; set; }
        [Column] public string EMAIL { get; set; }
    }

    /// <summary>
    /// NAME_FACULTY is a string column with no counterpart among the entity classes.
    /// </summary>
    public class SP_GET_LIST_SET_COMMENT_BY_FACULTYResult
    {
        [Column] public string NAME_FACULTY { get; set; }
        [Column] public int PROJECT_ID { get; set; }
        [Column] public string PROJECT_TYPE_NAME { get; set; }
        [Column] public string PROJECT_NAME { get; set; }
        [Column] public string STATUS_NAME { get; set; }
    }

    /// <summary>
    /// Only a project key and name.
    /// </summary>
    public class SP_GET_ALL_PROJECT_APPROVEDResult
    {
        [Column] public int PROJECT_ID { get; set; }
        [Column] public string PROJECT_NAME { get; set; }
    }

    /// <summary>
    /// USER_ID and FULL_NAME only.
    /// </summary>
    public class SP_GET_ALL_FACULTY_TO_COMMENTResult
    {
        [Column] public int USER_ID { get; set; }
        [Column] public string FULL_NAME { get; set; }
    }

    /// <summary>
    /// USER_ID and FULL_NAME only, the same shape as SP_GET_ALL_FACULTY_TO_COMMENTResult.
    /// </summary>
    public class SP_GET_FULLNAME_NOT_EXIST_SET_COMMENTResult
    {
        [Column] public int USER_ID { get; set; }
        [Column] public string FULL_NAME { get; set; }
    }

    /// <summary>
    /// PROJECT_ID is the sole member, so each row carries nothing but a project key.
    /// </summary>
    public class SP_CHECK_FACULTY_HAVE_PERMISSION_MENTORResult
    {
        [Column] public int PROJECT_ID { get; set; }
    }

    /// <summary>
    /// Same single PROJECT_ID member as SP_CHECK_FACULTY_HAVE_PERMISSION_MENTORResult.
    /// </summary>
    public class SP_CHECK_FACULTY_HAVE_PERMISSION_COMMENTResult
    {
        [Column] public int PROJECT_ID { get; set; }
    }

    /// <summary>
    /// PROJECT1_ID, PROJECT_ID and PERCENT match the columns that ProjectManagement.Check inserts
    /// into DUPLICATION_RESULT, where PERCENT is the cosine similarity of word counts times 100,
    /// rounded to two places. For example, counts {a:1, b:1} against {a:1} give 1 / (√2 · 1) ≈
    /// 0.7071, stored as 70.71. PERCENT is double?, so a NULL loads as null.
    /// </summary>
    public class SP_GET_DUPLICATION_RESULT_BY_PROJECT_IDResult
    {
        [Column] public double? PERCENT { get; set; }
        [Column] public int PROJECT_ID { get; set; }
        [Column] public string project2_name { get; set; }
        [Column] public int PROJECT1_ID { get; set; }
        [Column] public string project1_name { get; set; }
    }

    /// <summary>
    /// Report rows keyed by REPORT_ID, with Project_ID in mixed case and USER_ID as a non-nullable
    /// int; PROGRESS_DESCRIPTION is the same column name that SP_GET_ALL_PROGRESSResult pairs with
    /// PROGRESS_ID.
    /// </summary>
    public class SP_GET_ALL_REPORT_BY_ROLEResult
    {
        [Column] public string PROJECT_NAME { get; set; }
        [Column] public string TITLE { get; set; }
        [Column] public string FULL_NAME { get; set; }
        [Column] public string PROGRESS_DESCRIPTION { get; set; }
        [Column] public string STATUS_NAME { get; set; }
        [Column] public DateTime? TIME { get; set; }
        [Column] public int Project_ID { get; set; }
        [Column] public int REPORT_ID { get; set; }
        [Column] public int USER_ID { get; set; }
    }

    /// <summary>
    /// Here USER_ID is int?, unlike the int in the report listings, so a NULL user loads as null.
    /// </summary>
    public class SP_GET_DETAIL_OF_REPORT_BY_IDResult
    {
        [Column] public string CONTENTS { get; set; }
        [Column] public string TITLE { get; set; }
        [Column] public DateTime? TIME { get; set; }
        [Column] public int REPORT_ID { get; set; }
        [Column] public string PROJECT_NAME { get; set; }
        [Column] public int Project_ID { get; set; }
        [Column] public string PROGRESS_DESCRIPTION { get; set; }
        [Column] public string CODE { get; set; }
        [Column] public string TEAM_NAME { get; set; }
        [Column] public string PROJECT_ABSTRACT { get; set; }
        [Column] public string STATUS_NAME { get; set; }
        [Column] public string PROJECT_TYPE_NAME { get; set; }
        [Column] public int? USER_ID { get; set; }
    }

    /// <summary>
    /// Same as SP_GET_ALL_REPORT_BY_ROLEResult except that EMAIL stands where USER_ID was.
    /// </summary>
    public class SP_GET_ALL_REPORT_BY_EMAILResult
    {
        [Column] public string PROJECT_NAME { get; set; }
        [Column] public string TITLE { get; set; }
        [Column] public string FULL_NAME { get; set; }
        [Column] public string PROGRESS_DESCRIPTION { get; set; }
        [Column] public string STATUS_NAME { get; set; }
        [Column] public DateTime? TIME { get; set; }
        [Column] public int Project_ID { get; set; }
        [Column] public int REPORT_ID { get; set; }
        [Column] public string EMAIL { get; set; }
    }

    /// <summary>
    /// Same nine members as SP_GET_ALL_REPORT_BY_EMAILResult.
    /// </summary>
    public class SP_SEARCH_REPORT_OF_FACULTYResult
    {
        [Column] public string PROJECT_NAME { get; set; }
        [Column] public string TITLE { get; set; }
        [Column] public string FULL_NAME { get; set; }
        [Column] public string PROGRESS_DESCRIPTION { get; set; }
        [Column] public string STATUS_NAME { get; set; }
        [Column] public DateTime? TIME { get; set; }
        [Column] public int Project_ID { get; set; }
        [Column] public int REPORT_ID { get; set; }
        [Column] public string EMAIL { get; set; }
    }

    /// <summary>
    /// Same nine members as SP_GET_ALL_REPORT_BY_EMAILResult.
    /// </summary>
    public class SP_SEARCH_REPORT_OF_STUResult
    {
        [Column] public string PROJECT_NAME { get; set; }
        [Column] public string TITLE { get; set; }
        [Column] public string FULL_NAME { get; set; }
        [Column] public string PROGRESS_DESCRIPTION { get; set; }
        [Column] public string STATUS_NAME { get; set; }
        [Column] public DateTime? TIME { get; set; }
        [Column] public int Project_ID { get; set; }
        [Column] public int REPORT_ID { get; set; }
        [Column] public string EMAIL { get; set; }
    }

    /// <summary>
    /// Eight members: the email report shape without EMAIL.
    /// </summary>
    public class SP_GET_ALL_REPORT_OF_STUDENT_BY_FACULTY_EMAILResult
    {
        [Column] public string PROJECT_NAME { get; set; }
        [Column] public string TITLE { get; set; }
        [Column] public string FULL_NAME { get; set; }
        [Column] public string PROGRESS_DESCRIPTION { get; set; }
        [Column] public string STATUS_NAME { get; set; }
        [Column] public DateTime? TIME { get; set; }
        [Column] public int Project_ID { get; set; }
        [Column] public int REPORT_ID { get; set; }
    }

    /// <summary>
    /// Same nine members as SP_GET_ALL_REPORT_BY_EMAILResult.
    /// </summary>
    public class SP_SEARCH_REPORT_FACULTY_FROM_STUResult
    {
        [Column] public string PROJECT_NAME { get; set; }
        [Column] public string TITLE { get; set; }
        [Column] public string FULL_NAME { get; set; }
        [Column] public string PROGRESS_DESCRIPTION { get; set; }
        [Column] public string STATUS_NAME { get; set; }
        [Column] public DateTime? TIME { get; set; }
        [Column] public int Project_ID { get; set; }
        [Column] public int REPORT_ID { get; set; }
        [Column] public string EMAIL { get; set; }
    }

    /// <summary>
    /// REPORT_ID is its only member.
    /// </summary>
    public class SP_CHECK_PERMISSION_FOR_REPORTResult
    {
        [Column] public int REPORT_ID { get; set; }
    }

    /// <summary>
    /// Only a project key and name.
    /// </summary>
    public class SP_GET_ALL_PROJECT_PENDING_HAVE_SAME_PROGRAM_AS_MANAGER_AND_DONT_SET_MENTOR_YETResult
    {
        [Column] public int PROJECT_ID { get; set; }
        [Column] public string PROJECT_NAME { get; set; }
    }

    /// <summary>
    /// USER_ID and FULL_NAME only.
    /// </summary>
    public class SP_GET_ALL_FACULTY_HAVE_SAME_PROGRAM_AS_MANAGERResult
    {
        [Column] public int USER_ID { get; set; }
        [Column] public string FULL_NAME { get; set; }
    }

    public class SP_GET_ALL_FACULTY_FOR_MENTOR_2Result
    {
        [Column] public int USER_ID { get; set; }
        [Column] public string FULL_NAME { get; set; }
    }

    /// <summary>
    /// MentorOneId is a non-nullable int while MentorTwoId and LeaderId are int?, so every row must
    /// carry a first mentor id but may lack a second mentor or a leader.
    /// </summary>
    public class SP_GET_ALL_MENTOR_BY_MANAGER_PROGRAMResult
    {
        [Column] public int PROJECT_ID { get; set; }
        [Column] public string PROJECT_NAME { get; set; }
        [Column] public int? LeaderId { get; set; }
        [Column] public string LeaderName { get; set; }
        [Column] public int MentorOneId { get; set; }
        [Column] public int? MentorTwoId { get; set; }
        [Column] public string MentorOne { get; set; }
        [Column] public string MentorTwo { get; set; }
    }

    /// <summary>
    /// A single ROLE_NAME; no ROLE entity appears among the mapped tables, though USER keeps
    /// ROLE_ID.
    /// </summary>
    public class SP_GET_ROLE_BY_EMAILResult
    {
        [Column] public string ROLE_NAME { get; set; }
    }

    /// <summary>
    /// ROLE_ID paired with ROLE_NAME.
    /// </summary>
    public class SP_GET_ROLE_WITHOUT_ADMINResult
    {
        [Column] public int ROLE_ID { get; set; }
        [Column] public string ROLE_NAME { get; set; }
    }

    /// <summary>
    /// Same members as SP_SEARCH_USERResult, but the key is spelled User_ID.
    /// </summary>
    public class SP_GET_ALL_USERResult
    {
        [Column] public int User_ID { get; set; }
        [Column] public string FULL_NAME { get; set; }
        [Column] public DateTime? BIRTHDAY { get; set; }
        [Column] public string WORK_PLACE { get; set; }
        [Column] public string EMAIL { get; set; }
        [Column] public string PHONE_NUMBER { get; set; }
        [Column] public string DEPARTMENT_NAME { get; set; }
        [Column] public string ROLE_NAME { get; set; }
        [Column] public string PROGRAM_NAME { get; set; }
    }

    /// <summary>
    /// User rows that show department, role and program as names rather than the ids USER stores.
    /// </summary>
    public class SP_SEARCH_USERResult
    {
        [Column] public int USER_ID { get; set; }
        [Column] public string FULL_NAME { get; set; }
        [Column] public DateTime? BIRTHDAY { get; set; }
        [Column] public string WORK_PLACE { get; set; }
        [Column] public string EMAIL { get; set; }
        [Column] public string PHONE_NUMBER { get; set; }
        [Column] public string DEPARTMENT_NAME { get; set; }
        [Column] public string ROLE_NAME { get; set; }
        [Column] public string PROGRAM_NAME { get; set; }
    }

    /// <summary>
    /// EMAIL is the only member.
    /// </summary>
    public class SP_CHECK_DUPLICCATE_EMAILResult
    {
        [Column] public string EMAIL { get; set; }
    }

    /// <summary>
    /// Same members as SP_SEARCH_USERResult, with the key spelled USER_ID.
    /// </summary>
    public class SP_GET_INFOR_OF_USER_BY_IDResult
    {
        [Column] public int USER_ID { get; set; }
        [Column] public string FULL_NAME { get; set; }
        [Column] public DateTime? BIRTHDAY { get; set; }
        [Column] public string WORK_PLACE { get; set; }
        [Column] public string EMAIL { get; set; }
        [Column] public string PHONE_NUMBER { get; set; }
        [Column] public string DEPARTMENT_NAME { get; set; }
        [Column] public string ROLE_NAME { get; set; }
        [Column] public string PROGRAM_NAME { get; set; }
    }

    /// <summary>
    /// End_Time is DateTime? and has no column of the same name on DEADLINE, which stores no time.
    /// </summary>
    public class SP_GET_ALL_DEADLINEResult
    {
        [Column] public int DEADLINE_ID { get; set; }
        [Column] public string CODE { get; set; }
        [Column] public string DESCRIPTION { get; set; }
        [Column] public string PROGRAM_NAME { get; set; }
        [Column] public string DEPARTMENT_NAME { get; set; }
        [Column] public DateTime? End_Time { get; set; }
    }

    /// <summary>
    /// Same six members as SP_GET_ALL_DEADLINEResult.
    /// </summary>
    public class SP_SEARCH_DEADLINE_CODE_PROGResult
    {
        [Column] public int DEADLINE_ID { get; set; }
        [Column] public string CODE { get; set; }
        [Column] public string DESCRIPTION { get; set; }
        [Column] public string PROGRAM_NAME { get; set; }
        [Column] public string DEPARTMENT_NAME { get; set; }
        [Column] public DateTime? End_Time { get; set; }
    }

    /// <summary>
    /// The DEPARTMENT entity's two columns as a result shape.
    /// </summary>
    public class SP_GET_ALL_DEPARTMENTResult
    {
        [Column] public int DEPARTMENT_ID { get; set; }
        [Column] public string DEPARTMENT_NAME { get; set; }
    }

    /// <summary>
    /// The PROGRAM entity's two columns as a result shape.
    /// </summary>
    public class SP_GET_ALL_PROGRAMResult
    {
        [Column] public int PROGRAM_ID { get; set; }
        [Column] public string PROGRAM_NAME { get; set; }
    }

    /// <summary>
    /// Same six members as SP_GET_ALL_DEADLINEResult.
    /// </summary>
    public class SP_GET_DEADLINE_BY_IDResult
    {
        [Column] public int DEADLINE_ID { get; set; }
        [Column] public string CODE { get; set; }
        [Column] public string DESCRIPTION { get; set; }
        [Column] public string PROGRAM_NAME { get; set; }
        [Column] public string DEPARTMENT_NAME { get; set; }
        [Column] public DateTime? End_Time { get; set; }
    }

    /// <summary>
    /// Milestone rows without DEADLINE_ID; MILESTONE_ENDTIME stays DateTime? as on the entity.
    /// </summary>
    public class SP_GET_ALL_MILESTONE_BY_DEADLINE_IDResult
    {
        [Column] public int MILESTONE_ID { get; set; }
        [Column] public string MILESTONE_DESCRIPTION { get; set; }
        [Column] public DateTime? MILESTONE_ENDTIME { get; set; }
    }

    /// <summary>
    /// Its single member binds to a result column named Column1 and is int?, so a NULL value loads
    /// as null.
    /// </summary>
    public class SP_GET_MAX_DEADLINE_IDResult
    {
        [Column] public int? Column1 { get; set; }
    }

    public class SP_CHECK_DEADLINE_IS_ABLE_TO_DELETEDResult
    {
        [Column] public int PROJECT_ID { get; set; }
    }

    /// <summary>
    /// DEADLINE_ID is a non-nullable int here although SETDAYSENDMAIL.DEADLINE_ID is int?;
    /// DAY_TO_SEND stays int?.
    /// </summary>
    public class SP_LIST_PROJECT_SET_DAYResult
    {
        [Column] public int SET_DAY_ID { get; set; }
        [Column] public string CODE { get; set; }
        [Column] public int DEADLINE_ID { get; set; }
        [Column] public string DESCRIPTION { get; set; }
        [Column] public int? DAY_TO_SEND { get; set; }
    }

    /// <summary>
    /// DEADLINE_ID and CODE only.
    /// </summary>
    public class SP_GET_CODE_NOT_SET_DAY_SEND_MAILResult
    {
        [Column] public int DEADLINE_ID { get; set; }
        [Column] public string CODE { get; set; }
    }

    /// <summary>
    /// nextMilestone and nextMilestoneDesc are lower-camel members; nextMilestone is DateTime?,
    /// like MILESTONE.MILESTONE_ENDTIME.
    /// </summary>
    public class SP_GET_DEADLINE_FOR_STUDENT_BY_STUDEN_IDResult
    {
        [Column] public int DEADLINE_ID { get; set; }
        [Column] public string CODE { get; set; }
        [Column] public string PROJECT_NAME { get; set; }
        [Column] public string STATUS_NAME { get; set; }
        [Column] public DateTime? End_Time { get; set; }
        [Column] public DateTime? nextMilestone { get; set; }
        [Column] public string nextMilestoneDesc { get; set; }
        [Column] public int PROJECT_ID { get; set; }
    }

    /// <summary>
    /// Same eight members as SP_GET_DEADLINE_FOR_STUDENT_BY_STUDEN_IDResult.
    /// </summary>
    public class SP_GET_DEADLINE_FOR_FACULTY_BY_FACULTY_IDResult
    {
        [Column] public int DEADLINE_ID { get; set; }
        [Column] public string CODE { get; set; }
        [Column] public string PROJECT_NAME { get; set; }
        [Column] public string STATUS_NAME { get; set; }
        [Column] public DateTime? End_Time { get; set; }
        [Column] public DateTime? nextMilestone { get; set; }
        [Column] public string nextMilestoneDesc { get; set; }
        [Column] public int PROJECT_ID { get; set; }
    }

    /// <summary>
    /// Carries TYPE_NAME as text where EVENT stores TYPE_ID; TYPE_NAME is also TYPEEVENT's name
    /// column.
    /// </summary>
    public class SP_GET_ALL_EVENTResult
    {
        [Column] public int EVENT_ID { get; set; }
        [Column] public string TYPE_NAME { get; set; }
        [Column] public string EVENT_TITLE { get; set; }
        [Column] public string EVENT_CONTENT { get; set; }
        [Column] public DateTime? EVENT_DATE { get; set; }
    }

    /// <summary>
    /// Same five members as SP_GET_ALL_EVENTResult.
    /// </summary>
    public class SP_GET_INFOR_EVENT_BY_IDResult
    {
        [Column] public int EVENT_ID { get; set; }
        [Column] public string TYPE_NAME { get; set; }
        [Column] public string EVENT_TITLE { get; set; }
        [Column] public string EVENT_CONTENT { get; set; }
        [Column] public DateTime? EVENT_DATE { get; set; }
    }

    /// <summary>
    /// The STATUS entity's two columns as a result shape.
    /// </summary>
    public class SP_GET_ALL_STATUSResult
    {
        [Column] public int STATUS_ID { get; set; }
        [Column] public string STATUS_NAME { get; set; }
    }

    /// <summary>
    /// PROGRESS_ID here is a non-nullable int, while REPORT.PROGRESS_ID is int?.
    /// </summary>
    public class SP_GET_ALL_PROGRESSResult
    {
        [Column] public int PROGRESS_ID { get; set; }
        [Column] public string PROGRESS_DESCRIPTION { get; set; }
    }
}
