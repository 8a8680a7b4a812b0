-- Tables of the project's database (MariaDB); the schema chatsys plays SQL Server's dbo.
CREATE TABLE FilterName (
  FilterId INT AUTO_INCREMENT PRIMARY KEY,
  CategoryId INT NOT NULL,
  Sub_CategoryId INT NOT NULL,
  FilterName VARCHAR(200) NOT NULL
);

CREATE TABLE FilterValues (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  FilterId INT NOT NULL,
  CategoryId INT NOT NULL,
  Sub_CategoryId INT NOT NULL,
  FilterValue VARCHAR(200) NOT NULL
);

CREATE TABLE Country (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  CountryName VARCHAR(100) NOT NULL UNIQUE
);

CREATE TABLE StateProvince (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  CountryID INT NOT NULL,
  StateOrProvinceName VARCHAR(100) NOT NULL,
  FOREIGN KEY (CountryID) REFERENCES Country (ID)
);

CREATE TABLE City (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  StateID INT NOT NULL,
  CityName VARCHAR(100) NOT NULL,
  FOREIGN KEY (StateID) REFERENCES StateProvince (ID)
);

CREATE TABLE Industry (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  industry_name VARCHAR(100) NOT NULL,
  UpdatedBy INT NULL,
  UserType VARCHAR(10) NULL
);

CREATE TABLE BusinessType (
  id INT AUTO_INCREMENT PRIMARY KEY,
  IndId INT NOT NULL,
  BusinessType VARCHAR(100) NOT NULL,
  UpdatedBy INT NULL,
  UserType VARCHAR(10) NULL
);

CREATE TABLE BusinessCommunity (
  CommunityId INT AUTO_INCREMENT PRIMARY KEY,
  Business_comm VARCHAR(100) NOT NULL,
  UpdatedBy INT NULL,
  UserType VARCHAR(10) NULL
);

-- Service types: ParentId is the service category a type sits under (0 at the top).
CREATE TABLE Service_Category (
  CategoryId INT AUTO_INCREMENT PRIMARY KEY,
  Category VARCHAR(100) NOT NULL,
  ParentId INT NOT NULL DEFAULT 0,
  ParentCategory VARCHAR(100) NULL,
  UpdatedBy INT NULL,
  UserType VARCHAR(10) NULL,
  status INT NOT NULL DEFAULT 1
);

CREATE TABLE Sub_Category (
  SubCatId INT AUTO_INCREMENT PRIMARY KEY,
  CategoryId INT NOT NULL,
  SubCategory VARCHAR(100) NOT NULL,
  status INT NOT NULL DEFAULT 1
);

CREATE TABLE Sub_Category_Items (
  ItemCatId INT AUTO_INCREMENT PRIMARY KEY,
  SubCatId INT NOT NULL,
  ItemCategory VARCHAR(100) NOT NULL,
  status INT NOT NULL DEFAULT 1
);

CREATE TABLE Attributes (
  id INT AUTO_INCREMENT PRIMARY KEY,
  ItemCatId INT NOT NULL,
  Attribute VARCHAR(100) NOT NULL
);

CREATE TABLE Navigation (
  MenuId INT AUTO_INCREMENT PRIMARY KEY,
  ServiceCatId INT NOT NULL,
  MenuTitle VARCHAR(100) NOT NULL,
  MenuType VARCHAR(50) NULL,
  MenuURL VARCHAR(300) NULL,
  MenuDepth INT NOT NULL DEFAULT 0,
  Position INT NOT NULL DEFAULT 0
);

CREATE TABLE AdminUser (
  Admin_User_Id INT AUTO_INCREMENT PRIMARY KEY,
  Admin_User_FName VARCHAR(100) NOT NULL,
  Admin_User_LName VARCHAR(100) NULL,
  Admin_User_Phone VARCHAR(50) NULL,
  Admin_User_Email VARCHAR(200) NULL,
  Admin_User_Password VARCHAR(200) NULL,
  Admin_User_Address VARCHAR(300) NULL,
  RoleID INT NULL,
  ProfileImg VARCHAR(300) NULL,
  Admin_Entry_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE SP_User (
  SP_user_id INT AUTO_INCREMENT PRIMARY KEY,
  ServiceProvider_ID INT NOT NULL,
  SP_user_name VARCHAR(100) NOT NULL,
  SP_user_Lname VARCHAR(100) NULL,
  SP_user_phone VARCHAR(50) NULL,
  SP_user_email VARCHAR(200) NULL,
  SP_user_password VARCHAR(200) NULL,
  SP_user_address VARCHAR(300) NULL,
  Role_id INT NULL,
  Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- Roles belong to an admin ('Ad') or a service provider ('SP'), whose id is CreatedBy.
CREATE TABLE UserRole (
  RoleID INT AUTO_INCREMENT PRIMARY KEY,
  Role_Name VARCHAR(100) NOT NULL,
  Role_Description VARCHAR(300) NULL,
  Add_ INT NOT NULL DEFAULT 0,
  Edit_ INT NOT NULL DEFAULT 0,
  Delete_ INT NOT NULL DEFAULT 0,
  View_ INT NOT NULL DEFAULT 0,
  CreatedBy INT NULL,
  UserType VARCHAR(10) NOT NULL
);

CREATE TABLE FunctionList (
  Funct_Id INT AUTO_INCREMENT PRIMARY KEY,
  Funct_Name VARCHAR(100) NOT NULL,
  UserType VARCHAR(10) NOT NULL
);
INSERT INTO FunctionList (Funct_Name, UserType) VALUES
  ('Members', 'Ad'), ('Service Providers', 'Ad'), ('Configuration', 'Ad'), ('Users', 'Ad'), ('Roles', 'Ad'), ('Support Chat', 'Ad'),
  ('Products', 'SP'), ('Orders', 'SP'), ('Requests', 'SP'), ('Services', 'SP'), ('Targeting', 'SP'), ('Users', 'SP');

CREATE TABLE RolePermission (
  RoleID INT NOT NULL,
  Funct_Id INT NOT NULL,
  Permission VARCHAR(20) NOT NULL,
  PRIMARY KEY (RoleID, Funct_Id)
);

CREATE TABLE UserProfile (
  Mem_ID INT AUTO_INCREMENT PRIMARY KEY,
  Mem_Name VARCHAR(100) NOT NULL,
  Mem_LName VARCHAR(100) NULL,
  Email VARCHAR(200) NULL,
  Mem_UserName VARCHAR(100) NULL,
  Mem_Password VARCHAR(200) NULL,
  Mem_photo VARCHAR(300) NULL,
  Mem_Gender VARCHAR(10) NULL,
  Mem_Address VARCHAR(300) NULL,
  Mem_CountryID INT NULL,
  Mem_StateID INT NULL,
  Mem_CityID INT NULL,
  Mem_ZipCode VARCHAR(20) NULL,
  Mem_DOB DATE NULL,
  Mem_Active TINYINT(1) NOT NULL DEFAULT 1
);

CREATE TABLE FreindRequest (
  FriendList_Id INT AUTO_INCREMENT PRIMARY KEY,
  Mem_id1 INT NOT NULL,
  Mem_id2 INT NOT NULL,
  Status INT NOT NULL DEFAULT 0
);

CREATE TABLE ServiceProvider (
  ServiceProvider_ID INT AUTO_INCREMENT PRIMARY KEY,
  Mem_id INT NULL,
  ServiceProvider_Name VARCHAR(200) NOT NULL,
  ServiceProvider_Address VARCHAR(300) NULL,
  ServiceProvider_CountryID INT NULL,
  ServiceProvider_StateID INT NULL,
  ServiceProvider_CityID INT NULL,
  ServiceProvider_Zip VARCHAR(20) NULL,
  ServiceProvider_Tel VARCHAR(50) NULL,
  ServiceProvider_Fax VARCHAR(50) NULL,
  Industry_ID INT NULL,
  BusinessType_ID INT NULL,
  Community_ID INT NULL,
  ServiceProvider_Email VARCHAR(200) NULL,
  ServiceProvider_UserName VARCHAR(100) NULL,
  ServiceProvider_Password VARCHAR(200) NULL,
  Status INT NOT NULL DEFAULT 1,
  Email_confirm INT NOT NULL DEFAULT 0,
  ServiceProvider_Photo VARCHAR(300) NULL
);

CREATE TABLE ServiceProviderAvailability (
  ServiceProvider_ID INT NOT NULL PRIMARY KEY,
  ServiceAvailability VARCHAR(30) NOT NULL,
  Mon INT NULL, Mon_S VARCHAR(10) NULL, Mon_E VARCHAR(10) NULL,
  Tue INT NULL, Tue_S VARCHAR(10) NULL, Tue_E VARCHAR(10) NULL,
  Wed INT NULL, Wed_S VARCHAR(10) NULL, Wed_E VARCHAR(10) NULL,
  Thur INT NULL, Thur_S VARCHAR(10) NULL, Thur_E VARCHAR(10) NULL,
  Fri INT NULL, Fri_S VARCHAR(10) NULL, Fri_E VARCHAR(10) NULL,
  Sat INT NULL, Sat_S VARCHAR(10) NULL, Sat_E VARCHAR(10) NULL,
  Sun INT NULL, Sun_S VARCHAR(10) NULL, Sun_E VARCHAR(10) NULL,
  Start_Date VARCHAR(20) NULL, End_Date VARCHAR(20) NULL,
  Start_Time VARCHAR(10) NULL, End_Time VARCHAR(10) NULL
);

CREATE TABLE MemberChat (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  FromMemId INT NOT NULL,
  ToMemId INT NOT NULL,
  Message TEXT NOT NULL,
  SentDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE Mem_Album (
  Album_id INT AUTO_INCREMENT PRIMARY KEY,
  Mem_id INT NOT NULL,
  Album_name VARCHAR(200) NOT NULL,
  Album_cover_id INT NULL,
  Album_date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE Mem_Photos (
  Photo_id INT AUTO_INCREMENT PRIMARY KEY,
  Mem_id INT NOT NULL,
  Album_id INT NOT NULL,
  Photo_name VARCHAR(300) NOT NULL,
  Cam_photo_id INT NOT NULL DEFAULT 0,
  Photo_date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  Status INT NOT NULL DEFAULT 1
);

CREATE TABLE Colors (
  ColorId INT AUTO_INCREMENT PRIMARY KEY,
  ColorName VARCHAR(50) NOT NULL,
  ColorCode VARCHAR(10) NOT NULL
);
INSERT INTO Colors (ColorName, ColorCode) VALUES ('Black', '#000000'), ('White', '#FFFFFF'), ('Red', '#FF0000'), ('Green', '#008000'), ('Blue', '#0000FF');

CREATE TABLE Sizes (
  sizeId INT AUTO_INCREMENT PRIMARY KEY,
  Size VARCHAR(20) NOT NULL
);
INSERT INTO Sizes (Size) VALUES ('S'), ('M'), ('L'), ('XL');

CREATE TABLE Product (
  ID INT AUTO_INCREMENT PRIMARY KEY,
  CategoryId INT NULL,
  Sub_CategoryId INT NULL,
  ProductTypeId INT NULL,
  Service_Offer_Id INT NULL,
  SKU VARCHAR(100) NULL,
  Name VARCHAR(200) NOT NULL,
  Description TEXT NULL,
  ShortSummary VARCHAR(500) NULL,
  Weight VARCHAR(50) NULL,
  Dimension VARCHAR(100) NULL,
  ShippingCharge INT NOT NULL DEFAULT 0,
  Discount DOUBLE NOT NULL DEFAULT 0,
  DiscountType INT NOT NULL DEFAULT 0,
  ServiceProvider_ID INT NULL,
  ServiceUrl VARCHAR(300) NULL,
  OfferId INT NOT NULL DEFAULT 0,
  SearchKeywords VARCHAR(500) NULL,
  Popular_Product INT NOT NULL DEFAULT 0,
  Featured_Product INT NOT NULL DEFAULT 0,
  Status INT NOT NULL DEFAULT 1,
  EntryDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE ProductInventory (
  InventoryId INT AUTO_INCREMENT PRIMARY KEY,
  Product_Id INT NOT NULL,
  ColorId INT NULL,
  Quantity INT NOT NULL DEFAULT 0,
  sizeId INT NULL,
  Price DOUBLE NOT NULL DEFAULT 0
);

CREATE TABLE ProductMedia (
  Media_Id INT AUTO_INCREMENT PRIMARY KEY,
  Product_Id INT NOT NULL,
  ColorId INT NULL,
  Media_name VARCHAR(300) NULL,
  Media_path VARCHAR(300) NULL,
  MediaType VARCHAR(20) NULL,
  FeatureMedia INT NOT NULL DEFAULT 0,
  UploadedBy INT NULL
);

CREATE TABLE ProductAttributes (
  id INT AUTO_INCREMENT PRIMARY KEY,
  Product_Id INT NOT NULL,
  AttributeId INT NOT NULL,
  AttributeValue VARCHAR(200) NULL
);

CREATE TABLE TalentPost (
  TalentId INT AUTO_INCREMENT PRIMARY KEY,
  MemId INT NOT NULL,
  Talent_Description TEXT NULL,
  Share_Status INT NOT NULL DEFAULT 0,
  Entry_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE TalentMedia (
  MediaId INT AUTO_INCREMENT PRIMARY KEY,
  TalentId INT NOT NULL,
  MemId INT NOT NULL,
  MediaPath VARCHAR(300) NOT NULL,
  MediaType VARCHAR(10) NOT NULL
);

CREATE TABLE TalentComment (
  CommentId INT AUTO_INCREMENT PRIMARY KEY,
  TalentId INT NOT NULL,
  MemId INT NOT NULL,
  Comments TEXT NOT NULL,
  EntryDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE TalentLike (
  TalentId INT NOT NULL,
  MemId INT NOT NULL,
  PRIMARY KEY (TalentId, MemId)
);

-- One row per user connected to support chat; Chat_Join is 1 once an admin joined the chat.
CREATE TABLE SupportChatUser (
  id INT AUTO_INCREMENT PRIMARY KEY,
  ConnectionId VARCHAR(100) NOT NULL,
  UserId INT NOT NULL,
  UserType VARCHAR(10) NOT NULL,
  IsConnected INT NOT NULL DEFAULT 1,
  Chat_Join INT NOT NULL DEFAULT 0,
  Chat_Join_By INT NULL,
  Chat_Join_UserType VARCHAR(10) NULL,
  Chat_Join_ConnId VARCHAR(100) NULL,
  EntryDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE SupportChatMessage (
  id INT AUTO_INCREMENT PRIMARY KEY,
  sentby INT NOT NULL,
  sentUserType VARCHAR(10) NOT NULL,
  sentto INT NOT NULL,
  receivUserType VARCHAR(10) NOT NULL,
  Chat_Message TEXT NOT NULL,
  ReadMsg INT NOT NULL DEFAULT 0,
  SentDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE MemCommunity (
  CommunityId INT AUTO_INCREMENT PRIMARY KEY,
  CommunityName VARCHAR(200) NOT NULL,
  IndustryId INT NULL,
  BusinessId INT NULL,
  MemId INT NOT NULL,
  Status INT NOT NULL DEFAULT 1,
  EntryDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE MemGroup (
  GroupId INT AUTO_INCREMENT PRIMARY KEY,
  CommunityId INT NOT NULL,
  GroupName VARCHAR(200) NOT NULL,
  GroupImg VARCHAR(300) NULL,
  MemId INT NOT NULL,
  Status INT NOT NULL DEFAULT 1,
  EntryDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- Status 0 is an invitation not yet answered, 1 a member of the group.
CREATE TABLE GroupMember (
  MemGId INT AUTO_INCREMENT PRIMARY KEY,
  GroupId INT NOT NULL,
  MemId INT NOT NULL,
  Status INT NOT NULL DEFAULT 0,
  Fav INT NOT NULL DEFAULT 0,
  UNIQUE (GroupId, MemId)
);

CREATE TABLE GroupTopic (
  GroupTopicId INT AUTO_INCREMENT PRIMARY KEY,
  GroupId INT NOT NULL,
  MemId INT NOT NULL,
  GroupTopic VARCHAR(300) NOT NULL,
  GroupDescription TEXT NULL,
  Share_Status INT NOT NULL DEFAULT 0,
  EntryDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE GroupTopicMedia (
  GroupMediaId INT AUTO_INCREMENT PRIMARY KEY,
  GroupTopicId INT NOT NULL,
  MemId INT NOT NULL,
  MediaPath VARCHAR(300) NOT NULL,
  MediaType VARCHAR(20) NULL
);

CREATE TABLE ExperienceTopic (
  ExpTopicId INT AUTO_INCREMENT PRIMARY KEY,
  GroupId INT NOT NULL,
  MemId INT NOT NULL,
  CatID INT NOT NULL,
  Services_Offer_ID INT NOT NULL DEFAULT 0,
  Description TEXT NULL,
  Share_Status INT NOT NULL DEFAULT 0,
  EntryDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- TopicCat tells the kind of topic a comment or like is on: 1 a group topic, 2 an experience topic.
CREATE TABLE TopicComment (
  CommentId INT AUTO_INCREMENT PRIMARY KEY,
  TopicId INT NOT NULL,
  TopicCat INT NOT NULL,
  MemId INT NOT NULL,
  Comments TEXT NOT NULL,
  EntryDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE TopicLike (
  TopicId INT NOT NULL,
  TopicCat INT NOT NULL,
  MemId INT NOT NULL,
  PRIMARY KEY (TopicId, TopicCat, MemId)
);

-- Service and travel offers of service providers; the request pages call an offer a request detail.
CREATE TABLE Services_Offer (
  Services_Offer_ID INT AUTO_INCREMENT PRIMARY KEY,
  Service_Category_Id INT NOT NULL,
  ServiceProvider_ID INT NOT NULL,
  Name VARCHAR(200) NOT NULL,
  Description TEXT NULL,
  Specification TEXT NULL,
  Availability VARCHAR(100) NULL,
  TypeID INT NULL,
  Cost DECIMAL(12, 2) NOT NULL DEFAULT 0,
  Discount DECIMAL(12, 2) NOT NULL DEFAULT 0,
  URL VARCHAR(300) NULL,
  Departure_Date VARCHAR(20) NULL,
  Return_Date VARCHAR(20) NULL,
  Request_Destination VARCHAR(200) NULL,
  CountryId INT NULL,
  StateId INT NULL,
  CityID INT NULL,
  Num_of_Adult INT NULL,
  Num_of_Children INT NULL,
  Num_of_Rooms INT NULL,
  Include_Flight INT NULL,
  OfferType VARCHAR(10) NOT NULL DEFAULT 'Service',
  Status INT NOT NULL DEFAULT 1,
  EntryDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE MarketTarget (
  Target_Id INT AUTO_INCREMENT PRIMARY KEY,
  ServiceProvider_ID INT NOT NULL,
  Target_Name VARCHAR(200) NOT NULL,
  Target_Desc TEXT NULL,
  Target_ServiceCatId INT NOT NULL DEFAULT 0,
  Target_LocationType INT NOT NULL DEFAULT 0,
  Target_Gender INT NOT NULL DEFAULT 0,
  Marital_Status INT NOT NULL DEFAULT 0,
  Age_Range VARCHAR(50) NULL,
  ShowOn INT NOT NULL DEFAULT 0,
  EntryDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- Status 1 includes an item in the target, 0 excludes it.
CREATE TABLE TargetedOffer (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Target_Id INT NOT NULL,
  ServiceOffer_Id INT NOT NULL,
  CatID INT NOT NULL,
  Status INT NOT NULL DEFAULT 1
);

-- CatId 2 targets the named locations (LocationType 1 a country, 2 a state, 3 a city); any other CatId a radius.
CREATE TABLE TargetedLocation (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Target_Id INT NOT NULL,
  CatId INT NOT NULL,
  LocationID INT NOT NULL DEFAULT 0,
  LocationType INT NOT NULL DEFAULT 0,
  Status INT NOT NULL DEFAULT 1,
  Location_Radius VARCHAR(50) NULL
);

CREATE TABLE TargetedGroup (
  Targeted_GroupsId INT AUTO_INCREMENT PRIMARY KEY,
  Target_Id INT NOT NULL,
  GroupId INT NOT NULL,
  Status INT NOT NULL DEFAULT 1
);

CREATE TABLE DiscountType (
  DiscountType INT PRIMARY KEY,
  DiscountTypeName VARCHAR(50) NOT NULL
);
INSERT INTO DiscountType (DiscountType, DiscountTypeName) VALUES (0, 'None'), (1, 'Percentage'), (2, 'Amount');

CREATE TABLE ProductQuestion (
  QuestionId INT AUTO_INCREMENT PRIMARY KEY,
  ProductId INT NOT NULL,
  MemId INT NOT NULL,
  Question TEXT NOT NULL,
  EntryDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE ProductAnswer (
  AnswerId INT AUTO_INCREMENT PRIMARY KEY,
  QuestionId INT NOT NULL,
  MemId INT NOT NULL,
  Answer TEXT NOT NULL,
  EntryDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE ProductRating (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Product_Id INT NOT NULL,
  MemberId INT NOT NULL,
  Product_Rating INT NOT NULL,
  Product_Comment TEXT NULL,
  EntryDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UNIQUE (Product_Id, MemberId)
);

CREATE TABLE ProductLike (
  Product_Id INT NOT NULL,
  MemberId INT NOT NULL,
  PRIMARY KEY (Product_Id, MemberId)
);

CREATE TABLE Cart (
  id INT AUTO_INCREMENT PRIMARY KEY,
  MemId INT NOT NULL,
  productId INT NOT NULL,
  ColorId INT NULL,
  sizeId INT NULL,
  Quantity INT NOT NULL
);

CREATE TABLE Wishlist (
  id INT AUTO_INCREMENT PRIMARY KEY,
  MemId INT NOT NULL,
  ProductId INT NOT NULL,
  UNIQUE (MemId, ProductId)
);

CREATE TABLE BillingAddress (
  AddressId INT AUTO_INCREMENT PRIMARY KEY,
  MemberId INT NOT NULL,
  FirstName VARCHAR(100) NULL,
  LastName VARCHAR(100) NULL,
  AreaCode VARCHAR(10) NULL,
  PhoneNumber VARCHAR(50) NULL,
  PinCode VARCHAR(20) NULL,
  Locality VARCHAR(200) NULL,
  AddressDetail VARCHAR(300) NULL,
  CountryId INT NULL,
  StateId INT NULL,
  CityId INT NULL,
  TypeOfAddr VARCHAR(50) NULL,
  Status INT NOT NULL DEFAULT 1,
  EntryDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE Orders (
  OrderId INT AUTO_INCREMENT PRIMARY KEY,
  MemId INT NOT NULL,
  AddressId INT NULL,
  ServiceProviderId INT NULL,
  PaymentMethod VARCHAR(50) NULL,
  OrderDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE OrderDetail (
  OrderDetailId INT AUTO_INCREMENT PRIMARY KEY,
  OrderId INT NOT NULL,
  ProductId INT NOT NULL,
  Price DOUBLE NOT NULL,
  Discount DOUBLE NOT NULL DEFAULT 0,
  DiscountType INT NOT NULL DEFAULT 0,
  sizeId INT NULL,
  ColorId INT NULL,
  Quantity INT NOT NULL,
  RewardPoint INT NOT NULL DEFAULT 0
);

CREATE TABLE ProductReturn (
  ReturnId INT AUTO_INCREMENT PRIMARY KEY,
  OrderId INT NOT NULL,
  Product_Id INT NOT NULL,
  ReasonId INT NULL,
  Comment TEXT NULL,
  NameInBank VARCHAR(100) NULL,
  BankId INT NULL,
  AccountNumber VARCHAR(50) NULL,
  IFSC VARCHAR(20) NULL,
  EntryDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE Services_Offer_Files (
  id INT AUTO_INCREMENT PRIMARY KEY,
  Services_Offer_ID INT NOT NULL,
  ServiceProvider_ID INT NULL,
  FileType CHAR(2) NOT NULL,
  Filepath VARCHAR(300) NOT NULL,
  status INT NOT NULL DEFAULT 1
);

CREATE TABLE RequestType (
  Request_Type_ID INT PRIMARY KEY,
  Request_Type_Name VARCHAR(50) NOT NULL
);
INSERT INTO RequestType VALUES (1, 'Service'), (2, 'Travel'), (3, 'Product');

CREATE TABLE Request_Status (
  Request_Status_ID INT PRIMARY KEY,
  Status_Name VARCHAR(50) NOT NULL
);
INSERT INTO Request_Status VALUES (1, 'Submitted'), (2, 'Accepted'), (3, 'Scheduled'), (4, 'Completed'), (5, 'Cancelled'), (6, 'Rejected');

-- A member's request on an offer (Request_Details_ID); Request_Share_ID 0 keeps it private, 1 public, 2 for friends.
CREATE TABLE Request_History (
  Request_History_ID INT AUTO_INCREMENT PRIMARY KEY,
  Request_Details_ID INT NOT NULL,
  RN_number VARCHAR(50) NOT NULL,
  Mem_id INT NOT NULL,
  Request_Status_ID INT NOT NULL DEFAULT 1,
  Reason VARCHAR(500) NULL,
  Request_Share_ID INT NOT NULL DEFAULT 0,
  Rating INT NOT NULL DEFAULT 0,
  Source_Name VARCHAR(50) NOT NULL DEFAULT 'Web',
  Request_History_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- A notification to a member about a request; Request_History_Log_Status 0 is unread.
CREATE TABLE Request_History_Log (
  Request_History_Log_ID INT AUTO_INCREMENT PRIMARY KEY,
  Request_History_ID INT NOT NULL,
  Mem_id INT NOT NULL,
  Request_Status_ID INT NOT NULL,
  Request_History_Log_Status INT NOT NULL DEFAULT 0,
  Request_History_Log_Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE RequestLike (
  Request_History_ID INT NOT NULL,
  Mem_id INT NOT NULL,
  PRIMARY KEY (Request_History_ID, Mem_id)
);

CREATE TABLE RequestComment (
  Request_Comment_ID INT AUTO_INCREMENT PRIMARY KEY,
  Request_History_ID INT NOT NULL,
  Mem_id INT NOT NULL,
  Request_Comment_Desc TEXT NOT NULL
);

CREATE TABLE RequestVisitor (
  Visit_id INT AUTO_INCREMENT PRIMARY KEY,
  Request_Details_ID INT NOT NULL,
  Mem_Id INT NULL,
  Location VARCHAR(100) NULL,
  Client_ip VARCHAR(50) NULL,
  Visit_date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE RequestDoc (
  Doc_id INT AUTO_INCREMENT PRIMARY KEY,
  Mem_ID INT NOT NULL,
  Doc_title VARCHAR(200) NULL,
  Doc_name VARCHAR(300) NOT NULL,
  Doc_type VARCHAR(50) NULL,
  FolderId INT NULL,
  Doc_date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- A document shared with a member; statusTo turns 1 once that member read it.
CREATE TABLE DocShare (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  Doc_id INT NOT NULL,
  ShareBy INT NOT NULL,
  sentTo INT NOT NULL,
  statusTo INT NOT NULL DEFAULT 0
);

CREATE TABLE RequestPhoto (
  Req_photo_id INT AUTO_INCREMENT PRIMARY KEY,
  Req_id INT NOT NULL,
  Req_photo_name VARCHAR(300) NOT NULL,
  Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE RequestMovie (
  Req_movie_id INT AUTO_INCREMENT PRIMARY KEY,
  Req_id INT NOT NULL,
  Req_movie_title VARCHAR(200) NULL,
  Req_movie_name VARCHAR(300) NOT NULL,
  Req_movie_date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- Requests as the request pages list them: the offer, its provider's industry and business type, the member.
CREATE VIEW RequestPost AS
SELECT h.Request_History_ID, h.Request_Details_ID, h.RN_number, h.Mem_id AS Mem_Id, h.Request_Status_ID, h.Reason, h.Request_Share_ID,
  h.Rating, h.Source_Name, h.Request_History_Date, s.Status_Name, i.industry_name, b.BusinessType, o.Name AS Request_Title,
  o.Description AS Request_Details_Desc, o.Service_Category_Id, o.ServiceProvider_ID, o.Cost, o.URL, o.Status AS Request_Active,
  o.Departure_Date, o.Return_Date, o.CountryId, o.StateId, o.CityID, o.Num_of_Adult, o.Num_of_Children, o.Num_of_Rooms, o.TypeID,
  CONCAT_WS(' ', m.Mem_Name, m.Mem_LName) AS Mem_Name, m.Mem_photo, m.Email,
  (SELECT COUNT(*) FROM RequestLike l WHERE l.Request_History_ID = h.Request_History_ID) AS likeCount,
  (SELECT COUNT(*) FROM RequestComment c WHERE c.Request_History_ID = h.Request_History_ID) AS commCount,
  IFNULL((SELECT MAX(g.Request_History_Log_Date) FROM Request_History_Log g WHERE g.Request_History_ID = h.Request_History_ID),
    h.Request_History_Date) AS Request__Hist_Log_Date
FROM Request_History h JOIN Services_Offer o ON o.Services_Offer_ID = h.Request_Details_ID
  JOIN ServiceProvider sp ON sp.ServiceProvider_ID = o.ServiceProvider_ID LEFT JOIN Industry i ON i.ID = sp.Industry_ID
  LEFT JOIN BusinessType b ON b.id = sp.BusinessType_ID JOIN UserProfile m ON m.Mem_ID = h.Mem_id
  JOIN Request_Status s ON s.Request_Status_ID = h.Request_Status_ID;
