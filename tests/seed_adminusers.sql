-- Rows of AdminUsersTests (ids 1100-1199; password of every account: secret123).
INSERT IGNORE INTO `USER` (USER_ID, FULL_NAME, BIRTHDAY, WORK_PLACE, EMAIL, PHONE_NUMBER, PASSWORD, DEPARTMENT_ID, PROGRAM_ID, ROLE_ID) VALUES
  (1100, 'Ada Admin', '1985-06-01', 'Office', 'au.admin@spm.local', '0901100100', '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 1, 1, 1),
  (1101, 'Mia Member', '2002-05-05', 'Class SE1', 'au.member@spm.local', '0901100101', '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 1, 1, 4),
  (1102, 'Owen Owner', '2002-06-06', 'Class SE1', 'au.owner@spm.local', '0901100102', '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 1, 1, 4),
  (1103, 'Eli Editable', NULL, NULL, 'au.edit@spm.local', NULL, '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 1, 1, 4),
  (1104, 'Leo Lead', '2002-07-07', 'Class SE1', 'au.lead@spm.local', '0901100104', '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 1, 1, 4);
INSERT IGNORE INTO PROJECT (PROJECT_ID, PROJECT_NAME, PROJECT_ABSTRACT, PROJECT_TYPE_ID, STATUS_ID, USER_ID, DEADLINE_ID, CODE, TEAM_NAME, PUBLISHED_STATUS, DATE_UPLOAD, CHECKED) VALUES
  (1100, 'Owen parking tracker', 'Tracks free places in the campus car park', 3, 4, 1102, 1, 'SE2027', 'Owen Owner. ', 0, NOW(), 0),
  (1101, 'Leo canteen menu', 'Shows the canteen menu of the week', 3, 4, 1104, 1, 'SE2027', 'Leo Lead. Mia Member. ', 0, NOW(), 0);
INSERT IGNORE INTO TEAM_ROLE (TEAM_ROLE_ID, PROJECT_ID, LEAD_ID, MEMBER_ID) VALUES (1100, 1101, 1104, 1101);
INSERT IGNORE INTO EVENT (EVENT_ID, TYPE_ID, EVENT_TITLE, EVENT_CONTENT, EVENT_DATE) VALUES
  (1100, 1, 'AU seminar on testing', 'How to test a web site', '2026-03-01');
