DELIMITER //
CREATE PROCEDURE products.Product_ServiceProviderEvents(p_id INT, p_command VARCHAR(50))
BEGIN
  IF p_command = 'getColorsList' THEN
    SELECT ColorId, ColorCode, ColorName FROM chatsys.Colors ORDER BY ColorId;
  ELSEIF p_command = 'getProductSizeList' THEN
    SELECT sizeId, Size FROM chatsys.Sizes ORDER BY sizeId;
  ELSEIF p_command = 'getProductAttributes' THEN
    SELECT id, Attribute FROM chatsys.Attributes ORDER BY Attribute;
  ELSEIF p_command = '_getProductColorByPrId' THEN
    SELECT DISTINCT c.ColorId, c.ColorName, c.ColorCode FROM chatsys.ProductInventory i JOIN chatsys.Colors c ON c.ColorId = i.ColorId
    WHERE i.Product_Id = p_id ORDER BY c.ColorId;
  END IF;
END //
DELIMITER ;
