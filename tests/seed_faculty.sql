-- Rows of FacultyTests (ids 1600-1699; password secret123).
INSERT IGNORE INTO `USER` (USER_ID, FULL_NAME, BIRTHDAY, WORK_PLACE, EMAIL, PHONE_NUMBER, PASSWORD, DEPARTMENT_ID, PROGRAM_ID, ROLE_ID) VALUES
  (1600, 'Felix Faculty', '1970-01-20', 'Room 160', 'faculty1600@spm.local', '0901600000', '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 1, 1, 3),
  (1601, 'Stan Seedstudent', '2002-05-05', 'Class SE3', 'student1601@spm.local', '0901600001', '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 1, 1, 4),
  (1620, 'Petra Passchanger', '1971-02-21', 'Room 162', 'faculty1620@spm.local', '0901600020', '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 1, 1, 3);
INSERT IGNORE INTO PROJECT (PROJECT_ID, PROJECT_NAME, PROJECT_ABSTRACT, PROJECT_TYPE_ID, STATUS_ID, USER_ID, DEADLINE_ID, CODE, TEAM_NAME, PUBLISHED_STATUS, DATE_UPLOAD, CHECKED) VALUES
  (1600, 'Faculty status board', 'A board where teachers follow project statuses', 1, 2, 1601, 1, 'SE2027', 'Stan Seedstudent. ', 0, NOW(), 0),
  (1601, 'Faculty comment wall', 'A wall where teachers comment on student projects', 1, 3, 1601, 1, 'SE2027', 'Stan Seedstudent. ', 0, NOW(), 0),
  (1602, 'Library seat booking system', 'A web system to book library seats for students', 1, 1, 1601, 1, 'SE2027', 'Stan Seedstudent. ', 0, NOW(), 0),
  (1603, 'Faculty checked project', 'A project whose duplication check is stored', 1, 3, 1601, 1, 'SE2027', 'Stan Seedstudent. ', 0, NOW(), 1);
INSERT IGNORE INTO MENTOR (MENTOR_ID, PROJECT_ID, FACULTY_ID, Note) VALUES
  (1600, 1600, 3, '1'), (1601, 1601, 3, '1'), (1602, 1602, 3, '1'), (1603, 1603, 3, '1');
INSERT IGNORE INTO PERMISSION_OF_COMMENT (PERMISSION_ID, PROJECT_ID, FACULTY_ID) VALUES (1600, 1601, 4);
INSERT IGNORE INTO DUPLICATION_RESULT (DUPLICATION_RESULT_ID, PROJECT1_ID, PROJECT_ID, `PERCENT`) VALUES (1600, 1603, 2, 42.5);
INSERT IGNORE INTO REPORT (REPORT_ID, USER_ID, PROJECT_ID, TITLE, CONTENTS, `TIME`, PROGRESS_ID) VALUES
  (1600, 1601, 1600, 'Status board sprint one', 'The board lists the projects.', CURDATE(), 2);
