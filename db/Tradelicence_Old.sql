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

-- Stray-dog catching: each action (catch, operate, release) on a dog in a ward.
CREATE TABLE Master_OperationType (
    OperationTypeID INT PRIMARY KEY,
    OperationType NVARCHAR(30) NOT NULL
)
GO
CREATE TABLE Dog_Action (
    ActionID INT PRIMARY KEY,
    DogID INT NOT NULL,
    ZoneID INT NOT NULL,
    WardNo INT NOT NULL,
    OperationTypeID INT NOT NULL,
    ActionDate DATETIME NOT NULL,
    ComplaintNo NVARCHAR(20) NULL
)
GO
CREATE PROCEDURE TotaldogsCOR AS
SELECT COUNT(DISTINCT DogID) AS TotalDogsCaught FROM Dog_Action WHERE OperationTypeID = 1
GO
CREATE PROCEDURE TotalWardsDogsCOR AS
SELECT COUNT(DISTINCT WardNo) AS WardsWithCOR FROM Dog_Action
GO
CREATE PROCEDURE TotalRemainingWardsDogsCOR AS
SELECT COUNT(*) AS WardsWithoutCOR FROM Master_RENBEVOWard w
WHERE NOT EXISTS (SELECT 1 FROM Dog_Action a WHERE a.WardNo = w.wardID)
GO
CREATE PROCEDURE GetOperationType AS
SELECT OperationTypeID, OperationType FROM Master_OperationType ORDER BY OperationTypeID
GO
CREATE PROCEDURE GetActionTypeOnDog_Date @fromdate NVARCHAR(20), @todate NVARCHAR(20), @Zoneid INT, @wardno INT, @DCOR INT AS
SELECT a.DogID, a.ActionDate, o.OperationType, w.wardName, a.ComplaintNo
FROM Dog_Action a INNER JOIN Master_OperationType o ON o.OperationTypeID = a.OperationTypeID
INNER JOIN Master_RENBEVOWard w ON w.wardID = a.WardNo
WHERE a.ZoneID = @Zoneid AND a.WardNo = @wardno AND a.OperationTypeID = @DCOR AND a.ActionDate BETWEEN @fromdate AND @todate
ORDER BY a.ActionDate
GO
CREATE PROCEDURE spGetWardDetails @ZoneID INT AS
SELECT wardID, wardName FROM Master_RENBEVOWard WHERE zoneID = @ZoneID ORDER BY wardID
GO
CREATE PROCEDURE spGetComplaintDogID AS
SELECT DogID, ComplaintNo FROM Dog_Action WHERE OperationTypeID = 1 AND ComplaintNo IS NOT NULL ORDER BY DogID
GO

-- Dashboards: the work recorded each day under a menu, in a ward, by a user.
CREATE TABLE Master_Menu (
    MenuID INT PRIMARY KEY,
    MenuName NVARCHAR(50) NOT NULL
)
GO
CREATE TABLE Dashboard_Entry (
    EntryID INT PRIMARY KEY,
    MenuID INT NOT NULL,
    ZoneID INT NOT NULL,
    WardNo INT NOT NULL,
    UserID INT NOT NULL,
    WorkDate DATETIME NOT NULL,
    Quantity INT NOT NULL
)
GO
CREATE PROCEDURE GetMenuDetails AS
SELECT MenuID, MenuName FROM Master_Menu ORDER BY MenuID
GO
CREATE PROCEDURE GetLoadALLMenu_DashboardDetails @newfromdate NVARCHAR(20), @Newtodate NVARCHAR(20), @UserId INT AS
SELECT m.MenuID, m.MenuName, COALESCE(SUM(e.Quantity), 0) AS Total
FROM Master_Menu m LEFT JOIN Dashboard_Entry e ON e.MenuID = m.MenuID AND e.UserID = @UserId AND e.WorkDate BETWEEN @newfromdate AND @Newtodate
GROUP BY m.MenuID, m.MenuName
ORDER BY m.MenuID
GO
CREATE PROCEDURE GetLoadWardWise_DashboardDetails @newfromdate NVARCHAR(20), @Newtodate NVARCHAR(20), @MenuID INT, @ZoneID INT AS
SELECT w.wardID, w.wardName, COALESCE(SUM(e.Quantity), 0) AS Total
FROM Master_RENBEVOWard w LEFT JOIN Dashboard_Entry e ON e.WardNo = w.wardID AND e.MenuID = @MenuID AND e.WorkDate BETWEEN @newfromdate AND @Newtodate
WHERE w.zoneID = @ZoneID
GROUP BY w.wardID, w.wardName
ORDER BY w.wardID
GO
CREATE PROCEDURE GetDateWise_DashboardDetails @newfromdate NVARCHAR(20), @Newtodate NVARCHAR(20), @MenuID INT, @ZoneID INT AS
SELECT e.WorkDate, SUM(e.Quantity) AS Total
FROM Dashboard_Entry e
WHERE e.MenuID = @MenuID AND e.ZoneID = @ZoneID AND e.WorkDate BETWEEN @newfromdate AND @Newtodate
GROUP BY e.WorkDate
ORDER BY e.WorkDate
GO

-- Roads by type.
CREATE TABLE Master_RoadType (
    RoadTypeID INT PRIMARY KEY,
    RoadType NVARCHAR(30) NOT NULL
)
GO
CREATE TABLE Road (
    RoadID INT PRIMARY KEY,
    RoadName NVARCHAR(50) NOT NULL,
    RoadTypeID INT NOT NULL,
    WardNo INT NOT NULL,
    LengthKm DECIMAL(6, 2) NOT NULL
)
GO
CREATE PROCEDURE GetRoadTypeReport AS
SELECT t.RoadTypeID, t.RoadType, COUNT(r.RoadID) AS Roads, COALESCE(SUM(r.LengthKm), 0) AS LengthKm
FROM Master_RoadType t LEFT JOIN Road r ON r.RoadTypeID = t.RoadTypeID
GROUP BY t.RoadTypeID, t.RoadType
ORDER BY t.RoadTypeID
GO

-- The workers of each ward, PK or VK, for the Excel exports.
CREATE TABLE Worker_Register (
    WorkerID INT PRIMARY KEY,
    WorkerName NVARCHAR(50) NOT NULL,
    WorkerType CHAR(2) NOT NULL,
    ZoneID INT NOT NULL,
    WardNo INT NOT NULL
)
GO
CREATE PROCEDURE GETPKSDetails_Excel @ward INT, @zone INT AS
SELECT r.WorkerID, r.WorkerName, w.wardName, r.ZoneID
FROM Worker_Register r INNER JOIN Master_RENBEVOWard w ON w.wardID = r.WardNo
WHERE r.WorkerType = 'PK' AND r.ZoneID = @zone AND r.WardNo = @ward
ORDER BY r.WorkerID
GO
CREATE PROCEDURE GETVKSDetails_Excel @ward INT, @zone INT AS
SELECT r.WorkerID, r.WorkerName, w.wardName, r.ZoneID
FROM Worker_Register r INNER JOIN Master_RENBEVOWard w ON w.wardID = r.WardNo
WHERE r.WorkerType = 'VK' AND r.ZoneID = @zone AND r.WardNo = @ward
ORDER BY r.WorkerID
GO

-- One-time codes.
CREATE TABLE User_OTP (
    userID NVARCHAR(50) NOT NULL,
    OTP INT NOT NULL,
    OTPTime DATETIME NOT NULL
)
GO
CREATE PROCEDURE FninsertOTP @userID NVARCHAR(50), @OTP INT, @OTPTime DATETIME AS
INSERT INTO User_OTP (userID, OTP, OTPTime) VALUES (@userID, @OTP, @OTPTime);
SELECT userID, OTP, OTPTime FROM User_OTP WHERE userID = @userID AND OTPTime = @OTPTime
GO

INSERT INTO Master_OperationType (OperationTypeID, OperationType) VALUES (1, 'Catch'), (2, 'Operate'), (3, 'Release')
GO
INSERT INTO Dog_Action (ActionID, DogID, ZoneID, WardNo, OperationTypeID, ActionDate, ComplaintNo) VALUES
(1, 1, 1, 101, 1, '2024-01-15 10:30:00', 'CMP-001'), (2, 1, 1, 101, 2, '2024-01-16 09:00:00', NULL), (3, 1, 1, 101, 3, '2024-01-18 11:00:00', NULL),
(4, 2, 1, 101, 1, '2024-01-20 08:15:00', NULL), (5, 2, 1, 101, 2, '2024-01-21 09:30:00', NULL),
(6, 3, 1, 102, 1, '2024-02-02 07:45:00', 'CMP-002'),
(7, 4, 2, 201, 1, '2024-01-15 16:00:00', NULL), (8, 4, 2, 201, 2, '2024-01-17 10:00:00', NULL), (9, 4, 2, 201, 3, '2024-01-19 12:00:00', NULL),
(10, 5, 2, 201, 1, '2024-03-01 09:00:00', NULL)
GO
INSERT INTO Master_Menu (MenuID, MenuName) VALUES (1, 'Stray dogs'), (2, 'Hoardings'), (3, 'Roads')
GO
INSERT INTO Dashboard_Entry (EntryID, MenuID, ZoneID, WardNo, UserID, WorkDate, Quantity) VALUES
(1, 1, 1, 101, 1, '2024-01-15 00:00:00', 3), (2, 1, 1, 102, 1, '2024-01-16 00:00:00', 2), (3, 1, 2, 201, 1, '2024-01-15 00:00:00', 4),
(4, 2, 1, 101, 1, '2024-01-15 00:00:00', 1), (5, 1, 1, 101, 2, '2024-01-15 00:00:00', 5), (6, 3, 2, 202, 1, '2024-02-10 00:00:00', 6)
GO
INSERT INTO Master_RoadType (RoadTypeID, RoadType) VALUES (1, 'Arterial'), (2, 'Sub-arterial'), (3, 'Ward road')
GO
INSERT INTO Road (RoadID, RoadName, RoadTypeID, WardNo, LengthKm) VALUES
(1, 'Main Road', 1, 101, 4.50), (2, 'Market Road', 2, 101, 1.25), (3, 'Temple Street', 3, 102, 0.80), (4, 'Lake Road', 3, 201, 1.20)
GO
INSERT INTO Worker_Register (WorkerID, WorkerName, WorkerType, ZoneID, WardNo) VALUES
(1, 'Lakshmi', 'PK', 1, 101), (2, 'Ravi', 'PK', 1, 101), (3, 'Manju', 'PK', 1, 102), (4, 'Suresh', 'VK', 1, 101), (5, 'Imran', 'VK', 2, 201)
GO
