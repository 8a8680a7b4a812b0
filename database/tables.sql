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
