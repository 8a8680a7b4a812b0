DELIMITER //
CREATE PROCEDURE shop.Rating_Events(
  p_ProductId INT, p_MemberId INT, p_RatingValue INT, p_comment TEXT, p_command VARCHAR(50))
BEGIN
  IF p_command = '_addProductRating' THEN
    -- One rating a member and product: a second one replaces the first.
    INSERT INTO chatsys.ProductRating (Product_Id, MemberId, Product_Rating, Product_Comment) VALUES (p_ProductId, p_MemberId, p_RatingValue, p_comment)
    ON DUPLICATE KEY UPDATE Product_Rating = p_RatingValue, Product_Comment = p_comment;
    SELECT CAST(Id AS INT) FROM chatsys.ProductRating WHERE Product_Id = p_ProductId AND MemberId = p_MemberId;
  ELSEIF p_command = '_getProductReviewsRating' THEN
    SELECT Product_Id, MemberId, Product_Rating, Product_Comment FROM chatsys.ProductRating WHERE Product_Id = p_ProductId ORDER BY EntryDate DESC, Id DESC;
  ELSEIF p_command = '_getAVGRatingByProductId' THEN
    SELECT CAST(IFNULL(AVG(Product_Rating), 0) AS DOUBLE) FROM chatsys.ProductRating WHERE Product_Id = p_ProductId;
  ELSEIF p_command = '_addProductLikeByMem' THEN
    INSERT IGNORE INTO chatsys.ProductLike (Product_Id, MemberId) VALUES (p_ProductId, p_MemberId);
    SELECT CAST(COUNT(*) AS INT) FROM chatsys.ProductLike WHERE Product_Id = p_ProductId;
  ELSEIF p_command = 'getTotalLikeByProdId' THEN
    SELECT CAST(COUNT(*) AS CHAR) FROM chatsys.ProductLike WHERE Product_Id = p_ProductId;
  END IF;
END //
DELIMITER ;
