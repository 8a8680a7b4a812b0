DELIMITER //
CREATE PROCEDURE shop.ProductDiscussion(
  p_ProductId INT, p_QuestionId INT, p_AnswerId INT, p_MemId INT, p_Question TEXT, p_Answer TEXT, p_command VARCHAR(50))
BEGIN
  IF p_command = '_addProductQuestion' THEN
    IF IFNULL(p_QuestionId, 0) = 0 THEN
      INSERT INTO chatsys.ProductQuestion (ProductId, MemId, Question) VALUES (p_ProductId, p_MemId, p_Question);
      SELECT CAST(LAST_INSERT_ID() AS CHAR);
    ELSE
      UPDATE chatsys.ProductQuestion SET Question = p_Question WHERE QuestionId = p_QuestionId AND MemId = p_MemId;
      SELECT CAST(p_QuestionId AS CHAR);
    END IF;
  ELSEIF p_command = 'getProductQuestionById' THEN
    SELECT QuestionId, ProductId, MemId, Question FROM chatsys.ProductQuestion WHERE ProductId = p_ProductId ORDER BY QuestionId;
  ELSEIF p_command = 'addProductAnswer' THEN
    IF IFNULL(p_AnswerId, 0) = 0 THEN
      INSERT INTO chatsys.ProductAnswer (QuestionId, MemId, Answer) VALUES (p_QuestionId, p_MemId, p_Answer);
      SELECT CAST(LAST_INSERT_ID() AS CHAR);
    ELSE
      UPDATE chatsys.ProductAnswer SET Answer = p_Answer WHERE AnswerId = p_AnswerId AND MemId = p_MemId;
      SELECT CAST(p_AnswerId AS CHAR);
    END IF;
  ELSEIF p_command = 'getQueriesAllAnswer' THEN
    SELECT AnswerId, QuestionId, MemId, Answer FROM chatsys.ProductAnswer WHERE QuestionId = p_QuestionId ORDER BY AnswerId;
  ELSEIF p_command = '_getTotalCommentOnProduct' THEN
    -- Questions and their answers together.
    SELECT CAST((SELECT COUNT(*) FROM chatsys.ProductQuestion WHERE ProductId = p_ProductId)
      + (SELECT COUNT(*) FROM chatsys.ProductAnswer a JOIN chatsys.ProductQuestion q ON q.QuestionId = a.QuestionId WHERE q.ProductId = p_ProductId) AS INT);
  END IF;
END //
DELIMITER ;
