DELIMITER //
CREATE PROCEDURE Act_Advance_Search(p_keyword VARCHAR(100), p_sortBy VARCHAR(20), p_page INT, p_pageSize INT, p_command VARCHAR(50))
BEGIN
  DECLARE v_offset INT DEFAULT GREATEST(IFNULL(p_page, 1) - 1, 0) * IFNULL(p_pageSize, 0);
  DECLARE v_search VARCHAR(102) DEFAULT CONCAT('%', IFNULL(p_keyword, ''), '%');
  IF p_command = 'getProductByKeword' THEN
    -- SortBy as in shop.Get_Products: 'price_asc', 'price_desc' or 'newest', else by name.
    SELECT * FROM (
      SELECT p.ID, p.Name, p.ShortSummary, p.CategoryId, p.Discount, p.DiscountType, p.ServiceProvider_ID,
        IFNULL((SELECT MIN(v.Price) FROM ProductInventory v WHERE v.Product_Id = p.ID), 0) AS Price,
        (SELECT m.Media_path FROM ProductMedia m WHERE m.Product_Id = p.ID ORDER BY m.FeatureMedia DESC, m.Media_Id LIMIT 1) AS featureImage,
        COUNT(*) OVER () AS count
      FROM Product p
      WHERE p.Status = 1 AND (p.Name LIKE v_search OR p.SearchKeywords LIKE v_search OR p.ShortSummary LIKE v_search)) l
    ORDER BY CASE WHEN p_sortBy = 'price_asc' THEN l.Price END, CASE WHEN p_sortBy = 'price_desc' THEN l.Price END DESC,
      CASE WHEN p_sortBy = 'newest' THEN l.ID END DESC, l.Name, l.ID
    LIMIT p_pageSize OFFSET v_offset;
  END IF;
END //
DELIMITER ;
