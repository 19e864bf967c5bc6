-- Rows the tests start from (password of every account: secret123).
INSERT INTO `USER` (USER_ID, FULL_NAME, BIRTHDAY, WORK_PLACE, EMAIL, PHONE_NUMBER, PASSWORD, DEPARTMENT_ID, PROGRAM_ID, ROLE_ID) VALUES
  (2, 'Mary Manager', '1980-05-01', 'IT office', 'manager@spm.local', '0901234567', '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 1, 1, 2),
  (3, 'Frank Faculty', '1975-03-02', 'Room 101', 'faculty@spm.local', '0901234568', '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 1, 1, 3),
  (4, 'Fiona Faculty', '1978-07-12', 'Room 102', 'faculty2@spm.local', '0901234569', '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 1, 1, 3),
  (5, 'Sam Student', '2002-01-15', 'Class SE1', 'student@spm.local', '0901234570', '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 1, 1, 4),
  (6, 'Sara Student', '2002-02-16', 'Class SE1', 'student2@spm.local', '0901234571', '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 1, 1, 4),
  (7, 'Steve Student', '2002-03-17', 'Class SE1', 'student3@spm.local', '0901234572', '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 1, 1, 4),
  (8, 'Tina Student', '2002-04-18', 'Class SE2', 'student4@spm.local', '0901234573', '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 1, 1, 4);
INSERT INTO DEADLINE (DEADLINE_ID, CODE, DESCRIPTION, PROGRAM_ID, DEPARTMENT_ID) VALUES
  (1, 'SE2027', 'Capstone of Software Engineering 2027', 1, 1);
INSERT INTO MILESTONE (DEADLINE_ID, MILESTONE_DESCRIPTION, MILESTONE_ENDTIME) VALUES
  (1, 'Proposal', '2027-02-01'), (1, 'Design', '2027-04-01'), (1, 'Final defense', '2027-06-30');
INSERT INTO TEAM (TEAM_ID, TEAM_NAME) VALUES (1, 'Bookworms'), (2, 'Night owls');
INSERT INTO TEAM_MEMBER (USER_ID, TEAM_ID, JOINED_DATE) VALUES (5, 1, NOW()), (6, 1, NOW()), (7, 2, NOW());
INSERT INTO PROJECT (PROJECT_ID, PROJECT_NAME, PROJECT_ABSTRACT, PROJECT_TYPE_ID, STATUS_ID, USER_ID, DEADLINE_ID, CODE, TEAM_NAME, TEAM_ID, PUBLISHED_STATUS, DATE_UPLOAD, CHECKED) VALUES
  (1, 'Library management system', 'A web system to lend and return library books for students', 1, 1, 5, 1, 'SE2027', 'Sam Student. Sara Student. ', 1, 0, NOW(), 0),
  (2, 'Library book lending portal', 'A web portal where students lend and return library books', 1, 3, 7, 1, 'SE2027', 'Steve Student. ', 2, 1, NOW(), 0);
INSERT INTO MENTOR (PROJECT_ID, FACULTY_ID, Note) VALUES (1, 3, '1'), (2, 3, '1');
INSERT INTO COMMENT (PROJECT_ID, USER_ID, COMMENT_CONTENT, COMMENT_TIME) VALUES (2, 3, 'Good progress on the lending portal.', NOW());
INSERT INTO REPORT (REPORT_ID, USER_ID, PROJECT_ID, TITLE, CONTENTS, `TIME`, PROGRESS_ID) VALUES
  (1, 7, 2, 'Week one', 'We finished the proposal.', CURDATE(), 1);
