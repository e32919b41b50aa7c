-- Accounts of the database KADRY. SQL Server's logins are MariaDB users here: the SQL Server stand-in
-- (stubs/SqlServer) hands the user id and password of the connection string to MariaDB, which checks them.
-- HR_TEST is the account that the tests log in with.
CREATE USER IF NOT EXISTS 'HR_TEST'@'localhost' IDENTIFIED BY 'Test.1234';
CREATE USER IF NOT EXISTS 'HR_TEST'@'%' IDENTIFIED BY 'Test.1234';
GRANT ALL PRIVILEGES ON KADRY.* TO 'HR_TEST'@'localhost';
GRANT ALL PRIVILEGES ON KADRY.* TO 'HR_TEST'@'%';
