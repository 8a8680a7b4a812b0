DELIMITER //
CREATE PROCEDURE Admin_Account(p_id INT, p_imgPath VARCHAR(300), p_command VARCHAR(50))
BEGIN
  IF p_command = 'updateProfileImg' THEN
    UPDATE AdminAccount SET ProfileImg = p_imgPath WHERE Admin_ID = p_id;
    SELECT Admin_ID FROM AdminAccount WHERE Admin_ID = p_id;
  END IF;
END //
DELIMITER ;
