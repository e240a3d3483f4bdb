-- Schema of the SMS sender's database: the CRM tables of SmsModel, the settings SmsSenderRepository
-- reads (Setting.GlobalKeys, dbo.tblSysSetting and its functions dbo.SysSettingGet and dbo.NowTime)
-- and the legacy MIS tables of MISRepository (tblSms, tblSmsOperator, tblSmsPhoneBookBlackList).
-- T-SQL for SQL Server; batches end at GO.
CREATE SCHEMA CRM
GO
CREATE SCHEMA Setting
GO
CREATE TABLE CRM.SmsConfig (
    SmsConfig_ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IsDeleted bit NOT NULL DEFAULT 0,
    IsEditable bit NOT NULL DEFAULT 1,
    CreateUserID bigint NULL,
    CreateDate datetime NOT NULL DEFAULT GETDATE(),
    UpdateUserID bigint NULL,
    UpdateDate datetime NOT NULL DEFAULT GETDATE(),
    SmsUsername nvarchar(100) NOT NULL,
    SmsCredit decimal(18, 0) NOT NULL DEFAULT 0,
    SmsOperator nvarchar(100) NOT NULL,
    SmsPassword nvarchar(100) NOT NULL,
    SmsNumber nvarchar(50) NOT NULL,
    SmsDomain nvarchar(500) NOT NULL DEFAULT '',
    RemainBalance decimal(18, 0) NULL
)
GO
CREATE TABLE CRM.Sms (
    Sms_ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IsDeleted bit NOT NULL DEFAULT 0,
    CreateUserID bigint NULL,
    CreateDate datetime NULL DEFAULT GETDATE(),
    UpdateUserID bigint NULL,
    UpdateDate datetime NULL,
    Contacts_ID bigint NULL,
    SmsText nvarchar(max) NOT NULL,
    SmsNumber nvarchar(50) NULL,
    SendDate datetime NULL,
    ExpDate datetime NULL,
    PlanSendDate datetime NULL,
    IsSended bit NOT NULL DEFAULT 0,
    IsEditable bit NOT NULL DEFAULT 1,
    SmsKey nvarchar(100) NULL,
    SmsConfig_ID bigint NOT NULL CONSTRAINT FK_CRM_Sms_CRM_SmsConfig_8010 REFERENCES CRM.SmsConfig (SmsConfig_ID),
    SendID bigint NULL,
    WithOutSendTimeLimit bit NOT NULL DEFAULT 0,
    PanelTemplateID int NULL,
    VarJson nvarchar(max) NULL
)
GO
CREATE TABLE CRM.SmsReceive (
    SmsReceive_ID bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IsDeleted bit NOT NULL DEFAULT 0,
    IsEditable bit NOT NULL DEFAULT 1,
    CreateUserID bigint NULL,
    CreateDate datetime NOT NULL DEFAULT GETDATE(),
    UpdateUserID bigint NULL,
    UpdateDate datetime NOT NULL DEFAULT GETDATE(),
    MobileNumber nvarchar(50) NOT NULL,
    SmsText nvarchar(1000) NULL,
    SendDate datetime NULL,
    SmsOperator varchar(100) NULL,
    SmsConfig_ID bigint NULL CONSTRAINT FK_CRM_SmsReceive_CRM_SmsConfig_8028 REFERENCES CRM.SmsConfig (SmsConfig_ID),
    SmsInboxId bigint NULL
)
GO
CREATE TABLE Setting.GlobalKeys (
    SettingKey varchar(100) NOT NULL PRIMARY KEY,
    SettingValue int NOT NULL
)
GO
CREATE TABLE dbo.tblSysSetting (
    DBName nvarchar(128) NULL,
    SettingKey varchar(100) NOT NULL PRIMARY KEY,
    SettingValue nvarchar(500) NULL,
    SettingDesc nvarchar(500) NULL
)
GO
-- The value of a setting, or @Default when it has none.
CREATE FUNCTION dbo.SysSettingGet (@Key varchar(100), @Default nvarchar(500))
RETURNS nvarchar(500)
AS
BEGIN
    RETURN ISNULL((SELECT TOP 1 SettingValue FROM dbo.tblSysSetting WHERE SettingKey = @Key), @Default)
END
GO
-- The time of @Date as hhmm, for example '0930', to compare with the hour settings.
CREATE FUNCTION dbo.NowTime (@Date datetime)
RETURNS varchar(4)
AS
BEGIN
    RETURN REPLACE(CONVERT(varchar(5), @Date, 108), ':', '')
END
GO
CREATE TABLE dbo.tblSmsOperator (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Description nvarchar(100) NOT NULL,
    RemainBalance decimal(18, 0) NULL
)
GO
CREATE TABLE dbo.tblSms (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    THCode nvarchar(50) NULL,
    CreateDate datetime NULL DEFAULT GETDATE(),
    SendDate datetime NULL,
    Sended bit NULL,
    Expire_Date datetime NULL,
    SMSNumber nvarchar(50) NULL,
    SendID bigint NULL,
    IsDeliver int NULL,
    PhoneID int NULL,
    OperatorID smallint NULL,
    ReplySmsRecID bigint NULL,
    SmsType int NULL,
    UserID int NULL,
    HostName nvarchar(128) NULL,
    DepCode int NULL,
    DepRowID int NULL,
    SmsGroupTextID int NULL,
    IsDeleted bit NOT NULL DEFAULT 0,
    SMSText nvarchar(max) NULL,
    WithOutSendTimeLimit bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE dbo.tblSmsPhoneBookBlackList (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    PhoneID int NOT NULL
)
GO
