DELIMITER //
CREATE PROCEDURE support_chat_manager(
  p_id INT, p_UserId INT, p_UserType VARCHAR(10), p_ConnectionId VARCHAR(100), p_ReadMsg INT, p_status INT,
  p_sentby INT, p_sentto INT, p_sentUserType VARCHAR(10), p_receivUserType VARCHAR(10), p_message TEXT, p_command VARCHAR(50))
BEGIN
  IF p_command = 'checkConnIdByUser' THEN
    SELECT COUNT(*) FROM SupportChatUser WHERE UserId = p_id AND UserType = p_UserType AND IsConnected = 1;
  ELSEIF p_command = 'getUserDetailByConnId' THEN
    -- An empty user type asks for the members and service providers on the connection, 'Ad' for the admins.
    SELECT id, ConnectionId, UserId FROM SupportChatUser
    WHERE ConnectionId = p_ConnectionId AND ((IFNULL(p_UserType, '') = '' AND UserType <> 'Ad') OR UserType = p_UserType);
  ELSEIF p_command = 'addNewUser' THEN
    IF EXISTS (SELECT 1 FROM SupportChatUser WHERE UserId = p_id AND UserType = p_UserType) THEN
      UPDATE SupportChatUser SET ConnectionId = p_ConnectionId, IsConnected = 1 WHERE UserId = p_id AND UserType = p_UserType;
    ELSE
      INSERT INTO SupportChatUser (ConnectionId, UserId, UserType) VALUES (p_ConnectionId, p_id, p_UserType);
    END IF;
    SELECT Chat_Join_UserType, Chat_Join_By FROM SupportChatUser
    WHERE UserId = p_id AND UserType = p_UserType AND Chat_Join = 1;
  ELSEIF p_command = 'DisconnectUser' THEN
    UPDATE SupportChatUser SET IsConnected = 0 WHERE ConnectionId = p_ConnectionId;
  ELSEIF p_command IN ('getAllConnection', 'getAllJoinedConnection') THEN
    SELECT s.id, s.ConnectionId, s.UserType, s.UserId, s.Chat_Join,
      IFNULL(IF(s.UserType = 'SP', sp.ServiceProvider_Photo, m.Mem_photo), '') AS photo,
      IF(s.UserType = 'SP', sp.ServiceProvider_Name, CONCAT_WS(' ', m.Mem_Name, m.Mem_LName)) AS UserName
    FROM SupportChatUser s
      LEFT JOIN UserProfile m ON s.UserType = 'Mem' AND m.Mem_ID = s.UserId
      LEFT JOIN ServiceProvider sp ON s.UserType = 'SP' AND sp.ServiceProvider_ID = s.UserId
    WHERE s.UserType <> 'Ad' AND s.IsConnected = 1
      AND ((p_command = 'getAllConnection' AND s.Chat_Join = p_status)
        OR (p_command = 'getAllJoinedConnection' AND s.Chat_Join = 1 AND s.Chat_Join_By = p_id
          AND s.Chat_Join_UserType = p_UserType AND s.Chat_Join_ConnId = p_ConnectionId))
    ORDER BY s.EntryDate, s.id;
  ELSEIF p_command = 'chatJoinBy' THEN
    UPDATE SupportChatUser SET Chat_Join = 1, Chat_Join_By = p_UserId, Chat_Join_UserType = p_UserType, Chat_Join_ConnId = p_ConnectionId
    WHERE id = p_id AND UserId = p_sentby;
  ELSEIF p_command = '_isConnected' THEN
    SELECT COUNT(*) FROM SupportChatUser WHERE id = p_id AND UserType = p_UserType AND IsConnected = 1;
  ELSEIF p_command = 'addSendMessage' THEN
    INSERT INTO SupportChatMessage (sentby, sentUserType, sentto, receivUserType, Chat_Message, ReadMsg)
    VALUES (p_sentby, p_sentUserType, p_sentto, p_receivUserType, p_message, IFNULL(p_status, 0));
  ELSEIF p_command = 'getChatHistory' THEN
    SELECT Chat_Message FROM SupportChatMessage
    WHERE (sentby = p_id AND sentUserType = p_UserType) OR (sentto = p_id AND receivUserType = p_UserType)
    ORDER BY SentDate, id;
  ELSEIF p_command = 'getAdminChatHistory' THEN
    SELECT Chat_Message FROM SupportChatMessage
    WHERE (sentby = p_id AND sentUserType = p_UserType AND sentto = p_sentto AND receivUserType = p_receivUserType)
      OR (sentto = p_id AND receivUserType = p_UserType AND sentby = p_sentto AND sentUserType = p_receivUserType)
    ORDER BY SentDate, id;
  ELSEIF p_command = 'getCountActiveSupport' THEN
    SELECT COUNT(*) FROM SupportChatUser WHERE UserType <> 'Ad' AND IsConnected = 1;
  ELSEIF p_command = 'getUnreadCount' THEN
    SELECT COUNT(*) FROM SupportChatMessage WHERE sentto = p_id AND receivUserType = p_UserType AND ReadMsg = 0;
  ELSEIF p_command = 'updateInReadAll' THEN
    UPDATE SupportChatMessage SET ReadMsg = 1 WHERE sentto = p_id AND receivUserType = p_UserType AND ReadMsg = 0;
    SELECT ROW_COUNT();
  END IF;
END //
DELIMITER ;
