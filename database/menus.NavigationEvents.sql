DELIMITER //
CREATE PROCEDURE menus.NavigationEvents(p_id INT, p_NavigationType LONGTEXT, p_command VARCHAR(50))
BEGIN
  IF p_command = 'addNavigation' THEN
    -- Rows with a MenuId are updated, rows with MenuId 0 are added; the count of saved rows is returned.
    UPDATE chatsys.Navigation n JOIN JSON_TABLE(p_NavigationType, '$[*]' COLUMNS (
        MenuId INT PATH '$.MenuId', ServiceCatId INT PATH '$.ServiceCatId', MenuTitle VARCHAR(100) PATH '$.MenuTitle',
        MenuType VARCHAR(50) PATH '$.MenuType', MenuURL VARCHAR(300) PATH '$.MenuURL',
        MenuDepth INT PATH '$.MenuDepth', Position INT PATH '$.Position')) t ON t.MenuId = n.MenuId
    SET n.ServiceCatId = t.ServiceCatId, n.MenuTitle = t.MenuTitle, n.MenuType = t.MenuType, n.MenuURL = t.MenuURL,
        n.MenuDepth = t.MenuDepth, n.Position = t.Position;
    INSERT INTO chatsys.Navigation (ServiceCatId, MenuTitle, MenuType, MenuURL, MenuDepth, Position)
    SELECT ServiceCatId, MenuTitle, MenuType, MenuURL, MenuDepth, Position FROM JSON_TABLE(p_NavigationType, '$[*]' COLUMNS (
        MenuId INT PATH '$.MenuId', ServiceCatId INT PATH '$.ServiceCatId', MenuTitle VARCHAR(100) PATH '$.MenuTitle',
        MenuType VARCHAR(50) PATH '$.MenuType', MenuURL VARCHAR(300) PATH '$.MenuURL',
        MenuDepth INT PATH '$.MenuDepth', Position INT PATH '$.Position')) t WHERE IFNULL(t.MenuId, 0) = 0;
    SELECT JSON_LENGTH(p_NavigationType);
  ELSEIF p_command = 'getMenusAllMenus' THEN
    SELECT MenuId, MenuTitle, MenuType, MenuURL, MenuDepth FROM chatsys.Navigation
    WHERE ServiceCatId = p_id ORDER BY Position, MenuId;
  END IF;
END //
DELIMITER ;
