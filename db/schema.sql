CREATE TABLE IF NOT EXISTS materialdocumenttypeselectsettinggroup (SettingGroupID INT PRIMARY KEY, SettingGroupName VARCHAR(100));
CREATE TABLE IF NOT EXISTS materialdocumenttypeselectsetting (SettingGroupID INT, DocumentTypeID INT);
CREATE TABLE IF NOT EXISTS materialdocumenttypeselectsettingshop (SettingGroupID INT);
CREATE TABLE IF NOT EXISTS documenttype (DocumentTypeID INT, LangID INT, ShopID INT, DocumentTypeName VARCHAR(100));
