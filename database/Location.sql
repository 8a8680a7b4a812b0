DELIMITER //
CREATE PROCEDURE Location(
  p_id INT, p_countryId INT, p_StateId INT, p_title VARCHAR(100),
  p_page INT, p_pageSize INT, p_searchKey VARCHAR(100), p_command VARCHAR(50))
BEGIN
  DECLARE v_offset INT DEFAULT GREATEST(IFNULL(p_page, 1) - 1, 0) * IFNULL(p_pageSize, 0);
  DECLARE v_search VARCHAR(102) DEFAULT CONCAT('%', IFNULL(p_searchKey, ''), '%');
  IF p_command = 'addCountry' THEN
    IF IFNULL(p_id, 0) = 0 THEN
      INSERT INTO Country (CountryName) VALUES (p_title);
      SELECT LAST_INSERT_ID();
    ELSE
      UPDATE Country SET CountryName = p_title WHERE ID = p_id;
      SELECT p_id;
    END IF;
  ELSEIF p_command = 'getCountries' THEN
    SELECT ID, CountryName, COUNT(*) OVER () AS RecordCount FROM Country
    WHERE CountryName LIKE v_search ORDER BY CountryName LIMIT p_pageSize OFFSET v_offset;
  ELSEIF p_command = 'removeCountry' THEN
    DELETE FROM Country WHERE ID = p_id;
  ELSEIF p_command = 'addState' THEN
    IF IFNULL(p_id, 0) = 0 THEN
      INSERT INTO StateProvince (CountryID, StateOrProvinceName) VALUES (p_countryId, p_title);
      SELECT LAST_INSERT_ID();
    ELSE
      UPDATE StateProvince SET CountryID = p_countryId, StateOrProvinceName = p_title WHERE ID = p_id;
      SELECT p_id;
    END IF;
  ELSEIF p_command = 'getStates' THEN
    SELECT s.ID, s.StateOrProvinceName, s.CountryID AS countryId, c.CountryName, COUNT(*) OVER () AS RecordCount
    FROM StateProvince s JOIN Country c ON c.ID = s.CountryID
    WHERE (IFNULL(p_countryId, 0) = 0 OR s.CountryID = p_countryId) AND s.StateOrProvinceName LIKE v_search
    ORDER BY s.StateOrProvinceName LIMIT p_pageSize OFFSET v_offset;
  ELSEIF p_command = 'removeState' THEN
    DELETE FROM StateProvince WHERE ID = p_id;
  ELSEIF p_command = 'addCity' THEN
    IF IFNULL(p_id, 0) = 0 THEN
      INSERT INTO City (StateID, CityName) VALUES (p_StateId, p_title);
      SELECT LAST_INSERT_ID();
    ELSE
      UPDATE City SET StateID = p_StateId, CityName = p_title WHERE ID = p_id;
      SELECT p_id;
    END IF;
  ELSEIF p_command = 'getCities' THEN
    SELECT ci.ID, ci.CityName, ci.StateID, s.StateOrProvinceName, s.CountryID, c.CountryName, COUNT(*) OVER () AS RecordCount
    FROM City ci JOIN StateProvince s ON s.ID = ci.StateID JOIN Country c ON c.ID = s.CountryID
    WHERE (IFNULL(p_StateId, 0) = 0 OR ci.StateID = p_StateId) AND ci.CityName LIKE v_search
    ORDER BY ci.CityName LIMIT p_pageSize OFFSET v_offset;
  END IF;
END //
DELIMITER ;
