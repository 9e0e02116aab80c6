-- The custom procedures behind CDADynamicSQL. The SQL text is the caller's and runs as given.
DELIMITER //

CREATE PROCEDURE `csp_DynamicSQL`(IN `Auth_User_ID` INT, IN `SQL_Text` TEXT)
BEGIN
  SET @Auth_User_ID = `Auth_User_ID`;
  SET @_sql = `SQL_Text`;
  PREPARE _stmt FROM @_sql;
  EXECUTE _stmt;
  DEALLOCATE PREPARE _stmt;
END //

-- Runs the caller's SELECT with @Auth_User_ID, @ParamSearch and @ParamFilterID set, ordered by
-- its column number SortColumn (none when 0), paged, with the total in NumItems.
CREATE PROCEDURE `csp_DynamicParamSQL`(IN `Auth_User_ID` INT, IN `SQL_Text` TEXT, IN `ParamSearch` TEXT, IN `ParamFilterID` TEXT,
  IN `SortColumn` INT, IN `SortAscending` TINYINT(1), IN `PageSize` INT, IN `PageNum` INT, INOUT `NumItems` INT)
BEGIN
  SET @Auth_User_ID = `Auth_User_ID`, @ParamSearch = `ParamSearch`, @ParamFilterID = `ParamFilterID`;
  SET @_sql = CONCAT('SELECT COUNT(*) INTO @_count FROM (', `SQL_Text`, ') q');
  PREPARE _stmt FROM @_sql;
  EXECUTE _stmt;
  DEALLOCATE PREPARE _stmt;
  SET `NumItems` = @_count;
  SET @_limit = IF(`PageSize` > 0, `PageSize`, 9223372036854775807);
  SET @_offset = IF(`PageSize` > 0, (GREATEST(`PageNum`, 1) - 1) * `PageSize`, 0);
  SET @_sql = CONCAT('SELECT * FROM (', `SQL_Text`, ') q',
    IF(`SortColumn` > 0, CONCAT(' ORDER BY ', CAST(`SortColumn` AS UNSIGNED), IF(`SortAscending`, ' ASC', ' DESC')), ''),
    ' LIMIT ? OFFSET ?');
  PREPARE _stmt FROM @_sql;
  EXECUTE _stmt USING @_limit, @_offset;
  DEALLOCATE PREPARE _stmt;
END //

DELIMITER ;
