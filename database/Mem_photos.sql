DELIMITER //
CREATE PROCEDURE Mem_photos(
  p_id INT, p_Mem_id INT, p_Album_id INT, p_Album_name VARCHAR(200), p_Album_cover_id INT, p_photo_name VARCHAR(300),
  p_Cam_photo_id INT, p_status INT, p_UserType VARCHAR(10), p_command VARCHAR(50))
BEGIN
  IF p_command = 'addMemPhoto' THEN
    INSERT INTO Mem_Photos (Mem_id, Album_id, Photo_name, Cam_photo_id) VALUES (p_Mem_id, p_Album_id, p_photo_name, IFNULL(p_Cam_photo_id, 0));
  ELSEIF p_command = 'getMemPhotosById' THEN
    -- Album 0 lists all the member's photos; removed photos (status 0) are shown to admins only.
    SELECT Photo_id, Photo_name, Photo_date, Status FROM Mem_Photos
    WHERE Mem_id = p_Mem_id AND (IFNULL(p_Album_id, 0) = 0 OR Album_id = p_Album_id) AND (Status <> 0 OR p_UserType = 'Ad')
    ORDER BY Photo_date DESC, Photo_id DESC;
  ELSEIF p_command = 'removeMemPhotosById' THEN
    -- p_status names the kind removed: 0 profile photo, 1 gallery photo (by photo id), 2 camera photo (by camera photo id).
    UPDATE Mem_Photos SET Status = 0 WHERE IF(p_status = 2, Cam_photo_id, Photo_id) = p_id;
  ELSEIF p_command = 'createMemAlbum' THEN
    INSERT INTO Mem_Album (Mem_id, Album_name) VALUES (p_Mem_id, p_Album_name);
  ELSEIF p_command = 'updateMemAlbumName' THEN
    UPDATE Mem_Album SET Album_name = p_Album_name WHERE Album_id = p_id;
  ELSEIF p_command = 'getMemAlbum' THEN
    SELECT a.Album_id, a.Album_name, a.Album_date,
      (SELECT COUNT(*) FROM Mem_Photos p WHERE p.Album_id = a.Album_id AND p.Status <> 0) AS phCount,
      IFNULL((SELECT p.Photo_name FROM Mem_Photos p WHERE p.Photo_id = a.Album_cover_id),
        (SELECT p.Photo_name FROM Mem_Photos p WHERE p.Album_id = a.Album_id AND p.Status <> 0 ORDER BY p.Photo_id DESC LIMIT 1)) AS Photo_name
    FROM Mem_Album a WHERE a.Mem_id = p_Mem_id ORDER BY a.Album_date, a.Album_id;
  ELSEIF p_command = 'removeMemAlbumById' THEN
    DELETE FROM Mem_Photos WHERE Album_id = p_id;
    DELETE FROM Mem_Album WHERE Album_id = p_id;
  ELSEIF p_command = 'getMemAlbumName' THEN
    SELECT Album_name FROM Mem_Album WHERE Album_id = p_Album_id;
  ELSEIF p_command = 'createAlbumCover' THEN
    UPDATE Mem_Album SET Album_cover_id = p_Album_cover_id WHERE Album_id = p_Album_id;
  END IF;
END //
DELIMITER ;
