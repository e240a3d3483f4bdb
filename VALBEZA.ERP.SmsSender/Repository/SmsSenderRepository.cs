/*
 * Data access for the SMS service. It builds three generic repositories over the SmsModelBase
 * context inherited from BaseRepository, and sends raw SQL for the CRM SMS tables. GetSMSMessages
 * picks a batch of pending outgoing messages, marks the ones with bad numbers as sent, and returns
 * the valid ones still unsent. UpdateSendId then records each send outcome. SaveReceiveSMS stores
 * inbound messages, and GetNumericIDByKey issues sequential numeric IDs from Setting.GlobalKeys.
 */
using VALBEZA.Base.Common.DDD;
using VALBEZA.ERP.SmsSender.Base;
using VALBEZA.ERP.SmsSender.Model;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace VALBEZA.ERP.SmsSender.Repository
{   

    public class SmsSenderRepository:BaseRepository
    {
    

        public IRepository<Sms> SmsRepo { get; set; }
        public IRepository<SmsReceive> SmsReceiveRepo { get; set; }
        public IRepository<SmsConfig> SmsConfigRepo { get; set; }
        public SmsSenderRepository()
        {
             // All three repositories wrap the same SmsModelBase instance.
             SmsRepo  = new Repository<Sms>(SmsModelBase);
            SmsReceiveRepo = new Repository<SmsReceive>(SmsModelBase);
            SmsConfigRepo = new Repository<SmsConfig>(SmsModelBase);
        }

        internal int GetNumericIDByKey(string key)
        {
            try
            {
                // The key gets the year sign appended, and the prefix is year sign plus 3-digit
                // department code. An existing counter is returned and then incremented; a new key
                // is inserted with 2 and the call returns 1. Example with prefix "02105" and
                // stored value 7: "021057" converts to 21057, and the next call gives 21058. The
                // joined digits must fit in an int.
                string q = @"declare @PrevStr varchar(8),@Key varchar(100),@SettValue varchar(20)
                                        select @Key = @KeyParam+convert(varchar,dbo.CurrentYearSign())
                                        select  @PrevStr=convert(varchar,dbo.CurrentYearSign())+convert(varchar,dbo.GetDepCode3Digit())
                                        select @SettValue=1
                                       if exists (select * from Setting.GlobalKeys where settingKey=@Key )
	                                        begin
	                                        update Setting.GlobalKeys set @SettValue=SettingValue, SettingValue =SettingValue +1 where settingKey=@Key 
                                            
	                                        end
                                        else
	                                        insert into Setting.GlobalKeys  (SettingKey,SettingValue) select @Key ,2
	
	                                        select Convert(int,@PrevStr+@SettValue) as retVal  ";
                // A null key is sent as an empty string.
                return SmsModelBase.ExecuteStoreQuery<int>(q, new SqlParameter("@KeyParam", key ?? "")).FirstOrDefault();
            }
            catch (Exception ex)
            {
                throw ex;
            }



        }

        public List<SmsMessage> GetSMSMessages(string WsName, string NumberLength="11"
                )
        {
            // The operator row matching WsName supplies SmsConfig_ID, which stays 1 if no row
            // matches. If HourInSmsServiceActive is '1' and the time is outside
            // Start/StopHourInSmsService, @WithOutSendTimeLimit stays 1 and only messages flagged
            // WithOutSendTimeLimit=1 qualify. Otherwise that filter is dropped. Up to 80 of the
            // newest unsent, non-empty, unexpired messages for this operator are taken, including
            // those with no operator. Rows with a missing or malformed number get placeholder text
            // and IsSended=1, so they are never picked again. Only well-formed numbers are
            // returned, and those stay IsSended=0.
            string q = @"
               
                DECLARE @hostname VARCHAR(50),
        @SmsOperatorID INT = 1,
        @SmsOperator VARCHAR(100) = @WsNameParam,
        @RemainBalance DECIMAL = 0,
        @NumberLength VARCHAR(16) = @NumberLengthParam;

/*
SELECT @hostname = hostname
FROM [master].[dbo].[sysprocesses]
WHERE [master].[dbo].[sysprocesses].spid = @@spid

PRINT @hostname
*/

DECLARE @Fromgetdate DATETIME,
        @WithOutSendTimeLimit BIT = 1;

SELECT @Fromgetdate = GETDATE();

PRINT @Fromgetdate;

SELECT TOP 1
       @RemainBalance = RemainBalance,
       @SmsOperatorID = SmsConfig_ID
FROM CRM.SmsConfig
WHERE SmsOperator = @SmsOperator;

IF dbo.SysSettingGet('HourInSmsServiceActive', '0') = '1'
BEGIN
    IF dbo.NowTime(GETDATE()) <= dbo.SysSettingGet('StopHourInSmsService', '2200')
       AND dbo.NowTime(GETDATE()) >= dbo.SysSettingGet('StartHourInSmsService', '0800')
    BEGIN
        SELECT @WithOutSendTimeLimit = NULL;
    END;
END;
ELSE
    SELECT @WithOutSendTimeLimit = NULL;


PRINT '1';

SELECT TOP 80
       IsSended,
       S.Sms_ID AS MessageId,
       S.Contacts_ID,
       S.SmsText AS MessageText,
       S.SmsNumber AS RecipientNumber,
       S.ExpDate,
       CAST(ISNULL(S.PanelTemplateID, 0) AS INT) AS PanelTemplateID,
       S.VarJson
INTO #Temp
FROM CRM.Sms S
WHERE (
          S.ExpDate >= @Fromgetdate
          OR S.ExpDate IS NULL
      )
      AND DATALENGTH(ISNULL(SmsText, '')) > 0
      AND ISNULL(IsSended, 0) = 0
      AND ISNULL(S.SmsConfig_ID, @SmsOperatorID) = @SmsOperatorID
      AND
      (
          GETDATE()
      BETWEEN PlanSendDate AND ExpDate
          OR S.ExpDate IS NULL
      )
      AND
      (
          @WithOutSendTimeLimit IS NULL
          OR S.WithOutSendTimeLimit = @WithOutSendTimeLimit
      )
ORDER BY S.Sms_ID DESC;


UPDATE CRM.Sms
SET SmsNumber = ISNULL(RecipientNumber, 'شماره موبایل تنظیم نشده '),
    SendDate = @Fromgetdate,
    IsSended = 1,
    IsEditable = 0
FROM #Temp T
    INNER JOIN CRM.Sms S
        ON T.MessageId = S.Sms_ID
WHERE RecipientNumber IS NULL;

UPDATE CRM.Sms
SET SmsNumber = 'نامعتبر ',
    SendDate = @Fromgetdate,
    IsSended = 1,
    IsEditable = 0
FROM #Temp T
    INNER JOIN CRM.Sms S
        ON T.MessageId = S.Sms_ID
WHERE RecipientNumber IS NOT NULL
      AND
      (
          RecipientNumber NOT LIKE IIF(ISNULL(@NumberLength, 0) = 15, '009%', '09%')
          OR LEN(RecipientNumber) <> IIF(ISNULL(@NumberLength, 0) = 15, 15, 11)
          OR RecipientNumber LIKE '%[^0-9]%'
      );

SELECT *
FROM #Temp
WHERE RecipientNumber LIKE IIF(ISNULL(@NumberLength, 0) = 15, '009%', '09%')
      AND LEN(RecipientNumber) = IIF(ISNULL(@NumberLength, 0) = 15, 15, 11)
      AND RecipientNumber NOT LIKE '%[^0-9]%';

DROP TABLE #Temp;
            
                
                ";
            // Number rule: a NumberLength of 15 requires "009" plus 15 digits in total; any other
            // value requires "09" plus 11 digits, e.g. "09121234567". A null WsName becomes "",
            // which matches no config, so operator ID 1 is used.
            return SmsModelBase.ExecuteStoreQuery<SmsMessage>(q,
                new SqlParameter("@WsNameParam", WsName ?? ""),
                new SqlParameter("@NumberLengthParam", NumberLength ?? "")).ToList();
        }

        public void UpdateSendId(long SmsId, Int64? SendId, bool Success)
        {
            string q = "";
            // On success the row is marked sent with the operator's SendID and the current time.
            // On failure IsSended, SendID and SendDate are cleared, so GetSMSMessages picks the
            // message up again.
            if (Success)
                q = string.Format("Update Crm.Sms set issended=1,SendID ={0},senddate=getDate() where  Sms_ID={1} ", SendId, SmsId);
            else
                q = string.Format("Update Crm.Sms set issended=0, SendID =null,senddate=null where  Sms_ID={0} ", SmsId);

            SmsModelBase.ExecuteStoreCommand(q);
        }

        public void SaveSmsConfig(Model.SmsConfig obj)
        {
            SmsConfigRepo.Save();
        }

        public SmsConfig GetAllConfigByOperatorId(string WsName)
        {
            // Returns the first config whose SmsOperator equals WsName, or null when none matches.
            return SmsModelBase.SmsConfig.Where(t=>t.SmsOperator== WsName).FirstOrDefault();
        }

        public void SaveReceiveSMS(string SMSText, string SMSNumber, DateTime SendDate,string SmsOperator, long SmsInBoxID=0
         )
                {
            // Null or empty text is ignored and nothing is written.
            if (string.IsNullOrEmpty(SMSText)) return;
            // A nonzero inbox ID already stored for the same operator ends the batch, so repeats
            // are skipped. A number starting with "98" becomes "0" plus the rest, e.g.
            // "989121234567" to "09121234567". The text is cut to 1000 characters, trimmed, and
            // stripped of nchar(8207), LF, CR and vertical tab. The characters _ \ / . turn into
            // "-", so "A_1.2" is stored as "A-1-2".
            string q = @"declare	@SMSText nvarchar(1000)=@SMSTextParam,
	                @SMSNumber nvarchar(50)=@SMSNumberParam,
	                @SendDate datetime = @SendDateParam
                declare @SmsOperatorID int,@SmsOperator varchar(100)=@SmsOperatorParam,@RemainBalance decimal =0,@OperatorInBoxID bigint =@OperatorInBoxIDParam

                select top 1 @SmsOperatorID =SmsConfig_ID From Crm.SmsConfig where SmsOperator=@SmsOperator

                if @OperatorInBoxID <> 0 and exists (select * from Crm.SMSReceive where SmsInBoxID=@OperatorInBoxID and @SmsOperator=SmsOperator)
                    return

                
                if @SMSNumber like '98%'
	                select @SMSNumber='0'+substring(@SMSNumber,3,100)

                select @SMSText=ltrim(rtrim(replace(substring(@SMSText,1,1000),nchar(8207),'')))
	                select @SMSText=replace(@SMSText,char(10),'')
	                select @SMSText=replace(@SMSText,char(13),'')
	                select @SMSText=replace(@SMSText,char(11),'')
	                select @SMSText=replace(@SMSText,'_','-')
	                select @SMSText=replace(@SMSText,'\','-')
	                select @SMSText=replace(@SMSText,'/','-')
	                select @SMSText=replace(@SMSText,'.','-')
                INSERT INTO [CRM].SmsReceive
                           (SmsText,MobileNumber,SendDate ,SmsOperator,SmsInboxId,SmsConfig_ID)
                     select
                           @SMSText,@SMSNumber,@SendDate ,isnull(@SmsOperator,1),@OperatorInBoxID,@SmsOperatorID          
                 ";
            // Single quotes are removed from the text before it is sent, and a null number or
            // operator is sent as an empty string.
            SmsModelBase.ExecuteStoreCommand(q,
                new SqlParameter("@SMSTextParam", SMSText.Replace("'", "")),
                new SqlParameter("@SMSNumberParam", SMSNumber ?? ""),
                new SqlParameter("@SmsOperatorParam", SmsOperator ?? ""),
                new SqlParameter("@SendDateParam", SendDate),
                new SqlParameter("@OperatorInBoxIDParam", SmsInBoxID));
        }


    }

}
