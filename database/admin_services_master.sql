DELIMITER //
CREATE PROCEDURE admin_services_master(p_page INT, p_pageSize INT, p_searchKey VARCHAR(100), p_command VARCHAR(50))
BEGIN
  DECLARE v_offset INT DEFAULT GREATEST(IFNULL(p_page, 1) - 1, 0) * IFNULL(p_pageSize, 0);
  IF p_command = 'schedulesRequests' THEN
    SELECT Request_History_ID, RN_number, Request_Status_ID, Mem_Name, industry_name, Request_Details_Desc AS Descr, Cost AS Request_cost,
      COUNT(*) OVER () AS RecordCount
    FROM RequestPost
    WHERE Request_Status_ID = 3 AND (RN_number LIKE CONCAT('%', IFNULL(p_searchKey, ''), '%') OR Mem_Name LIKE CONCAT('%', IFNULL(p_searchKey, ''), '%'))
    ORDER BY Request_History_ID DESC LIMIT p_pageSize OFFSET v_offset;
  END IF;
END //
DELIMITER ;
