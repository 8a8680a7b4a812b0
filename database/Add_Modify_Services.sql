DELIMITER //
CREATE PROCEDURE Add_Modify_Services(
  p_id INT, p_Mem_Id INT, p_Service_Category_Id INT, p_Service_Offer_Id INT, p_ServiceProvider_Id INT, p_Title VARCHAR(200),
  p_Description TEXT, p_Specification TEXT, p_Availability VARCHAR(100), p_RequestType_Id INT, p_Cost VARCHAR(20), p_Discount VARCHAR(20),
  p_ServiceUrl VARCHAR(300), p_Departure_Date VARCHAR(20), p_Return_Date VARCHAR(20), p_Destination VARCHAR(200), p_CountryId INT,
  p_StateId INT, p_CityId INT, p_Num_of_Adult INT, p_Num_of_Children INT, p_Num_of_Rooms INT, p_Include_Flight INT,
  p_imagePath VARCHAR(300), p_videoPath VARCHAR(300), p_Request_detail_id INT, p_RN_number VARCHAR(50), p_UserType VARCHAR(10),
  p_StatusId INT, p_MemType VARCHAR(10), p_command VARCHAR(50))
BEGIN
  IF p_command = '_addServicesType' THEN
    -- A member's own service type sits under the service category it names.
    INSERT INTO Service_Category (Category, ParentId, UpdatedBy, UserType) VALUES (p_Title, p_Service_Category_Id, p_Mem_Id, p_MemType);
    SELECT LAST_INSERT_ID();
  ELSEIF p_command IN ('addServiceOfferPhoto', 'addServiceOfferVideo') THEN
    INSERT INTO Services_Offer_Files (Services_Offer_ID, ServiceProvider_ID, FileType, Filepath)
    VALUES (p_Service_Offer_Id, p_ServiceProvider_Id, IF(p_command = 'addServiceOfferPhoto', 'ph', 'mo'), p_imagePath);
  ELSEIF p_command IN ('addServices', 'addTravelDetail') THEN
    -- Offer id 0 adds an offer, any other id updates it; a travel offer keeps its place, dates and party.
    IF IFNULL(p_Service_Offer_Id, 0) = 0 THEN
      INSERT INTO Services_Offer (Service_Category_Id, ServiceProvider_ID, Name, OfferType) VALUES (p_Service_Category_Id, p_ServiceProvider_Id, p_Title,
        IF(p_command = 'addTravelDetail', 'Travel', 'Service'));
      SET p_Service_Offer_Id = LAST_INSERT_ID();
    END IF;
    UPDATE Services_Offer SET Service_Category_Id = p_Service_Category_Id, Name = p_Title, Description = p_Description,
      Specification = p_Specification, Availability = p_Availability, TypeID = p_RequestType_Id, URL = p_ServiceUrl,
      Cost = IFNULL(CAST(NULLIF(p_Cost, '') AS DECIMAL(12, 2)), 0), Discount = IFNULL(CAST(NULLIF(p_Discount, '') AS DECIMAL(12, 2)), 0),
      Departure_Date = p_Departure_Date, Return_Date = p_Return_Date, Request_Destination = p_Destination, CountryId = p_CountryId,
      StateId = p_StateId, CityID = p_CityId, Num_of_Adult = p_Num_of_Adult, Num_of_Children = p_Num_of_Children,
      Num_of_Rooms = p_Num_of_Rooms, Include_Flight = p_Include_Flight
    WHERE Services_Offer_ID = p_Service_Offer_Id AND ServiceProvider_ID = p_ServiceProvider_Id;
    IF IFNULL(p_imagePath, '') <> '' THEN
      INSERT INTO Services_Offer_Files (Services_Offer_ID, ServiceProvider_ID, FileType, Filepath) VALUES (p_Service_Offer_Id, p_ServiceProvider_Id, 'ph', p_imagePath);
    END IF;
    IF IFNULL(p_videoPath, '') <> '' THEN
      INSERT INTO Services_Offer_Files (Services_Offer_ID, ServiceProvider_ID, FileType, Filepath) VALUES (p_Service_Offer_Id, p_ServiceProvider_Id, 'mo', p_videoPath);
    END IF;
    SELECT p_Service_Offer_Id;
  ELSEIF p_command = 'getServicesById' THEN
    SELECT o.Services_Offer_ID AS Request_Details_ID, i.industry_name, b.BusinessType, o.Name AS Request_Title, o.Description AS Request_Details_Desc
    FROM Services_Offer o JOIN ServiceProvider sp ON sp.ServiceProvider_ID = o.ServiceProvider_ID LEFT JOIN Industry i ON i.ID = sp.Industry_ID
      LEFT JOIN BusinessType b ON b.id = sp.BusinessType_ID
    WHERE o.ServiceProvider_ID = p_ServiceProvider_Id AND (IFNULL(p_Service_Category_Id, 0) = 0 OR o.Service_Category_Id = p_Service_Category_Id)
    ORDER BY o.Services_Offer_ID;
  ELSEIF p_command = '_addRequestHistDetail' THEN
    INSERT INTO Request_History (Request_Details_ID, RN_number, Mem_id) VALUES (p_Request_detail_id, p_RN_number, p_Mem_id);
    SELECT LAST_INSERT_ID();
  ELSEIF p_command IN ('getServiceByServId', 'getTravelByTravId') THEN
    SELECT o.Services_Offer_ID, o.Name, o.Description, o.Specification, c.Category, IFNULL(o.TypeID, 0) AS TypeID, IFNULL(o.TypeID, 0) AS ServiceTypeId,
      o.Cost, o.Discount, o.URL, o.Departure_Date, o.Return_Date, o.Request_Destination, IFNULL(o.CountryId, 0) AS CountryId, co.CountryName,
      IFNULL(o.StateId, 0) AS StateId, s.StateOrProvinceName, IFNULL(o.CityID, 0) AS CityID, ci.CityName, IFNULL(o.Num_of_Adult, 0) AS Num_of_Adult,
      IFNULL(o.Num_of_Children, 0) AS Num_of_Children, IFNULL(o.Num_of_Rooms, 0) AS Num_of_Rooms, IFNULL(o.Include_Flight, 0) AS Include_Flight
    FROM Services_Offer o LEFT JOIN Service_Category c ON c.CategoryId = o.Service_Category_Id LEFT JOIN Country co ON co.ID = o.CountryId
      LEFT JOIN StateProvince s ON s.ID = o.StateId LEFT JOIN City ci ON ci.ID = o.CityID
    WHERE o.Services_Offer_ID = p_Service_Offer_Id AND (IFNULL(p_Service_Category_Id, 0) = 0 OR o.Service_Category_Id = p_Service_Category_Id);
  ELSEIF p_command = 'getPhotoMovieBySerId' THEN
    -- Admins see removed files too.
    SELECT id, FileType, Filepath, status FROM Services_Offer_Files WHERE Services_Offer_ID = p_id AND (status = 1 OR p_UserType = 'Ad') ORDER BY id;
  ELSEIF p_command IN ('_deleteServiceOffPhotobyId', '_deleteServiceOffMoviebyId') THEN
    -- An admin sets the file's status; anyone else deletes the file.
    IF p_UserType = 'Ad' THEN
      UPDATE Services_Offer_Files SET status = p_StatusId WHERE id = p_id AND FileType = IF(p_command = '_deleteServiceOffPhotobyId', 'ph', 'mo');
    ELSE
      DELETE FROM Services_Offer_Files WHERE id = p_id AND FileType = IF(p_command = '_deleteServiceOffPhotobyId', 'ph', 'mo');
    END IF;
    SELECT ROW_COUNT();
  ELSEIF p_command = '_getAllServicesPhotoMovie' THEN
    SELECT Filepath AS FilePath FROM Services_Offer_Files WHERE Services_Offer_ID = p_Service_Offer_Id AND status = 1 ORDER BY id;
  ELSEIF p_command = '_updateStatusServiceOfferbyId' THEN
    UPDATE Services_Offer SET Status = p_StatusId WHERE Services_Offer_ID = p_Service_Offer_Id;
    SELECT ROW_COUNT();
  ELSEIF p_command = '_deleteServiceOfferbyId' THEN
    DELETE FROM Services_Offer_Files WHERE Services_Offer_ID = p_Service_Offer_Id;
    DELETE FROM Services_Offer WHERE Services_Offer_ID = p_Service_Offer_Id;
    SELECT ROW_COUNT();
  ELSEIF p_command = 'cancelRequestById' THEN
    UPDATE Request_History SET Request_Status_ID = 5 WHERE Request_History_ID = p_id;
    SELECT ROW_COUNT();
  ELSEIF p_command = 'replaceRequest' THEN
    -- The request with this RN number moves to another offer.
    UPDATE Request_History SET Request_Details_ID = p_Request_detail_id WHERE RN_number = p_RN_number;
  END IF;
END //
DELIMITER ;
