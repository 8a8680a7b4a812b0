DELIMITER //
CREATE PROCEDURE CydaRel_Targeting(
  p_id INT, p_targetId INT, p_ServiceProvider_ID INT, p_CatId INT, p_ServiceCat INT, p_ServiceOfferId INT, p_Status INT,
  p_Gender INT, p_MaritalStatus INT, p_AgeRange VARCHAR(50), p_ShowOn INT, p_LocationId INT, p_LocationType INT,
  p_LocationRadius VARCHAR(50), p_title VARCHAR(200), p_description TEXT, p_keyword VARCHAR(100), p_searchType VARCHAR(10),
  p_page INT, p_pageSize INT, p_command VARCHAR(50))
BEGIN
  DECLARE v_offset INT DEFAULT GREATEST(IFNULL(p_page, 1) - 1, 0) * IFNULL(p_pageSize, 0);
  DECLARE v_search VARCHAR(102) DEFAULT CONCAT('%', IFNULL(p_keyword, ''), '%');
  DECLARE v_item VARCHAR(30);
  DECLARE v_owned INT DEFAULT (SELECT COUNT(*) FROM MarketTarget WHERE Target_Id = p_targetId AND ServiceProvider_ID = p_ServiceProvider_ID);
  IF p_command = 'getServiceOfferTitle' THEN
    SELECT o.Services_Offer_ID AS ID, o.Name, sp.ServiceProvider_UserName
    FROM Services_Offer o JOIN ServiceProvider sp ON sp.ServiceProvider_ID = o.ServiceProvider_ID
    WHERE o.ServiceProvider_ID = p_id AND (IFNULL(p_CatId, 0) = 0 OR o.Service_Category_Id = p_CatId) AND o.Name LIKE v_search
    ORDER BY o.Name;
  ELSEIF p_command = 'getTargetingLocation' THEN
    -- searchType '1', '2' or '3' narrows the search to countries, states or cities; empty searches all three.
    SELECT * FROM (
      SELECT ID, 1 AS locType, CountryName AS title FROM Country
      UNION ALL SELECT ID, 2, StateOrProvinceName FROM StateProvince
      UNION ALL SELECT ID, 3, CityName FROM City) l
    WHERE (IFNULL(p_searchType, '') = '' OR l.locType = p_searchType) AND l.title LIKE v_search
    ORDER BY l.locType, l.title;
  ELSEIF p_command = 'getGroupForTargeting' THEN
    SELECT g.GroupId, g.GroupName FROM MemGroup g
    WHERE g.GroupName LIKE v_search AND NOT EXISTS (SELECT 1 FROM TargetedGroup t WHERE t.Target_Id = p_targetId AND t.GroupId = g.GroupId)
    ORDER BY g.GroupName;
  ELSEIF p_command = 'getGroupBasicInfo' THEN
    SELECT Target_Id, Target_Name, Target_Desc, Target_ServiceCatId, Target_LocationType, Target_Gender, Marital_Status, Age_Range, ShowOn
    FROM MarketTarget WHERE Target_Id = p_id AND ServiceProvider_ID = p_ServiceProvider_ID;
  ELSEIF p_command = 'getAllTargetByServiceProvider' THEN
    SELECT t.Target_Id, t.Target_Name, t.Target_Desc, t.EntryDate, COUNT(*) OVER () AS RecordCount,
      (SELECT COUNT(*) FROM TargetedOffer o WHERE o.Target_Id = t.Target_Id) AS CountVal
    FROM MarketTarget t WHERE t.ServiceProvider_ID = p_ServiceProvider_ID AND t.Target_Name LIKE v_search
    ORDER BY t.EntryDate DESC, t.Target_Id DESC LIMIT p_pageSize OFFSET v_offset;
  ELSEIF p_command = 'getTargetedOfferedServices' THEN
    SELECT o.ServiceOffer_Id, o.CatID, s.Name, o.Status FROM TargetedOffer o JOIN Services_Offer s ON s.Services_Offer_ID = o.ServiceOffer_Id
    WHERE o.Target_Id = p_targetId AND v_owned = 1 ORDER BY o.Id;
  ELSEIF p_command = 'addGroupTargating' THEN
    IF IFNULL(p_id, 0) = 0 THEN
      INSERT INTO MarketTarget (ServiceProvider_ID, Target_Name, Target_Desc) VALUES (p_ServiceProvider_ID, p_title, p_description);
      SELECT LAST_INSERT_ID();
    ELSE
      UPDATE MarketTarget SET Target_Name = p_title, Target_Desc = p_description WHERE Target_Id = p_id AND ServiceProvider_ID = p_ServiceProvider_ID;
      SELECT p_id;
    END IF;
  ELSEIF p_command = 'addTargetedOfferedServices' THEN
    -- The offer ids come as one comma-separated string; each becomes a row with the given status.
    IF v_owned = 1 THEN
      UPDATE MarketTarget SET Target_ServiceCatId = p_ServiceCat WHERE Target_Id = p_targetId;
      INSERT INTO TargetedOffer (Target_Id, ServiceOffer_Id, CatID, Status)
      SELECT p_targetId, j.id, p_ServiceCat, p_Status FROM JSON_TABLE(CONCAT('[', p_description, ']'), '$[*]' COLUMNS (id INT PATH '$')) j
      WHERE NOT EXISTS (SELECT 1 FROM TargetedOffer o WHERE o.Target_Id = p_targetId AND o.ServiceOffer_Id = j.id);
    END IF;
    SELECT COUNT(*) FROM TargetedOffer WHERE Target_Id = p_targetId;
  ELSEIF p_command = '_removeTargetedOfferedItem' THEN
    DELETE FROM TargetedOffer WHERE Target_Id = p_targetId AND ServiceOffer_Id = p_ServiceOfferId AND v_owned = 1;
    SELECT ROW_COUNT();
  ELSEIF p_command = 'addTargetedLocation' THEN
    -- Named locations come as "type:id" items separated by commas; any other category keeps one radius row.
    IF v_owned = 1 THEN
      UPDATE MarketTarget SET Target_LocationType = p_ServiceCat WHERE Target_Id = p_targetId;
      IF p_ServiceCat = 2 THEN
        DELETE FROM TargetedLocation WHERE Target_Id = p_targetId AND CatId <> 2;
        WHILE IFNULL(p_description, '') <> '' DO
          SET v_item = TRIM(SUBSTRING_INDEX(p_description, ',', 1));
          SET p_description = IF(LOCATE(',', p_description) > 0, SUBSTRING(p_description, LOCATE(',', p_description) + 1), '');
          IF v_item <> '' THEN
            INSERT INTO TargetedLocation (Target_Id, CatId, LocationID, LocationType)
            VALUES (p_targetId, 2, CAST(SUBSTRING_INDEX(v_item, ':', -1) AS INT), CAST(SUBSTRING_INDEX(v_item, ':', 1) AS INT));
          END IF;
        END WHILE;
      ELSE
        DELETE FROM TargetedLocation WHERE Target_Id = p_targetId;
        INSERT INTO TargetedLocation (Target_Id, CatId, Location_Radius) VALUES (p_targetId, p_ServiceCat, p_LocationRadius);
      END IF;
    END IF;
    SELECT COUNT(*) FROM TargetedLocation WHERE Target_Id = p_targetId;
  ELSEIF p_command = 'updateTargetBasicInfo' THEN
    UPDATE MarketTarget SET Target_Gender = p_Gender, Marital_Status = p_MaritalStatus, Age_Range = p_AgeRange
    WHERE Target_Id = p_targetId AND ServiceProvider_ID = p_ServiceProvider_ID;
    SELECT ROW_COUNT();
  ELSEIF p_command = 'updatePanelStatus' THEN
    UPDATE MarketTarget SET ShowOn = p_ShowOn WHERE Target_Id = p_targetId AND ServiceProvider_ID = p_ServiceProvider_ID;
    SELECT ROW_COUNT();
  ELSEIF p_command = 'addtargetedGroup' THEN
    IF v_owned = 1 THEN
      INSERT INTO TargetedGroup (Target_Id, GroupId, Status)
      SELECT p_targetId, j.id, p_Status FROM JSON_TABLE(CONCAT('[', p_description, ']'), '$[*]' COLUMNS (id INT PATH '$')) j
      WHERE NOT EXISTS (SELECT 1 FROM TargetedGroup g WHERE g.Target_Id = p_targetId AND g.GroupId = j.id);
    END IF;
    SELECT COUNT(*) FROM TargetedGroup WHERE Target_Id = p_targetId;
  ELSEIF p_command = 'deleteTargatedGroup' THEN
    DELETE FROM TargetedGroup WHERE Target_Id = p_targetId AND GroupId = p_id AND v_owned = 1;
    SELECT ROW_COUNT();
  ELSEIF p_command = 'removeTargetedLocation' THEN
    DELETE FROM TargetedLocation WHERE Target_Id = p_targetId AND LocationID = p_LocationId AND LocationType = p_LocationType AND v_owned = 1;
    SELECT ROW_COUNT();
  ELSEIF p_command = 'getTargetedGroups' THEN
    SELECT t.Targeted_GroupsId, t.GroupId, g.GroupName, t.Status FROM TargetedGroup t JOIN MemGroup g ON g.GroupId = t.GroupId
    WHERE t.Target_Id = p_targetId AND v_owned = 1 ORDER BY t.Targeted_GroupsId;
  ELSEIF p_command = 'getTargetedLocation' THEN
    SELECT l.CatId, l.LocationID, l.LocationType, l.Status, l.Location_Radius,
      CASE l.LocationType WHEN 1 THEN (SELECT CountryName FROM Country WHERE ID = l.LocationID)
        WHEN 2 THEN (SELECT StateOrProvinceName FROM StateProvince WHERE ID = l.LocationID)
        WHEN 3 THEN (SELECT CityName FROM City WHERE ID = l.LocationID) END AS LocationName
    FROM TargetedLocation l WHERE l.Target_Id = p_targetId AND v_owned = 1 ORDER BY l.Id;
  END IF;
END //
DELIMITER ;
