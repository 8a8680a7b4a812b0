DELIMITER //
CREATE PROCEDURE Request_file_proc(
  p_id INT, p_Mem_id INT, p_frndId INT, p_doc_id INT, p_doc_name VARCHAR(300), p_doc_type VARCHAR(50), p_title VARCHAR(200), p_folderId INT,
  p_shareby INT, p_shareto INT, p_Req_id INT, p_keyword VARCHAR(100), p_page INT, p_pageSize INT, p_command VARCHAR(50))
BEGIN
  DECLARE v_offset INT DEFAULT GREATEST(IFNULL(p_page, 1) - 1, 0) * IFNULL(p_pageSize, 0);
  DECLARE v_limit INT DEFAULT IFNULL(NULLIF(p_pageSize, 0), 2147483647);
  IF p_command = 'addRequestDoc' THEN
    INSERT INTO RequestDoc (Mem_ID, Doc_title, Doc_name, Doc_type, FolderId) VALUES (p_Mem_id, p_title, p_doc_name, p_doc_type, p_folderId);
    IF IFNULL(p_shareto, 0) <> 0 THEN
      INSERT INTO DocShare (Doc_id, ShareBy, sentTo) VALUES (LAST_INSERT_ID(), p_Mem_id, p_shareto);
    END IF;
  ELSEIF p_command = 'shareUserDoc' THEN
    INSERT INTO DocShare (Doc_id, ShareBy, sentTo) VALUES (p_doc_id, p_shareby, p_shareto);
  ELSEIF p_command IN ('getDocByUserId', 'getDocumentCount') THEN
    -- A member's documents, each with whom it went to, and the documents others sent to the member;
    -- a friend narrows the list to what went between the two, a type id (here @doc_id) to one type.
    DROP TEMPORARY TABLE IF EXISTS docs;
    CREATE TEMPORARY TABLE docs AS
    SELECT d.Doc_id, d.Mem_ID, IFNULL(s.sentTo, 0) AS sentTo, IFNULL(s.statusTo, 1) AS statusTo, d.Doc_title, d.Doc_name, d.Doc_type, d.Doc_date,
      CONCAT_WS(' ', m.Mem_Name, m.Mem_LName) AS MemName, CONCAT_WS(' ', t.Mem_Name, t.Mem_LName) AS SentToName
    FROM RequestDoc d LEFT JOIN DocShare s ON s.Doc_id = d.Doc_id JOIN UserProfile m ON m.Mem_ID = d.Mem_ID
      LEFT JOIN UserProfile t ON t.Mem_ID = s.sentTo
    WHERE (d.Mem_ID = p_Mem_id OR s.sentTo = p_Mem_id)
      AND (IFNULL(p_frndId, 0) = 0 OR (d.Mem_ID = p_Mem_id AND s.sentTo = p_frndId) OR (d.Mem_ID = p_frndId AND s.sentTo = p_Mem_id))
      AND (IFNULL(p_doc_id, 0) = 0 OR d.Doc_type = CAST(p_doc_id AS CHAR))
      AND (IFNULL(p_keyword, '') = '' OR d.Doc_title LIKE CONCAT('%', p_keyword, '%') OR d.Doc_name LIKE CONCAT('%', p_keyword, '%'));
    IF p_command = 'getDocumentCount' THEN
      SELECT COUNT(*) FROM docs;
    ELSE
      SELECT * FROM docs ORDER BY Doc_date DESC, Doc_id DESC LIMIT v_limit OFFSET v_offset;
    END IF;
    DROP TEMPORARY TABLE docs;
  ELSEIF p_command = 'getNewDocumentCount' THEN
    SELECT COUNT(*) FROM DocShare WHERE sentTo = p_Mem_id AND statusTo = 0;
  ELSEIF p_command = 'removeDocById' THEN
    -- The owner removes the document; a member it was sent to removes only that copy.
    DELETE FROM DocShare WHERE Doc_id = p_id AND (sentTo = p_Mem_id OR EXISTS (SELECT 1 FROM RequestDoc d WHERE d.Doc_id = p_id AND d.Mem_ID = p_Mem_id));
    DELETE FROM RequestDoc WHERE Doc_id = p_id AND Mem_ID = p_Mem_id;
  ELSEIF p_command = 'readDocById' THEN
    UPDATE DocShare SET statusTo = 1 WHERE Doc_id = p_id AND sentTo = p_Mem_id;
  ELSEIF p_command = 'addReqPhoto' THEN
    INSERT INTO RequestPhoto (Req_id, Req_photo_name) VALUES (p_Req_id, p_doc_name);
  ELSEIF p_command = 'getReqPhotoByReqId' THEN
    SELECT p.Req_photo_id, p.Req_photo_name, p.Req_id, p.Date, h.Mem_id AS Mem_Id
    FROM RequestPhoto p JOIN Request_History h ON h.Request_History_ID = p.Req_id WHERE p.Req_id = p_Req_id ORDER BY p.Req_photo_id;
  ELSEIF p_command = 'removeReqPhotoById' THEN
    DELETE FROM RequestPhoto WHERE Req_photo_id = p_id;
  ELSEIF p_command = 'getRequestMemId' THEN
    SELECT Mem_id FROM Request_History WHERE Request_History_ID = p_Req_id;
  ELSEIF p_command = 'addReqMovie' THEN
    INSERT INTO RequestMovie (Req_id, Req_movie_title, Req_movie_name) VALUES (p_Req_id, p_title, p_doc_name);
  ELSEIF p_command = 'getRequestMovieById' THEN
    SELECT Req_movie_id, Req_movie_title, Req_movie_name, Req_id, Req_movie_date FROM RequestMovie WHERE Req_id = p_Req_id ORDER BY Req_movie_id;
  ELSEIF p_command = 'removeReqMovie' THEN
    DELETE FROM RequestMovie WHERE Req_movie_id = p_id;
  END IF;
END //
DELIMITER ;
