-- Database schema and seed data of the office-automation site (T-SQL, SQL Server).
-- Run once on an empty database: tables, the pinyin-initials function dbo.GetSpell, then the seed.
-- Codes are hierarchical strings that grow by 4 digits per level ('0001', '00010001').
-- Rule fields (RuleRead/RuleWrite/RuleManage/Recipients ...) hold comma lists of user names,
-- department codes and role names; the matching *Text fields hold the display names.

-- ---------------------------------------------------------------- users, departments, roles

CREATE TABLE system_UserKind (
    Id int IDENTITY(1,1) PRIMARY KEY,
    ParentId int NULL DEFAULT 0,
    Code nvarchar(50) NOT NULL,
    Name nvarchar(100) NULL,
    OrderNo int NULL DEFAULT 0,
    Censor bit NULL DEFAULT 1,
    RuleRead nvarchar(max) NULL,
    RuleReadText nvarchar(max) NULL,
    Comment nvarchar(max) NULL
);

CREATE TABLE system_UserDetail (
    Id int IDENTITY(1,1) PRIMARY KEY,
    UserName nvarchar(50) NOT NULL UNIQUE,
    TrueName nvarchar(50) NULL,
    Password nvarchar(100) NULL,
    Kind nvarchar(50) NULL,
    Director bit NULL DEFAULT 0,
    UserNo int NULL DEFAULT 0,
    Censor bit NULL DEFAULT 1,
    Phone nvarchar(50) NULL,
    Mobile nvarchar(50) NULL,
    Email nvarchar(100) NULL,
    Size int NULL DEFAULT 10,
    Mass int NULL DEFAULT 0,
    CreateTime datetime NULL DEFAULT getdate()
);

CREATE TABLE system_Roles (
    RoleName nvarchar(50) NOT NULL PRIMARY KEY,
    Description nvarchar(200) NULL
);

CREATE TABLE system_UsersInRoles (
    UserName nvarchar(50) NOT NULL,
    RoleName nvarchar(50) NOT NULL,
    PRIMARY KEY (UserName, RoleName)
);

CREATE TABLE system_Applications (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Code nvarchar(50) NOT NULL,
    Name nvarchar(100) NULL
);

-- ---------------------------------------------------------------- log, reads, receipts, messages

CREATE TABLE system_Log (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Kind nvarchar(50) NULL,
    Level int NULL DEFAULT 0,
    Message nvarchar(max) NULL,
    Url nvarchar(max) NULL,
    Ip nvarchar(50) NULL,
    UserName nvarchar(50) NULL,
    LogTime datetime NULL DEFAULT getdate()
);

CREATE TABLE system_View (
    Id int IDENTITY(1,1) PRIMARY KEY,
    TableName nvarchar(100) NULL,
    RowId int NULL,
    UserName nvarchar(50) NULL,
    ViewTime datetime NULL DEFAULT getdate()
);

CREATE TABLE system_Revert (
    Id int IDENTITY(1,1) PRIMARY KEY,
    TableName nvarchar(100) NULL,
    RowId int NULL,
    UserName nvarchar(50) NULL,
    RevertTime datetime NULL DEFAULT getdate()
);

CREATE TABLE system_Message (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Users nvarchar(max) NULL,
    Names nvarchar(max) NULL,
    Phones nvarchar(max) NULL,
    Message nvarchar(max) NULL,
    Source nvarchar(200) NULL,
    SendTime datetime NULL DEFAULT getdate()
);

-- ---------------------------------------------------------------- workflows (affairs)

-- A top row (ParentId 0) is a workflow, its children are the steps.
-- Total, RuleRead and RuleModifyText are check-box flags (remind, back to start, print form);
-- RuleModify is the attachment rule (-1 none, 0 optional, 1..5 required count);
-- Priority 0 = in order, 1 = jump; Target is a comma list of step codes ('0000' next, '9999' end);
-- on the top row RuleList is the running number and RuleListText its prefix.
CREATE TABLE WebOA_AffairKind (
    Id int IDENTITY(1,1) PRIMARY KEY,
    ParentId int NULL DEFAULT 0,
    Code nvarchar(50) NOT NULL,
    Name nvarchar(100) NULL,
    OrderNo int NULL DEFAULT 0,
    Censor bit NULL DEFAULT 1,
    Total bit NULL DEFAULT 0,
    RuleRead bit NULL DEFAULT 0,
    RuleReadText nvarchar(max) NULL,
    RuleWrite nvarchar(max) NULL,
    RuleWriteText nvarchar(max) NULL,
    RuleManage nvarchar(max) NULL,
    RuleManageText nvarchar(max) NULL,
    RuleModify int NULL DEFAULT -1,
    RuleModifyText bit NULL DEFAULT 0,
    RuleList nvarchar(50) NULL,
    RuleListText nvarchar(100) NULL,
    Target nvarchar(200) NULL,
    Priority int NULL DEFAULT 0,
    Url nvarchar(max) NULL,
    Memo nvarchar(max) NULL,
    Comment nvarchar(max) NULL,
    Script nvarchar(max) NULL,
    tplReport nvarchar(max) NULL,
    Image varbinary(max) NULL,
    ImageType nvarchar(100) NULL
);

-- One row per affair; Team is the current step code ('9999' = ended); a row with Subject NULL
-- is the sender's draft holding attachments. Comment is a comma list of JSON step records.
CREATE TABLE WebOA_Affair (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Kind nvarchar(50) NULL,
    Team nvarchar(50) NULL,
    Title nvarchar(200) NULL,
    Subject nvarchar(500) NULL,
    Url nvarchar(max) NULL,
    Body nvarchar(max) NULL,
    Memo nvarchar(max) NULL,
    Comment nvarchar(max) NULL,
    TplReport nvarchar(max) NULL,
    OrderNo nvarchar(100) NULL,
    Recipients nvarchar(max) NULL,
    RecipientsText nvarchar(max) NULL,
    Addresser nvarchar(50) NULL,
    AddresserText nvarchar(50) NULL,
    RuleManage nvarchar(max) NULL,
    RuleManageText nvarchar(max) NULL,
    RuleRead nvarchar(max) NULL,
    RuleReadText nvarchar(max) NULL,
    Censor bit NULL DEFAULT 0,
    SendTime datetime NULL DEFAULT getdate(),
    RevertTime datetime NULL DEFAULT getdate(),
    ViewAmount int NULL DEFAULT 0,
    RevertAmount int NULL DEFAULT 0,
    File0 varbinary(max) NULL,
    File0Name nvarchar(255) NULL,
    File0Type nvarchar(100) NULL,
    File0Size int NULL DEFAULT 0,
    File0Node nvarchar(50) NULL,
    File1 varbinary(max) NULL,
    File1Name nvarchar(255) NULL,
    File1Type nvarchar(100) NULL,
    File1Size int NULL DEFAULT 0,
    File1Node nvarchar(50) NULL,
    File2 varbinary(max) NULL,
    File2Name nvarchar(255) NULL,
    File2Type nvarchar(100) NULL,
    File2Size int NULL DEFAULT 0,
    File2Node nvarchar(50) NULL,
    File3 varbinary(max) NULL,
    File3Name nvarchar(255) NULL,
    File3Type nvarchar(100) NULL,
    File3Size int NULL DEFAULT 0,
    File3Node nvarchar(50) NULL,
    File4 varbinary(max) NULL,
    File4Name nvarchar(255) NULL,
    File4Type nvarchar(100) NULL,
    File4Size int NULL DEFAULT 0,
    File4Node nvarchar(50) NULL,
    File5 varbinary(max) NULL,
    File5Name nvarchar(255) NULL,
    File5Type nvarchar(100) NULL,
    File5Size int NULL DEFAULT 0,
    File5Node nvarchar(50) NULL,
    File6 varbinary(max) NULL,
    File6Name nvarchar(255) NULL,
    File6Type nvarchar(100) NULL,
    File6Size int NULL DEFAULT 0,
    File6Node nvarchar(50) NULL,
    File7 varbinary(max) NULL,
    File7Name nvarchar(255) NULL,
    File7Type nvarchar(100) NULL,
    File7Size int NULL DEFAULT 0,
    File7Node nvarchar(50) NULL,
    File8 varbinary(max) NULL,
    File8Name nvarchar(255) NULL,
    File8Type nvarchar(100) NULL,
    File8Size int NULL DEFAULT 0,
    File8Node nvarchar(50) NULL,
    File9 varbinary(max) NULL,
    File9Name nvarchar(255) NULL,
    File9Type nvarchar(100) NULL,
    File9Size int NULL DEFAULT 0,
    File9Node nvarchar(50) NULL
);

-- ---------------------------------------------------------------- news (information centre)

CREATE TABLE WebOA_NewsKind (
    Id int IDENTITY(1,1) PRIMARY KEY,
    ParentId int NULL DEFAULT 0,
    Code nvarchar(50) NOT NULL,
    Name nvarchar(100) NULL,
    Comment nvarchar(max) NULL,
    OrderNo int NULL DEFAULT 0,
    Total int NULL DEFAULT 0,
    Priority int NULL DEFAULT 0,
    Censor bit NULL DEFAULT 1,
    RuleRead nvarchar(max) NULL,
    RuleReadText nvarchar(max) NULL,
    RuleWrite nvarchar(max) NULL,
    RuleWriteText nvarchar(max) NULL,
    RuleManage nvarchar(max) NULL,
    RuleManageText nvarchar(max) NULL
);

-- RuleRead lists the users who have read the item (for the unread filter).
CREATE TABLE WebOA_News (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Kind nvarchar(50) NULL,
    Subject nvarchar(500) NULL,
    Body nvarchar(max) NULL,
    OrderNo int NULL DEFAULT 0,
    Censor bit NULL DEFAULT 1,
    SendTime datetime NULL DEFAULT getdate(),
    Addresser nvarchar(50) NULL,
    AddresserText nvarchar(50) NULL,
    RuleRead nvarchar(max) NULL,
    ViewAmount int NULL DEFAULT 0,
    RevertAmount int NULL DEFAULT 0,
    File0 varbinary(max) NULL,
    File0Name nvarchar(255) NULL,
    File0Type nvarchar(100) NULL,
    File0Size int NULL DEFAULT 0,
    File1 varbinary(max) NULL,
    File1Name nvarchar(255) NULL,
    File1Type nvarchar(100) NULL,
    File1Size int NULL DEFAULT 0,
    File2 varbinary(max) NULL,
    File2Name nvarchar(255) NULL,
    File2Type nvarchar(100) NULL,
    File2Size int NULL DEFAULT 0,
    File3 varbinary(max) NULL,
    File3Name nvarchar(255) NULL,
    File3Type nvarchar(100) NULL,
    File3Size int NULL DEFAULT 0,
    File4 varbinary(max) NULL,
    File4Name nvarchar(255) NULL,
    File4Type nvarchar(100) NULL,
    File4Size int NULL DEFAULT 0,
    File5 varbinary(max) NULL,
    File5Name nvarchar(255) NULL,
    File5Type nvarchar(100) NULL,
    File5Size int NULL DEFAULT 0,
    File6 varbinary(max) NULL,
    File6Name nvarchar(255) NULL,
    File6Type nvarchar(100) NULL,
    File6Size int NULL DEFAULT 0,
    File7 varbinary(max) NULL,
    File7Name nvarchar(255) NULL,
    File7Type nvarchar(100) NULL,
    File7Size int NULL DEFAULT 0,
    File8 varbinary(max) NULL,
    File8Name nvarchar(255) NULL,
    File8Type nvarchar(100) NULL,
    File8Size int NULL DEFAULT 0,
    File9 varbinary(max) NULL,
    File9Name nvarchar(255) NULL,
    File9Type nvarchar(100) NULL,
    File9Size int NULL DEFAULT 0
);
GO

-- ---------------------------------------------------------------- pinyin initials

-- Each Chinese character becomes the upper-case initial of its pinyin: with a Chinese_PRC
-- collation characters sort by pinyin, so the character is compared with the first character
-- of each initial letter, from Z down to A. Other characters are kept as they are.
CREATE FUNCTION dbo.GetSpell(@str nvarchar(4000)) RETURNS nvarchar(4000)
AS
BEGIN
    DECLARE @result nvarchar(4000), @c nchar(1), @i int, @n int
    SET @result = N''
    SET @i = 1
    SET @n = LEN(ISNULL(@str, N''))
    WHILE @i <= @n
    BEGIN
        SET @c = SUBSTRING(@str, @i, 1)
        IF UNICODE(@c) BETWEEN 19968 AND 40869
            SET @result = @result + CASE
                WHEN @c COLLATE Chinese_PRC_CI_AS >= N'帀' THEN N'Z'
                WHEN @c COLLATE Chinese_PRC_CI_AS >= N'丫' THEN N'Y'
                WHEN @c COLLATE Chinese_PRC_CI_AS >= N'夕' THEN N'X'
                WHEN @c COLLATE Chinese_PRC_CI_AS >= N'屲' THEN N'W'
                WHEN @c COLLATE Chinese_PRC_CI_AS >= N'他' THEN N'T'
                WHEN @c COLLATE Chinese_PRC_CI_AS >= N'仨' THEN N'S'
                WHEN @c COLLATE Chinese_PRC_CI_AS >= N'呥' THEN N'R'
                WHEN @c COLLATE Chinese_PRC_CI_AS >= N'七' THEN N'Q'
                WHEN @c COLLATE Chinese_PRC_CI_AS >= N'妑' THEN N'P'
                WHEN @c COLLATE Chinese_PRC_CI_AS >= N'噢' THEN N'O'
                WHEN @c COLLATE Chinese_PRC_CI_AS >= N'拏' THEN N'N'
                WHEN @c COLLATE Chinese_PRC_CI_AS >= N'嘸' THEN N'M'
                WHEN @c COLLATE Chinese_PRC_CI_AS >= N'垃' THEN N'L'
                WHEN @c COLLATE Chinese_PRC_CI_AS >= N'咔' THEN N'K'
                WHEN @c COLLATE Chinese_PRC_CI_AS >= N'丌' THEN N'J'
                WHEN @c COLLATE Chinese_PRC_CI_AS >= N'铪' THEN N'H'
                WHEN @c COLLATE Chinese_PRC_CI_AS >= N'旮' THEN N'G'
                WHEN @c COLLATE Chinese_PRC_CI_AS >= N'发' THEN N'F'
                WHEN @c COLLATE Chinese_PRC_CI_AS >= N'妸' THEN N'E'
                WHEN @c COLLATE Chinese_PRC_CI_AS >= N'咑' THEN N'D'
                WHEN @c COLLATE Chinese_PRC_CI_AS >= N'嚓' THEN N'C'
                WHEN @c COLLATE Chinese_PRC_CI_AS >= N'八' THEN N'B'
                WHEN @c COLLATE Chinese_PRC_CI_AS >= N'吖' THEN N'A'
                ELSE @c END
        ELSE
            SET @result = @result + @c
        SET @i = @i + 1
    END
    RETURN @result
END
GO

-- ---------------------------------------------------------------- seed

INSERT INTO system_Applications (Code, Name) VALUES (N'OaAffair', N'事务办理');
INSERT INTO system_Applications (Code, Name) VALUES (N'OaNews', N'信息中心');

INSERT INTO system_Roles (RoleName, Description) VALUES (N'System', N'系统管理员');
INSERT INTO system_Roles (RoleName, Description) VALUES (N'OaAdmin', N'事务办理管理员');
INSERT INTO system_Roles (RoleName, Description) VALUES (N'OaNewsAdmin', N'信息中心管理员');

INSERT INTO system_UserKind (ParentId, Code, Name, OrderNo, Censor, RuleRead, RuleReadText)
    VALUES (0, N'0001', N'办公室', 0, 1, N'0001,0002', N'办公室,技术部');
INSERT INTO system_UserKind (ParentId, Code, Name, OrderNo, Censor, RuleRead, RuleReadText)
    VALUES (0, N'0002', N'技术部', 0, 1, N'0001,0002', N'办公室,技术部');

INSERT INTO system_UserDetail (UserName, TrueName, Password, Kind, Director, UserNo, Censor, Size, Mass)
    VALUES (N'admin', N'系统管理员', N'admin123', N'0001', 0, 0, 1, 10, 1);
INSERT INTO system_UserDetail (UserName, TrueName, Password, Kind, Director, UserNo, Censor, Size, Mass)
    VALUES (N'zhangsan', N'张三', N'123456', N'0001', 1, 0, 1, 10, 0);
INSERT INTO system_UserDetail (UserName, TrueName, Password, Kind, Director, UserNo, Censor, Size, Mass)
    VALUES (N'lisi', N'李四', N'123456', N'0001', 0, 0, 1, 10, 0);
INSERT INTO system_UserDetail (UserName, TrueName, Password, Kind, Director, UserNo, Censor, Size, Mass)
    VALUES (N'wangwu', N'王五', N'123456', N'0002', 0, 0, 1, 10, 0);

INSERT INTO system_UsersInRoles (UserName, RoleName) VALUES (N'admin', N'System');
INSERT INTO system_UsersInRoles (UserName, RoleName) VALUES (N'admin', N'OaAdmin');
INSERT INTO system_UsersInRoles (UserName, RoleName) VALUES (N'admin', N'OaNewsAdmin');

INSERT INTO WebOA_AffairKind (ParentId, Code, Name, OrderNo, Censor, Total, RuleRead, RuleModify, RuleModifyText,
        RuleWrite, RuleWriteText, RuleManage, RuleManageText, RuleList, RuleListText, Priority)
    VALUES (0, N'0001', N'请假审批', 0, 1, 0, 0, 0, 0,
        N'0001,0002', N'办公室,技术部', N'admin', N'系统管理员', N'0001', N'请假', 0);
INSERT INTO WebOA_AffairKind (ParentId, Code, Name, OrderNo, Censor, Total, RuleRead, RuleModify, RuleModifyText,
        RuleWrite, RuleWriteText, RuleManage, RuleManageText, Target, Priority)
    SELECT Id, N'00010001', N'部门审批', 1, 1, 0, 0, 0, 0,
        N'zhangsan', N'张三', N'admin', N'系统管理员', N'0000', 0
    FROM WebOA_AffairKind WHERE Code = N'0001';
INSERT INTO WebOA_AffairKind (ParentId, Code, Name, OrderNo, Censor, Total, RuleRead, RuleModify, RuleModifyText,
        RuleWrite, RuleWriteText, RuleManage, RuleManageText, Target, Priority)
    SELECT Id, N'00010002', N'办结', 2, 1, 0, 0, 0, 0,
        N'admin', N'系统管理员', N'admin', N'系统管理员', N'9999', 0
    FROM WebOA_AffairKind WHERE Code = N'0001';

INSERT INTO WebOA_NewsKind (ParentId, Code, Name, OrderNo, Total, Priority, Censor,
        RuleRead, RuleReadText, RuleWrite, RuleWriteText, RuleManage, RuleManageText)
    VALUES (0, N'0001', N'通知公告', 0, 0, 0, 1,
        N'0001,0002,System', N'办公室,技术部,System', N'admin,OaNewsAdmin', N'系统管理员,OaNewsAdmin', N'admin', N'系统管理员');

-- a first news item and a finished affair, each with the guide as attachment (new affairs take their files from earlier ones)
INSERT INTO WebOA_News (Kind, Subject, Body, Censor, Addresser, AddresserText, File0, File0Name, File0Type, File0Size)
    VALUES (N'0001', N'欢迎使用 WebOA', N'发起事务、待办事务与信息中心的使用说明见附件。', 1, N'admin', N'系统管理员',
        0x5765624F4120E58A9EE585ACE887AAE58AA8E58C96EFBC9AE58F91E8B5B7E4BA8BE58AA1E38081E5BE85E58A9EE4BA8BE58AA1E38081E4BFA1E681AFE4B8ADE5BF83E380820A, N'使用说明.txt', N'text/plain', 70);
INSERT INTO WebOA_Affair (Kind, Team, Title, Subject, Body, Comment, Censor, Addresser, AddresserText, Recipients, RecipientsText, RuleRead,
        File0, File0Name, File0Type, File0Size)
    VALUES (N'0001', N'9999', N'请假审批', N'WebOA 使用说明', N'附件为使用说明。',
        N'{"index":0,"node":"0001","nodeText":"请假审批","clerk":"admin","clerkText":"系统管理员","date":"2026-01-01 09:00","result":"提交","opinion":""}',
        1, N'admin', N'系统管理员', N'admin', N'系统管理员', N'admin',
        0x5765624F4120E58A9EE585ACE887AAE58AA8E58C96EFBC9AE58F91E8B5B7E4BA8BE58AA1E38081E5BE85E58A9EE4BA8BE58AA1E38081E4BFA1E681AFE4B8ADE5BF83E380820A, N'使用说明.txt', N'text/plain', 70);
