DELIMITER //
CREATE PROCEDURE shop.Get_Products(
  p_id INT, p_ColorId INT, p_sizeId INT, p_CatType VARCHAR(20), p_SortBy VARCHAR(20), p_command VARCHAR(50))
BEGIN
  IF p_command = 'getProductInDetail' THEN
    -- The product with its first inventory row as the variant shown first.
    SELECT p.ID, p.CategoryId, p.Sub_CategoryId, p.ProductTypeId, p.Name, p.Description, p.ShortSummary, p.Dimension, p.Weight,
      p.ShippingCharge, p.DiscountType, p.Discount, p.OfferId, p.SearchKeywords, p.ServiceProvider_ID,
      IFNULL(i.Price, 0) AS Price, IFNULL(i.ColorId, 0) AS ColorId, IFNULL(i.sizeId, 0) AS Size
    FROM chatsys.Product p LEFT JOIN chatsys.ProductInventory i
      ON i.InventoryId = (SELECT MIN(v.InventoryId) FROM chatsys.ProductInventory v WHERE v.Product_Id = p.ID)
    WHERE p.ID = p_id;
  ELSEIF p_command IN ('_get_featured_products', '_getProductByCategory') THEN
    -- The category type names the level of the id: 'subcategory', 'item' or else the category;
    -- SortBy 'price_asc', 'price_desc' or 'newest', else by name.
    SELECT * FROM (
      SELECT p.ID, p.Name, p.ShortSummary, p.CategoryId, p.Sub_CategoryId, p.ProductTypeId, p.Discount, p.DiscountType,
        p.ShippingCharge, p.ServiceProvider_ID, p.Popular_Product AS popular, p.Featured_Product AS featured, p.EntryDate,
        IFNULL((SELECT MIN(v.Price) FROM chatsys.ProductInventory v WHERE v.Product_Id = p.ID), 0) AS Price,
        (SELECT m.Media_path FROM chatsys.ProductMedia m WHERE m.Product_Id = p.ID ORDER BY m.FeatureMedia DESC, m.Media_Id LIMIT 1) AS featureImage
      FROM chatsys.Product p
      WHERE p.Status = 1 AND IF(p_command = '_get_featured_products', p.Featured_Product = 1,
        CASE p_CatType WHEN 'subcategory' THEN p.Sub_CategoryId WHEN 'item' THEN p.ProductTypeId ELSE p.CategoryId END = p_id)) l
    ORDER BY CASE WHEN p_SortBy = 'price_asc' THEN l.Price END, CASE WHEN p_SortBy = 'price_desc' THEN l.Price END DESC,
      CASE WHEN p_SortBy = 'newest' THEN l.ID END DESC, l.Name, l.ID;
  ELSEIF p_command = 'getProductColor' THEN
    SELECT DISTINCT i.ColorId, c.ColorName, c.ColorCode FROM chatsys.ProductInventory i LEFT JOIN chatsys.Colors c ON c.ColorId = i.ColorId
    WHERE i.Product_Id = p_id ORDER BY i.ColorId;
  ELSEIF p_command = 'getProductSize' THEN
    SELECT DISTINCT s.sizeId, s.Size FROM chatsys.ProductInventory i JOIN chatsys.Sizes s ON s.sizeId = i.sizeId
    WHERE i.Product_Id = p_id AND (IFNULL(p_ColorId, 0) = 0 OR i.ColorId = p_ColorId) ORDER BY s.sizeId;
  ELSEIF p_command = 'getProductPrice' THEN
    SELECT p.DiscountType, p.Discount, i.Price FROM chatsys.Product p JOIN chatsys.ProductInventory i ON i.Product_Id = p.ID
    WHERE p.ID = p_id AND IFNULL(i.ColorId, 0) = IFNULL(p_ColorId, 0) AND IFNULL(i.sizeId, 0) = IFNULL(p_sizeId, 0);
  ELSEIF p_command = 'getProductQuantity' THEN
    SELECT CAST(IFNULL(SUM(Quantity), 0) AS CHAR) FROM chatsys.ProductInventory
    WHERE Product_Id = p_id AND IFNULL(ColorId, 0) = IFNULL(p_ColorId, 0) AND IFNULL(sizeId, 0) = IFNULL(p_sizeId, 0);
  END IF;
END //
DELIMITER ;
