-- Rows of MentorsTests: a Manager of program 1 of its own, two students of program 1 leading pending projects without mentor.
INSERT IGNORE INTO `USER` (USER_ID, FULL_NAME, BIRTHDAY, WORK_PLACE, EMAIL, PHONE_NUMBER, PASSWORD, DEPARTMENT_ID, PROGRAM_ID, ROLE_ID) VALUES
  (1500, 'Mona Mentorsetter', '1981-06-02', 'IT office', 'mentors.manager@spm.local', '0901500000', '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 1, 1, 2),
  (1501, 'Lena Leader', '2002-05-19', 'Class SE3', 'mentors.leader@spm.local', '0901500001', '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 1, 1, 4),
  (1502, 'Liam Leader', '2002-06-20', 'Class SE3', 'mentors.leader2@spm.local', '0901500002', '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 1, 1, 4);
INSERT IGNORE INTO PROJECT (PROJECT_ID, PROJECT_NAME, PROJECT_ABSTRACT, PROJECT_TYPE_ID, STATUS_ID, USER_ID, DEADLINE_ID, CODE, TEAM_NAME, PUBLISHED_STATUS, DATE_UPLOAD, CHECKED) VALUES
  (1500, 'Campus parking finder', 'A web app that shows free parking places on campus', 1, 1, 1501, 1, 'SE2027', 'Lena Leader. ', 0, NOW(), 0),
  (1501, 'Lab booking planner', 'A web app to book computer lab seats', 1, 1, 1502, 1, 'SE2027', 'Liam Leader. ', 0, NOW(), 0);
