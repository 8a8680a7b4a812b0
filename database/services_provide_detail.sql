DELIMITER //
CREATE PROCEDURE services_provide_detail(
  p_id INT, p_Request_History_ID INT, p_Request_Status_ID INT, p_Mem_Id INT, p_Mem_type VARCHAR(10), p_reason VARCHAR(500),
  p_page INT, p_pageSize INT, p_searchKey VARCHAR(100), p_command VARCHAR(50))
BEGIN
  DECLARE v_offset INT DEFAULT GREATEST(IFNULL(p_page, 1) - 1, 0) * IFNULL(p_pageSize, 0);
  DECLARE v_limit INT DEFAULT IFNULL(NULLIF(p_pageSize, 0), 2147483647);
  DECLARE v_changed INT;
  IF p_command = 'getAllSubmittedRequest' THEN
    -- Requests on the provider's offers; status 0 lists every status.
    SELECT Request_History_ID, Request_Details_ID, RN_number, Reason, ServiceProvider_ID, Request_Status_ID, Mem_Name, industry_name,
      Request_Details_Desc AS Descr, Cost AS Request_cost, COUNT(*) OVER () AS RecordCount
    FROM RequestPost
    WHERE ServiceProvider_ID = p_id AND (IFNULL(p_Request_Status_ID, 0) = 0 OR Request_Status_ID = p_Request_Status_ID)
      AND (RN_number LIKE CONCAT('%', IFNULL(p_searchKey, ''), '%') OR Mem_Name LIKE CONCAT('%', IFNULL(p_searchKey, ''), '%'))
    ORDER BY Request_History_ID DESC LIMIT v_limit OFFSET v_offset;
  ELSEIF p_command = '_getRequestDetailsByHisId' THEN
    SELECT Request_History_ID, Request_Details_ID, RN_number, Request_Status_ID, Mem_Name, URL, Email FROM RequestPost WHERE Request_History_ID = p_id;
  ELSEIF p_command = '_updateReqHisStatusByServProv' THEN
    -- The member who made the request is told of the new status.
    UPDATE Request_History SET Request_Status_ID = p_Request_Status_ID, Reason = p_reason WHERE Request_History_ID = p_Request_History_ID;
    SET v_changed = ROW_COUNT();
    INSERT INTO Request_History_Log (Request_History_ID, Mem_id, Request_Status_ID)
    SELECT Request_History_ID, Mem_id, p_Request_Status_ID FROM Request_History WHERE Request_History_ID = p_Request_History_ID;
    SELECT v_changed;
  END IF;
END //
DELIMITER ;
