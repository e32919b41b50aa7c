-- Accounts of the database KADRY. SQL Server's logins are MariaDB users here: the SQL Server stand-in
-- (stubs/SqlServer) hands the user id and password of the connection string to MariaDB, which checks them.
-- HR_TEST is the account that the tests log in with.
--
-- What the stand-in expects of db/ (see the top of stubs/SqlServer/Program.cs):
-- - a procedure called as dbo.[X] or X is the procedure X here; its parameters are the caller's @names
--   without '@' (OUT or INOUT for output ones); a parameter the caller leaves out or sends as null is NULL;
-- - uniqueidentifier is CHAR(36) (sent back as uniqueidentifier), bit is BOOLEAN, money is DECIMAL(19,4),
--   xml/text/ntext are LONGTEXT, image/varbinary(max) are LONGBLOB;
-- - the return value of a procedure is its OUT parameter RETURN_VALUE (INT, or CHAR(36) where the code reads
--   a uniqueidentifier); a FUNCTION called by its name gives its value as the return value too;
-- - an error for the caller is SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = '...' (a SqlException with that message);
-- - the logged-in user is USER() (SQL Server's SUSER_SNAME()); CURRENT_USER() inside a procedure is its definer.
CREATE USER IF NOT EXISTS 'HR_TEST'@'localhost' IDENTIFIED BY 'Test.1234';
CREATE USER IF NOT EXISTS 'HR_TEST'@'%' IDENTIFIED BY 'Test.1234';
GRANT ALL PRIVILEGES ON KADRY.* TO 'HR_TEST'@'localhost';
GRANT ALL PRIVILEGES ON KADRY.* TO 'HR_TEST'@'%';
