-- Accounts of AccountTests (password recovery, password change, profile): password secret123.
INSERT IGNORE INTO `USER` (USER_ID, FULL_NAME, BIRTHDAY, WORK_PLACE, EMAIL, PHONE_NUMBER, PASSWORD, DEPARTMENT_ID, PROGRAM_ID, ROLE_ID) VALUES
  (1000, 'Fred Forgetful', '2002-05-01', 'Class SE1', 'forgot@account.local', '0901000000', '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 1, 1, 4),
  (1001, 'Carl Changer', '2002-05-02', 'Class SE1', 'changepass@account.local', '0901000001', '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 1, 1, 4),
  (1002, 'Pam Profile', '2002-05-03', 'Class SE1', 'profile@account.local', '0901000002', '5D-78-45-AC-6E-E7-CF-FF-AF-C5-FE-5F-35-CF-66-6D', 1, 1, 4);
