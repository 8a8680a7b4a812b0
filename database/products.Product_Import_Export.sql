DELIMITER //
CREATE PROCEDURE products.Product_Import_Export(p_ServiceProvider_Id INT, p_ProductDetails LONGTEXT, p_command VARCHAR(50))
BEGIN
  DECLARE v_done INT DEFAULT 0;
  DECLARE v_row INT DEFAULT 0;
  DECLARE v_id INT;
  DECLARE v_inventory TEXT;
  DECLARE v_item VARCHAR(100);
  IF p_command = '_getAllProductsBySerProId' THEN
    -- inventory is one text of "colour:size:quantity:price" items separated by commas.
    SELECT p.ID, p.SKU, c.Category, s.SubCategory, i.ItemCategory, p.Name, p.Description, p.ShortSummary, p.Dimension, p.Weight,
      p.ShippingCharge, d.DiscountTypeName, p.Discount, p.SearchKeywords,
      (SELECT GROUP_CONCAT(CONCAT_WS(':', IFNULL(co.ColorName, ''), IFNULL(si.Size, ''), v.Quantity, v.Price) ORDER BY v.InventoryId SEPARATOR ',')
       FROM chatsys.ProductInventory v LEFT JOIN chatsys.Colors co ON co.ColorId = v.ColorId LEFT JOIN chatsys.Sizes si ON si.sizeId = v.sizeId
       WHERE v.Product_Id = p.ID) AS inventory
    FROM chatsys.Product p LEFT JOIN chatsys.Service_Category c ON c.CategoryId = p.CategoryId
      LEFT JOIN chatsys.Sub_Category s ON s.SubCatId = p.Sub_CategoryId LEFT JOIN chatsys.Sub_Category_Items i ON i.ItemCatId = p.ProductTypeId
      LEFT JOIN chatsys.DiscountType d ON d.DiscountType = p.DiscountType
    WHERE p.ServiceProvider_ID = p_ServiceProvider_Id ORDER BY p.ID;
  ELSEIF p_command = 'importProductList' THEN
    -- Rows take the export's columns; a row whose ID names a product updates it, any other row adds one.
    DROP TEMPORARY TABLE IF EXISTS imported;
    CREATE TEMPORARY TABLE imported AS SELECT * FROM JSON_TABLE(p_ProductDetails, '$[*]' COLUMNS (
      rowNo FOR ORDINALITY, ID INT PATH '$.ID', SKU VARCHAR(100) PATH '$.SKU', Category VARCHAR(100) PATH '$.Category',
      SubCategory VARCHAR(100) PATH '$.SubCategory', ItemCategory VARCHAR(100) PATH '$.ItemCategory', Name VARCHAR(200) PATH '$.Name',
      Description TEXT PATH '$.Description', ShortSummary VARCHAR(500) PATH '$.ShortSummary', Dimension VARCHAR(100) PATH '$.Dimension',
      Weight VARCHAR(50) PATH '$.Weight', ShippingCharge INT PATH '$.ShippingCharge', inventory TEXT PATH '$.inventory',
      DiscountTypeName VARCHAR(50) PATH '$.DiscountTypeName', Discount DOUBLE PATH '$.Discount', SearchKeywords VARCHAR(500) PATH '$.SearchKeywords',
      ServiceProvider_ID INT PATH '$.ServiceProvider_ID')) t;
    WHILE v_row < (SELECT COUNT(*) FROM imported) DO
      SET v_row = v_row + 1;
      SET v_id = (SELECT p.ID FROM chatsys.Product p JOIN imported t ON t.ID = p.ID WHERE t.rowNo = v_row);
      IF v_id IS NULL THEN
        INSERT INTO chatsys.Product (Name, ServiceProvider_ID) SELECT Name, ServiceProvider_ID FROM imported WHERE rowNo = v_row;
        SET v_id = LAST_INSERT_ID();
      END IF;
      UPDATE chatsys.Product p JOIN imported t ON t.rowNo = v_row
      SET p.SKU = t.SKU, p.Name = t.Name, p.Description = t.Description, p.ShortSummary = t.ShortSummary, p.Dimension = t.Dimension,
        p.Weight = t.Weight, p.ShippingCharge = IFNULL(t.ShippingCharge, 0), p.Discount = IFNULL(t.Discount, 0), p.SearchKeywords = t.SearchKeywords,
        p.CategoryId = IFNULL((SELECT CategoryId FROM chatsys.Service_Category WHERE Category = t.Category LIMIT 1), 0),
        p.Sub_CategoryId = IFNULL((SELECT SubCatId FROM chatsys.Sub_Category WHERE SubCategory = t.SubCategory LIMIT 1), 0),
        p.ProductTypeId = IFNULL((SELECT ItemCatId FROM chatsys.Sub_Category_Items WHERE ItemCategory = t.ItemCategory LIMIT 1), 0),
        p.DiscountType = IFNULL((SELECT DiscountType FROM chatsys.DiscountType WHERE DiscountTypeName = t.DiscountTypeName), 0)
      WHERE p.ID = v_id;
      SET v_inventory = (SELECT inventory FROM imported WHERE rowNo = v_row);
      IF IFNULL(v_inventory, '') <> '' THEN
        DELETE FROM chatsys.ProductInventory WHERE Product_Id = v_id;
      END IF;
      WHILE IFNULL(v_inventory, '') <> '' DO
        SET v_item = SUBSTRING_INDEX(v_inventory, ',', 1);
        SET v_inventory = IF(LOCATE(',', v_inventory) > 0, SUBSTRING(v_inventory, LOCATE(',', v_inventory) + 1), '');
        INSERT INTO chatsys.ProductInventory (Product_Id, ColorId, sizeId, Quantity, Price)
        VALUES (v_id, (SELECT ColorId FROM chatsys.Colors WHERE ColorName = SUBSTRING_INDEX(v_item, ':', 1) LIMIT 1),
          (SELECT sizeId FROM chatsys.Sizes WHERE Size = SUBSTRING_INDEX(SUBSTRING_INDEX(v_item, ':', 2), ':', -1) LIMIT 1),
          CAST(SUBSTRING_INDEX(SUBSTRING_INDEX(v_item, ':', 3), ':', -1) AS INT), CAST(SUBSTRING_INDEX(v_item, ':', -1) AS DOUBLE));
      END WHILE;
    END WHILE;
    DROP TEMPORARY TABLE imported;
    SELECT v_row;
  END IF;
END //
DELIMITER ;
