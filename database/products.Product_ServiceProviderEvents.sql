DELIMITER //
CREATE PROCEDURE products.Product_ServiceProviderEvents(
  p_id INT, p_productId INT, p_CategoryId INT, p_SubCategory INT, p_ProductTypeId INT, p_Service_Offer_Id INT, p_SKU VARCHAR(100),
  p_title VARCHAR(200), p_Description TEXT, p_ShortDescription VARCHAR(500), p_Weight VARCHAR(50), p_Dimension VARCHAR(100),
  p_ShippingCharge INT, p_Discount DOUBLE, p_DiscountTypeId INT, p_ServiceProvider_Id INT, p_ServiceUrl VARCHAR(300), p_OfferId INT,
  p_Inventory LONGTEXT, p_Attribute LONGTEXT, p_Photos LONGTEXT, p_SearchKeywords VARCHAR(500), p_mediaType VARCHAR(20), p_ColorId INT,
  p_Service_Category_Id INT, p_Popular_Product INT, p_page INT, p_pageSize INT, p_searchKey VARCHAR(100), p_command VARCHAR(50))
BEGIN
  DECLARE v_offset INT DEFAULT GREATEST(IFNULL(p_page, 1) - 1, 0) * IFNULL(p_pageSize, 0);
  IF p_command = 'getColorsList' THEN
    SELECT ColorId, ColorCode, ColorName FROM chatsys.Colors ORDER BY ColorId;
  ELSEIF p_command = 'getProductSizeList' THEN
    SELECT sizeId, Size FROM chatsys.Sizes ORDER BY sizeId;
  ELSEIF p_command = 'getProductAttributes' THEN
    SELECT id, Attribute FROM chatsys.Attributes ORDER BY Attribute;
  ELSEIF p_command = '_getProductColorByPrId' THEN
    SELECT DISTINCT c.ColorId, c.ColorName, c.ColorCode FROM chatsys.ProductInventory i JOIN chatsys.Colors c ON c.ColorId = i.ColorId
    WHERE i.Product_Id = p_id ORDER BY c.ColorId;
  ELSEIF p_command = 'addProduct' THEN
    IF IFNULL(p_id, 0) = 0 THEN
      INSERT INTO chatsys.Product (CategoryId, Sub_CategoryId, ProductTypeId, Service_Offer_Id, SKU, Name, Description, ShortSummary, Weight,
        Dimension, ShippingCharge, Discount, DiscountType, ServiceProvider_ID, ServiceUrl, OfferId, SearchKeywords)
      VALUES (p_CategoryId, p_SubCategory, p_ProductTypeId, p_Service_Offer_Id, p_SKU, p_title, p_Description, p_ShortDescription, p_Weight,
        p_Dimension, IFNULL(p_ShippingCharge, 0), IFNULL(p_Discount, 0), IFNULL(p_DiscountTypeId, 0), p_ServiceProvider_Id, p_ServiceUrl,
        IFNULL(p_OfferId, 0), p_SearchKeywords);
      SET p_id = LAST_INSERT_ID();
    ELSE
      UPDATE chatsys.Product SET CategoryId = p_CategoryId, Sub_CategoryId = p_SubCategory, ProductTypeId = p_ProductTypeId, SKU = p_SKU,
        Name = p_title, Description = p_Description, ShortSummary = p_ShortDescription, Weight = p_Weight, Dimension = p_Dimension,
        ShippingCharge = IFNULL(p_ShippingCharge, 0), Discount = IFNULL(p_Discount, 0), DiscountType = IFNULL(p_DiscountTypeId, 0),
        ServiceUrl = p_ServiceUrl, SearchKeywords = p_SearchKeywords
      WHERE ID = p_id;
    END IF;
    -- Inventory and attribute rows with an id are updated, the others added to the product; a size comes by name or id.
    DROP TEMPORARY TABLE IF EXISTS inv;
    CREATE TEMPORARY TABLE inv AS SELECT t.InventoryId, t.ColorId, t.Quantity, t.Price,
        (SELECT s.sizeId FROM chatsys.Sizes s WHERE s.Size = t.Size OR CAST(s.sizeId AS CHAR) = t.Size LIMIT 1) AS sizeId
      FROM JSON_TABLE(p_Inventory, '$[*]' COLUMNS (InventoryId INT PATH '$.InventoryId', ColorId INT PATH '$.ColorId',
        Quantity INT PATH '$.Quantity', Size VARCHAR(20) PATH '$.Size', Price DOUBLE PATH '$.Price')) t;
    UPDATE chatsys.ProductInventory i JOIN inv ON inv.InventoryId = i.InventoryId
    SET i.ColorId = NULLIF(inv.ColorId, 0), i.Quantity = inv.Quantity, i.sizeId = inv.sizeId, i.Price = inv.Price WHERE i.Product_Id = p_id;
    INSERT INTO chatsys.ProductInventory (Product_Id, ColorId, Quantity, sizeId, Price)
    SELECT p_id, NULLIF(ColorId, 0), Quantity, sizeId, Price FROM inv WHERE IFNULL(InventoryId, 0) = 0;
    DROP TEMPORARY TABLE inv;
    UPDATE chatsys.ProductAttributes a JOIN JSON_TABLE(p_Attribute, '$[*]' COLUMNS (id INT PATH '$.id', AttributeId INT PATH '$.AttributeId',
        AttributeValue VARCHAR(200) PATH '$.AttributeValue')) t ON t.id = a.id
    SET a.AttributeId = t.AttributeId, a.AttributeValue = t.AttributeValue WHERE a.Product_Id = p_id;
    INSERT INTO chatsys.ProductAttributes (Product_Id, AttributeId, AttributeValue)
    SELECT p_id, t.AttributeId, t.AttributeValue FROM JSON_TABLE(p_Attribute, '$[*]' COLUMNS (id INT PATH '$.id',
      AttributeId INT PATH '$.AttributeId', AttributeValue VARCHAR(200) PATH '$.AttributeValue')) t WHERE IFNULL(t.id, 0) = 0;
    SELECT p_id;
  ELSEIF p_command = 'getProductDetailById' THEN
    SELECT ID, CategoryId, Sub_CategoryId, ProductTypeId, SKU, Name, Description, ShortSummary, Dimension, Weight, ShippingCharge,
      DiscountType, Discount, OfferId, ServiceProvider_ID, SearchKeywords
    FROM chatsys.Product WHERE ID = p_id;
  ELSEIF p_command = 'get_inventoryDetailByPId' THEN
    SELECT i.InventoryId, i.ColorId, c.ColorName, c.ColorCode, i.Quantity, s.Size, i.sizeId, i.Price
    FROM chatsys.ProductInventory i LEFT JOIN chatsys.Colors c ON c.ColorId = i.ColorId LEFT JOIN chatsys.Sizes s ON s.sizeId = i.sizeId
    WHERE i.Product_Id = p_id ORDER BY i.InventoryId;
  ELSEIF p_command = 'removeInventoryRow' THEN
    DELETE FROM chatsys.ProductInventory WHERE InventoryId = p_id;
    SELECT ROW_COUNT();
  ELSEIF p_command = '_getAttributesDetailByPId' THEN
    SELECT a.id, a.AttributeId, t.Attribute, a.AttributeValue
    FROM chatsys.ProductAttributes a LEFT JOIN chatsys.Attributes t ON t.id = a.AttributeId WHERE a.Product_Id = p_id ORDER BY a.id;
  ELSEIF p_command = '_getProductMedia' THEN
    -- An empty media type or colour 0 leaves that filter out.
    SELECT Media_Id, Media_path, MediaType, FeatureMedia FROM chatsys.ProductMedia
    WHERE Product_Id = p_id AND (IFNULL(p_mediaType, '') = '' OR MediaType = p_mediaType) AND (IFNULL(p_ColorId, 0) = 0 OR ColorId = p_ColorId)
    ORDER BY FeatureMedia DESC, Media_Id;
  ELSEIF p_command = 'getServicesBySerProId' THEN
    SELECT p.ID, p.Name, i.ItemCategory, p.ShortSummary, p.DiscountType, p.Discount, p.ShippingCharge, p.Popular_Product, p.Featured_Product,
      (SELECT m.Media_path FROM chatsys.ProductMedia m WHERE m.Product_Id = p.ID ORDER BY m.FeatureMedia DESC, m.Media_Id LIMIT 1) AS Media_path,
      IFNULL((SELECT MIN(v.Price) FROM chatsys.ProductInventory v WHERE v.Product_Id = p.ID), 0) AS Price, COUNT(*) OVER () AS RecordCount
    FROM chatsys.Product p LEFT JOIN chatsys.Sub_Category_Items i ON i.ItemCatId = p.ProductTypeId
    WHERE p.ServiceProvider_ID = p_ServiceProvider_Id AND (IFNULL(p_Service_Category_Id, 0) = 0 OR p.CategoryId = p_Service_Category_Id)
      AND (p.Name LIKE CONCAT('%', IFNULL(p_searchKey, ''), '%') OR p.SearchKeywords LIKE CONCAT('%', IFNULL(p_searchKey, ''), '%'))
    ORDER BY p.ID DESC LIMIT p_pageSize OFFSET v_offset;
  ELSEIF p_command = 'addProductMedia' THEN
    INSERT INTO chatsys.ProductMedia (Product_Id, ColorId, Media_name, Media_path, MediaType, FeatureMedia, UploadedBy)
    SELECT Product_Id, NULLIF(ColorId, 0), Photo_name, Photo_path, mediaType, IFNULL(FeatureMedia, 0), UploadedBy
    FROM JSON_TABLE(p_Photos, '$[*]' COLUMNS (Product_Id INT PATH '$.Product_Id', ColorId INT PATH '$.ColorId',
      Photo_name VARCHAR(300) PATH '$.Photo_name', Photo_path VARCHAR(300) PATH '$.Photo_path', mediaType VARCHAR(20) PATH '$.mediaType',
      FeatureMedia INT PATH '$.FeatureMedia', UploadedBy INT PATH '$.UploadedBy')) t;
    SELECT ROW_COUNT();
  ELSEIF p_command = 'removeProductMediaById' THEN
    DELETE FROM chatsys.ProductMedia WHERE Media_Id = p_id;
    SELECT CAST(ROW_COUNT() AS CHAR);
  ELSEIF p_command = 'makeFeaturePhoto' THEN
    IF EXISTS (SELECT 1 FROM chatsys.ProductMedia WHERE Media_Id = p_id AND Product_Id = p_productId) THEN
      UPDATE chatsys.ProductMedia SET FeatureMedia = IF(Media_Id = p_id, 1, 0) WHERE Product_Id = p_productId;
      SELECT '1';
    ELSE
      SELECT '0';
    END IF;
  ELSEIF p_command = 'makePopularProduct' THEN
    -- The make type names the flag to set: 'featured', otherwise popular.
    IF p_title = 'featured' THEN
      UPDATE chatsys.Product SET Featured_Product = p_Popular_Product WHERE ID = p_id;
    ELSE
      UPDATE chatsys.Product SET Popular_Product = p_Popular_Product WHERE ID = p_id;
    END IF;
    SELECT ROW_COUNT();
  END IF;
END //
DELIMITER ;
