DELIMITER //
CREATE PROCEDURE User_Management(
  p_id INT, p_ServiceProvider_ID INT, p_roleId INT, p_first_name VARCHAR(100), p_last_name VARCHAR(100), p_phone VARCHAR(50),
  p_email VARCHAR(200), p_password VARCHAR(200), p_address VARCHAR(300), p_UserType VARCHAR(10), p_Role_Name VARCHAR(100),
  p_Role_Description VARCHAR(300), p_funct_Permission TEXT, p_Add INT, p_Edit INT, p_Delete INT, p_View INT,
  p_page INT, p_pageSize INT, p_searchKey VARCHAR(100), p_command VARCHAR(50))
BEGIN
  DECLARE v_offset INT DEFAULT GREATEST(IFNULL(p_page, 1) - 1, 0) * IFNULL(p_pageSize, 0);
  DECLARE v_search VARCHAR(102) DEFAULT CONCAT('%', IFNULL(p_searchKey, ''), '%');
  DECLARE v_rest TEXT;
  DECLARE v_item VARCHAR(50);
  IF p_command = 'addAdminUser' THEN
    IF IFNULL(p_id, 0) = 0 THEN
      INSERT INTO AdminUser (Admin_User_FName, Admin_User_LName, Admin_User_Phone, Admin_User_Email, Admin_User_Password, Admin_User_Address, RoleID)
      VALUES (p_first_name, p_last_name, p_phone, p_email, p_password, p_address, p_roleId);
      SELECT LAST_INSERT_ID();
    ELSE
      UPDATE AdminUser SET Admin_User_FName = p_first_name, Admin_User_LName = p_last_name, Admin_User_Phone = p_phone,
        Admin_User_Email = p_email, Admin_User_Password = p_password, Admin_User_Address = p_address, RoleID = p_roleId
      WHERE Admin_User_Id = p_id;
      SELECT p_id;
    END IF;
  ELSEIF p_command = 'addNewUserAsServiceProvider' THEN
    IF IFNULL(p_id, 0) = 0 THEN
      INSERT INTO SP_User (ServiceProvider_ID, SP_user_name, SP_user_Lname, SP_user_phone, SP_user_email, SP_user_password, SP_user_address, Role_id)
      VALUES (p_ServiceProvider_ID, p_first_name, p_last_name, p_phone, p_email, p_password, p_address, p_roleId);
      SELECT LAST_INSERT_ID();
    ELSE
      UPDATE SP_User SET SP_user_name = p_first_name, SP_user_Lname = p_last_name, SP_user_phone = p_phone, SP_user_email = p_email,
        SP_user_password = p_password, SP_user_address = p_address, Role_id = p_roleId
      WHERE SP_user_id = p_id AND ServiceProvider_ID = p_ServiceProvider_ID;
      SELECT p_id;
    END IF;
  ELSEIF p_command = 'getUserByServiceProvider' THEN
    SELECT u.SP_user_id, u.ServiceProvider_ID, u.SP_user_name, u.SP_user_email, r.Role_Name, u.Date, COUNT(*) OVER () AS RecordCount
    FROM SP_User u LEFT JOIN UserRole r ON r.RoleID = u.Role_id
    WHERE u.ServiceProvider_ID = p_ServiceProvider_ID AND (CONCAT_WS(' ', u.SP_user_name, u.SP_user_Lname) LIKE v_search OR u.SP_user_email LIKE v_search)
    ORDER BY u.SP_user_id LIMIT p_pageSize OFFSET v_offset;
  ELSEIF p_command = 'GetAllAdminUser' THEN
    SELECT a.Admin_User_Id, a.Admin_User_FName, a.Admin_User_LName, a.Admin_User_Email, r.Role_Name, a.Admin_Entry_Date,
      COUNT(*) OVER () AS RecordCount
    FROM AdminUser a LEFT JOIN UserRole r ON r.RoleID = a.RoleID
    WHERE CONCAT_WS(' ', a.Admin_User_FName, a.Admin_User_LName) LIKE v_search OR a.Admin_User_Email LIKE v_search
    ORDER BY a.Admin_User_Id LIMIT p_pageSize OFFSET v_offset;
  ELSEIF p_command = 'getAdminRoles' THEN
    SELECT r.RoleID, r.Role_Name, r.Role_Description, COUNT(*) OVER () AS RecordCount,
      IF(r.UserType = 'Ad', (SELECT COUNT(*) FROM AdminUser a WHERE a.RoleID = r.RoleID),
        (SELECT COUNT(*) FROM SP_User u WHERE u.Role_id = r.RoleID)) AS TotMem
    FROM UserRole r
    WHERE r.UserType = p_UserType AND (p_UserType = 'Ad' OR r.CreatedBy = p_ServiceProvider_ID) AND r.Role_Name LIKE v_search
    ORDER BY r.Role_Name LIMIT p_pageSize OFFSET v_offset;
  ELSEIF p_command = '_GetUserDetailById' THEN
    IF p_UserType = 'Ad' THEN
      SELECT Admin_User_Id AS SP_user_id, Admin_User_FName AS SP_user_name, Admin_User_LName AS SP_user_Lname,
        Admin_User_Phone AS SP_user_phone, Admin_User_Email AS SP_user_email, Admin_User_Password AS SP_user_password, RoleID AS Role_id
      FROM AdminUser WHERE Admin_User_Id = p_id;
    ELSE
      SELECT SP_user_id, SP_user_name, SP_user_Lname, SP_user_phone, SP_user_email, SP_user_password, Role_id
      FROM SP_User WHERE SP_user_id = p_id;
    END IF;
  ELSEIF p_command = '_DeleteUserDetailById' THEN
    IF p_UserType = 'Ad' THEN
      DELETE FROM AdminUser WHERE Admin_User_Id = p_id;
    ELSE
      DELETE FROM SP_User WHERE SP_user_id = p_id;
    END IF;
    SELECT ROW_COUNT();
  ELSEIF p_command = 'GetAllFunctions' THEN
    SELECT Funct_Id, Funct_Name, UserType FROM FunctionList WHERE UserType = p_UserType ORDER BY Funct_Id;
  ELSEIF p_command = '_createUserRole' THEN
    IF IFNULL(p_roleId, 0) = 0 THEN
      INSERT INTO UserRole (Role_Name, Role_Description, Add_, Edit_, Delete_, View_, CreatedBy, UserType)
      VALUES (p_Role_Name, p_Role_Description, p_Add, p_Edit, p_Delete, p_View, p_id, p_UserType);
      SET p_roleId = LAST_INSERT_ID();
    ELSE
      UPDATE UserRole SET Role_Name = p_Role_Name, Role_Description = p_Role_Description, Add_ = p_Add, Edit_ = p_Edit,
        Delete_ = p_Delete, View_ = p_View WHERE RoleID = p_roleId;
      DELETE FROM RolePermission WHERE RoleID = p_roleId;
    END IF;
    -- The functions a role grants come as "functionId=permission" items separated by commas.
    SET v_rest = p_funct_Permission;
    WHILE IFNULL(v_rest, '') <> '' DO
      SET v_item = TRIM(SUBSTRING_INDEX(v_rest, ',', 1));
      SET v_rest = IF(LOCATE(',', v_rest) > 0, SUBSTRING(v_rest, LOCATE(',', v_rest) + 1), '');
      IF v_item <> '' THEN
        INSERT INTO RolePermission (RoleID, Funct_Id, Permission)
        VALUES (p_roleId, CAST(SUBSTRING_INDEX(v_item, '=', 1) AS INT), SUBSTRING(v_item, LOCATE('=', v_item) + 1));
      END IF;
    END WHILE;
  ELSEIF p_command = '_RemoveRoleById' THEN
    DELETE FROM RolePermission WHERE RoleID = p_id;
    DELETE FROM UserRole WHERE RoleID = p_id;
    SELECT ROW_COUNT();
  ELSEIF p_command = '_getRoleDetailById' THEN
    SELECT RoleID AS RoleId, Role_Name, Role_Description, Add_, Edit_, Delete_, View_ FROM UserRole WHERE RoleID = p_roleId;
  ELSEIF p_command = '_getFunctionPermission' THEN
    SELECT p.Funct_Id, f.Funct_Name, p.Permission FROM RolePermission p JOIN FunctionList f ON f.Funct_Id = p.Funct_Id
    WHERE p.RoleID = p_roleId ORDER BY p.Funct_Id;
  END IF;
END //
DELIMITER ;
