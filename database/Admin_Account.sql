DELIMITER //
CREATE PROCEDURE Admin_Account(p_id INT, p_imgPath VARCHAR(300), p_command VARCHAR(50))
BEGIN
  IF p_command = 'updateProfileImg' THEN
    UPDATE AdminUser SET ProfileImg = p_imgPath WHERE Admin_User_Id = p_id;
    SELECT Admin_User_Id FROM AdminUser WHERE Admin_User_Id = p_id;
  END IF;
END //
DELIMITER ;
