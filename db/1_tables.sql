-- One table per entity, named as its procedures name it. Loaded by db/start.
CREATE TABLE `Activity` (
  `Activity_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Start_Date` DATETIME NOT NULL,
  `End_Date` DATETIME NOT NULL,
  `Description` TEXT NULL,
  `Venue` TEXT NULL,
  `User_ID` INT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NOT NULL,
  `Date_Modified` DATETIME NOT NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Activity_ID`)
);

CREATE TABLE `Activity_Event` (
  `Activity_ID` INT NOT NULL,
  `Event_ID` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Activity_ID`, `Event_ID`)
);

CREATE TABLE `Activity_Platform` (
  `Activity_ID` INT NOT NULL,
  `Platform_ID` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Activity_ID`, `Platform_ID`)
);

CREATE TABLE `Archive` (
  `Archive_ID` BIGINT NOT NULL AUTO_INCREMENT,
  `Key_ID` BIGINT NOT NULL,
  `Key_String` TEXT NULL,
  `Archive_Table_ID` INT NOT NULL,
  `Archive_Table_Name` TEXT NULL,
  `Foreign_Transaction_ID` INT NOT NULL,
  `Update_By` INT NOT NULL,
  `Username` TEXT NOT NULL,
  `Serialized` TEXT NULL,
  `Comment` TEXT NULL,
  `Transaction_ID` INT NOT NULL,
  `Date_Added` DATETIME NOT NULL,
  `Date_Modified` DATETIME NOT NULL,
  `Updated_By` INT NOT NULL,
  PRIMARY KEY (`Archive_ID`)
);

CREATE TABLE `Badge` (
  `Badge_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Level` INT NULL,
  `Display_Order` INT NULL,
  `Is_Placeholder` TINYINT(1) NOT NULL,
  `Is_Claim_Group` TINYINT(1) NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Badge_ID`)
);

CREATE TABLE `Claim` (
  `Claim_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `ClaimType_ID` INT NOT NULL,
  `Badge_ID` INT NOT NULL,
  `ValueMessage_ID` INT NULL,
  `Statement_ID` INT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Claim_ID`)
);

CREATE TABLE `ClaimType` (
  `ClaimType_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Description` TEXT NULL,
  `Display_Order` INT NULL,
  `Is_Restricted_Access` TINYINT(1) NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`ClaimType_ID`)
);

CREATE TABLE `Claim_Platform` (
  `Claim_ID` INT NOT NULL,
  `Platform_ID` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Claim_ID`, `Platform_ID`)
);

CREATE TABLE `Classification` (
  `Classification_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Display_Name` TEXT NULL,
  `Description` TEXT NULL,
  `Display_Order` INT NOT NULL,
  `Option_JSON` TEXT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Classification_ID`)
);

CREATE TABLE `ClassificationPlatformRole_Component` (
  `RoleComponent_ID` INT NOT NULL AUTO_INCREMENT,
  `Role_ID` INT NOT NULL,
  `Component_ID` INT NOT NULL,
  `User_Role_ID` INT NULL,
  `Is_Active` TINYINT(1) NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`RoleComponent_ID`)
);

CREATE TABLE `Classification_LayoutContent` (
  `Classification_ID` INT NOT NULL,
  `Component_ID` INT NOT NULL,
  `LayoutType_ID` INT NOT NULL,
  `Content_HTML` TEXT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Classification_ID`, `Component_ID`, `LayoutType_ID`)
);

CREATE TABLE `Classification_Platform` (
  `ID` INT NOT NULL AUTO_INCREMENT,
  `Classification_ID` INT NOT NULL,
  `Platform_ID` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`ID`)
);

CREATE TABLE `Classification_Platform_Component` (
  `ClassificationPlatform_ID` INT NOT NULL,
  `Component_ID` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`ClassificationPlatform_ID`, `Component_ID`)
);

CREATE TABLE `Classification_Platform_Role` (
  `Role_ID` INT NOT NULL AUTO_INCREMENT,
  `Classification_ID` INT NOT NULL,
  `Platform_ID` INT NOT NULL,
  `Name` TEXT NOT NULL,
  `Is_Administrator_Base` TINYINT(1) NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Role_ID`)
);

CREATE TABLE `Component` (
  `Component_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Display_Name` TEXT NULL,
  `Image_Logo_Name` TEXT NULL,
  `Display_Order` INT NOT NULL,
  `Option_JSON` TEXT NULL,
  `LinkEditorForeignType_ID` INT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Component_ID`)
);

CREATE TABLE `Configuration` (
  `Configuration_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Version` TEXT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Configuration_ID`)
);

CREATE TABLE `Content` (
  `Content_ID` INT NOT NULL AUTO_INCREMENT,
  `ContentType_ID` INT NOT NULL,
  `Name` TEXT NOT NULL,
  `Display_Name` TEXT NULL,
  `Content_HTML` TEXT NULL,
  `Content_Text` TEXT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Content_ID`)
);

CREATE TABLE `ContentState` (
  `ContentState_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`ContentState_ID`)
);

CREATE TABLE `ContentType` (
  `ContentType_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`ContentType_ID`)
);

CREATE TABLE `EditorAnnouncement` (
  `Announcement_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `User_ID` INT NULL,
  `Classification_ID` INT NULL,
  `ClassificationPlatform_ID` INT NULL,
  `Component_ID` INT NULL,
  `Content_ID` INT NULL,
  `Expiration_Date` DATETIME NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NOT NULL,
  `Date_Modified` DATETIME NOT NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Announcement_ID`)
);

CREATE TABLE `EditorCriteria` (
  `EditorCriteria_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Description` TEXT NULL,
  `EditorForeignType_ID` INT NOT NULL,
  `Is_Editable` TINYINT(1) NOT NULL,
  `Can_Delete` TINYINT(1) NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`EditorCriteria_ID`)
);

CREATE TABLE `EditorCriteria_File` (
  `EditorCriteria_ID` INT NOT NULL,
  `File_ID` INT NOT NULL,
  `Name` TEXT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`EditorCriteria_ID`, `File_ID`)
);

CREATE TABLE `EditorCriteria_Platform` (
  `EditorCriteria_ID` INT NOT NULL,
  `Platform_ID` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`EditorCriteria_ID`, `Platform_ID`)
);

CREATE TABLE `EditorCriteria_ValueMessage` (
  `EditorCriteria_ID` INT NOT NULL,
  `ValueMessage_ID` INT NOT NULL,
  `Display_Order` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`EditorCriteria_ID`, `ValueMessage_ID`)
);

CREATE TABLE `EditorDataType` (
  `EditorDataType_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`EditorDataType_ID`)
);

CREATE TABLE `EditorForeignType` (
  `EditorForeignType_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`EditorForeignType_ID`)
);

CREATE TABLE `EditorGroup` (
  `EditorGroup_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `ClassificationPlatform_ID` INT NOT NULL,
  `Component_ID` INT NOT NULL,
  `EditorForeignType_ID` INT NULL,
  `Display_Order` INT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`EditorGroup_ID`)
);

CREATE TABLE `EditorGroup_Content` (
  `EditorGroup_ID` INT NOT NULL,
  `Parent_Content_ID` INT NOT NULL,
  `Content_ID` INT NOT NULL,
  `ContentState_ID` INT NOT NULL,
  `Display_Order` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`EditorGroup_ID`, `Parent_Content_ID`, `Content_ID`)
);

CREATE TABLE `EditorGroup_Criteria` (
  `EditorGroup_ID` INT NOT NULL,
  `EditorCriteria_ID` INT NOT NULL,
  `Display_Order` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`EditorGroup_ID`, `EditorCriteria_ID`)
);

CREATE TABLE `EditorGroup_ForeignPermission` (
  `EditorGroup_ID` INT NOT NULL,
  `EditorForeignType_ID` INT NOT NULL,
  `Entity_ID` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`EditorGroup_ID`, `EditorForeignType_ID`, `Entity_ID`)
);

CREATE TABLE `EditorLayoutType` (
  `LayoutType_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`LayoutType_ID`)
);

CREATE TABLE `EditorRationale` (
  `Rationale_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Content_HTML` TEXT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Rationale_ID`)
);

CREATE TABLE `EditorRationale_Platform` (
  `Rationale_ID` INT NOT NULL,
  `Platform_ID` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Rationale_ID`, `Platform_ID`)
);

CREATE TABLE `EditorResource` (
  `Resource_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `RepositoryResource_ID` INT NULL,
  `File_ID` INT NULL,
  `ThumbnailFile_ID` INT NULL,
  `Description` TEXT NULL,
  `Is_Restricted_Role` TINYINT(1) NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Resource_ID`)
);

CREATE TABLE `EditorResourceCategory` (
  `Category_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Description` TEXT NULL,
  `Display_Order` INT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Category_ID`)
);

CREATE TABLE `EditorResourceCategory_Component` (
  `Category_ID` INT NOT NULL,
  `Component_ID` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Category_ID`, `Component_ID`)
);

CREATE TABLE `EditorResourceCategory_File` (
  `Category_ID` INT NOT NULL,
  `Resource_ID` INT NOT NULL,
  `Display_Order` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Category_ID`, `Resource_ID`)
);

CREATE TABLE `EditorResource_Platform` (
  `Resource_ID` INT NOT NULL,
  `Platform_ID` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Resource_ID`, `Platform_ID`)
);

CREATE TABLE `EditorResource_Role` (
  `Resource_ID` INT NOT NULL,
  `Role_ID` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Resource_ID`, `Role_ID`)
);

CREATE TABLE `EditorScenarioCategory` (
  `Category_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Display_Order` INT NOT NULL,
  `Is_Editable` TINYINT(1) NOT NULL,
  `Reference_Component_ID` INT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Category_ID`)
);

CREATE TABLE `EditorScenarioGroup` (
  `Group_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Display_Order` INT NOT NULL,
  `Category_ID` INT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Group_ID`)
);

CREATE TABLE `EditorScenarioGroup_Content` (
  `Classification_ID` INT NOT NULL,
  `ScenarioGroup_ID` INT NOT NULL,
  `Content_HTML` TEXT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Classification_ID`, `ScenarioGroup_ID`)
);

CREATE TABLE `EditorScenarioGroup_SectionContent` (
  `Classification_ID` INT NOT NULL,
  `ScenarioGroup_ID` INT NOT NULL,
  `ScenarioSection_ID` INT NOT NULL,
  `Content_HTML` TEXT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Classification_ID`, `ScenarioGroup_ID`, `ScenarioSection_ID`)
);

CREATE TABLE `EditorScenarioSection` (
  `Section_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Display_Order` INT NOT NULL,
  `Is_Editable` TINYINT(1) NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Section_ID`)
);

CREATE TABLE `EditorSituation` (
  `Situation_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Classification_ID` INT NOT NULL,
  `ScenarioGroup_ID` INT NOT NULL,
  `Content_HTML` TEXT NULL,
  `Display_Order` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Situation_ID`)
);

CREATE TABLE `EditorSituation_Rationale` (
  `Situation_ID` INT NOT NULL,
  `Rationale_ID` INT NOT NULL,
  `Display_Order` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Situation_ID`, `Rationale_ID`)
);

CREATE TABLE `EditorTempUserFilterValue` (
  `Filter_ID` VARCHAR(255) NOT NULL,
  `User_ID` INT NOT NULL,
  `Entity_Type_ID` INT NOT NULL,
  `Item_ID` INT NOT NULL,
  `Filter_Value_Numeric` INT NULL,
  `Filter_Value_Text` TEXT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Filter_ID`, `User_ID`, `Entity_Type_ID`, `Item_ID`)
);

CREATE TABLE `Event` (
  `Event_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Start_Date` DATETIME NOT NULL,
  `End_Date` DATETIME NOT NULL,
  `Description` TEXT NULL,
  `Venue` TEXT NULL,
  `User_ID` INT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NOT NULL,
  `Date_Modified` DATETIME NOT NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Event_ID`)
);

CREATE TABLE `Event_Platform` (
  `Event_ID` INT NOT NULL,
  `Platform_ID` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Event_ID`, `Platform_ID`)
);

CREATE TABLE `ExternalFile` (
  `File_ID` INT NOT NULL AUTO_INCREMENT,
  `Content_Type` TEXT NULL,
  `Subsection_ID` INT NOT NULL,
  `Name` TEXT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`File_ID`)
);

CREATE TABLE `ExternalPresentation` (
  `Presentation_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Num_Versions` INT NOT NULL,
  `Last_Version_ID` INT NULL,
  `Is_Active` TINYINT(1) NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Presentation_ID`)
);

CREATE TABLE `ExternalPresentation_Version` (
  `Version_ID` INT NOT NULL AUTO_INCREMENT,
  `Presentation_ID` INT NOT NULL,
  `Name` TEXT NOT NULL,
  `Display_Order` INT NOT NULL,
  `Parent_Version_ID` INT NULL,
  `Description` TEXT NULL,
  `Version_No` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Version_ID`)
);

CREATE TABLE `ExternalSection` (
  `Section_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Display_Name` TEXT NULL,
  `Order_No` INT NOT NULL,
  `Presentation_Version_ID` INT NOT NULL,
  `Parent_Section_ID` INT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Section_ID`)
);

CREATE TABLE `ExternalSection_Subsection` (
  `Section_ID` INT NOT NULL,
  `Subsection_ID` INT NOT NULL,
  `SubsectionType_ID` INT NULL,
  `Order_No` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Section_ID`, `Subsection_ID`)
);

CREATE TABLE `ExternalSubsection` (
  `Subsection_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Display_Name` TEXT NULL,
  `Content` TEXT NULL,
  `Notes` TEXT NULL,
  `Theme_ID` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Subsection_ID`)
);

CREATE TABLE `ExternalSubsectionType` (
  `SubsectionType_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`SubsectionType_ID`)
);

CREATE TABLE `ExternalToken` (
  `Token_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `TokenType_ID` INT NOT NULL,
  `Display_Name` TEXT NULL,
  `Description` TEXT NULL,
  `Content_JSON` TEXT NULL,
  `Content_Text` TEXT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Token_ID`)
);

CREATE TABLE `ExternalTokenType` (
  `TokenType_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`TokenType_ID`)
);

CREATE TABLE `File` (
  `File_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Extension` TEXT NULL,
  `Size` BIGINT NULL,
  `Is_External` TINYINT(1) NOT NULL,
  `External_Link` TEXT NULL,
  `MD5` TEXT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NOT NULL,
  `Date_Modified` DATETIME NOT NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`File_ID`)
);

CREATE TABLE `KeyOpinionLeader` (
  `KeyOpinionLeader_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Description` TEXT NULL,
  `Organization` TEXT NULL,
  `Title` TEXT NULL,
  `Is_Published` TINYINT(1) NOT NULL,
  `Has_Development_Plan` TINYINT(1) NOT NULL,
  `Company_User_ID` INT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NOT NULL,
  `Date_Modified` DATETIME NOT NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`KeyOpinionLeader_ID`)
);

CREATE TABLE `KeyOpinionLeader_Activity` (
  `KeyOpinionLeader_ID` INT NOT NULL,
  `Activity_ID` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`KeyOpinionLeader_ID`, `Activity_ID`)
);

CREATE TABLE `KeyOpinionLeader_Comment` (
  `Comment_ID` INT NOT NULL AUTO_INCREMENT,
  `KeyOpinionLeader_ID` INT NOT NULL,
  `User_ID` INT NOT NULL,
  `Posted_On` DATETIME NOT NULL,
  `Comment_Text` TEXT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NOT NULL,
  `Date_Modified` DATETIME NOT NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Comment_ID`)
);

CREATE TABLE `KeyOpinionLeader_Event` (
  `KeyOpinionLeader_ID` INT NOT NULL,
  `Event_ID` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`KeyOpinionLeader_ID`, `Event_ID`)
);

CREATE TABLE `KeyOpinionLeader_Platform` (
  `KeyOpinionLeader_ID` INT NOT NULL,
  `Platform_ID` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`KeyOpinionLeader_ID`, `Platform_ID`)
);

CREATE TABLE `KeyOpinionLeader_Study` (
  `KeyOpinionLeader_ID` INT NOT NULL,
  `Study_ID` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`KeyOpinionLeader_ID`, `Study_ID`)
);

CREATE TABLE `ModelContentType` (
  `ModelContentType_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`ModelContentType_ID`)
);

CREATE TABLE `ModelEntityType` (
  `ModelEntityType_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`ModelEntityType_ID`)
);

CREATE TABLE `ModelProperty` (
  `ModelProperty_ID` INT NOT NULL AUTO_INCREMENT,
  `Model_ID` TEXT NULL,
  `Name` TEXT NOT NULL,
  `Reference_Name` TEXT NULL,
  `Reference_Range_Start` INT NULL,
  `Reference_Range_End` INT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`ModelProperty_ID`)
);

CREATE TABLE `ModelReferenceScenario` (
  `Scenario_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Tag` TEXT NULL,
  `Is_Current` TINYINT(1) NOT NULL,
  `Is_Default` TINYINT(1) NOT NULL,
  `Scenario_Binary_Text` TEXT NULL,
  `Version_No` INT NULL,
  `Model_ID` TEXT NULL,
  `User_ID` INT NOT NULL,
  `Share_Type_ID` SMALLINT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Scenario_ID`)
);

CREATE TABLE `ModelScenario` (
  `Scenario_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Is_Default` TINYINT(1) NOT NULL,
  `Scenario_JSON` TEXT NULL,
  `Scenario_XML` TEXT NULL,
  `Model_ID` TEXT NULL,
  `User_ID` INT NOT NULL,
  `Share_Type_ID` SMALLINT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Scenario_ID`)
);

CREATE TABLE `ModelScenarioTemp` (
  `Model_ID` VARCHAR(255) NOT NULL,
  `Tag` VARCHAR(255) NOT NULL,
  `User_ID` INT NOT NULL,
  `Scenario_ID` INT NULL,
  `Scenario_Text` TEXT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Model_ID`, `Tag`, `User_ID`)
);

CREATE TABLE `ModelScenario_Content` (
  `ModelScenario_Content_ID` INT NOT NULL AUTO_INCREMENT,
  `ModelContentType_ID` INT NOT NULL,
  `Scenario_ID` INT NOT NULL,
  `Name` TEXT NOT NULL,
  `Content` TEXT NULL,
  `Display_Order` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`ModelScenario_Content_ID`)
);

CREATE TABLE `ModelScenario_PropertyDetail` (
  `Scenario_ID` INT NOT NULL,
  `ModelProperty_ID` INT NOT NULL,
  `Reference_Index` INT NOT NULL,
  `Value` TEXT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Scenario_ID`, `ModelProperty_ID`, `Reference_Index`)
);

CREATE TABLE `Module` (
  `Module_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `ModuleType_ID` INT NOT NULL,
  `Is_Role_Assignable` TINYINT(1) NOT NULL,
  `Display_Name` TEXT NULL,
  `Arguments` TEXT NULL,
  `Arguments_JSON` TEXT NULL,
  `Module_Settings_Class` TEXT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Module_ID`)
);

CREATE TABLE `ModuleType` (
  `ModuleType_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`ModuleType_ID`)
);

CREATE TABLE `OfflineSyncToken` (
  `Token_ID` INT NOT NULL AUTO_INCREMENT,
  `User_ID` INT NOT NULL,
  `Num_Selection` INT NOT NULL,
  `Num_Available` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Token_ID`)
);

CREATE TABLE `Platform` (
  `Platform_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Display_Name` TEXT NULL,
  `Description` TEXT NULL,
  `Icon_HTML` TEXT NULL,
  `Display_Order` INT NOT NULL,
  `Option_JSON` TEXT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Platform_ID`)
);

CREATE TABLE `Platform_DefaultRequestRole` (
  `Platform_ID` INT NOT NULL,
  `Role_ID` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Platform_ID`, `Role_ID`)
);

CREATE TABLE `Reference_File` (
  `Statement_ID` INT NOT NULL,
  `File_ID` INT NOT NULL,
  `Name` TEXT NOT NULL,
  `Display_Order` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Statement_ID`, `File_ID`)
);

CREATE TABLE `RepositoryCategory` (
  `Category_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `TitlePopupEdit` TEXT NULL,
  `TitlePopupView` TEXT NULL,
  `Context_DocumentType_ID` INT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Category_ID`)
);

CREATE TABLE `RepositoryCategory_Field` (
  `Category_ID` INT NOT NULL,
  `Field_ID` INT NOT NULL,
  `Display_Order` INT NOT NULL,
  `Is_Default_UserField` TINYINT(1) NOT NULL,
  `Is_Visble_UserField` TINYINT(1) NOT NULL,
  `Is_Add_Visible_UserField` TINYINT(1) NOT NULL,
  `Is_Restrict_ViewMode` TINYINT(1) NOT NULL,
  `Can_Remove_UserField` TINYINT(1) NOT NULL,
  `Is_Required` TINYINT(1) NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Category_ID`, `Field_ID`)
);

CREATE TABLE `RepositoryDocumentType` (
  `DocumentType_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Display_Order` INT NOT NULL,
  `Is_Restricted_View` TINYINT(1) NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NOT NULL,
  `Date_Modified` DATETIME NOT NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`DocumentType_ID`)
);

CREATE TABLE `RepositoryDocumentType_Component` (
  `DocumentType_ID` INT NOT NULL,
  `Component_ID` INT NOT NULL,
  `Is_Visible` TINYINT(1) NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`DocumentType_ID`, `Component_ID`)
);

CREATE TABLE `RepositoryField` (
  `Field_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `EditorDataType_ID` INT NOT NULL,
  `Is_Formatted` TINYINT(1) NOT NULL,
  `TooltipHTML` TEXT NULL,
  `Property_Path` TEXT NULL,
  `Class_Property_Path` TEXT NULL,
  `Option_JSON` TEXT NULL,
  `From_SQL` TEXT NULL,
  `Column_SQL` TEXT NULL,
  `Is_Scalar_Column` TINYINT(1) NOT NULL,
  `Filter_Entity_Type_ID` INT NULL,
  `Filter_Query_SQL` TEXT NULL,
  `Filter_Is_Numeric_Field` TINYINT(1) NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Field_ID`)
);

CREATE TABLE `RepositoryResource` (
  `Resource_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `DocumentType_ID` INT NULL,
  `File_ID` INT NULL,
  `User_ID` INT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NOT NULL,
  `Date_Modified` DATETIME NOT NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Resource_ID`)
);

CREATE TABLE `RepositoryResource_Activity` (
  `Resource_ID` INT NOT NULL,
  `Activity_ID` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Resource_ID`, `Activity_ID`)
);

CREATE TABLE `RepositoryResource_Event` (
  `Resource_ID` INT NOT NULL,
  `Event_ID` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Resource_ID`, `Event_ID`)
);

CREATE TABLE `RepositoryResource_KeyOpinionLeader` (
  `Resource_ID` INT NOT NULL,
  `KeyOpinionLeader_ID` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Resource_ID`, `KeyOpinionLeader_ID`)
);

CREATE TABLE `RepositoryResource_Platform` (
  `Resource_ID` INT NOT NULL,
  `Platform_ID` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Resource_ID`, `Platform_ID`)
);

CREATE TABLE `RepositoryResource_Statement` (
  `Resource_ID` INT NOT NULL,
  `Statement_ID` INT NOT NULL,
  `Name` TEXT NOT NULL,
  `Display_Order` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Resource_ID`, `Statement_ID`)
);

CREATE TABLE `RepositoryResource_Study` (
  `Study_ID` INT NOT NULL,
  `Resource_ID` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NOT NULL,
  `Date_Modified` DATETIME NOT NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Study_ID`)
);

CREATE TABLE `RepositoryResource_UserFavorite` (
  `Resource_ID` INT NOT NULL,
  `User_ID` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NOT NULL,
  `Date_Modified` DATETIME NOT NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Resource_ID`, `User_ID`)
);

CREATE TABLE `RepositoryUserView_Field` (
  `View_ID` INT NOT NULL,
  `Field_ID` INT NOT NULL,
  `Display_Order` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`View_ID`, `Field_ID`)
);

CREATE TABLE `Repository_UserView` (
  `View_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `User_ID` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NOT NULL,
  `Date_Modified` DATETIME NOT NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`View_ID`)
);

CREATE TABLE `Role` (
  `Role_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Is_Administrator_Base` TINYINT(1) NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Role_ID`)
);

CREATE TABLE `Role_Ranking` (
  `Role_ID` INT NOT NULL,
  `Rank_Level` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NOT NULL,
  `Date_Modified` DATETIME NOT NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Role_ID`)
);

CREATE TABLE `Share_Type` (
  `Share_Type_ID` SMALLINT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Desription` TEXT NULL,
  PRIMARY KEY (`Share_Type_ID`)
);

CREATE TABLE `Statement` (
  `Statement_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Statement_ID`)
);

CREATE TABLE `Statement_Content` (
  `Statement_ID` INT NOT NULL,
  `Content_ID` INT NOT NULL,
  `Display_Order` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Statement_ID`, `Content_ID`)
);

CREATE TABLE `Study` (
  `Study_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Source` TEXT NULL,
  `Start_Date` DATETIME NULL,
  `End_Date` DATETIME NULL,
  `Is_Full_Start_Date` TINYINT(1) NULL,
  `Is_Full_End_Date` TINYINT(1) NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Study_ID`)
);

CREATE TABLE `StudyField` (
  `Field_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `EditorDataType_ID` INT NOT NULL,
  `Is_Required` TINYINT(1) NOT NULL,
  `Is_Formatted` TINYINT(1) NOT NULL,
  `Display_Order` INT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Field_ID`)
);

CREATE TABLE `StudyField_Value` (
  `Study_ID` INT NOT NULL,
  `Field_ID` INT NOT NULL,
  `Value` TEXT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Study_ID`, `Field_ID`)
);

CREATE TABLE `Study_Platform` (
  `Study_ID` INT NOT NULL,
  `Platform_ID` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Study_ID`, `Platform_ID`)
);

CREATE TABLE `Study_User` (
  `Study_ID` INT NOT NULL,
  `User_ID` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NOT NULL,
  `Date_Modified` DATETIME NOT NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Study_ID`, `User_ID`)
);

CREATE TABLE `User` (
  `User_ID` INT NOT NULL AUTO_INCREMENT,
  `Username` TEXT NOT NULL,
  `First_Name` TEXT NULL,
  `Last_Name` TEXT NULL,
  `Email` TEXT NULL,
  `Password_Encrypted` TEXT NULL,
  `Last_Login` DATETIME NULL,
  `Login_Num` INT NOT NULL,
  `Is_Deleted` TINYINT(1) NOT NULL,
  `Is_Locked` TINYINT(1) NOT NULL,
  `Reset_Code` TEXT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`User_ID`)
);

CREATE TABLE `User_AccountHistory` (
  `User_ID` INT NOT NULL,
  `Num_Failed_Login` INT NULL,
  `Is_Account_Locked` TINYINT(1) NOT NULL,
  `Locked_On` DATETIME NULL,
  `Last_Password_Reset` DATETIME NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NOT NULL,
  `Date_Modified` DATETIME NOT NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`User_ID`)
);

CREATE TABLE `User_ActiveDirectory` (
  `User_ID` INT NOT NULL,
  `Domain` TEXT NULL,
  `Username` TEXT NOT NULL,
  `IsEmailRequest` TINYINT(1) NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`User_ID`)
);

CREATE TABLE `User_Cache` (
  `User_ID` INT NOT NULL,
  `Version` TEXT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`User_ID`)
);

CREATE TABLE `User_ClassificationComponentSetting` (
  `User_ID` INT NOT NULL,
  `Classification_ID` INT NOT NULL,
  `Component_ID` INT NOT NULL,
  `Name` VARCHAR(255) NOT NULL,
  `JSON` TEXT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NOT NULL,
  `Date_Modified` DATETIME NOT NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`User_ID`, `Classification_ID`, `Component_ID`, `Name`)
);

CREATE TABLE `User_ClassificationPlatformRole` (
  `User_ID` INT NOT NULL,
  `Role_ID` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`User_ID`, `Role_ID`)
);

CREATE TABLE `User_ContentExport` (
  `ClassificationPlatform_ID` INT NOT NULL,
  `User_ID` INT NOT NULL,
  `EditorGroup_ID` INT NOT NULL,
  `Content_ID` INT NOT NULL,
  `ValueMessage_ID` INT NOT NULL,
  `Statement_ID` INT NOT NULL,
  `Display_Order` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`ClassificationPlatform_ID`, `User_ID`, `EditorGroup_ID`, `Content_ID`, `ValueMessage_ID`, `Statement_ID`)
);

CREATE TABLE `User_EditorAnnouncement` (
  `User_ID` INT NOT NULL,
  `Announcement_ID` INT NOT NULL,
  `Is_Viewed` TINYINT(1) NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NOT NULL,
  `Date_Modified` DATETIME NOT NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`User_ID`, `Announcement_ID`)
);

CREATE TABLE `User_PresentationBuilderDetail` (
  `Mapping_User_ID` VARCHAR(255) NOT NULL,
  `User_ID` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`Mapping_User_ID`)
);

CREATE TABLE `User_Role` (
  `User_ID` INT NOT NULL,
  `Role_ID` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`User_ID`, `Role_ID`)
);

CREATE TABLE `ValueMessage` (
  `ValueMessage_ID` INT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`ValueMessage_ID`)
);

CREATE TABLE `ValueMessage_Badge` (
  `ValueMessage_ID` INT NOT NULL,
  `Badge_ID` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`ValueMessage_ID`, `Badge_ID`)
);

CREATE TABLE `ValueMessage_Platform` (
  `ValueMessage_ID` INT NOT NULL,
  `Platform_ID` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`ValueMessage_ID`, `Platform_ID`)
);

CREATE TABLE `ValueMessage_Statement` (
  `ValueMessage_ID` INT NOT NULL,
  `Statement_ID` INT NOT NULL,
  `Display_Order` INT NOT NULL,
  `Transaction_ID` INT NULL,
  `Date_Added` DATETIME NULL,
  `Date_Modified` DATETIME NULL,
  `Updated_By` INT NULL,
  PRIMARY KEY (`ValueMessage_ID`, `Statement_ID`)
);
