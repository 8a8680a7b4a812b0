DELIMITER //
CREATE PROCEDURE service_provider_account(
  p_Mem_id INT, p_ServiceProvider_ID INT, p_ServiceProvider_Name VARCHAR(200), p_Address VARCHAR(300),
  p_CountryID INT, p_StateID INT, p_CityID INT, p_Zip VARCHAR(20), p_Tel VARCHAR(50), p_Fax VARCHAR(50),
  p_Industry_ID INT, p_BusinessType_ID INT, p_Community_ID INT, p_Email VARCHAR(200),
  p_ServiceProvider_UserName VARCHAR(100), p_Password VARCHAR(200), p_Status INT, p_EmailConfirm INT,
  p_page INT, p_pagesize INT, p_searchKey VARCHAR(100), p_ServiceAvailability VARCHAR(30),
  p_Mon INT, p_Mon_S VARCHAR(10), p_Mon_E VARCHAR(10), p_Tue INT, p_Tue_S VARCHAR(10), p_Tue_E VARCHAR(10),
  p_Wed INT, p_Wed_S VARCHAR(10), p_Wed_E VARCHAR(10), p_Thur INT, p_Thur_S VARCHAR(10), p_Thur_E VARCHAR(10),
  p_Fri INT, p_Fri_S VARCHAR(10), p_Fri_E VARCHAR(10), p_Sat INT, p_Sat_S VARCHAR(10), p_Sat_E VARCHAR(10),
  p_Sun INT, p_Sun_S VARCHAR(10), p_Sun_E VARCHAR(10), p_Start_Date VARCHAR(20), p_End_Date VARCHAR(20),
  p_Start_Time VARCHAR(10), p_End_Time VARCHAR(10), p_ServiceProvider_Photo VARCHAR(300), p_UserType VARCHAR(10), p_command VARCHAR(50))
BEGIN
  DECLARE v_offset INT DEFAULT GREATEST(IFNULL(p_page, 1) - 1, 0) * IFNULL(p_pagesize, 0);
  DECLARE v_search VARCHAR(102) DEFAULT CONCAT('%', IFNULL(p_searchKey, ''), '%');
  IF p_command = 'ChangeStatusSPByAdmin' THEN
    UPDATE ServiceProvider SET Status = p_Status WHERE ServiceProvider_ID = p_ServiceProvider_ID;
  ELSEIF p_command = 'getServiceProviderById' THEN
    -- A member id finds the provider account that member owns; otherwise the provider id is used.
    SELECT * FROM ServiceProvider
    WHERE (p_Mem_id IS NOT NULL AND Mem_id = p_Mem_id) OR (p_Mem_id IS NULL AND ServiceProvider_ID = p_ServiceProvider_ID);
  ELSEIF p_command = 'getAllServiceProviderRecord' THEN
    -- A negative status or email-confirmation filter matches every row.
    SELECT ServiceProvider_ID, ServiceProvider_Name, ServiceProvider_UserName, ServiceProvider_Tel, ServiceProvider_Address,
      Status, Email_confirm, COUNT(*) OVER () AS RecordCount
    FROM ServiceProvider
    WHERE (IFNULL(p_Status, -1) < 0 OR Status = p_Status) AND (IFNULL(p_EmailConfirm, -1) < 0 OR Email_confirm = p_EmailConfirm)
      AND (ServiceProvider_Name LIKE v_search OR ServiceProvider_UserName LIKE v_search OR ServiceProvider_Email LIKE v_search)
    ORDER BY ServiceProvider_ID DESC LIMIT p_pagesize OFFSET v_offset;
  ELSEIF p_command = 'addServiceProvider' THEN
    IF IFNULL(p_ServiceProvider_ID, 0) = 0 THEN
      INSERT INTO ServiceProvider (Mem_id, ServiceProvider_Name, ServiceProvider_Address, ServiceProvider_CountryID,
        ServiceProvider_StateID, ServiceProvider_CityID, ServiceProvider_Zip, ServiceProvider_Tel, ServiceProvider_Fax,
        Industry_ID, BusinessType_ID, Community_ID, ServiceProvider_Email, ServiceProvider_UserName, ServiceProvider_Password)
      VALUES (p_Mem_id, p_ServiceProvider_Name, p_Address, p_CountryID, p_StateID, p_CityID, p_Zip, p_Tel, p_Fax,
        p_Industry_ID, p_BusinessType_ID, p_Community_ID, p_Email, p_ServiceProvider_UserName, p_Password);
    ELSE
      UPDATE ServiceProvider SET ServiceProvider_Name = p_ServiceProvider_Name, ServiceProvider_Address = p_Address,
        ServiceProvider_CountryID = p_CountryID, ServiceProvider_StateID = p_StateID, ServiceProvider_CityID = p_CityID,
        ServiceProvider_Zip = p_Zip, ServiceProvider_Tel = p_Tel, ServiceProvider_Fax = p_Fax, Industry_ID = p_Industry_ID,
        BusinessType_ID = p_BusinessType_ID, Community_ID = p_Community_ID, ServiceProvider_Email = p_Email,
        ServiceProvider_UserName = p_ServiceProvider_UserName
      WHERE ServiceProvider_ID = p_ServiceProvider_ID;
    END IF;
  ELSEIF p_command = 'addServAvailability' THEN
    DELETE FROM ServiceProviderAvailability WHERE ServiceProvider_ID = p_ServiceProvider_ID;
    INSERT INTO ServiceProviderAvailability (ServiceProvider_ID, ServiceAvailability, Mon, Mon_S, Mon_E, Tue, Tue_S, Tue_E,
      Wed, Wed_S, Wed_E, Thur, Thur_S, Thur_E, Fri, Fri_S, Fri_E, Sat, Sat_S, Sat_E, Sun, Sun_S, Sun_E,
      Start_Date, End_Date, Start_Time, End_Time)
    VALUES (p_ServiceProvider_ID, p_ServiceAvailability, p_Mon, p_Mon_S, p_Mon_E, p_Tue, p_Tue_S, p_Tue_E,
      p_Wed, p_Wed_S, p_Wed_E, p_Thur, p_Thur_S, p_Thur_E, p_Fri, p_Fri_S, p_Fri_E, p_Sat, p_Sat_S, p_Sat_E,
      p_Sun, p_Sun_S, p_Sun_E, p_Start_Date, p_End_Date, IFNULL(p_Start_Time, p_Mon_S), IFNULL(p_End_Time, p_Mon_E));
  ELSEIF p_command = 'updateServiceProviderPhoto' THEN
    UPDATE ServiceProvider SET ServiceProvider_Photo = p_ServiceProvider_Photo WHERE ServiceProvider_ID = p_ServiceProvider_ID;
    SELECT ROW_COUNT();
  ELSEIF p_command = '_getServiceProviderAvail' THEN
    -- availabilityID tells the kind: 1 round the clock, 2 by weekday, 3 a date range.
    SELECT CASE ServiceAvailability WHEN 'serAvailability24x7' THEN 1 WHEN 'serAvailDays' THEN 2 ELSE 3 END AS availabilityID, Mon, Mon_S AS Mon_Start, Mon_E AS Mon_End, Tue AS Tues, Tue_S AS Tues_Start, Tue_E AS Tues_End,
      Wed, Wed_S AS Wed_Start, Wed_E AS Wed_End, Thur, Thur_S AS Thur_Start, Thur_E AS Thur_End, Fri, Fri_S AS Fri_Start, Fri_E AS Fri_End,
      Sat, Sat_S AS Sat_Start, Sat_E AS Sat_End, Sun, Sun_S AS Sun_Start, Sun_E AS Sun_End, Start_Date, End_Date,
      Start_Time AS StartTime, End_Time AS EndTime
    FROM ServiceProviderAvailability WHERE ServiceProvider_ID = p_ServiceProvider_ID;
  END IF;
END //
DELIMITER ;
