DELIMITER //
CREATE PROCEDURE shop.OrderManagementEvents(
  p_OrderId INT, p_MemId INT, p_AddressId INT, p_ServiceProviderId INT, p_PaymentMethod VARCHAR(50), p_ProductId INT, p_Price DOUBLE,
  p_Discount DOUBLE, p_DiscountType INT, p_SizeId INT, p_ColorId INT, p_Quantity INT, p_RewardPoint INT, p_ReasonId INT, p_Comment TEXT,
  p_NameInBank VARCHAR(100), p_BankId INT, p_AccountNumber VARCHAR(50), p_IFSC VARCHAR(20), p_command VARCHAR(50))
BEGIN
  IF p_command = '_generateOrderId' THEN
    INSERT INTO chatsys.Orders (MemId, AddressId, ServiceProviderId, PaymentMethod) VALUES (p_MemId, p_AddressId, p_ServiceProviderId, p_PaymentMethod);
    SELECT CAST(LAST_INSERT_ID() AS INT);
  ELSEIF p_command = '_addProductInOrderDetail' THEN
    INSERT INTO chatsys.OrderDetail (OrderId, ProductId, Price, Discount, DiscountType, sizeId, ColorId, Quantity, RewardPoint)
    VALUES (p_OrderId, p_ProductId, p_Price, IFNULL(p_Discount, 0), IFNULL(p_DiscountType, 0), NULLIF(p_SizeId, 0), NULLIF(p_ColorId, 0), p_Quantity, IFNULL(p_RewardPoint, 0));
    SELECT CAST(LAST_INSERT_ID() AS INT);
  ELSEIF p_command = 'makeEmptyCart' THEN
    DELETE FROM chatsys.Cart WHERE MemId = p_MemId;
    SELECT CAST(ROW_COUNT() AS INT);
  ELSEIF p_command IN ('_getOrderByMemId', '_getOrderByOrderId', '_getAllOrderBySid', 'getsoldProductBySellerId') THEN
    -- A seller's sold products are the orders of that seller that hold at least one line.
    SELECT o.OrderId, o.MemId, o.AddressId, o.ServiceProviderId, o.PaymentMethod, o.OrderDate FROM chatsys.Orders o
    WHERE CASE p_command WHEN '_getOrderByMemId' THEN o.MemId = p_MemId WHEN '_getOrderByOrderId' THEN o.OrderId = p_OrderId
      WHEN '_getAllOrderBySid' THEN o.ServiceProviderId = p_ServiceProviderId
      ELSE o.ServiceProviderId = p_ServiceProviderId AND EXISTS (SELECT 1 FROM chatsys.OrderDetail d WHERE d.OrderId = o.OrderId) END
    ORDER BY o.OrderId DESC;
  ELSEIF p_command IN ('_getOrderDetailByOrderId', '_getSoldProductById') THEN
    SELECT OrderDetailId, OrderId, ProductId, Price, Discount, DiscountType, sizeId, ColorId, Quantity, RewardPoint FROM chatsys.OrderDetail
    WHERE IF(p_command = '_getSoldProductById', ProductId = p_ProductId, OrderId = p_OrderId) ORDER BY OrderDetailId;
  ELSEIF p_command = '_addProductReturnRequest' THEN
    INSERT INTO chatsys.ProductReturn (OrderId, Product_Id, ReasonId, Comment, NameInBank, BankId, AccountNumber, IFSC)
    VALUES (p_OrderId, p_ProductId, p_ReasonId, p_Comment, p_NameInBank, p_BankId, p_AccountNumber, p_IFSC);
    SELECT CAST(LAST_INSERT_ID() AS INT);
  END IF;
END //
DELIMITER ;
