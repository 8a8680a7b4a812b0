DELIMITER //
CREATE PROCEDURE Configuration(
  p_id INT, p_AdminId INT, p_industryId INT, p_ServiceCatId INT, p_CatId INT, p_Status INT,
  p_title VARCHAR(100), p_parentCategory VARCHAR(100), p_CategoryType VARCHAR(50),
  p_page INT, p_pageSize INT, p_searchKey VARCHAR(100), p_command VARCHAR(50))
BEGIN
  DECLARE v_offset INT DEFAULT GREATEST(IFNULL(p_page, 1) - 1, 0) * IFNULL(p_pageSize, 0);
  DECLARE v_search VARCHAR(102) DEFAULT CONCAT('%', IFNULL(p_searchKey, ''), '%');
  IF p_command = 'addIndustries' THEN
    IF IFNULL(p_id, 0) = 0 THEN
      INSERT INTO Industry (industry_name, UserType) VALUES (p_title, 'Ad');
      SELECT LAST_INSERT_ID();
    ELSE
      UPDATE Industry SET industry_name = p_title WHERE ID = p_id;
      SELECT p_id;
    END IF;
  ELSEIF p_command = 'getAllIndustries' THEN
    SELECT ID, industry_name, COUNT(*) OVER () AS RecordCount FROM Industry
    WHERE industry_name LIKE v_search ORDER BY industry_name LIMIT p_pageSize OFFSET v_offset;
  ELSEIF p_command = 'addBusinessType' THEN
    IF IFNULL(p_id, 0) = 0 THEN
      INSERT INTO BusinessType (IndId, BusinessType, UpdatedBy, UserType) VALUES (p_industryId, p_title, p_AdminId, 'Ad');
      SELECT LAST_INSERT_ID();
    ELSE
      UPDATE BusinessType SET IndId = p_industryId, BusinessType = p_title, UpdatedBy = p_AdminId WHERE id = p_id;
      SELECT p_id;
    END IF;
  ELSEIF p_command = 'getAllBusinessType' THEN
    SELECT b.id, b.IndId, b.BusinessType, i.industry_name, COUNT(*) OVER () AS RecordCount
    FROM BusinessType b LEFT JOIN Industry i ON i.ID = b.IndId
    WHERE (IFNULL(p_id, 0) = 0 OR b.IndId = p_id) AND b.BusinessType LIKE v_search
    ORDER BY b.BusinessType LIMIT p_pageSize OFFSET v_offset;
  ELSEIF p_command = 'addCommunity' THEN
    IF IFNULL(p_id, 0) = 0 THEN
      INSERT INTO BusinessCommunity (Business_comm, UpdatedBy, UserType) VALUES (p_title, p_AdminId, 'Ad');
      SELECT LAST_INSERT_ID();
    ELSE
      UPDATE BusinessCommunity SET Business_comm = p_title, UpdatedBy = p_AdminId WHERE CommunityId = p_id;
      SELECT p_id;
    END IF;
  ELSEIF p_command = 'getCommunities' THEN
    SELECT CommunityId, Business_comm, COUNT(*) OVER () AS RecordCount FROM BusinessCommunity
    WHERE Business_comm LIKE v_search ORDER BY Business_comm LIMIT p_pageSize OFFSET v_offset;
  ELSEIF p_command = 'addServiceType' THEN
    IF IFNULL(p_id, 0) = 0 THEN
      INSERT INTO Service_Category (Category, ParentId, ParentCategory, UpdatedBy, UserType)
      VALUES (p_title, IFNULL(p_ServiceCatId, 0), p_parentCategory, p_AdminId, 'Ad');
      SELECT LAST_INSERT_ID();
    ELSE
      UPDATE Service_Category SET Category = p_title, ParentId = IFNULL(p_ServiceCatId, 0), ParentCategory = p_parentCategory,
        UpdatedBy = p_AdminId WHERE CategoryId = p_id;
      SELECT p_id;
    END IF;
  ELSEIF p_command = 'getAllServiceType' THEN
    SELECT CategoryId, Category, status FROM Service_Category
    WHERE ParentId = IFNULL(p_ServiceCatId, 0) AND Category LIKE v_search ORDER BY Category;
  ELSEIF p_command = 'removeServiceType' THEN
    -- CategoryType names the level whose status changes: a subcategory, an item category, or a service type.
    IF p_CategoryType = 'SubCategory' THEN
      UPDATE Sub_Category SET status = p_Status WHERE SubCatId = p_id;
    ELSEIF p_CategoryType = 'ItemCategory' THEN
      UPDATE Sub_Category_Items SET status = p_Status WHERE ItemCatId = p_id;
    ELSE
      UPDATE Service_Category SET status = p_Status WHERE CategoryId = p_id;
    END IF;
  ELSEIF p_command = 'addSubCategory' THEN
    IF IFNULL(p_id, 0) = 0 THEN
      INSERT INTO Sub_Category (CategoryId, SubCategory) VALUES (p_CatId, p_title);
      SELECT LAST_INSERT_ID();
    ELSE
      UPDATE Sub_Category SET CategoryId = p_CatId, SubCategory = p_title WHERE SubCatId = p_id;
      SELECT p_id;
    END IF;
  ELSEIF p_command = 'getSubCategory' THEN
    SELECT s.SubCatId, s.SubCategory, s.CategoryId, c.Category AS Service_Category_Name, s.status
    FROM Sub_Category s JOIN Service_Category c ON c.CategoryId = s.CategoryId
    WHERE s.CategoryId = p_CatId AND s.SubCategory LIKE v_search ORDER BY s.SubCategory;
  ELSEIF p_command = 'getSubCategoryItems' THEN
    SELECT ItemCatId, SubCatId, ItemCategory, status FROM Sub_Category_Items
    WHERE SubCatId = p_CatId AND ItemCategory LIKE v_search ORDER BY ItemCategory;
  END IF;
END //
DELIMITER ;
