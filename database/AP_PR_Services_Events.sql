DELIMITER //
CREATE PROCEDURE AP_PR_Services_Events(
  p_id INT, p_Request_detail_id INT, p_ServiceProvider_Id INT, p_Service_Category_Id INT, p_CountryId INT, p_StateId INT, p_CityId INT,
  p_page INT, p_pageSize INT, p_searchKey VARCHAR(100), p_frDate VARCHAR(20), p_toDate VARCHAR(20), p_adult VARCHAR(10),
  p_children VARCHAR(10), p_command VARCHAR(50))
BEGIN
  DECLARE v_offset INT DEFAULT GREATEST(IFNULL(p_page, 1) - 1, 0) * IFNULL(p_pageSize, 0);
  DECLARE v_limit INT DEFAULT IFNULL(NULLIF(p_pageSize, 0), 2147483647);
  DECLARE v_search VARCHAR(102) DEFAULT CONCAT('%', IFNULL(p_searchKey, ''), '%');
  IF p_command IN ('getAllServices', 'getFilteredServices', 'getServicesBySerProId') THEN
    -- Active offers for members (a place id of 0 or an empty date or head count leaves that filter out), or every offer of one provider.
    SELECT o.Services_Offer_ID AS Request_Details_ID, o.Service_Category_Id, o.Name AS Title, o.Description, c.Category,
      o.EntryDate AS Request_Date, o.Cost, o.Discount, o.Status AS Request_Status, o.Status AS Request_Active, COUNT(*) OVER () AS RecordCount
    FROM Services_Offer o LEFT JOIN Service_Category c ON c.CategoryId = o.Service_Category_Id
    WHERE (o.Name LIKE v_search OR o.Description LIKE v_search)
      AND IF(p_command = 'getServicesBySerProId',
        o.ServiceProvider_ID = p_ServiceProvider_Id AND (IFNULL(p_Service_Category_Id, 0) = 0 OR o.Service_Category_Id = p_Service_Category_Id),
        o.Status = 1 AND (IFNULL(p_CountryId, 0) = 0 OR o.CountryId = p_CountryId) AND (IFNULL(p_StateId, 0) = 0 OR o.StateId = p_StateId)
          AND (IFNULL(p_CityId, 0) = 0 OR o.CityID = p_CityId)
          AND (IFNULL(p_frDate, '') = '' OR CAST(o.Departure_Date AS DATE) >= CAST(p_frDate AS DATE))
          AND (IFNULL(p_toDate, '') = '' OR CAST(o.Return_Date AS DATE) <= CAST(p_toDate AS DATE))
          AND (IFNULL(p_adult, '') = '' OR IFNULL(o.Num_of_Adult, 0) >= CAST(p_adult AS INT))
          AND (IFNULL(p_children, '') = '' OR IFNULL(o.Num_of_Children, 0) >= CAST(p_children AS INT)))
    ORDER BY o.EntryDate DESC, o.Services_Offer_ID DESC LIMIT v_limit OFFSET v_offset;
  ELSEIF p_command = 'checkServiceMemId' THEN
    -- The member account behind the offer's provider.
    SELECT sp.Mem_id FROM Services_Offer o JOIN ServiceProvider sp ON sp.ServiceProvider_ID = o.ServiceProvider_ID
    WHERE o.Services_Offer_ID = p_Request_detail_id;
  ELSEIF p_command = 'getVisitorDetailList' THEN
    SELECT Visit_date, Location, Client_ip, COUNT(*) OVER () AS RecordCount FROM RequestVisitor WHERE Request_Details_ID = p_id
    ORDER BY Visit_date DESC, Visit_id DESC;
  ELSEIF p_command = 'getAllProductsBySerProId' THEN
    SELECT p.ID AS Request_Details_ID, p.Name, p.Description, p.ShortSummary AS Specification, c.Category, p.Discount, p.ServiceUrl AS URL,
      IFNULL((SELECT SUM(v.Quantity) FROM ProductInventory v WHERE v.Product_Id = p.ID), 0) AS Quantity,
      IFNULL((SELECT MIN(v.Price) FROM ProductInventory v WHERE v.Product_Id = p.ID), 0) AS Cost,
      (SELECT GROUP_CONCAT(DISTINCT co.ColorName ORDER BY co.ColorId) FROM ProductInventory v JOIN Colors co ON co.ColorId = v.ColorId
       WHERE v.Product_Id = p.ID) AS Color, COUNT(*) OVER () AS RecordCount
    FROM Product p LEFT JOIN Service_Category c ON c.CategoryId = p.CategoryId
    WHERE p.ServiceProvider_ID = p_ServiceProvider_Id AND (IFNULL(p_Service_Category_Id, 0) = 0 OR p.CategoryId = p_Service_Category_Id)
    ORDER BY p.ID;
  ELSEIF p_command IN ('getAllServicesBySerProId', 'getAllTravelsBySerProId') THEN
    SELECT o.Services_Offer_ID AS Request_Details_ID, o.Name, o.Description, o.Specification, c.Category, o.Cost, o.Discount, o.URL,
      o.Departure_Date, o.Return_Date, o.Request_Destination, co.CountryName, s.StateOrProvinceName, ci.CityName,
      IFNULL(o.Num_of_Adult, 0) AS Num_of_Adult, IFNULL(o.Num_of_Children, 0) AS Num_of_Children, IFNULL(o.Num_of_Rooms, 0) AS Num_of_Rooms,
      IFNULL(o.Include_Flight, 0) AS Include_Flight, COUNT(*) OVER () AS RecordCount
    FROM Services_Offer o LEFT JOIN Service_Category c ON c.CategoryId = o.Service_Category_Id LEFT JOIN Country co ON co.ID = o.CountryId
      LEFT JOIN StateProvince s ON s.ID = o.StateId LEFT JOIN City ci ON ci.ID = o.CityID
    WHERE o.ServiceProvider_ID = p_ServiceProvider_Id AND o.OfferType = IF(p_command = 'getAllTravelsBySerProId', 'Travel', 'Service')
      AND (IFNULL(p_Service_Category_Id, 0) = 0 OR o.Service_Category_Id = p_Service_Category_Id)
    ORDER BY o.Services_Offer_ID;
  ELSEIF p_command = 'exportAllSubmittedRequest' THEN
    SELECT r.Request_History_ID, r.RN_number, r.Status_Name, r.Request_Title, r.Request_Details_Desc, r.Request_History_Date AS Request_Date,
      r.Departure_Date AS Request_Date_From, r.Return_Date AS Request_Date_To, co.CountryName, s.StateOrProvinceName, ci.CityName,
      IFNULL(r.Num_of_Adult, 0) AS Num_of_Adult, IFNULL(r.Num_of_Children, 0) AS Num_of_Children, IFNULL(r.Num_of_Rooms, 0) AS Num_of_Rooms,
      r.Cost AS Request_Cost, r.Mem_Name, COUNT(*) OVER () AS RecordCount
    FROM RequestPost r LEFT JOIN Country co ON co.ID = r.CountryId LEFT JOIN StateProvince s ON s.ID = r.StateId LEFT JOIN City ci ON ci.ID = r.CityID
    WHERE r.ServiceProvider_ID = p_ServiceProvider_Id ORDER BY r.Request_History_ID;
  ELSEIF p_command = 'exportVisitors' THEN
    SELECT o.Name AS Request_Title, i.industry_name, c.Category, v.Visit_date, v.Location, COUNT(*) OVER () AS RecordCount
    FROM RequestVisitor v JOIN Services_Offer o ON o.Services_Offer_ID = v.Request_Details_ID
      JOIN ServiceProvider sp ON sp.ServiceProvider_ID = o.ServiceProvider_ID LEFT JOIN Industry i ON i.ID = sp.Industry_ID
      LEFT JOIN Service_Category c ON c.CategoryId = o.Service_Category_Id
    WHERE o.ServiceProvider_ID = p_ServiceProvider_Id AND (IFNULL(p_Service_Category_Id, 0) = 0 OR o.Service_Category_Id = p_Service_Category_Id)
    ORDER BY v.Visit_id;
  ELSEIF p_command = 'exportUserList' THEN
    SELECT u.SP_user_name, u.SP_user_Lname, r.Role_Name, u.SP_user_phone, u.SP_user_email
    FROM SP_User u LEFT JOIN UserRole r ON r.RoleID = u.Role_id WHERE u.ServiceProvider_ID = p_ServiceProvider_Id ORDER BY u.SP_user_id;
  END IF;
END //
DELIMITER ;
