-- Tradelicence_Old: the tables, view, procedures and seed rows that the site reads.
-- Batches are separated by GO.

CREATE TABLE Licence_application (
    licenceApplicationID INT PRIMARY KEY,
    applicationnumber NVARCHAR(30) NOT NULL,
    DeemedApproval CHAR(1) NULL,
    licenceApplicationStatusID INT NOT NULL,
    mohID INT NOT NULL
)
GO
CREATE TABLE TradeLicence_SakalaRequest (
    LicenceApplID INT PRIMARY KEY,
    GSC_No NVARCHAR(30) NOT NULL,
    Sakala_ProcessingCode INT NOT NULL,
    Entry_Date DATE NOT NULL
)
GO
CREATE TABLE Master_MOH (
    mohID INT PRIMARY KEY,
    mohName NVARCHAR(50) NOT NULL,
    zoneID INT NOT NULL
)
GO
CREATE TABLE Master_RENBEVOWard (
    wardID INT PRIMARY KEY,
    wardName NVARCHAR(50) NOT NULL,
    zoneID INT NOT NULL
)
GO
CREATE TABLE Master_FinancialYear (
    finanicalYearID INT PRIMARY KEY,
    financialYear NVARCHAR(10) NOT NULL,
    fromDate DATE NOT NULL,
    toDate DATE NOT NULL
)
GO
CREATE TABLE swm_logintbl (
    iRefID INT PRIMARY KEY,
    vUserID NVARCHAR(50) NOT NULL,
    vpassword NVARCHAR(100) NOT NULL,
    cStatus CHAR(1) NULL,
    dPasswordupdatedate DATETIME NULL,
    IsActive CHAR(1) NOT NULL
)
GO
CREATE VIEW Login_Master AS
SELECT iRefID AS loginID, vUserID AS login, vpassword AS password, IsActive FROM swm_logintbl
GO

-- Counts under the same conditions as the Pending, Chopending, Objectionpending and ITlist pages.
CREATE PROCEDURE sp_pendingcount AS
SELECT COUNT(*) AS Pending FROM Licence_application l INNER JOIN TradeLicence_SakalaRequest s ON l.licenceApplicationID = s.LicenceApplID
WHERE s.Sakala_ProcessingCode = 1
GO
CREATE PROCEDURE sp_chopending AS
SELECT COUNT(*) AS ChoPending FROM Licence_application l INNER JOIN TradeLicence_SakalaRequest s ON l.licenceApplicationID = s.LicenceApplID
WHERE s.Sakala_ProcessingCode = 1 AND l.DeemedApproval = 'Y'
GO
CREATE PROCEDURE sp_objectionpending AS
SELECT COUNT(*) AS ObjectionPending FROM Licence_application l INNER JOIN TradeLicence_SakalaRequest s ON l.licenceApplicationID = s.LicenceApplID
WHERE s.Sakala_ProcessingCode = 1 AND l.licenceApplicationStatusID = 6
GO
CREATE PROCEDURE sp_itpending AS
SELECT COUNT(*) AS ITPending FROM Licence_application l INNER JOIN TradeLicence_SakalaRequest s ON l.licenceApplicationID = s.LicenceApplID
INNER JOIN Master_MOH mm ON mm.mohID = l.mohID
WHERE s.Sakala_ProcessingCode = 1 AND l.licenceApplicationStatusID IN (3, 4) AND l.DeemedApproval IS NULL
GO
CREATE PROCEDURE spCountdisplay AS
SELECT
    (SELECT COUNT(*) FROM Licence_application l INNER JOIN TradeLicence_SakalaRequest s ON l.licenceApplicationID = s.LicenceApplID
     WHERE s.Sakala_ProcessingCode = 1) AS Pending,
    (SELECT COUNT(*) FROM Licence_application l INNER JOIN TradeLicence_SakalaRequest s ON l.licenceApplicationID = s.LicenceApplID
     WHERE s.Sakala_ProcessingCode = 1 AND l.DeemedApproval = 'Y') AS ChoPending,
    (SELECT COUNT(*) FROM Licence_application l INNER JOIN TradeLicence_SakalaRequest s ON l.licenceApplicationID = s.LicenceApplID
     WHERE s.Sakala_ProcessingCode = 1 AND l.licenceApplicationStatusID = 6) AS ObjectionPending,
    (SELECT COUNT(*) FROM Licence_application l INNER JOIN TradeLicence_SakalaRequest s ON l.licenceApplicationID = s.LicenceApplID
     INNER JOIN Master_MOH mm ON mm.mohID = l.mohID
     WHERE s.Sakala_ProcessingCode = 1 AND l.licenceApplicationStatusID IN (3, 4) AND l.DeemedApproval IS NULL) AS ITPending
GO

-- One financial year's count, the year given as its text (for example 2019-20).
CREATE PROCEDURE Sakalafinanicalyear @finanicalYearID NVARCHAR(10) AS
SELECT f.financialYear, COUNT(*) AS ITPending
FROM Licence_application l INNER JOIN TradeLicence_SakalaRequest s ON l.licenceApplicationID = s.LicenceApplID
INNER JOIN Master_MOH mm ON mm.mohID = l.mohID
INNER JOIN Master_FinancialYear f ON s.Entry_Date BETWEEN f.fromDate AND f.toDate
WHERE f.financialYear = @finanicalYearID AND s.Sakala_ProcessingCode = 1 AND l.licenceApplicationStatusID IN (3, 4) AND l.DeemedApproval IS NULL
GROUP BY f.financialYear
GO
CREATE PROCEDURE Sakalafinanicalyearcho @finanicalYearID NVARCHAR(10) AS
SELECT f.financialYear, COUNT(*) AS ChoPending
FROM Licence_application l INNER JOIN TradeLicence_SakalaRequest s ON l.licenceApplicationID = s.LicenceApplID
INNER JOIN Master_FinancialYear f ON s.Entry_Date BETWEEN f.fromDate AND f.toDate
WHERE f.financialYear = @finanicalYearID AND s.Sakala_ProcessingCode = 1 AND l.DeemedApproval = 'Y'
GROUP BY f.financialYear
GO
CREATE PROCEDURE Sakalafinanicalyearobj @finanicalYearID NVARCHAR(10) AS
SELECT f.financialYear, COUNT(*) AS ObjectionPending
FROM Licence_application l INNER JOIN TradeLicence_SakalaRequest s ON l.licenceApplicationID = s.LicenceApplID
INNER JOIN Master_FinancialYear f ON s.Entry_Date BETWEEN f.fromDate AND f.toDate
WHERE f.financialYear = @finanicalYearID AND s.Sakala_ProcessingCode = 1 AND l.licenceApplicationStatusID = 6
GROUP BY f.financialYear
GO

-- Seed rows.
INSERT INTO Master_MOH (mohID, mohName, zoneID) VALUES (1, 'MOH East', 1), (2, 'MOH West', 2)
GO
INSERT INTO Master_RENBEVOWard (wardID, wardName, zoneID) VALUES (101, 'Ward 101', 1), (102, 'Ward 102', 1), (201, 'Ward 201', 2), (202, 'Ward 202', 2)
GO
INSERT INTO Master_FinancialYear (finanicalYearID, financialYear, fromDate, toDate) VALUES (19, '2019-20', '2019-04-01', '2020-03-31'), (20, '2020-21', '2020-04-01', '2021-03-31')
GO
-- Each year N19 to N22 has one application pending with the CHO, one objected, one with IT and one
-- deemed released; N22 has one more with IT (status 4).
INSERT INTO Licence_application (licenceApplicationID, applicationnumber, DeemedApproval, licenceApplicationStatusID, mohID) VALUES
(1, 'TL/N19/0001', 'Y', 2, 1), (2, 'TL/N19/0002', NULL, 6, 1), (3, 'TL/N19/0003', NULL, 3, 1), (4, 'TL/N19/0004', 'N', 3, 2),
(5, 'TL/N20/0001', 'Y', 2, 2), (6, 'TL/N20/0002', NULL, 6, 2), (7, 'TL/N20/0003', NULL, 3, 2), (8, 'TL/N20/0004', 'N', 3, 1),
(9, 'TL/N21/0001', 'Y', 2, 1), (10, 'TL/N21/0002', NULL, 6, 1), (11, 'TL/N21/0003', NULL, 3, 1), (12, 'TL/N21/0004', 'N', 3, 2),
(13, 'TL/N22/0001', 'Y', 2, 2), (14, 'TL/N22/0002', NULL, 6, 2), (15, 'TL/N22/0003', NULL, 3, 2), (16, 'TL/N22/0004', 'N', 3, 1),
(17, 'TL/N22/0005', NULL, 4, 1)
GO
INSERT INTO TradeLicence_SakalaRequest (LicenceApplID, GSC_No, Sakala_ProcessingCode, Entry_Date) VALUES
(1, 'GSC1901', 1, '2019-06-15'), (2, 'GSC1902', 1, '2019-06-16'), (3, 'GSC1903', 1, '2019-06-17'), (4, 'GSC1904', 2, '2019-06-18'),
(5, 'GSC2001', 1, '2020-07-10'), (6, 'GSC2002', 1, '2020-07-11'), (7, 'GSC2003', 1, '2020-07-12'), (8, 'GSC2004', 2, '2020-07-13'),
(9, 'GSC2101', 1, '2021-08-05'), (10, 'GSC2102', 1, '2021-08-06'), (11, 'GSC2103', 1, '2021-08-07'), (12, 'GSC2104', 2, '2021-08-08'),
(13, 'GSC2201', 1, '2022-09-01'), (14, 'GSC2202', 1, '2022-09-02'), (15, 'GSC2203', 1, '2022-09-03'), (16, 'GSC2204', 2, '2022-09-04'),
(17, 'GSC2205', 1, '2022-09-05')
GO
-- Sample user: login admin, password admin123 (stored as its MD5 text, hyphens removed).
INSERT INTO swm_logintbl (iRefID, vUserID, vpassword, cStatus, dPasswordupdatedate, IsActive) VALUES (1, 'admin', '0192023A7BBD73250516F069DF18B500', '1', NULL, 'Y')
GO
