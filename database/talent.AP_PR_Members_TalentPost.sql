DELIMITER //
CREATE PROCEDURE talent.AP_PR_Members_TalentPost(
  p_id INT, p_MemId INT, p_Talentid INT, p_login INT, p_page INT, p_pageSize INT, p_keyword VARCHAR(100),
  p_description TEXT, p_imagePath TEXT, p_Comment TEXT, p_title VARCHAR(20), p_status INT, p_command VARCHAR(50))
BEGIN
  DECLARE v_offset INT DEFAULT GREATEST(IFNULL(p_page, 1) - 1, 0) * IFNULL(p_pageSize, 0);
  DECLARE v_paths TEXT DEFAULT p_imagePath;
  DECLARE v_path VARCHAR(300);
  DECLARE v_added INT DEFAULT 0;
  IF p_command = 'addTalentPosts' THEN
    IF IFNULL(p_id, 0) = 0 THEN
      INSERT INTO chatsys.TalentPost (MemId, Talent_Description) VALUES (p_MemId, p_description);
      SELECT LAST_INSERT_ID();
    ELSE
      UPDATE chatsys.TalentPost SET Talent_Description = p_description WHERE TalentId = p_id AND MemId = p_MemId;
      SELECT p_id;
    END IF;
  ELSEIF p_command = 'uploadTalentMedia' THEN
    -- Several media paths come as one comma-separated string; a video is told by its extension.
    WHILE IFNULL(v_paths, '') <> '' DO
      SET v_path = TRIM(SUBSTRING_INDEX(v_paths, ',', 1));
      SET v_paths = IF(LOCATE(',', v_paths) > 0, SUBSTRING(v_paths, LOCATE(',', v_paths) + 1), '');
      IF v_path <> '' THEN
        INSERT INTO chatsys.TalentMedia (TalentId, MemId, MediaPath, MediaType)
        VALUES (p_Talentid, p_MemId, v_path, IF(LOWER(SUBSTRING_INDEX(v_path, '.', -1)) IN ('mp4', 'mov', 'avi', 'wmv', 'webm'), 'video', 'image'));
        SET v_added = v_added + 1;
      END IF;
    END WHILE;
    SELECT v_added;
  ELSEIF p_command = 'getAllTalentPost' THEN
    -- A member id of 0 lists every member's posts; the keyword searches descriptions and names.
    SELECT t.TalentId, t.Talent_Description, CONCAT_WS(' ', m.Mem_Name, m.Mem_LName) AS Mem_Name, m.Mem_ID, m.Mem_photo,
      t.Entry_Date, COUNT(*) OVER () AS RecordCount
    FROM chatsys.TalentPost t JOIN chatsys.UserProfile m ON m.Mem_ID = t.MemId
    WHERE (IFNULL(p_MemId, 0) = 0 OR t.MemId = p_MemId)
      AND (IFNULL(p_keyword, '') = '' OR t.Talent_Description LIKE CONCAT('%', p_keyword, '%')
        OR CONCAT_WS(' ', m.Mem_Name, m.Mem_LName) LIKE CONCAT('%', p_keyword, '%'))
    ORDER BY t.Entry_Date DESC, t.TalentId DESC LIMIT p_pageSize OFFSET v_offset;
  ELSEIF p_command = 'getTalentPostDetail' THEN
    SELECT TalentId, Talent_Description, MemId AS MemID FROM chatsys.TalentPost WHERE TalentId = p_Talentid;
  ELSEIF p_command = 'getTalentPostMedia' THEN
    SELECT MediaId, MediaType, MemId, MediaPath FROM chatsys.TalentMedia WHERE TalentId = p_Talentid ORDER BY MediaId;
  ELSEIF p_command = '_getTalentPostCommentById' THEN
    SELECT c.CommentId, c.Comments, CONCAT_WS(' ', m.Mem_Name, m.Mem_LName) AS MemName, m.Mem_photo, m.Mem_ID, c.EntryDate
    FROM chatsys.TalentComment c JOIN chatsys.UserProfile m ON m.Mem_ID = c.MemId
    WHERE c.TalentId = p_Talentid ORDER BY c.EntryDate, c.CommentId;
  ELSEIF p_command = '_addTalentPostComment' THEN
    IF IFNULL(p_id, 0) = 0 THEN
      INSERT INTO chatsys.TalentComment (TalentId, MemId, Comments) VALUES (p_Talentid, p_MemId, p_Comment);
      SELECT LAST_INSERT_ID();
    ELSE
      UPDATE chatsys.TalentComment SET Comments = p_Comment WHERE CommentId = p_id AND MemId = p_MemId;
      SELECT p_id;
    END IF;
  ELSEIF p_command = '_addTalentPostLike' THEN
    -- 'like' and 'unlike' change the member's like; every query type answers with the post's like count.
    IF p_title = 'like' THEN
      INSERT IGNORE INTO chatsys.TalentLike (TalentId, MemId) VALUES (p_Talentid, p_MemId);
    ELSEIF p_title = 'unlike' THEN
      DELETE FROM chatsys.TalentLike WHERE TalentId = p_Talentid AND MemId = p_MemId;
    END IF;
    SELECT COUNT(*) FROM chatsys.TalentLike WHERE TalentId = p_Talentid;
  ELSEIF p_command = '_talentPostShareStatusUpdate' THEN
    UPDATE chatsys.TalentPost SET Share_Status = p_status WHERE TalentId = p_Talentid AND MemId = p_MemId;
    SELECT ROW_COUNT();
  ELSEIF p_command = 'deleteCommentByMem' THEN
    -- Only the comment's writer can delete it: the id comes back when it was deleted, 0 otherwise.
    DELETE FROM chatsys.TalentComment WHERE CommentId = p_id AND MemId = p_MemId;
    SELECT IF(ROW_COUNT() > 0, p_id, 0);
  END IF;
END //
DELIMITER ;
