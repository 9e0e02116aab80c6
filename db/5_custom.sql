-- The custom csp_* procedures that CDAApplicationBase, CDAEditorSituation and CDARepositoryResource call.
DELIMITER //

-- A key that changes whenever the calling user's model data changes: their scenarios with
-- their contents and property details, their temporary and their reference scenarios.
CREATE PROCEDURE `csp_OnlineModelUserModificationKeyBase`(IN `Auth_User_ID` INT)
BEGIN
  SELECT MD5(CONCAT_WS('#',
    (SELECT GROUP_CONCAT(CONCAT_WS('|', s.`Scenario_ID`, s.`Name`, s.`Is_Default`, s.`Scenario_JSON`, s.`Scenario_XML`, s.`Model_ID`, s.`Share_Type_ID`, s.`Transaction_ID`, s.`Date_Modified`) ORDER BY s.`Scenario_ID`)
       FROM `ModelScenario` s WHERE s.`User_ID` = `Auth_User_ID`),
    (SELECT GROUP_CONCAT(CONCAT_WS('|', c.`ModelScenario_Content_ID`, c.`ModelContentType_ID`, c.`Scenario_ID`, c.`Name`, c.`Content`, c.`Display_Order`, c.`Transaction_ID`, c.`Date_Modified`) ORDER BY c.`ModelScenario_Content_ID`)
       FROM `ModelScenario_Content` c JOIN `ModelScenario` s ON s.`Scenario_ID` = c.`Scenario_ID` WHERE s.`User_ID` = `Auth_User_ID`),
    (SELECT GROUP_CONCAT(CONCAT_WS('|', d.`Scenario_ID`, d.`ModelProperty_ID`, d.`Reference_Index`, d.`Value`, d.`Transaction_ID`, d.`Date_Modified`) ORDER BY d.`Scenario_ID`, d.`ModelProperty_ID`, d.`Reference_Index`)
       FROM `ModelScenario_PropertyDetail` d JOIN `ModelScenario` s ON s.`Scenario_ID` = d.`Scenario_ID` WHERE s.`User_ID` = `Auth_User_ID`),
    (SELECT GROUP_CONCAT(CONCAT_WS('|', t.`Model_ID`, t.`Tag`, t.`Scenario_ID`, t.`Scenario_Text`, t.`Transaction_ID`, t.`Date_Modified`) ORDER BY t.`Model_ID`, t.`Tag`)
       FROM `ModelScenarioTemp` t WHERE t.`User_ID` = `Auth_User_ID`),
    (SELECT GROUP_CONCAT(CONCAT_WS('|', r.`Scenario_ID`, r.`Name`, r.`Tag`, r.`Is_Current`, r.`Is_Default`, r.`Scenario_Binary_Text`, r.`Version_No`, r.`Model_ID`, r.`Share_Type_ID`, r.`Transaction_ID`, r.`Date_Modified`) ORDER BY r.`Scenario_ID`)
       FROM `ModelReferenceScenario` r WHERE r.`User_ID` = `Auth_User_ID`))) AS `Modification_Key`;
END //

-- A key that changes whenever the editor situations of the classification and scenario group,
-- or their rationales, change.
CREATE PROCEDURE `csp_EditorSituationModificationKey`(IN `Auth_User_ID` INT, IN `Classification_ID` INT, IN `ScenarioGroup_ID` INT)
BEGIN
  SELECT MD5(CONCAT_WS('#',
    (SELECT GROUP_CONCAT(CONCAT_WS('|', s.`Situation_ID`, s.`Name`, s.`Content_HTML`, s.`Display_Order`, s.`Transaction_ID`, s.`Date_Modified`) ORDER BY s.`Situation_ID`)
       FROM `EditorSituation` s WHERE s.`Classification_ID` = `Classification_ID` AND s.`ScenarioGroup_ID` = `ScenarioGroup_ID`),
    (SELECT GROUP_CONCAT(CONCAT_WS('|', r.`Situation_ID`, r.`Rationale_ID`, r.`Display_Order`, r.`Transaction_ID`, r.`Date_Modified`) ORDER BY r.`Situation_ID`, r.`Rationale_ID`)
       FROM `EditorSituation_Rationale` r JOIN `EditorSituation` s ON s.`Situation_ID` = r.`Situation_ID`
       WHERE s.`Classification_ID` = `Classification_ID` AND s.`ScenarioGroup_ID` = `ScenarioGroup_ID`))) AS `Modification_Key`;
END //

DELIMITER ;

-- The entities the key opinion leader views show, by type: 1 leader, 2 activity, 3 event,
-- 4 study, 5 platform (named KOL, Activity, Event, Study, Platform in ViewType and FilterType).
CREATE VIEW `vw_KOL_Entity` AS
  SELECT 1 AS `EntityType_ID`, k.`KeyOpinionLeader_ID` AS `Entity_ID`, k.`Name`, NULL AS `Start_Date`, NULL AS `End_Date`, k.`Description`, NULL AS `Venue`, k.`Is_Published` FROM `KeyOpinionLeader` k
  UNION ALL SELECT 2, a.`Activity_ID`, a.`Name`, a.`Start_Date`, a.`End_Date`, a.`Description`, a.`Venue`, 1 FROM `Activity` a
  UNION ALL SELECT 3, e.`Event_ID`, e.`Name`, e.`Start_Date`, e.`End_Date`, e.`Description`, e.`Venue`, 1 FROM `Event` e
  UNION ALL SELECT 4, s.`Study_ID`, s.`Name`, s.`Start_Date`, s.`End_Date`, NULL, NULL, 1 FROM `Study` s
  UNION ALL SELECT 5, p.`Platform_ID`, p.`Name`, NULL, NULL, p.`Description`, NULL, 1 FROM `Platform` p;

-- Each leader with itself and with every entity linked to it.
CREATE VIEW `vw_KOL_Link` AS
  SELECT k.`KeyOpinionLeader_ID`, 1 AS `EntityType_ID`, k.`KeyOpinionLeader_ID` AS `Entity_ID` FROM `KeyOpinionLeader` k
  UNION ALL SELECT l.`KeyOpinionLeader_ID`, 2, l.`Activity_ID` FROM `KeyOpinionLeader_Activity` l
  UNION ALL SELECT l.`KeyOpinionLeader_ID`, 3, l.`Event_ID` FROM `KeyOpinionLeader_Event` l
  UNION ALL SELECT l.`KeyOpinionLeader_ID`, 4, l.`Study_ID` FROM `KeyOpinionLeader_Study` l
  UNION ALL SELECT l.`KeyOpinionLeader_ID`, 5, l.`Platform_ID` FROM `KeyOpinionLeader_Platform` l;

DELIMITER //

-- Fills the temporary table _kol with the entities of ViewType (all types when it is empty) that
-- match Search and, when FilterID is set, share a leader with that entity of FilterType.
-- Is_Direct: linked straight to it (one of the two is the leader), or no filter.
CREATE PROCEDURE `csp_KOL_Fill`(IN `ViewType` TEXT, IN `FilterID` INT, IN `FilterType` TEXT, IN `Search` TEXT, IN `CanAdmin` INT)
BEGIN
  DECLARE _view INT DEFAULT FIELD(`ViewType`, 'KOL', 'Activity', 'Event', 'Study', 'Platform');
  DECLARE _filter INT DEFAULT IF(`FilterID` > 0, FIELD(`FilterType`, 'KOL', 'Activity', 'Event', 'Study', 'Platform'), 0);
  DROP TEMPORARY TABLE IF EXISTS `_kol`;
  CREATE TEMPORARY TABLE `_kol` (`Entity_ID` INT NOT NULL, `EntityType_ID` INT NOT NULL, `Name` TEXT, `Is_Direct` TINYINT(1) NOT NULL,
    `Start_Date` DATETIME, `End_Date` DATETIME, `Description` TEXT, `Venue` TEXT, `Is_Entity_Association` TINYINT(1) NOT NULL);
  INSERT INTO `_kol`
  SELECT e.`Entity_ID`, e.`EntityType_ID`, e.`Name`, _filter = 0 OR _filter = 1 OR e.`EntityType_ID` = 1,
    e.`Start_Date`, e.`End_Date`, COALESCE(e.`Description`, ''), COALESCE(e.`Venue`, ''),
    EXISTS (SELECT 1 FROM `vw_KOL_Link` a WHERE a.`EntityType_ID` = e.`EntityType_ID` AND a.`Entity_ID` = e.`Entity_ID` AND a.`EntityType_ID` <> 1)
  FROM `vw_KOL_Entity` e
  WHERE (_view = 0 OR e.`EntityType_ID` = _view)
    AND (`Search` IS NULL OR `Search` = '' OR e.`Name` LIKE CONCAT('%', `Search`, '%'))
    AND (e.`Is_Published` = 1 OR `CanAdmin` = 1)
    AND (_filter = 0 OR (NOT (e.`EntityType_ID` = _filter AND e.`Entity_ID` = `FilterID`) AND EXISTS (
      SELECT 1 FROM `vw_KOL_Link` a JOIN `vw_KOL_Link` b ON b.`KeyOpinionLeader_ID` = a.`KeyOpinionLeader_ID`
      WHERE a.`EntityType_ID` = e.`EntityType_ID` AND a.`Entity_ID` = e.`Entity_ID` AND b.`EntityType_ID` = _filter AND b.`Entity_ID` = `FilterID`)));
END //

CREATE PROCEDURE `csp_KOL_SummaryView`(IN `Auth_User_ID` INT, IN `ViewType` TEXT, IN `FilterID` INT, IN `FilterType` TEXT, IN `Search` TEXT,
  IN `CanAdmin` INT, IN `SortAscending` TINYINT(1), IN `PageSize` INT, IN `PageNum` INT, INOUT `NumItems` INT)
BEGIN
  DECLARE _lim BIGINT DEFAULT IF(`PageSize` > 0, `PageSize`, 9223372036854775807);
  DECLARE _off BIGINT DEFAULT IF(`PageSize` > 0, (GREATEST(`PageNum`, 1) - 1) * `PageSize`, 0);
  CALL `csp_KOL_Fill`(`ViewType`, `FilterID`, `FilterType`, `Search`, `CanAdmin`);
  SELECT COUNT(*) INTO `NumItems` FROM `_kol`;
  SELECT k.`Entity_ID`, k.`EntityType_ID`, k.`Name`, k.`Is_Direct` FROM `_kol` k
  ORDER BY CASE WHEN `SortAscending` THEN k.`Name` END ASC, CASE WHEN NOT `SortAscending` THEN k.`Name` END DESC, k.`EntityType_ID`, k.`Entity_ID`
  LIMIT _lim OFFSET _off;
  DROP TEMPORARY TABLE `_kol`;
END //

-- The dated entities (activities and events) of the summary that run in FilterYear (any year
-- when 0), by date; Is_Entity_Association: a leader is linked to it.
CREATE PROCEDURE `csp_KOL_CalendarView`(IN `Auth_User_ID` INT, IN `ViewType` TEXT, IN `FilterID` INT, IN `FilterType` TEXT, IN `Search` TEXT, IN `FilterYear` INT)
BEGIN
  CALL `csp_KOL_Fill`(`ViewType`, `FilterID`, `FilterType`, `Search`, 1);
  SELECT k.* FROM `_kol` k
  WHERE k.`Start_Date` IS NOT NULL AND k.`End_Date` IS NOT NULL
    AND (`FilterYear` IS NULL OR `FilterYear` = 0 OR (YEAR(k.`Start_Date`) <= `FilterYear` AND YEAR(k.`End_Date`) >= `FilterYear`))
  ORDER BY k.`Start_Date`, k.`EntityType_ID`, k.`Entity_ID`;
  DROP TEMPORARY TABLE `_kol`;
END //

-- The components that a user's roles grant on each platform: through the user's
-- classification-platform roles, and through the user roles a role component names.
CREATE PROCEDURE `csp_EffectiveUserPermissions`(IN `Auth_User_ID` INT, IN `User_ID` INT)
BEGIN
  DECLARE _user INT DEFAULT IF(`User_ID` IS NULL OR `User_ID` = 0, `Auth_User_ID`, `User_ID`);
  DROP TEMPORARY TABLE IF EXISTS `_permissions`;
  CREATE TEMPORARY TABLE `_permissions` (`Platform_ID` INT NOT NULL, `Component_ID` INT NOT NULL, `User_Role_ID` INT NOT NULL, `Is_Active` TINYINT(1) NOT NULL);
  INSERT INTO `_permissions`
  SELECT r.`Platform_ID`, c.`Component_ID`, COALESCE(c.`User_Role_ID`, 0), COALESCE(c.`Is_Active`, 0)
  FROM `ClassificationPlatformRole_Component` c
  JOIN `Classification_Platform_Role` r ON r.`Role_ID` = c.`Role_ID`
  WHERE EXISTS (SELECT 1 FROM `User_ClassificationPlatformRole` u WHERE u.`User_ID` = _user AND u.`Role_ID` = c.`Role_ID`)
     OR EXISTS (SELECT 1 FROM `User_Role` u WHERE u.`User_ID` = _user AND u.`Role_ID` = c.`User_Role_ID`);
  SELECT p.* FROM `_permissions` p ORDER BY p.`Platform_ID`, p.`Component_ID`;
  DROP TEMPORARY TABLE `_permissions`;
END //

-- Users searched by name and e-mail, filtered by FilterType (0 all, 1 holders of the role
-- EntityID), sorted by the column number SortColumn (1 User_ID ... 6 Date_Added), paged, counted.
CREATE PROCEDURE `csp_UserBaseSummary`(IN `Auth_User_ID` INT, IN `EntityID` INT, IN `FilterType` INT, IN `Search` TEXT,
  IN `SortColumn` INT, IN `SortAscending` TINYINT(1), IN `PageSize` INT, IN `PageNum` INT, INOUT `NumItems` INT)
BEGIN
  DECLARE _lim BIGINT DEFAULT IF(`PageSize` > 0, `PageSize`, 9223372036854775807);
  DECLARE _off BIGINT DEFAULT IF(`PageSize` > 0, (GREATEST(`PageNum`, 1) - 1) * `PageSize`, 0);
  DROP TEMPORARY TABLE IF EXISTS `_users`;
  CREATE TEMPORARY TABLE `_users` AS
  SELECT u.`User_ID`, u.`Username`, u.`First_Name`, u.`Last_Name`, u.`Email`, u.`Date_Added` FROM `User` u
  WHERE (`Search` IS NULL OR `Search` = '' OR CONCAT_WS(' ', u.`Username`, u.`First_Name`, u.`Last_Name`, u.`Email`) LIKE CONCAT('%', `Search`, '%'))
    AND (COALESCE(`FilterType`, 0) = 0
      OR (`FilterType` = 1 AND EXISTS (SELECT 1 FROM `User_Role` r WHERE r.`User_ID` = u.`User_ID` AND r.`Role_ID` = `EntityID`)));
  SELECT COUNT(*) INTO `NumItems` FROM `_users`;
  SELECT u.* FROM `_users` u
  ORDER BY
    CASE WHEN `SortColumn` = 2 AND `SortAscending` THEN u.`Username` WHEN `SortColumn` = 3 AND `SortAscending` THEN u.`First_Name`
         WHEN `SortColumn` = 4 AND `SortAscending` THEN u.`Last_Name` WHEN `SortColumn` = 5 AND `SortAscending` THEN u.`Email` END ASC,
    CASE WHEN `SortColumn` = 2 AND NOT `SortAscending` THEN u.`Username` WHEN `SortColumn` = 3 AND NOT `SortAscending` THEN u.`First_Name`
         WHEN `SortColumn` = 4 AND NOT `SortAscending` THEN u.`Last_Name` WHEN `SortColumn` = 5 AND NOT `SortAscending` THEN u.`Email` END DESC,
    CASE WHEN `SortColumn` = 6 AND `SortAscending` THEN u.`Date_Added` END ASC,
    CASE WHEN `SortColumn` = 6 AND NOT `SortAscending` THEN u.`Date_Added` END DESC,
    CASE WHEN NOT `SortAscending` THEN u.`User_ID` END DESC, u.`User_ID`
  LIMIT _lim OFFSET _off;
  DROP TEMPORARY TABLE `_users`;
END //

-- Result 1 when the calling user owns the repository resource, else 0.
CREATE PROCEDURE `csp_RepositoryResource_IsOwner`(IN `Auth_User_ID` INT, IN `Resource_ID` INT)
BEGIN
  SELECT EXISTS (SELECT 1 FROM `RepositoryResource` r WHERE r.`Resource_ID` = `Resource_ID` AND r.`User_ID` = `Auth_User_ID`) AS `Result`;
END //

DELIMITER ;
