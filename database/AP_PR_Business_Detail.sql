DELIMITER //
CREATE PROCEDURE AP_PR_Business_Detail(
  p_id INT, p_UpdatedBy INT, p_Title VARCHAR(100), p_UserType VARCHAR(10), p_Email VARCHAR(200),
  p_Password VARCHAR(200), p_command VARCHAR(50))
BEGIN
  IF p_command = 'addIndustry' THEN
    INSERT INTO Industry (industry_name, UpdatedBy, UserType) VALUES (p_Title, p_UpdatedBy, p_UserType);
    SELECT LAST_INSERT_ID();
  ELSEIF p_command = 'addBusinessType' THEN
    INSERT INTO BusinessType (IndId, BusinessType, UpdatedBy, UserType) VALUES (p_id, p_Title, p_UpdatedBy, p_UserType);
    SELECT LAST_INSERT_ID();
  ELSEIF p_command = 'addCommunity' THEN
    INSERT INTO BusinessCommunity (Business_comm, UpdatedBy, UserType) VALUES (p_Title, p_UpdatedBy, p_UserType);
    SELECT LAST_INSERT_ID();
  ELSEIF p_command = 'checkUserNameExist' THEN
    -- -1 when the email is already taken for this user type, else how many accounts use the user name.
    IF p_UserType = 'SP' THEN
      IF EXISTS (SELECT 1 FROM ServiceProvider WHERE ServiceProvider_Email = p_Email) THEN SELECT -1;
      ELSE SELECT COUNT(*) FROM ServiceProvider WHERE ServiceProvider_UserName = p_Title; END IF;
    ELSE
      IF EXISTS (SELECT 1 FROM UserProfile WHERE Email = p_Email) THEN SELECT -1;
      ELSE SELECT COUNT(*) FROM UserProfile WHERE Mem_UserName = p_Title; END IF;
    END IF;
  ELSEIF p_command = 'checkPasswordExist' THEN
    SELECT COUNT(*) FROM UserProfile WHERE Mem_ID = p_id AND Mem_Password = p_Password;
  END IF;
END //
DELIMITER ;
