DELIMITER //
CREATE PROCEDURE Mem_detail(
  p_id INT, p_frndId INT, p_page INT, p_pagesize INT, p_searchKey VARCHAR(100), p_Status INT, p_command VARCHAR(50))
BEGIN
  DECLARE v_offset INT DEFAULT GREATEST(IFNULL(p_page, 1) - 1, 0) * IFNULL(p_pagesize, 0);
  DECLARE v_search VARCHAR(102) DEFAULT CONCAT('%', IFNULL(p_searchKey, ''), '%');
  IF p_command = 'getMem_Profile' THEN
    SELECT CONCAT_WS(' ', m.Mem_Name, m.Mem_LName) AS Name, m.Mem_Gender, m.Mem_Address, c.CountryName,
      s.StateOrProvinceName, ci.CityName, m.Mem_DOB, m.Mem_ZipCode
    FROM UserProfile m LEFT JOIN Country c ON c.ID = m.Mem_CountryID LEFT JOIN StateProvince s ON s.ID = m.Mem_StateID
      LEFT JOIN City ci ON ci.ID = m.Mem_CityID
    WHERE m.Mem_ID = p_id;
  ELSEIF p_command = 'getAllMemberRecord' THEN
    -- A negative status filter matches active and inactive members alike.
    SELECT m.Mem_ID, CONCAT_WS(' ', m.Mem_Name, m.Mem_LName) AS Name, m.Mem_Gender, m.Mem_Address, c.CountryName, m.Email,
      m.Mem_Active, COUNT(*) OVER () AS RecordCount
    FROM UserProfile m LEFT JOIN Country c ON c.ID = m.Mem_CountryID
    WHERE (IFNULL(p_Status, -1) < 0 OR m.Mem_Active = p_Status)
      AND (CONCAT_WS(' ', m.Mem_Name, m.Mem_LName) LIKE v_search OR m.Email LIKE v_search)
    ORDER BY m.Mem_ID DESC LIMIT p_pagesize OFFSET v_offset;
  ELSEIF p_command = 'getChatHistory' THEN
    SELECT m.Mem_ID, CONCAT_WS(' ', m.Mem_Name, m.Mem_LName) AS MemName, m.Mem_photo, c.Message
    FROM MemberChat c JOIN UserProfile m ON m.Mem_ID = c.FromMemId
    WHERE (c.FromMemId = p_id AND c.ToMemId = p_frndId) OR (c.FromMemId = p_frndId AND c.ToMemId = p_id)
    ORDER BY c.SentDate, c.Id;
  END IF;
END //
DELIMITER ;
