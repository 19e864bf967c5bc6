-- Rows of TeamsTests (teams, comment permissions, reports): password secret123.
INSERT IGNORE INTO `USER` (USER_ID, FULL_NAME, BIRTHDAY, WORK_PLACE, EMAIL, PHONE_NUMBER, PASSWORD, DEPARTMENT_ID, PROGRAM_ID, ROLE_ID) VALUES
  (1300, 'Ada Teamlead', '2002-01-01', 'Class SE4', 'teams.lead1@spm.local', '0901300000', '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 1, 1, 4),
  (1301, 'Ben Teamlead', '2002-01-02', 'Class SE4', 'teams.lead2@spm.local', '0901300001', '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 1, 1, 4),
  (1302, 'Cal Teammate', '2002-01-03', 'Class SE4', 'teams.mate1@spm.local', '0901300002', '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 1, 1, 4),
  (1303, 'Dee Teammate', '2002-01-04', 'Class SE4', 'teams.mate2@spm.local', '0901300003', '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 1, 1, 4),
  (1304, 'Eve Teammate', '2002-01-05', 'Class SE4', 'teams.mate3@spm.local', '0901300004', '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 1, 1, 4),
  (1305, 'Gus Teammate', '2002-01-06', 'Class SE4', 'teams.mate4@spm.local', '0901300005', '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 1, 1, 4),
  (1306, 'Hal Teammate', '2002-01-07', 'Class SE4', 'teams.mate5@spm.local', '0901300006', '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 1, 1, 4),
  (1307, 'Ivy Teammate', '2002-01-08', 'Class SE4', 'teams.mate6@spm.local', '0901300007', '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 1, 1, 4),
  (1308, 'Jon Teamlead', '2002-01-09', 'Class SE4', 'teams.lead3@spm.local', '0901300008', '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 1, 1, 4),
  (1310, 'Kim Teamsfaculty', '1979-01-10', 'Room 201', 'teams.faculty1@spm.local', '0901300010', '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 1, 1, 3),
  (1311, 'Lou Teamsfaculty', '1979-01-11', 'Room 202', 'teams.faculty2@spm.local', '0901300011', '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 1, 1, 3);
INSERT IGNORE INTO PROJECT (PROJECT_ID, PROJECT_NAME, PROJECT_ABSTRACT, PROJECT_TYPE_ID, STATUS_ID, USER_ID, DEADLINE_ID, CODE, TEAM_NAME, PUBLISHED_STATUS, DATE_UPLOAD, CHECKED) VALUES
  (1300, 'Recycling route planner', 'Plans the routes of recycling trucks', 1, 1, 1300, 1, 'SE2027', 'Ada Teamlead. ', 0, NOW(), 0),
  (1301, 'Canteen queue monitor', 'Shows the length of the canteen queue', 1, 2, 1301, 1, 'SE2027', 'Ben Teamlead. ', 0, NOW(), 0),
  (1302, 'Dormitory energy meter', 'Measures the energy used in each dormitory room', 1, 3, 1308, 1, 'SE2027', 'Jon Teamlead. ', 0, NOW(), 0);
INSERT IGNORE INTO TEAM_ROLE (TEAM_ROLE_ID, PROJECT_ID, LEAD_ID, MEMBER_ID) VALUES (1300, 1302, 1308, 1307);
INSERT IGNORE INTO REPORT (REPORT_ID, USER_ID, PROJECT_ID, TITLE, CONTENTS, `TIME`, PROGRESS_ID) VALUES
  (1300, 1310, 1302, 'Meter review by the instructor', 'The meters are calibrated.', CURDATE(), 2),
  (1301, 1308, 1302, 'Meter prototype ready', 'The first meter prototype works.', CURDATE(), 2);
