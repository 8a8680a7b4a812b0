DELIMITER //
CREATE PROCEDURE shop.categoryEvents(p_command VARCHAR(50))
BEGIN
  IF p_command = 'getProductCategories' THEN
    -- The service categories that hold at least one active product.
    SELECT c.CategoryId, c.Category FROM chatsys.Service_Category c
    WHERE c.status = 1 AND EXISTS (SELECT 1 FROM chatsys.Product p WHERE p.CategoryId = c.CategoryId AND p.Status = 1)
    ORDER BY c.Category;
  END IF;
END //
DELIMITER ;
