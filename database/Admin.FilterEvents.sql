DELIMITER //
CREATE PROCEDURE admin.FilterEvents(
  p_id INT, p_CategoryId INT, p_SubCatId INT, p_FilterId INT,
  p_FilterName VARCHAR(200), p_FilterValue VARCHAR(200), p_command VARCHAR(50))
BEGIN
  IF p_command = '_addFilterName' THEN
    IF IFNULL(p_id, 0) = 0 THEN
      INSERT INTO chatsys.FilterName (CategoryId, Sub_CategoryId, FilterName) VALUES (p_CategoryId, p_SubCatId, p_FilterName);
      SELECT CAST(LAST_INSERT_ID() AS CHAR);
    ELSE
      UPDATE chatsys.FilterName SET CategoryId = p_CategoryId, Sub_CategoryId = p_SubCatId, FilterName = p_FilterName WHERE FilterId = p_id;
      SELECT CAST(p_id AS CHAR);
    END IF;
  ELSEIF p_command = '_getAllFilterName' THEN
    SELECT FilterId, CategoryId, Sub_CategoryId, FilterName FROM chatsys.FilterName ORDER BY FilterName;
  ELSEIF p_command = 'filterDropdown' THEN
    SELECT FilterId, CategoryId, Sub_CategoryId, FilterName FROM chatsys.FilterName
    WHERE CategoryId = p_CategoryId AND Sub_CategoryId = p_SubCatId ORDER BY FilterName;
  ELSEIF p_command = '_getFilterValueById' THEN
    SELECT FilterId, CategoryId, Sub_CategoryId, FilterValue FROM chatsys.FilterValues WHERE FilterId = p_id ORDER BY Id;
  ELSEIF p_command = '_addFilterValues' THEN
    INSERT INTO chatsys.FilterValues (FilterId, CategoryId, Sub_CategoryId, FilterValue) VALUES (p_FilterId, p_CategoryId, p_SubCatId, p_FilterValue);
    SELECT CAST(LAST_INSERT_ID() AS CHAR);
  END IF;
END //
DELIMITER ;
