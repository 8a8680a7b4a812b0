DELIMITER //
CREATE PROCEDURE AttributesEvents(p_id INT, p_ItemCatId INT, p_Attribute VARCHAR(100), p_command VARCHAR(50))
BEGIN
  IF p_command = 'getAllAttributes' THEN
    SELECT a.id, a.ItemCatId, a.Attribute, i.ItemCategory AS SubCategoryName, i.SubCatId
    FROM Attributes a LEFT JOIN Sub_Category_Items i ON i.ItemCatId = a.ItemCatId ORDER BY a.Attribute;
  ELSEIF p_command = 'addNewAttributes' THEN
    IF IFNULL(p_id, 0) = 0 THEN
      INSERT INTO Attributes (ItemCatId, Attribute) VALUES (p_ItemCatId, p_Attribute);
      SELECT CAST(LAST_INSERT_ID() AS CHAR);
    ELSE
      UPDATE Attributes SET ItemCatId = p_ItemCatId, Attribute = p_Attribute WHERE id = p_id;
      SELECT CAST(p_id AS CHAR);
    END IF;
  ELSEIF p_command = 'getProductAttributes' THEN
    SELECT id, ItemCatId, Attribute FROM Attributes WHERE ItemCatId = p_ItemCatId ORDER BY Attribute;
  END IF;
END //
DELIMITER ;
