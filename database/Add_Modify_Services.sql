DELIMITER //
CREATE PROCEDURE Add_Modify_Services(
  p_Mem_Id INT, p_Service_Category_Id INT, p_Title VARCHAR(200), p_MemType VARCHAR(10), p_command VARCHAR(50))
BEGIN
  IF p_command = '_addServicesType' THEN
    -- A member's own service type sits under the service category it names.
    INSERT INTO Service_Category (Category, ParentId, UpdatedBy, UserType) VALUES (p_Title, p_Service_Category_Id, p_Mem_Id, p_MemType);
    SELECT LAST_INSERT_ID();
  END IF;
END //
DELIMITER ;
