DELIMITER //
CREATE PROCEDURE shop.FilterEvents(p_FilterId INT, p_CategoryId INT, p_ctype VARCHAR(20), p_command VARCHAR(50))
BEGIN
  -- ctype 'subcategory' matches the id against the subcategory, anything else against the category.
  IF p_command = 'getFilterByCategory' THEN
    SELECT FilterId, CategoryId, Sub_CategoryId, FilterName FROM chatsys.FilterName
    WHERE IF(p_ctype = 'subcategory', Sub_CategoryId, CategoryId) = p_CategoryId ORDER BY FilterName;
  ELSEIF p_command = 'getFilterValuesByCategory' THEN
    SELECT FilterId, CategoryId, Sub_CategoryId, FilterValue FROM chatsys.FilterValues
    WHERE FilterId = p_FilterId AND IF(p_ctype = 'subcategory', Sub_CategoryId, CategoryId) = p_CategoryId ORDER BY Id;
  END IF;
END //
DELIMITER ;
