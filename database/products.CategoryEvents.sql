DELIMITER //
CREATE PROCEDURE products.CategoryEvents(p_command VARCHAR(50))
BEGIN
  IF p_command = 'getCategories' THEN
    SELECT CategoryId, Category, status FROM chatsys.Service_Category WHERE ParentId = 0 AND status = 1 ORDER BY Category;
  END IF;
END //
DELIMITER ;
