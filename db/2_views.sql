-- One view per entity: its row and the display columns that the data-access layer reads. Loaded by db/start.
CREATE VIEW `vw_Activity` AS SELECT t.*
FROM `Activity` t;

CREATE VIEW `vw_Activity_Event` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `Activity` r WHERE r.`Activity_ID` = t.`Activity_ID`), '') AS `Activity_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Event` r WHERE r.`Event_ID` = t.`Event_ID`), '') AS `Event_ID_Name`
FROM `Activity_Event` t;

CREATE VIEW `vw_Activity_Platform` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `Activity` r WHERE r.`Activity_ID` = t.`Activity_ID`), '') AS `Activity_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Platform` r WHERE r.`Platform_ID` = t.`Platform_ID`), '') AS `Platform_ID_Name`
FROM `Activity_Platform` t;

CREATE VIEW `vw_Archive` AS SELECT t.*
FROM `Archive` t;

CREATE VIEW `vw_Badge` AS SELECT t.*
FROM `Badge` t;

CREATE VIEW `vw_Claim` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `ClaimType` r WHERE r.`ClaimType_ID` = t.`ClaimType_ID`), '') AS `ClaimType_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Badge` r WHERE r.`Badge_ID` = t.`Badge_ID`), '') AS `Badge_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `ValueMessage` r WHERE r.`ValueMessage_ID` = t.`ValueMessage_ID`), '') AS `ValueMessage_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Statement` r WHERE r.`Statement_ID` = t.`Statement_ID`), '') AS `Statement_ID_Name`
FROM `Claim` t;

CREATE VIEW `vw_ClaimType` AS SELECT t.*
FROM `ClaimType` t;

CREATE VIEW `vw_Claim_Platform` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `Claim` r WHERE r.`Claim_ID` = t.`Claim_ID`), '') AS `Claim_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Platform` r WHERE r.`Platform_ID` = t.`Platform_ID`), '') AS `Platform_ID_Name`
FROM `Claim_Platform` t;

CREATE VIEW `vw_Classification` AS SELECT t.*
FROM `Classification` t;

CREATE VIEW `vw_ClassificationPlatformRole_Component` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `Classification_Platform_Role` r WHERE r.`Role_ID` = t.`Role_ID`), '') AS `Role_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Component` r WHERE r.`Component_ID` = t.`Component_ID`), '') AS `Component_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Role` r WHERE r.`Role_ID` = t.`User_Role_ID`), '') AS `User_Role_ID_Name`
FROM `ClassificationPlatformRole_Component` t;

CREATE VIEW `vw_Classification_LayoutContent` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `Classification` r WHERE r.`Classification_ID` = t.`Classification_ID`), '') AS `Classification_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Component` r WHERE r.`Component_ID` = t.`Component_ID`), '') AS `Component_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `EditorLayoutType` r WHERE r.`LayoutType_ID` = t.`LayoutType_ID`), '') AS `LayoutType_ID_Name`
FROM `Classification_LayoutContent` t;

CREATE VIEW `vw_Classification_Platform` AS SELECT t.*,
  COALESCE((SELECT r.`Display_Order` FROM `Platform` r WHERE r.`Platform_ID` = t.`Platform_ID`), 0) AS `Platform_Display_Order`,
  COALESCE((SELECT r.`Display_Name` FROM `Platform` r WHERE r.`Platform_ID` = t.`Platform_ID`), '') AS `Platform_Display_Name`,
  COALESCE((SELECT COALESCE(r.`Display_Name`, r.`Name`) FROM `Platform` r WHERE r.`Platform_ID` = t.`Platform_ID`), '') AS `Platform_Label_Name`,
  COALESCE((SELECT r.`Name` FROM `Classification` r WHERE r.`Classification_ID` = t.`Classification_ID`), '') AS `Classification_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Platform` r WHERE r.`Platform_ID` = t.`Platform_ID`), '') AS `Platform_ID_Name`
FROM `Classification_Platform` t;

CREATE VIEW `vw_Classification_Platform_Component` AS SELECT t.*,
  COALESCE((SELECT r.`Display_Order` FROM `Component` r WHERE r.`Component_ID` = t.`Component_ID`), 0) AS `Component_Display_Order`,
  COALESCE((SELECT r.`Display_Name` FROM `Component` r WHERE r.`Component_ID` = t.`Component_ID`), '') AS `Component_Display_Name`,
  COALESCE((SELECT r.`Platform_ID` FROM `Classification_Platform` r WHERE r.`ID` = t.`ClassificationPlatform_ID`), 0) AS `RefPlatform_ID`,
  COALESCE((SELECT COUNT(*) FROM `EditorGroup` r WHERE r.`ClassificationPlatform_ID` = t.`ClassificationPlatform_ID` AND r.`Component_ID` = t.`Component_ID`), 0) AS `Count_EditorGroup_Reference`,
  COALESCE((SELECT COALESCE(r.`Display_Name`, r.`Name`) FROM `Component` r WHERE r.`Component_ID` = t.`Component_ID`), '') AS `Component_Label_Name`,
  COALESCE((SELECT r.`Name` FROM `Component` r WHERE r.`Component_ID` = t.`Component_ID`), '') AS `Component_ID_Name`
FROM `Classification_Platform_Component` t;

CREATE VIEW `vw_Classification_Platform_Role` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `Classification` r WHERE r.`Classification_ID` = t.`Classification_ID`), '') AS `Classification_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Platform` r WHERE r.`Platform_ID` = t.`Platform_ID`), '') AS `Platform_ID_Name`
FROM `Classification_Platform_Role` t;

CREATE VIEW `vw_Component` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `EditorForeignType` r WHERE r.`EditorForeignType_ID` = t.`LinkEditorForeignType_ID`), '') AS `LinkEditorForeignType_ID_Name`
FROM `Component` t;

CREATE VIEW `vw_Configuration` AS SELECT t.*
FROM `Configuration` t;

CREATE VIEW `vw_Content` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `ContentType` r WHERE r.`ContentType_ID` = t.`ContentType_ID`), '') AS `ContentType_ID_Name`
FROM `Content` t;

CREATE VIEW `vw_ContentState` AS SELECT t.*
FROM `ContentState` t;

CREATE VIEW `vw_ContentType` AS SELECT t.*
FROM `ContentType` t;

CREATE VIEW `vw_EditorAnnouncement` AS SELECT t.*,
  COALESCE(CONCAT_WS(' - ', (SELECT r.`Name` FROM `Classification` r WHERE r.`Classification_ID` = t.`Classification_ID`), t.`Name`), '') AS `Heading_Title`,
  COALESCE(EXISTS (SELECT 1 FROM `User_EditorAnnouncement` r WHERE r.`Announcement_ID` = t.`Announcement_ID` AND r.`User_ID` = t.`User_ID` AND r.`Is_Viewed` = 1), 0) AS `User_Is_Viewed`,
  COALESCE((SELECT r.`Name` FROM `Classification` r WHERE r.`Classification_ID` = t.`Classification_ID`), '') AS `Classification_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Component` r WHERE r.`Component_ID` = t.`Component_ID`), '') AS `Component_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Content` r WHERE r.`Content_ID` = t.`Content_ID`), '') AS `Content_ID_Name`
FROM `EditorAnnouncement` t;

CREATE VIEW `vw_EditorCriteria` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `EditorForeignType` r WHERE r.`EditorForeignType_ID` = t.`EditorForeignType_ID`), '') AS `EditorForeignType_ID_Name`
FROM `EditorCriteria` t;

CREATE VIEW `vw_EditorCriteria_File` AS SELECT t.*,
  (SELECT r.`Size` FROM `File` r WHERE r.`File_ID` = t.`File_ID`) AS `File_Size`,
  COALESCE(COALESCE((SELECT r.`Date_Modified` FROM `File` r WHERE r.`File_ID` = t.`File_ID`), t.`Date_Modified`), '1900-01-01') AS `File_DateModified`,
  COALESCE((SELECT r.`Name` FROM `EditorCriteria` r WHERE r.`EditorCriteria_ID` = t.`EditorCriteria_ID`), '') AS `EditorCriteria_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `File` r WHERE r.`File_ID` = t.`File_ID`), '') AS `File_ID_Name`
FROM `EditorCriteria_File` t;

CREATE VIEW `vw_EditorCriteria_Platform` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `EditorCriteria` r WHERE r.`EditorCriteria_ID` = t.`EditorCriteria_ID`), '') AS `EditorCriteria_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Platform` r WHERE r.`Platform_ID` = t.`Platform_ID`), '') AS `Platform_ID_Name`
FROM `EditorCriteria_Platform` t;

CREATE VIEW `vw_EditorCriteria_ValueMessage` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `EditorCriteria` r WHERE r.`EditorCriteria_ID` = t.`EditorCriteria_ID`), '') AS `EditorCriteria_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `ValueMessage` r WHERE r.`ValueMessage_ID` = t.`ValueMessage_ID`), '') AS `ValueMessage_ID_Name`
FROM `EditorCriteria_ValueMessage` t;

CREATE VIEW `vw_EditorDataType` AS SELECT t.*
FROM `EditorDataType` t;

CREATE VIEW `vw_EditorForeignType` AS SELECT t.*
FROM `EditorForeignType` t;

CREATE VIEW `vw_EditorGroup` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `Component` r WHERE r.`Component_ID` = t.`Component_ID`), '') AS `Component_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `EditorForeignType` r WHERE r.`EditorForeignType_ID` = t.`EditorForeignType_ID`), '') AS `EditorForeignType_ID_Name`
FROM `EditorGroup` t;

CREATE VIEW `vw_EditorGroup_Content` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `Content` r WHERE r.`Content_ID` = t.`Parent_Content_ID`), '') AS `Parent_Content_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Content` r WHERE r.`Content_ID` = t.`Content_ID`), '') AS `Content_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `ContentState` r WHERE r.`ContentState_ID` = t.`ContentState_ID`), '') AS `ContentState_ID_Name`
FROM `EditorGroup_Content` t;

CREATE VIEW `vw_EditorGroup_Criteria` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `EditorCriteria` r WHERE r.`EditorCriteria_ID` = t.`EditorCriteria_ID`), '') AS `EditorCriteria_ID_Name`
FROM `EditorGroup_Criteria` t;

CREATE VIEW `vw_EditorGroup_ForeignPermission` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `EditorGroup` r WHERE r.`EditorGroup_ID` = t.`EditorGroup_ID`), '') AS `EditorGroup_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `EditorForeignType` r WHERE r.`EditorForeignType_ID` = t.`EditorForeignType_ID`), '') AS `EditorForeignType_ID_Name`
FROM `EditorGroup_ForeignPermission` t;

CREATE VIEW `vw_EditorLayoutType` AS SELECT t.*
FROM `EditorLayoutType` t;

CREATE VIEW `vw_EditorRationale` AS SELECT t.*
FROM `EditorRationale` t;

CREATE VIEW `vw_EditorRationale_Platform` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `EditorRationale` r WHERE r.`Rationale_ID` = t.`Rationale_ID`), '') AS `Rationale_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Platform` r WHERE r.`Platform_ID` = t.`Platform_ID`), '') AS `Platform_ID_Name`
FROM `EditorRationale_Platform` t;

CREATE VIEW `vw_EditorResource` AS SELECT t.*,
  COALESCE((SELECT r.`File_ID` FROM `RepositoryResource` r WHERE r.`Resource_ID` = t.`RepositoryResource_ID`), 0) AS `RepositoryResource_File_ID`,
  COALESCE((SELECT r.`Name` FROM `RepositoryResource` rr JOIN `File` r ON r.`File_ID` = rr.`File_ID` WHERE rr.`Resource_ID` = t.`RepositoryResource_ID`), '') AS `RepositoryResource_File_DisplayName`,
  COALESCE((SELECT r.`Name` FROM `RepositoryResource` r WHERE r.`Resource_ID` = t.`RepositoryResource_ID`), '') AS `RepositoryResource_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `File` r WHERE r.`File_ID` = t.`File_ID`), '') AS `File_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `File` r WHERE r.`File_ID` = t.`ThumbnailFile_ID`), '') AS `ThumbnailFile_ID_Name`
FROM `EditorResource` t;

CREATE VIEW `vw_EditorResourceCategory` AS SELECT t.*
FROM `EditorResourceCategory` t;

CREATE VIEW `vw_EditorResourceCategory_Component` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `EditorResourceCategory` r WHERE r.`Category_ID` = t.`Category_ID`), '') AS `Category_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Component` r WHERE r.`Component_ID` = t.`Component_ID`), '') AS `Component_ID_Name`
FROM `EditorResourceCategory_Component` t;

CREATE VIEW `vw_EditorResourceCategory_File` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `EditorResourceCategory` r WHERE r.`Category_ID` = t.`Category_ID`), '') AS `Category_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `EditorResource` r WHERE r.`Resource_ID` = t.`Resource_ID`), '') AS `Resource_ID_Name`
FROM `EditorResourceCategory_File` t;

CREATE VIEW `vw_EditorResource_Platform` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `EditorResource` r WHERE r.`Resource_ID` = t.`Resource_ID`), '') AS `Resource_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Platform` r WHERE r.`Platform_ID` = t.`Platform_ID`), '') AS `Platform_ID_Name`
FROM `EditorResource_Platform` t;

CREATE VIEW `vw_EditorResource_Role` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `EditorResource` r WHERE r.`Resource_ID` = t.`Resource_ID`), '') AS `Resource_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Role` r WHERE r.`Role_ID` = t.`Role_ID`), '') AS `Role_ID_Name`
FROM `EditorResource_Role` t;

CREATE VIEW `vw_EditorScenarioCategory` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `Component` r WHERE r.`Component_ID` = t.`Reference_Component_ID`), '') AS `Reference_Component_ID_Name`
FROM `EditorScenarioCategory` t;

CREATE VIEW `vw_EditorScenarioGroup` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `EditorScenarioCategory` r WHERE r.`Category_ID` = t.`Category_ID`), '') AS `Category_ID_Name`
FROM `EditorScenarioGroup` t;

CREATE VIEW `vw_EditorScenarioGroup_Content` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `Classification` r WHERE r.`Classification_ID` = t.`Classification_ID`), '') AS `Classification_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `EditorScenarioGroup` r WHERE r.`Group_ID` = t.`ScenarioGroup_ID`), '') AS `ScenarioGroup_ID_Name`
FROM `EditorScenarioGroup_Content` t;

CREATE VIEW `vw_EditorScenarioGroup_SectionContent` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `Classification` r WHERE r.`Classification_ID` = t.`Classification_ID`), '') AS `Classification_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `EditorScenarioGroup` r WHERE r.`Group_ID` = t.`ScenarioGroup_ID`), '') AS `ScenarioGroup_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `EditorScenarioSection` r WHERE r.`Section_ID` = t.`ScenarioSection_ID`), '') AS `ScenarioSection_ID_Name`
FROM `EditorScenarioGroup_SectionContent` t;

CREATE VIEW `vw_EditorScenarioSection` AS SELECT t.*
FROM `EditorScenarioSection` t;

CREATE VIEW `vw_EditorSituation` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `Classification` r WHERE r.`Classification_ID` = t.`Classification_ID`), '') AS `Classification_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `EditorScenarioGroup` r WHERE r.`Group_ID` = t.`ScenarioGroup_ID`), '') AS `ScenarioGroup_ID_Name`
FROM `EditorSituation` t;

CREATE VIEW `vw_EditorSituation_Rationale` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `EditorSituation` r WHERE r.`Situation_ID` = t.`Situation_ID`), '') AS `Situation_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `EditorRationale` r WHERE r.`Rationale_ID` = t.`Rationale_ID`), '') AS `Rationale_ID_Name`
FROM `EditorSituation_Rationale` t;

CREATE VIEW `vw_EditorTempUserFilterValue` AS SELECT t.*
FROM `EditorTempUserFilterValue` t;

CREATE VIEW `vw_Event` AS SELECT t.*
FROM `Event` t;

CREATE VIEW `vw_Event_Platform` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `Event` r WHERE r.`Event_ID` = t.`Event_ID`), '') AS `Event_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Platform` r WHERE r.`Platform_ID` = t.`Platform_ID`), '') AS `Platform_ID_Name`
FROM `Event_Platform` t;

CREATE VIEW `vw_ExternalFile` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `ExternalSubsection` r WHERE r.`Subsection_ID` = t.`Subsection_ID`), '') AS `Subsection_ID_Name`
FROM `ExternalFile` t;

CREATE VIEW `vw_ExternalPresentation` AS SELECT t.*
FROM `ExternalPresentation` t;

CREATE VIEW `vw_ExternalPresentation_Version` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `ExternalPresentation` r WHERE r.`Presentation_ID` = t.`Presentation_ID`), '') AS `Presentation_ID_Name`
FROM `ExternalPresentation_Version` t;

CREATE VIEW `vw_ExternalSection` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `ExternalPresentation_Version` r WHERE r.`Version_ID` = t.`Presentation_Version_ID`), '') AS `Presentation_Version_ID_Name`
FROM `ExternalSection` t;

CREATE VIEW `vw_ExternalSection_Subsection` AS SELECT t.*,
  COALESCE((SELECT r.`Content` FROM `ExternalSubsection` r WHERE r.`Subsection_ID` = t.`Subsection_ID`), '') AS `Subsection_Content`,
  COALESCE((SELECT r.`Display_Name` FROM `ExternalSubsection` r WHERE r.`Subsection_ID` = t.`Subsection_ID`), '') AS `Subsection_Display_Name`,
  COALESCE((SELECT r.`Name` FROM `ExternalSection` r WHERE r.`Section_ID` = t.`Section_ID`), '') AS `Section_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `ExternalSubsection` r WHERE r.`Subsection_ID` = t.`Subsection_ID`), '') AS `Subsection_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `ExternalSubsectionType` r WHERE r.`SubsectionType_ID` = t.`SubsectionType_ID`), '') AS `SubsectionType_ID_Name`
FROM `ExternalSection_Subsection` t;

CREATE VIEW `vw_ExternalSubsection` AS SELECT t.*
FROM `ExternalSubsection` t;

CREATE VIEW `vw_ExternalSubsectionType` AS SELECT t.*
FROM `ExternalSubsectionType` t;

CREATE VIEW `vw_ExternalToken` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `ExternalTokenType` r WHERE r.`TokenType_ID` = t.`TokenType_ID`), '') AS `TokenType_ID_Name`
FROM `ExternalToken` t;

CREATE VIEW `vw_ExternalTokenType` AS SELECT t.*
FROM `ExternalTokenType` t;

CREATE VIEW `vw_File` AS SELECT t.*
FROM `File` t;

CREATE VIEW `vw_KeyOpinionLeader` AS SELECT t.*,
  COALESCE((SELECT CONCAT_WS(' ', r.`First_Name`, r.`Last_Name`) FROM `User` r WHERE r.`User_ID` = t.`Company_User_ID`), '') AS `Company_User_DisplayName`,
  COALESCE((SELECT r.`Username` FROM `User` r WHERE r.`User_ID` = t.`Company_User_ID`), '') AS `Company_User_Username`,
  COALESCE((SELECT r.`Is_Deleted` FROM `User` r WHERE r.`User_ID` = t.`Company_User_ID`), 0) AS `Is_Company_User_Deleted`
FROM `KeyOpinionLeader` t;

CREATE VIEW `vw_KeyOpinionLeader_Activity` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `KeyOpinionLeader` r WHERE r.`KeyOpinionLeader_ID` = t.`KeyOpinionLeader_ID`), '') AS `KeyOpinionLeader_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Activity` r WHERE r.`Activity_ID` = t.`Activity_ID`), '') AS `Activity_ID_Name`
FROM `KeyOpinionLeader_Activity` t;

CREATE VIEW `vw_KeyOpinionLeader_Comment` AS SELECT t.*,
  COALESCE((SELECT CONCAT_WS(' ', r.`First_Name`, r.`Last_Name`) FROM `User` r WHERE r.`User_ID` = t.`User_ID`), '') AS `User_DisplayName`,
  COALESCE((SELECT r.`Name` FROM `KeyOpinionLeader` r WHERE r.`KeyOpinionLeader_ID` = t.`KeyOpinionLeader_ID`), '') AS `KeyOpinionLeader_ID_Name`
FROM `KeyOpinionLeader_Comment` t;

CREATE VIEW `vw_KeyOpinionLeader_Event` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `KeyOpinionLeader` r WHERE r.`KeyOpinionLeader_ID` = t.`KeyOpinionLeader_ID`), '') AS `KeyOpinionLeader_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Event` r WHERE r.`Event_ID` = t.`Event_ID`), '') AS `Event_ID_Name`
FROM `KeyOpinionLeader_Event` t;

CREATE VIEW `vw_KeyOpinionLeader_Platform` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `KeyOpinionLeader` r WHERE r.`KeyOpinionLeader_ID` = t.`KeyOpinionLeader_ID`), '') AS `KeyOpinionLeader_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Platform` r WHERE r.`Platform_ID` = t.`Platform_ID`), '') AS `Platform_ID_Name`
FROM `KeyOpinionLeader_Platform` t;

CREATE VIEW `vw_KeyOpinionLeader_Study` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `KeyOpinionLeader` r WHERE r.`KeyOpinionLeader_ID` = t.`KeyOpinionLeader_ID`), '') AS `KeyOpinionLeader_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Study` r WHERE r.`Study_ID` = t.`Study_ID`), '') AS `Study_ID_Name`
FROM `KeyOpinionLeader_Study` t;

CREATE VIEW `vw_ModelContentType` AS SELECT t.*
FROM `ModelContentType` t;

CREATE VIEW `vw_ModelEntityType` AS SELECT t.*
FROM `ModelEntityType` t;

CREATE VIEW `vw_ModelProperty` AS SELECT t.*
FROM `ModelProperty` t;

CREATE VIEW `vw_ModelReferenceScenario` AS SELECT t.*,
  COALESCE((SELECT CONCAT_WS(' ', r.`First_Name`, r.`Last_Name`) FROM `User` r WHERE r.`User_ID` = t.`User_ID`), '') AS `User_DisplayName`,
  COALESCE((SELECT r.`Name` FROM `Share_Type` r WHERE r.`Share_Type_ID` = t.`Share_Type_ID`), '') AS `Share_Type_ID_Name`
FROM `ModelReferenceScenario` t;

CREATE VIEW `vw_ModelScenario` AS SELECT t.*,
  COALESCE((SELECT CONCAT_WS(' ', r.`First_Name`, r.`Last_Name`) FROM `User` r WHERE r.`User_ID` = t.`User_ID`), '') AS `User_DisplayName`,
  COALESCE((SELECT r.`Username` FROM `User` r WHERE r.`User_ID` = t.`User_ID`), '') AS `Username`,
  COALESCE((SELECT r.`Name` FROM `Share_Type` r WHERE r.`Share_Type_ID` = t.`Share_Type_ID`), '') AS `Share_Type_ID_Name`
FROM `ModelScenario` t;

CREATE VIEW `vw_ModelScenarioTemp` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `ModelScenario` r WHERE r.`Scenario_ID` = t.`Scenario_ID`), '') AS `Scenario_ID_Name`
FROM `ModelScenarioTemp` t;

CREATE VIEW `vw_ModelScenario_Content` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `ModelContentType` r WHERE r.`ModelContentType_ID` = t.`ModelContentType_ID`), '') AS `ModelContentType_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `ModelScenario` r WHERE r.`Scenario_ID` = t.`Scenario_ID`), '') AS `Scenario_ID_Name`
FROM `ModelScenario_Content` t;

CREATE VIEW `vw_ModelScenario_PropertyDetail` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `ModelScenario` r WHERE r.`Scenario_ID` = t.`Scenario_ID`), '') AS `Scenario_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `ModelProperty` r WHERE r.`ModelProperty_ID` = t.`ModelProperty_ID`), '') AS `ModelProperty_ID_Name`
FROM `ModelScenario_PropertyDetail` t;

CREATE VIEW `vw_Module` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `ModuleType` r WHERE r.`ModuleType_ID` = t.`ModuleType_ID`), '') AS `ModuleType_ID_Name`
FROM `Module` t;

CREATE VIEW `vw_ModuleType` AS SELECT t.*
FROM `ModuleType` t;

CREATE VIEW `vw_OfflineSyncToken` AS SELECT t.*
FROM `OfflineSyncToken` t;

CREATE VIEW `vw_Platform` AS SELECT t.*
FROM `Platform` t;

CREATE VIEW `vw_Platform_DefaultRequestRole` AS SELECT t.*,
  COALESCE((SELECT r.`Display_Name` FROM `Platform` r WHERE r.`Platform_ID` = t.`Platform_ID`), '') AS `Platform_Display_Name`,
  COALESCE((SELECT r.`Name` FROM `Platform` r WHERE r.`Platform_ID` = t.`Platform_ID`), '') AS `Platform_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Role` r WHERE r.`Role_ID` = t.`Role_ID`), '') AS `Role_ID_Name`
FROM `Platform_DefaultRequestRole` t;

CREATE VIEW `vw_Reference_File` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `Statement` r WHERE r.`Statement_ID` = t.`Statement_ID`), '') AS `Statement_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `File` r WHERE r.`File_ID` = t.`File_ID`), '') AS `File_ID_Name`
FROM `Reference_File` t;

CREATE VIEW `vw_RepositoryCategory` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `RepositoryDocumentType` r WHERE r.`DocumentType_ID` = t.`Context_DocumentType_ID`), '') AS `Context_DocumentType_ID_Name`
FROM `RepositoryCategory` t;

CREATE VIEW `vw_RepositoryCategory_Field` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `RepositoryCategory` r WHERE r.`Category_ID` = t.`Category_ID`), '') AS `Category_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `RepositoryField` r WHERE r.`Field_ID` = t.`Field_ID`), '') AS `Field_ID_Name`
FROM `RepositoryCategory_Field` t;

CREATE VIEW `vw_RepositoryDocumentType` AS SELECT t.*
FROM `RepositoryDocumentType` t;

CREATE VIEW `vw_RepositoryDocumentType_Component` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `RepositoryDocumentType` r WHERE r.`DocumentType_ID` = t.`DocumentType_ID`), '') AS `DocumentType_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Component` r WHERE r.`Component_ID` = t.`Component_ID`), '') AS `Component_ID_Name`
FROM `RepositoryDocumentType_Component` t;

CREATE VIEW `vw_RepositoryField` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `EditorDataType` r WHERE r.`EditorDataType_ID` = t.`EditorDataType_ID`), '') AS `EditorDataType_ID_Name`
FROM `RepositoryField` t;

CREATE VIEW `vw_RepositoryResource` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `File` r WHERE r.`File_ID` = t.`File_ID`), '') AS `File_DisplayName`,
  COALESCE((SELECT CONCAT_WS(' ', r.`First_Name`, r.`Last_Name`) FROM `User` r WHERE r.`User_ID` = t.`User_ID`), '') AS `User_DisplayName`,
  COALESCE((SELECT r.`Name` FROM `RepositoryDocumentType` r WHERE r.`DocumentType_ID` = t.`DocumentType_ID`), '') AS `DocumentType_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `File` r WHERE r.`File_ID` = t.`File_ID`), '') AS `File_ID_Name`
FROM `RepositoryResource` t;

CREATE VIEW `vw_RepositoryResource_Activity` AS SELECT t.*,
  COALESCE((SELECT r.`DocumentType_ID` FROM `RepositoryResource` r WHERE r.`Resource_ID` = t.`Resource_ID`), 0) AS `Resource_Document_Type_ID`,
  COALESCE((SELECT r.`File_ID` FROM `RepositoryResource` r WHERE r.`Resource_ID` = t.`Resource_ID`), 0) AS `RepositoryResource_File_ID`,
  COALESCE((SELECT r.`Name` FROM `RepositoryResource` rr JOIN `File` r ON r.`File_ID` = rr.`File_ID` WHERE rr.`Resource_ID` = t.`Resource_ID`), '') AS `RepositoryResource_File_DisplayName`,
  COALESCE((SELECT r.`Extension` FROM `RepositoryResource` rr JOIN `File` r ON r.`File_ID` = rr.`File_ID` WHERE rr.`Resource_ID` = t.`Resource_ID`), '') AS `RepositoryResource_File_Extension`,
  COALESCE((SELECT r.`Name` FROM `RepositoryResource` r WHERE r.`Resource_ID` = t.`Resource_ID`), '') AS `Resource_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Activity` r WHERE r.`Activity_ID` = t.`Activity_ID`), '') AS `Activity_ID_Name`
FROM `RepositoryResource_Activity` t;

CREATE VIEW `vw_RepositoryResource_Event` AS SELECT t.*,
  COALESCE((SELECT r.`DocumentType_ID` FROM `RepositoryResource` r WHERE r.`Resource_ID` = t.`Resource_ID`), 0) AS `Resource_Document_Type_ID`,
  COALESCE((SELECT r.`File_ID` FROM `RepositoryResource` r WHERE r.`Resource_ID` = t.`Resource_ID`), 0) AS `RepositoryResource_File_ID`,
  COALESCE((SELECT r.`Name` FROM `RepositoryResource` rr JOIN `File` r ON r.`File_ID` = rr.`File_ID` WHERE rr.`Resource_ID` = t.`Resource_ID`), '') AS `RepositoryResource_File_DisplayName`,
  COALESCE((SELECT r.`Extension` FROM `RepositoryResource` rr JOIN `File` r ON r.`File_ID` = rr.`File_ID` WHERE rr.`Resource_ID` = t.`Resource_ID`), '') AS `RepositoryResource_File_Extension`,
  COALESCE((SELECT r.`Name` FROM `RepositoryResource` r WHERE r.`Resource_ID` = t.`Resource_ID`), '') AS `Resource_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Event` r WHERE r.`Event_ID` = t.`Event_ID`), '') AS `Event_ID_Name`
FROM `RepositoryResource_Event` t;

CREATE VIEW `vw_RepositoryResource_KeyOpinionLeader` AS SELECT t.*,
  COALESCE((SELECT r.`DocumentType_ID` FROM `RepositoryResource` r WHERE r.`Resource_ID` = t.`Resource_ID`), 0) AS `Resource_Document_Type_ID`,
  COALESCE((SELECT r.`File_ID` FROM `RepositoryResource` r WHERE r.`Resource_ID` = t.`Resource_ID`), 0) AS `RepositoryResource_File_ID`,
  COALESCE((SELECT r.`Name` FROM `RepositoryResource` rr JOIN `File` r ON r.`File_ID` = rr.`File_ID` WHERE rr.`Resource_ID` = t.`Resource_ID`), '') AS `RepositoryResource_File_DisplayName`,
  COALESCE((SELECT r.`Extension` FROM `RepositoryResource` rr JOIN `File` r ON r.`File_ID` = rr.`File_ID` WHERE rr.`Resource_ID` = t.`Resource_ID`), '') AS `RepositoryResource_File_Extension`,
  COALESCE((SELECT r.`Name` FROM `RepositoryResource` r WHERE r.`Resource_ID` = t.`Resource_ID`), '') AS `Resource_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `KeyOpinionLeader` r WHERE r.`KeyOpinionLeader_ID` = t.`KeyOpinionLeader_ID`), '') AS `KeyOpinionLeader_ID_Name`
FROM `RepositoryResource_KeyOpinionLeader` t;

CREATE VIEW `vw_RepositoryResource_Platform` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `RepositoryResource` r WHERE r.`Resource_ID` = t.`Resource_ID`), '') AS `Resource_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Platform` r WHERE r.`Platform_ID` = t.`Platform_ID`), '') AS `Platform_ID_Name`
FROM `RepositoryResource_Platform` t;

CREATE VIEW `vw_RepositoryResource_Statement` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `RepositoryResource` r WHERE r.`Resource_ID` = t.`Resource_ID`), '') AS `Resource_Display_Title`,
  COALESCE((SELECT r.`Name` FROM `RepositoryResource` r WHERE r.`Resource_ID` = t.`Resource_ID`), '') AS `Resource_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Statement` r WHERE r.`Statement_ID` = t.`Statement_ID`), '') AS `Statement_ID_Name`
FROM `RepositoryResource_Statement` t;

CREATE VIEW `vw_RepositoryResource_Study` AS SELECT t.*,
  COALESCE((SELECT r.`File_ID` FROM `RepositoryResource` r WHERE r.`Resource_ID` = t.`Resource_ID`), 0) AS `RepositoryResource_File_ID`,
  COALESCE((SELECT r.`Name` FROM `RepositoryResource` rr JOIN `File` r ON r.`File_ID` = rr.`File_ID` WHERE rr.`Resource_ID` = t.`Resource_ID`), '') AS `RepositoryResource_File_DisplayName`,
  COALESCE((SELECT r.`Extension` FROM `RepositoryResource` rr JOIN `File` r ON r.`File_ID` = rr.`File_ID` WHERE rr.`Resource_ID` = t.`Resource_ID`), '') AS `RepositoryResource_File_Extension`,
  COALESCE((SELECT r.`Name` FROM `RepositoryResource` r WHERE r.`Resource_ID` = t.`Resource_ID`), '') AS `Resource_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Study` r WHERE r.`Study_ID` = t.`Study_ID`), '') AS `Study_ID_Name`
FROM `RepositoryResource_Study` t;

CREATE VIEW `vw_RepositoryResource_UserFavorite` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `RepositoryResource` r WHERE r.`Resource_ID` = t.`Resource_ID`), '') AS `Resource_ID_Name`
FROM `RepositoryResource_UserFavorite` t;

CREATE VIEW `vw_RepositoryUserView_Field` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `Repository_UserView` r WHERE r.`View_ID` = t.`View_ID`), '') AS `View_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `RepositoryField` r WHERE r.`Field_ID` = t.`Field_ID`), '') AS `Field_ID_Name`
FROM `RepositoryUserView_Field` t;

CREATE VIEW `vw_Repository_UserView` AS SELECT t.*
FROM `Repository_UserView` t;

CREATE VIEW `vw_Role` AS SELECT t.*
FROM `Role` t;

CREATE VIEW `vw_Role_Ranking` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `Role` r WHERE r.`Role_ID` = t.`Role_ID`), '') AS `Role_ID_Name`
FROM `Role_Ranking` t;

CREATE VIEW `vw_Share_Type` AS SELECT t.*
FROM `Share_Type` t;

CREATE VIEW `vw_Statement` AS SELECT t.*
FROM `Statement` t;

CREATE VIEW `vw_Statement_Content` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `Statement` r WHERE r.`Statement_ID` = t.`Statement_ID`), '') AS `Statement_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Content` r WHERE r.`Content_ID` = t.`Content_ID`), '') AS `Content_ID_Name`
FROM `Statement_Content` t;

CREATE VIEW `vw_Study` AS SELECT t.*
FROM `Study` t;

CREATE VIEW `vw_StudyField` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `EditorDataType` r WHERE r.`EditorDataType_ID` = t.`EditorDataType_ID`), '') AS `EditorDataType_ID_Name`
FROM `StudyField` t;

CREATE VIEW `vw_StudyField_Value` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `Study` r WHERE r.`Study_ID` = t.`Study_ID`), '') AS `Study_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `StudyField` r WHERE r.`Field_ID` = t.`Field_ID`), '') AS `Field_ID_Name`
FROM `StudyField_Value` t;

CREATE VIEW `vw_Study_Platform` AS SELECT t.*,
  COALESCE((SELECT r.`Display_Order` FROM `Platform` r WHERE r.`Platform_ID` = t.`Platform_ID`), 0) AS `Platform_Display_Order`,
  COALESCE((SELECT COALESCE(r.`Display_Name`, r.`Name`) FROM `Platform` r WHERE r.`Platform_ID` = t.`Platform_ID`), '') AS `Platform_Label_Name`,
  COALESCE((SELECT r.`Name` FROM `Study` r WHERE r.`Study_ID` = t.`Study_ID`), '') AS `Study_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Platform` r WHERE r.`Platform_ID` = t.`Platform_ID`), '') AS `Platform_ID_Name`
FROM `Study_Platform` t;

CREATE VIEW `vw_Study_User` AS SELECT t.*,
  COALESCE((SELECT CONCAT_WS(' ', r.`First_Name`, r.`Last_Name`) FROM `User` r WHERE r.`User_ID` = t.`User_ID`), '') AS `User_DisplayName`,
  COALESCE((SELECT r.`Username` FROM `User` r WHERE r.`User_ID` = t.`User_ID`), '') AS `User_Username`,
  COALESCE((SELECT r.`Is_Deleted` FROM `User` r WHERE r.`User_ID` = t.`User_ID`), 0) AS `Is_User_Deleted`,
  COALESCE((SELECT r.`Name` FROM `Study` r WHERE r.`Study_ID` = t.`Study_ID`), '') AS `Study_ID_Name`
FROM `Study_User` t;

CREATE VIEW `vw_User` AS SELECT t.*
FROM `User` t;

CREATE VIEW `vw_User_AccountHistory` AS SELECT t.*
FROM `User_AccountHistory` t;

CREATE VIEW `vw_User_ActiveDirectory` AS SELECT t.*
FROM `User_ActiveDirectory` t;

CREATE VIEW `vw_User_Cache` AS SELECT t.*
FROM `User_Cache` t;

CREATE VIEW `vw_User_ClassificationComponentSetting` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `Classification` r WHERE r.`Classification_ID` = t.`Classification_ID`), '') AS `Classification_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Component` r WHERE r.`Component_ID` = t.`Component_ID`), '') AS `Component_ID_Name`
FROM `User_ClassificationComponentSetting` t;

CREATE VIEW `vw_User_ClassificationPlatformRole` AS SELECT t.*,
  COALESCE((SELECT r.`Classification_ID` FROM `Classification_Platform_Role` r WHERE r.`Role_ID` = t.`Role_ID`), 0) AS `Role_Classification_ID`,
  COALESCE((SELECT r.`Platform_ID` FROM `Classification_Platform_Role` r WHERE r.`Role_ID` = t.`Role_ID`), 0) AS `Role_Platform_ID`,
  COALESCE((SELECT r.`Name` FROM `Classification_Platform_Role` r WHERE r.`Role_ID` = t.`Role_ID`), '') AS `Role_ID_Name`
FROM `User_ClassificationPlatformRole` t;

CREATE VIEW `vw_User_ContentExport` AS SELECT t.*,
  COALESCE((SELECT r.`Display_Name` FROM `Content` r WHERE r.`Content_ID` = t.`Content_ID`), '') AS `Content_ID_DisplayName`,
  COALESCE((SELECT r.`Name` FROM `ValueMessage` r WHERE r.`ValueMessage_ID` = t.`ValueMessage_ID`), '') AS `ValueMessage_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Statement` r WHERE r.`Statement_ID` = t.`Statement_ID`), '') AS `Statement_ID_Name`
FROM `User_ContentExport` t;

CREATE VIEW `vw_User_EditorAnnouncement` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `EditorAnnouncement` r WHERE r.`Announcement_ID` = t.`Announcement_ID`), '') AS `Announcement_ID_Name`
FROM `User_EditorAnnouncement` t;

CREATE VIEW `vw_User_PresentationBuilderDetail` AS SELECT t.*
FROM `User_PresentationBuilderDetail` t;

CREATE VIEW `vw_User_Role` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `Role` r WHERE r.`Role_ID` = t.`Role_ID`), '') AS `Role_ID_Name`
FROM `User_Role` t;

CREATE VIEW `vw_ValueMessage` AS SELECT t.*,
  COALESCE((SELECT GROUP_CONCAT(r.`Badge_ID` ORDER BY r.`Badge_ID` SEPARATOR ',') FROM `ValueMessage_Badge` r WHERE r.`ValueMessage_ID` = t.`ValueMessage_ID`), '') AS `Delimited_BadgeID`
FROM `ValueMessage` t;

CREATE VIEW `vw_ValueMessage_Badge` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `ValueMessage` r WHERE r.`ValueMessage_ID` = t.`ValueMessage_ID`), '') AS `ValueMessage_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Badge` r WHERE r.`Badge_ID` = t.`Badge_ID`), '') AS `Badge_ID_Name`
FROM `ValueMessage_Badge` t;

CREATE VIEW `vw_ValueMessage_Platform` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `ValueMessage` r WHERE r.`ValueMessage_ID` = t.`ValueMessage_ID`), '') AS `ValueMessage_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Platform` r WHERE r.`Platform_ID` = t.`Platform_ID`), '') AS `Platform_ID_Name`
FROM `ValueMessage_Platform` t;

CREATE VIEW `vw_ValueMessage_Statement` AS SELECT t.*,
  COALESCE((SELECT r.`Name` FROM `ValueMessage` r WHERE r.`ValueMessage_ID` = t.`ValueMessage_ID`), '') AS `ValueMessage_ID_Name`,
  COALESCE((SELECT r.`Name` FROM `Statement` r WHERE r.`Statement_ID` = t.`Statement_ID`), '') AS `Statement_ID_Name`
FROM `ValueMessage_Statement` t;
