-- Rows of PublicationTests (ids 1200-1299): two students (departments 1 and 2) and their projects.
INSERT IGNORE INTO `USER` (USER_ID, FULL_NAME, EMAIL, PASSWORD, DEPARTMENT_ID, PROGRAM_ID, ROLE_ID) VALUES
  (1200, 'Pat Publication', 'pubstudent@spm.local', '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 1, 1, 4),
  (1201, 'Olga Otherdept', 'pubstudent2@spm.local', '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 2, 1, 4);
INSERT IGNORE INTO PROJECT (PROJECT_ID, PROJECT_NAME, PROJECT_ABSTRACT, PROJECT_TYPE_ID, STATUS_ID, USER_ID, DEADLINE_ID, CODE, TEAM_NAME, PUBLISHED_STATUS, DATE_UPLOAD, UPLOAD_FILE, CHECKED) VALUES
  (1200, 'Pubtest approved draft', 'Approved, not yet published', 2, 3, 1200, 1, 'SE2027', 'Pat Publication. ', 0, NOW(), NULL, 0),
  (1201, 'Pubtest rejected draft', 'Rejected', 2, 4, 1200, 1, 'SE2027', 'Pat Publication. ', 0, NOW(), NULL, 0),
  (1202, 'Pubtest pending draft', 'Pending', 2, 1, 1200, 1, 'SE2027', 'Pat Publication. ', 0, NOW(), NULL, 0),
  (1203, 'Pubtest other department', 'Published project of department 2', 2, 3, 1201, 1, 'SE2027', 'Olga Otherdept. ', 1, NOW(), NULL, 0),
  (1204, 'Quantum shelf sorting robot', 'A robot that sorts library shelves with quantum search', 3, 3, 1200, 1, 'SE2027', 'Pat Publication. ', 1, NOW(), 'pubtest1204.pdf', 0),
  (1205, 'Quantum shelf sorting drone', 'A drone that sorts library shelves with quantum search', 3, 3, 1200, 1, 'SE2027', 'Pat Publication. ', 1, NOW(), NULL, 0),
  (1206, 'Marine plankton census', 'Counting plankton in sea water samples', 3, 1, 1200, 1, 'SE2027', 'Pat Publication. ', 0, NOW(), NULL, 0);
INSERT IGNORE INTO COMMENT (COMMENT_ID, PROJECT_ID, USER_ID, COMMENT_CONTENT, COMMENT_TIME) VALUES
  (1200, 1203, 1, 'First remark on the other department project.', NOW()),
  (1201, 1203, 1, 'Second remark on the other department project.', NOW());
