DELIMITER //
CREATE PROCEDURE AP_PR_Members_Community_Events(
  p_id INT, p_MemId INT, p_CommunityId INT, p_Groupid INT, p_GroupTopicid INT, p_IndustryId INT, p_BusinessId INT,
  p_CatId INT, p_ServiceOfferId INT, p_status INT, p_favourite INT, p_page INT, p_pageSize INT, p_keyword VARCHAR(100),
  p_title VARCHAR(300), p_description TEXT, p_imagePath VARCHAR(300), p_MediaType VARCHAR(20), p_ImgUrl VARCHAR(300),
  p_command VARCHAR(50))
BEGIN
  DECLARE v_offset INT DEFAULT GREATEST(IFNULL(p_page, 1) - 1, 0) * IFNULL(p_pageSize, 0);
  DECLARE v_search VARCHAR(102) DEFAULT CONCAT('%', IFNULL(p_keyword, ''), '%');
  IF p_command = 'getMemberForGroup' THEN
    -- Members who could be invited: everyone but the asking member who is not in the group yet.
    SELECT m.Mem_ID, CONCAT_WS(' ', m.Mem_Name, m.Mem_LName) AS MemName, m.Mem_photo, m.Email FROM UserProfile m
    WHERE m.Mem_ID <> p_MemId AND NOT EXISTS (SELECT 1 FROM GroupMember g WHERE g.GroupId = p_Groupid AND g.MemId = m.Mem_ID)
      AND (CONCAT_WS(' ', m.Mem_Name, m.Mem_LName) LIKE v_search OR m.Email LIKE v_search)
    ORDER BY MemName;
  ELSEIF p_command = 'getCommunities' THEN
    SELECT c.CommunityId, c.CommunityName, i.industry_name, b.BusinessType, c.Status,
      (SELECT COUNT(*) FROM MemGroup g WHERE g.CommunityId = c.CommunityId) AS GroupCount, COUNT(*) OVER () AS RecordCount
    FROM MemCommunity c LEFT JOIN Industry i ON i.ID = c.IndustryId LEFT JOIN BusinessType b ON b.id = c.BusinessId
    WHERE c.MemId = p_MemId AND c.CommunityName LIKE v_search
    ORDER BY c.CommunityName LIMIT p_pageSize OFFSET v_offset;
  ELSEIF p_command = 'addMemCommunity' THEN
    IF IFNULL(p_id, 0) = 0 THEN
      INSERT INTO MemCommunity (CommunityName, IndustryId, BusinessId, MemId) VALUES (p_title, p_IndustryId, p_BusinessId, p_MemId);
      SELECT LAST_INSERT_ID();
    ELSE
      UPDATE MemCommunity SET CommunityName = p_title, IndustryId = p_IndustryId, BusinessId = p_BusinessId
      WHERE CommunityId = p_id AND MemId = p_MemId;
      SELECT p_id;
    END IF;
  ELSEIF p_command = '_updateMemCommunityStatus' THEN
    UPDATE MemCommunity SET Status = p_status WHERE CommunityId = p_CommunityId AND MemId = p_MemId;
    SELECT ROW_COUNT();
  ELSEIF p_command = 'addMemberGroup' THEN
    IF IFNULL(p_id, 0) = 0 THEN
      INSERT INTO MemGroup (CommunityId, GroupName, MemId) VALUES (p_CommunityId, p_title, p_MemId);
      SET p_id = LAST_INSERT_ID();
      INSERT INTO GroupMember (GroupId, MemId, Status) VALUES (p_id, p_MemId, 1);
    ELSE
      UPDATE MemGroup SET GroupName = p_title, CommunityId = p_CommunityId WHERE GroupId = p_id AND MemId = p_MemId;
    END IF;
    SELECT p_id;
  ELSEIF p_command = 'getMemGroups' THEN
    -- The groups the member belongs to or is invited to; community 0 means every community, favourite 1 only the favourites.
    SELECT g.GroupId, g.GroupName, c.CommunityName, g.GroupImg, g.MemId, CONCAT_WS(' ', o.Mem_Name, o.Mem_LName) AS MemName,
      gm.MemGId, gm.Status AS ReqStatus, gm.Fav, g.EntryDate, g.Status,
      (SELECT COUNT(*) FROM GroupTopic t WHERE t.GroupId = g.GroupId) AS TopicCount, COUNT(*) OVER () AS RecordCount
    FROM GroupMember gm JOIN MemGroup g ON g.GroupId = gm.GroupId JOIN MemCommunity c ON c.CommunityId = g.CommunityId
      JOIN UserProfile o ON o.Mem_ID = g.MemId
    WHERE gm.MemId = p_MemId AND (IFNULL(p_CommunityId, 0) = 0 OR g.CommunityId = p_CommunityId)
      AND (IFNULL(p_favourite, 0) = 0 OR gm.Fav = 1) AND g.GroupName LIKE v_search
    ORDER BY g.GroupName LIMIT p_pageSize OFFSET v_offset;
  ELSEIF p_command = 'addGroupMember' THEN
    -- With a membership id the member answers an invitation; otherwise the member is added or invited.
    IF IFNULL(p_id, 0) <> 0 THEN
      UPDATE GroupMember SET Status = p_status WHERE MemGId = p_id;
    ELSE
      INSERT INTO GroupMember (GroupId, MemId, Status) VALUES (p_Groupid, p_MemId, p_status)
      ON DUPLICATE KEY UPDATE Status = p_status;
      SET p_id = (SELECT MemGId FROM GroupMember WHERE GroupId = p_Groupid AND MemId = p_MemId);
    END IF;
    SELECT p_id;
  ELSEIF p_command = '_addFavouriteGroup' THEN
    UPDATE GroupMember SET Fav = 1 - Fav WHERE GroupId = p_Groupid AND MemId = p_MemId;
    SELECT Fav FROM GroupMember WHERE GroupId = p_Groupid AND MemId = p_MemId;
  ELSEIF p_command = '_updateGroupStatus' THEN
    UPDATE MemGroup SET Status = p_status WHERE GroupId = p_Groupid AND MemId = p_MemId;
    SELECT ROW_COUNT();
  ELSEIF p_command = 'getNewInvitionCountByMemId' THEN
    SELECT COUNT(*) FROM GroupMember WHERE MemId = p_MemId AND Status = 0;
  ELSEIF p_command = '_addGroupTopic' THEN
    IF IFNULL(p_id, 0) = 0 THEN
      INSERT INTO GroupTopic (GroupId, MemId, GroupTopic, GroupDescription) VALUES (p_Groupid, p_MemId, p_title, p_description);
      SELECT LAST_INSERT_ID();
    ELSE
      UPDATE GroupTopic SET GroupTopic = p_title, GroupDescription = p_description WHERE GroupTopicId = p_id AND MemId = p_MemId;
      SELECT p_id;
    END IF;
  ELSEIF p_command = 'getGroupTopics' THEN
    SELECT t.GroupTopicId, t.GroupTopic, t.GroupDescription, g.GroupName, COUNT(*) OVER () AS RecordCount
    FROM GroupTopic t JOIN MemGroup g ON g.GroupId = t.GroupId
    WHERE t.GroupId = p_Groupid AND (t.GroupTopic LIKE v_search OR t.GroupDescription LIKE v_search)
    ORDER BY t.EntryDate DESC, t.GroupTopicId DESC LIMIT p_pageSize OFFSET v_offset;
  ELSEIF p_command = '_addGroupTopicMedia' THEN
    INSERT INTO GroupTopicMedia (GroupTopicId, MemId, MediaPath, MediaType) VALUES (p_GroupTopicid, p_MemId, p_imagePath, p_MediaType);
    SELECT LAST_INSERT_ID();
  ELSEIF p_command = 'getGroupTopicDetail' THEN
    SELECT t.GroupTopicId, t.GroupTopic, t.GroupDescription, g.GroupName, t.MemId
    FROM GroupTopic t JOIN MemGroup g ON g.GroupId = t.GroupId WHERE t.GroupTopicId = p_id;
  ELSEIF p_command = 'getTopicMediaById' THEN
    SELECT GroupMediaId, MediaPath, MediaType, MemId FROM GroupTopicMedia WHERE GroupTopicId = p_id ORDER BY GroupMediaId;
  ELSEIF p_command = 'addGroupTopicComment' THEN
    IF IFNULL(p_id, 0) = 0 THEN
      INSERT INTO TopicComment (TopicId, TopicCat, MemId, Comments) VALUES (p_GroupTopicid, p_CatId, p_MemId, p_description);
      SELECT LAST_INSERT_ID();
    ELSE
      UPDATE TopicComment SET Comments = p_description WHERE CommentId = p_id AND MemId = p_MemId;
      SELECT p_id;
    END IF;
  ELSEIF p_command = 'getToptenComments' THEN
    -- Ten comments a page, the newest first.
    SET v_offset = GREATEST(IFNULL(p_page, 1) - 1, 0) * 10;
    SELECT c.CommentId, c.Comments, m.Mem_ID, CONCAT_WS(' ', m.Mem_Name, m.Mem_LName) AS MemName, m.Mem_photo
    FROM TopicComment c JOIN UserProfile m ON m.Mem_ID = c.MemId
    WHERE c.TopicId = p_id AND c.TopicCat = p_CatId ORDER BY c.EntryDate DESC, c.CommentId DESC LIMIT 10 OFFSET v_offset;
  ELSEIF p_command = '_addDelGroupTopicLike' THEN
    -- 'like' and 'unlike' change the member's like; every query type answers with the topic's like count.
    IF p_title = 'like' THEN
      INSERT IGNORE INTO TopicLike (TopicId, TopicCat, MemId) VALUES (p_GroupTopicid, p_CatId, p_MemId);
    ELSEIF p_title = 'unlike' THEN
      DELETE FROM TopicLike WHERE TopicId = p_GroupTopicid AND TopicCat = p_CatId AND MemId = p_MemId;
    END IF;
    SELECT COUNT(*) FROM TopicLike WHERE TopicId = p_GroupTopicid AND TopicCat = p_CatId;
  ELSEIF p_command = '_topicShareStatusUpdate' THEN
    IF p_CatId = 2 THEN
      UPDATE ExperienceTopic SET Share_Status = p_status WHERE ExpTopicId = p_GroupTopicid AND MemId = p_MemId;
    ELSE
      UPDATE GroupTopic SET Share_Status = p_status WHERE GroupTopicId = p_GroupTopicid AND MemId = p_MemId;
    END IF;
    SELECT ROW_COUNT();
  ELSEIF p_command = 'deleteCommentByMem' THEN
    DELETE FROM TopicComment WHERE CommentId = p_id AND MemId = p_MemId;
    SELECT IF(ROW_COUNT() > 0, p_id, 0);
  ELSEIF p_command = 'getGroupMemberList' THEN
    SELECT g.MemId, CONCAT_WS(' ', m.Mem_Name, m.Mem_LName) AS MemName, g.Status, g.MemGId
    FROM GroupMember g JOIN UserProfile m ON m.Mem_ID = g.MemId WHERE g.GroupId = p_Groupid ORDER BY g.MemGId;
  ELSEIF p_command = 'updateMemGroupImg' THEN
    UPDATE MemGroup SET GroupImg = p_ImgUrl WHERE GroupId = p_Groupid AND MemId = p_MemId;
    SELECT ROW_COUNT();
  ELSEIF p_command = '_addExperienceTopic' THEN
    IF IFNULL(p_id, 0) = 0 THEN
      INSERT INTO ExperienceTopic (GroupId, MemId, CatID, Services_Offer_ID, Description)
      VALUES (p_Groupid, p_MemId, p_CatId, IFNULL(p_ServiceOfferId, 0), p_description);
      SELECT LAST_INSERT_ID();
    ELSE
      UPDATE ExperienceTopic SET CatID = p_CatId, Services_Offer_ID = IFNULL(p_ServiceOfferId, 0), Description = p_description
      WHERE ExpTopicId = p_id AND MemId = p_MemId;
      SELECT p_id;
    END IF;
  ELSEIF p_command = 'getExperienceTopics' THEN
    -- Name is the service category the experience is about; category 0 lists every category.
    SELECT e.ExpTopicId, c.Category AS Name, e.Description, COUNT(*) OVER () AS RecordCount
    FROM ExperienceTopic e LEFT JOIN Service_Category c ON c.CategoryId = e.CatID
    WHERE e.GroupId = p_Groupid AND (IFNULL(p_CatId, 0) = 0 OR e.CatID = p_CatId)
      AND (IFNULL(c.Category, '') LIKE v_search OR e.Description LIKE v_search)
    ORDER BY e.EntryDate DESC, e.ExpTopicId DESC LIMIT p_pageSize OFFSET v_offset;
  ELSEIF p_command = 'getExperienceTopicDetail' THEN
    SELECT e.ExpTopicId, c.Category AS Name, e.Description, e.CatID, e.Services_Offer_ID
    FROM ExperienceTopic e LEFT JOIN Service_Category c ON c.CategoryId = e.CatID WHERE e.ExpTopicId = p_id;
  END IF;
END //
DELIMITER ;
