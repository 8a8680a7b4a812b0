DELIMITER //
CREATE PROCEDURE _request_event_proc(
  p_id INT, p_Mem_id INT, p_curUser INT, p_Request_History_ID INT, p_Request_detail_id INT, p_Request_Status_ID INT,
  p_ServiceCategroy_Id INT, p_ServiceProviderId INT, p_Location VARCHAR(100), p_client_ip VARCHAR(50),
  p_page INT, p_pageSize INT, p_skip INT, p_searchKey VARCHAR(100), p_command VARCHAR(50))
BEGIN
  -- p_page is a page number; a caller that sends p_skip names the rows to pass over instead.
  DECLARE v_offset INT DEFAULT IFNULL(p_skip, GREATEST(IFNULL(p_page, 1) - 1, 0) * IFNULL(p_pageSize, 0));
  DECLARE v_limit INT DEFAULT IFNULL(NULLIF(p_pageSize, 0), 2147483647);
  DECLARE v_search VARCHAR(102) DEFAULT CONCAT('%', IFNULL(p_searchKey, ''), '%');
  IF p_command IN ('pubRequest', 'myPublicRequest', 'friendsPost', '_myPublic_and_friendsPost', '_comp_close_request', 'getMyPerServices') THEN
    -- Public posts are shared with everyone (1); friends' posts are shared with everyone or with friends (2);
    -- completed and cancelled requests close a member's list.
    SELECT r.*, COUNT(*) OVER () AS RecordCount,
      EXISTS (SELECT 1 FROM RequestLike l WHERE l.Request_History_ID = r.Request_History_ID AND l.Mem_id = IFNULL(p_curUser, p_Mem_id)) AS likeByMe
    FROM RequestPost r
    WHERE (r.Request_Title LIKE v_search OR r.Request_Details_Desc LIKE v_search OR r.Mem_Name LIKE v_search)
      AND CASE p_command
        WHEN 'pubRequest' THEN r.Request_Share_ID = 1
        WHEN 'myPublicRequest' THEN r.Mem_Id = p_Mem_id AND r.Request_Share_ID = 1
        WHEN '_comp_close_request' THEN r.Mem_Id = p_Mem_id AND r.Request_Status_ID IN (4, 5)
        WHEN 'getMyPerServices' THEN r.Mem_Id = p_Mem_id AND (IFNULL(p_Request_Status_ID, 0) = 0 OR r.Request_Status_ID = p_Request_Status_ID)
        ELSE r.Request_Share_ID IN (1, 2) AND ((p_command = '_myPublic_and_friendsPost' AND r.Mem_Id = p_Mem_id)
          OR r.Mem_Id IN (SELECT IF(f.Mem_id1 = p_Mem_id, f.Mem_id2, f.Mem_id1) FROM FreindRequest f
            WHERE f.Status = 1 AND p_Mem_id IN (f.Mem_id1, f.Mem_id2))) END
    ORDER BY r.Request__Hist_Log_Date DESC, r.Request_History_ID DESC LIMIT v_limit OFFSET v_offset;
  ELSEIF p_command = 'getReqStatusById' THEN
    SELECT Request_History_ID, RN_number, Request_Title AS Name, Request_Details_ID, Request_Status_ID, Service_Category_Id, Reason, Request_Share_ID
    FROM RequestPost WHERE Request_History_ID = p_Request_History_ID AND Mem_Id = p_Mem_id;
  ELSEIF p_command = 'getReqDetailByReqDetId' THEN
    -- A request history id shows that request on its offer; an offer id alone shows the offer.
    SELECT IFNULL(h.Request_History_ID, 0) AS Request_History_ID, o.Services_Offer_ID AS Request_Details_ID, o.Service_Category_Id,
      i.industry_name, b.BusinessType, o.Name AS Request_Title, o.Description AS Request_Details_Desc,
      IFNULL(h.Request_History_Date, o.EntryDate) AS Request_Date, o.Departure_Date AS Request_Date_From, o.Return_Date AS Request_Date_To,
      IFNULL(h.Source_Name, '') AS Source_Name, c.CountryName, s.StateOrProvinceName, ci.CityName, IFNULL(o.Num_of_Adult, 0) AS Num_of_Adult,
      IFNULL(o.Num_of_Children, 0) AS Num_of_Children, t.Request_Type_Name, o.Cost AS Request_Cost, o.Status AS Request_Active,
      IFNULL(h.Request_Status_ID, 0) AS Request_Status
    FROM Services_Offer o LEFT JOIN Request_History h ON h.Request_History_ID = p_Request_History_ID
      JOIN ServiceProvider sp ON sp.ServiceProvider_ID = o.ServiceProvider_ID LEFT JOIN Industry i ON i.ID = sp.Industry_ID
      LEFT JOIN BusinessType b ON b.id = sp.BusinessType_ID LEFT JOIN Country c ON c.ID = o.CountryId
      LEFT JOIN StateProvince s ON s.ID = o.StateId LEFT JOIN City ci ON ci.ID = o.CityID LEFT JOIN RequestType t ON t.Request_Type_ID = o.TypeID
    WHERE o.Services_Offer_ID = IF(p_Request_History_ID IS NULL, p_Request_detail_id, h.Request_Details_ID);
  ELSEIF p_command = 'addVisitor' THEN
    INSERT INTO RequestVisitor (Request_Details_ID, Mem_Id, Location, Client_ip) VALUES (p_Request_detail_id, p_Mem_id, p_Location, p_client_ip);
    SELECT LAST_INSERT_ID();
  ELSEIF p_command = '_getRequestNotification' THEN
    SELECT g.Request_History_Log_ID, g.Request_History_ID, g.Request_Status_ID, g.Request_History_Log_Status, g.Request_History_Log_Date,
      r.RN_number, r.Request_Title, COUNT(*) OVER () AS RecordCount
    FROM Request_History_Log g JOIN RequestPost r ON r.Request_History_ID = g.Request_History_ID
    WHERE g.Mem_id = p_Mem_id ORDER BY g.Request_History_Log_Date DESC, g.Request_History_Log_ID DESC LIMIT v_limit OFFSET v_offset;
  ELSEIF p_command = '_getRequestUnreadNotification' THEN
    SELECT COUNT(*) FROM Request_History_Log WHERE Mem_id = p_Mem_id AND Request_History_Log_Status = 0;
  ELSEIF p_command = 'getVisitCountByReqId' THEN
    -- Visits per offer of the provider; a status or category of 0 leaves that filter out.
    SELECT o.Services_Offer_ID AS Request_Id, o.Description AS Descr, i.industry_name, c.Category,
      (SELECT COUNT(*) FROM RequestVisitor v WHERE v.Request_Details_ID = o.Services_Offer_ID) AS Visit_no, COUNT(*) OVER () AS RecordCount
    FROM Services_Offer o JOIN ServiceProvider sp ON sp.ServiceProvider_ID = o.ServiceProvider_ID LEFT JOIN Industry i ON i.ID = sp.Industry_ID
      LEFT JOIN Service_Category c ON c.CategoryId = o.Service_Category_Id
    WHERE o.ServiceProvider_ID = p_ServiceProviderId AND (IFNULL(p_id, 0) = 0 OR o.Status = p_id)
      AND (IFNULL(p_ServiceCategroy_Id, 0) = 0 OR o.Service_Category_Id = p_ServiceCategroy_Id) AND o.Name LIKE v_search
    ORDER BY o.Services_Offer_ID LIMIT v_limit OFFSET v_offset;
  END IF;
END //
DELIMITER ;
