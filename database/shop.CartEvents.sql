DELIMITER //
CREATE PROCEDURE shop.CartEvents(
  p_id INT, p_MemId INT, p_ProductId INT, p_ColorId INT, p_SizeId INT, p_quantity INT, p_FirstName VARCHAR(100), p_LastName VARCHAR(100),
  p_AreaCode VARCHAR(10), p_PhoneNumber VARCHAR(50), p_PinCode VARCHAR(20), p_Locality VARCHAR(200), p_AddressDetail VARCHAR(300),
  p_CountryId INT, p_StateId INT, p_CityId INT, p_TypeOfAddress VARCHAR(50), p_command VARCHAR(50))
BEGIN
  IF p_command = 'addProductInCart' THEN
    -- The same product, colour and size again adds to the quantity already in the cart.
    SET p_id = (SELECT id FROM chatsys.Cart WHERE MemId = p_MemId AND productId = p_ProductId
      AND IFNULL(ColorId, 0) = IFNULL(p_ColorId, 0) AND IFNULL(sizeId, 0) = IFNULL(p_SizeId, 0));
    IF p_id IS NULL THEN
      INSERT INTO chatsys.Cart (MemId, productId, ColorId, sizeId, Quantity) VALUES (p_MemId, p_ProductId, NULLIF(p_ColorId, 0), NULLIF(p_SizeId, 0), p_quantity);
      SET p_id = LAST_INSERT_ID();
    ELSE
      UPDATE chatsys.Cart SET Quantity = Quantity + p_quantity WHERE id = p_id;
    END IF;
    SELECT p_id;
  ELSEIF p_command = '_getCartByUserId' THEN
    SELECT c.id, c.productId, p.Name, p.ShippingCharge, p.ServiceProvider_ID, c.ColorId, co.ColorName, s.Size, IFNULL(c.sizeId, 0) AS sizeId, c.Quantity,
      (SELECT m.Media_path FROM chatsys.ProductMedia m WHERE m.Product_Id = p.ID ORDER BY m.FeatureMedia DESC, m.Media_Id LIMIT 1) AS featureImage
    FROM chatsys.Cart c JOIN chatsys.Product p ON p.ID = c.productId LEFT JOIN chatsys.Colors co ON co.ColorId = c.ColorId
      LEFT JOIN chatsys.Sizes s ON s.sizeId = c.sizeId
    WHERE c.MemId = p_id ORDER BY c.id;
  ELSEIF p_command = 'removeProductCartList' THEN
    DELETE FROM chatsys.Cart WHERE id = p_id AND MemId = p_MemId;
    SELECT CAST(ROW_COUNT() AS CHAR);
  ELSEIF p_command = 'addProductInWishList' THEN
    INSERT IGNORE INTO chatsys.Wishlist (MemId, ProductId) VALUES (p_MemId, p_ProductId);
    SELECT id FROM chatsys.Wishlist WHERE MemId = p_MemId AND ProductId = p_ProductId;
  ELSEIF p_command = '_getWishlistByUserId' THEN
    SELECT p.ID, p.Name, p.Discount, p.DiscountType,
      IFNULL((SELECT MIN(v.Price) FROM chatsys.ProductInventory v WHERE v.Product_Id = p.ID), 0) AS Price
    FROM chatsys.Wishlist w JOIN chatsys.Product p ON p.ID = w.ProductId WHERE w.MemId = p_id ORDER BY w.id;
  ELSEIF p_command = '_getWishlistCountByUserId' THEN
    SELECT COUNT(*) FROM chatsys.Wishlist WHERE MemId = p_id;
  ELSEIF p_command = 'addBillingAddrByUser' THEN
    INSERT INTO chatsys.BillingAddress (MemberId, FirstName, LastName, AreaCode, PhoneNumber, PinCode, Locality, AddressDetail, CountryId, StateId, CityId, TypeOfAddr)
    VALUES (p_MemId, p_FirstName, p_LastName, p_AreaCode, p_PhoneNumber, p_PinCode, p_Locality, p_AddressDetail, p_CountryId, p_StateId, p_CityId, p_TypeOfAddress);
    SELECT LAST_INSERT_ID();
  ELSEIF p_command = 'getBillingAddrByUserId' THEN
    -- Address 0 lists every address of the member.
    SELECT a.AddressId, a.MemberId, a.FirstName, a.LastName, a.AreaCode, a.PhoneNumber, a.PinCode, a.Locality, a.AddressDetail,
      c.CountryName, s.StateOrProvinceName, ci.CityName, a.TypeOfAddr, a.EntryDate, a.Status
    FROM chatsys.BillingAddress a LEFT JOIN chatsys.Country c ON c.ID = a.CountryId LEFT JOIN chatsys.StateProvince s ON s.ID = a.StateId
      LEFT JOIN chatsys.City ci ON ci.ID = a.CityId
    WHERE a.MemberId = p_MemId AND (IFNULL(p_id, 0) = 0 OR a.AddressId = p_id) ORDER BY a.AddressId;
  END IF;
END //
DELIMITER ;
