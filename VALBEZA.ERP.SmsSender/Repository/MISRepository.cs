/*
 * Reads and updates an SMS outbox table in SQL Server. The constructor opens the executable's
 * configuration and builds the connection string once, decrypting its user id and password parts.
 * Every query then goes through RunCommand, which creates a new connection for each call through a
 * data adapter. GetSMSMessages claims a batch of pending messages and marks them in the database
 * before returning them, and UpdateSendId later records each message's outcome and gateway id.
 * SaveSmsConfig stores the operator balance that GetSMSMessages checks, and GetSysSetting feeds
 * the credential lookup in GetAllConfigByOperatorId.
 */
using VALBEZA.ERP.SmsSender.Base;

using VALBEZA.ERP.SmsSender.Model;

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VALBEZA.ERP.SmsSender.Repository
{
    public class MISRepository
    {
        /// <summary>
        /// Configuration of the running executable, opened once in the constructor and read by
        /// GetSelectedConnectionString.
        /// </summary>
        Configuration config;
        /// <summary>
        /// Plain-text connection string shared by every query through RunCommand; it is assigned
        /// only when GetSelectedConnectionString succeeds.
        /// </summary>
        private String ConnectionString;
        public MISRepository()
        {
            config = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
            GetSelectedConnectionString("Model.PTCMISModel");
            
        }
        
        /// <summary>
        /// Uses the connection named by the SelectedConnection app setting when that setting is
        /// present and not blank, otherwise the entry at index 1 of the connection strings
        /// collection. Any exception, such as an unknown name or a malformed string, is caught
        /// here, so ConnectionString keeps its previous value.
        /// </summary>
        public void GetSelectedConnectionString(String entityframeworkModel)
        {
            try
            {
                String selectedConnection = (config.AppSettings.Settings["SelectedConnection"] != null && config.AppSettings.Settings["SelectedConnection"].Value.Trim() != String.Empty
               ? config.ConnectionStrings.ConnectionStrings[config.AppSettings.Settings["SelectedConnection"].Value].ToString()
               : config.ConnectionStrings.ConnectionStrings[1].ToString());

                ConnectionString = DecryptBase64ConnectionString(selectedConnection, "");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Keeps the first two ';'-separated parts verbatim and rebuilds the string from them plus
        /// the decrypted user id and password, so any other keys are dropped. For example, "Data
        /// Source=S;Initial Catalog=D;User Id=U;Password=P" becomes "Data Source=S;Initial
        /// Catalog=D;user id=dec(U);password=dec(P);".
        /// </summary>
        public string DecryptBase64ConnectionString(string connectionString, string password)
        {
            string[] connectionStringParts = connectionString.Split(';');
            string userId = Cipher.DecryptBase64(GetUserId(connectionStringParts), password);
            string userPassword = Cipher.DecryptBase64(GetPassword(connectionStringParts), password);

            return string.Format("{0};{1};user id={2};password={3};", connectionStringParts[0], connectionStringParts[1], userId, userPassword);
            
        }


        /// <summary>
        /// Takes the first part whose lowercase text contains "password" and splits only on its
        /// first '=', so a value such as "YWJj==" keeps its trailing '=' characters. If no part
        /// matches, FirstOrDefault yields null and the Split call throws NullReferenceException.
        /// </summary>
        private static string GetPassword(string[] cnstr)
        {
            return cnstr.Where(s => s.ToLower().Contains("password")).FirstOrDefault().Split(new char[]{'='}, 2)[1];
        }
        /// <summary>
        /// Same lookup as GetPassword, but for the first part containing "user id" (with the
        /// space), so a "UID=" key is not found.
        /// </summary>
        private static string GetUserId(string[] cnstr)
        {
            return cnstr.Where(s => s.ToLower().Contains("user id")).FirstOrDefault().Split(new char[]{'='}, 2)[1];
        }
        
        
        
        /// <summary>
        /// Does nothing when IsDeliver is false. Otherwise it marks the row as sent with the
        /// current server time and the gateway's SendID.
        /// </summary>
        public void UpdateSend(bool IsDeliver, int SendSmsID, int id)
        {
            try
            {
                if (IsDeliver)
                {
                    string query = string.Format(@"update tblsms 
	                                    set sended=1,SendDate=getdate(),SendID={0} 
		                                    where ID={1}", SendSmsID, id);
                    RunCommand(query);
                }
            }
            catch(Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// SqlDataAdapter.Fill opens and closes the connection itself. For a batch, only the first
        /// result set is loaded into the table. Update-only statements return an empty table, which
        /// callers ignore.
        /// </summary>
        DataTable RunCommand(string query, params SqlParameter[] parameters)
        {
            try
            {
                SqlDataAdapter da = new SqlDataAdapter(query, ConnectionString);
                da.SelectCommand.Parameters.AddRange(parameters);
                DataTable dt = new DataTable();

                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw;
            }
        }


        public List<SmsMessage> GetSMSMessages1(string WsName,string NumberLength="11")
        {
            string sql = String.Format(@"

                 declare @Fromgetdate datetime          select @Fromgetdate=getdate()-1   declare @SmsOperatorID int =1,@SmsOperator varchar(100)='{0}',@RemainBalance decimal =0 
                 select top 1 @SmsOperatorID =ID from tblSMSOperator where description=@SmsOperator                             
                 select top 80
                  id as MessageId,
                   null as Contacts_ID
		                                ,S.SMSText AS MessageText
		                                ,S.SMSNumber AS RecipientNumber
		                                ,S.Expire_Date
                 from  tblsms S       
                 where (isnull(IsDeliver,0) = 8 or isnull(IsDeliver,0) > 900)  and isnull(SendID ,0) <> 0 and Sended=1            
                 and Expire_date > @Fromgetdate and isnull(S.OperatorID,@SmsOperatorID)=@SmsOperatorID            
                 order by senddate desc          
                
                ", WsName, NumberLength);
            return null;
        }


        /// <summary>
        /// Claims up to 80 pending messages in a single batch and returns only those whose numbers
        /// look valid. WsName is matched against tblSMSOperator.Description, and null is sent as
        /// "".
        /// </summary>
        public List<SmsMessage> GetSMSMessages(string WsName, string NumberLength = "11")
        {
            string sql = @"

                                declare @hostname      varchar(50) 
                ,       @SmsOperatorID int          =1
                ,       @SmsOperator   varchar(100) =@OperatorName
                ,       @RemainBalance decimal      =0

                    select @hostname=hostname
                    from [master].[dbo].[sysprocesses]
                    where [master].[dbo].[sysprocesses].spid =@@spid
                    print @hostname

                    declare @Fromgetdate datetime select @Fromgetdate=getdate() declare @WithOutSendTimeLimit bit =1
                    select top 1 @RemainBalance=RemainBalance
                    ,            @SmsOperatorID =ID
                    from tblSMSOperator
                    where description=@SmsOperator




                    if dbo.nowTime(getdate()) <=dbo.syssettingget('StopHourInSmsService','2200')
	                    and dbo.nowTime(getdate()) >=dbo.syssettingget('StartHourInSmsService','0900')
		                    select @WithOutSendTimeLimit =0 

                    if (isnull(@RemainBalance,0) ) > 1000
                    begin
	                    print '1' 

	                    SELECT top 80 Sended       
	                    ,                       S.ID         
	                    ,                       S.THCode     
	                    ,                       S.SMSText    
	                    ,                       S.SMSNumber   AS PhoneNumber
	                    ,                       S.Expire_Date into #Temp
	                    FROM tblSMS S
	                    WHERE (
			                    S.Expire_Date >= @Fromgetdate
			                    or S.Expire_Date Is Null)
		                    and isnull(smstext,'')<>''
		                    and isnull(Sended,0)=0
                            and isnull(SMSNumber,'') <> ''
		                    and isnull(S.OperatorID,@SmsOperatorID)=@SmsOperatorID
		                    and (
			                    @WithOutSendTimeLimit =0
			                    or @WithOutSendTimeLimit=isnull(S.WithOutSendTimeLimit,0))
	                    order by S.ID desc
	                    --update S set  PhoneID = R.ID from tblsms S inner join tblSmsPhoneBook R -- on S.smsnumber  COLLATE DATABASE_DEFAULT= R.Smsnumber  COLLATE DATABASE_DEFAULT --  where S.PhoneID is null
	                    update S
	                    set IsDeliver = 1000
	                    ,   sended =    1
	                    from       tblSms                   S          
	                    inner join tblSmsPhoneBookBlackList BL (nolock) on S.PhoneID = BL.PhoneID
	                    inner join #Temp                    T           on T.ID=S.ID
	                    where isnull(IsDeliver,0) <>1000
	                    delete T
	                    from       tblSms                   S          
	                    inner join tblSmsPhoneBookBlackList BL (nolock) on S.PhoneID = BL.PhoneID
	                    inner join #Temp                    T           on T.ID=S.ID
	                    select *
	                    from #Temp
	                    where PhoneNumber like '09%'
		                    and LEN(PhoneNumber) =11
	                    print 'test'
	                    update tblSms
	                    set isdeliver = 999
	                    ,   SMSNumber = isnull(PhoneNumber,'شماره موبایل تنظیم نشده ')
	                    ,   SendDate =  @Fromgetdate
	                    from       #Temp  T
	                    inner join tblSms S on T.ID=S.id
	                    update tblSms
	                    set isdeliver = 998
	                    ,   SMSNumber = 'شماره موبایل نامعتبر '
	                    ,   SendDate =  @Fromgetdate
	                    from       #Temp  T
	                    inner join tblSms S on T.ID=S.id
	                    where PhoneNumber is not null
		                    and (
			                    PhoneNumber not like '09%'
			                    or LEN(PhoneNumber) <> 11)
	                    update tblSms
	                    set Sended =    1
	                    ,   isdeliver = 997
	                    ,   SendDate =  @Fromgetdate
	                    ,   Hostname =  @hostname
	                    from       #Temp  T
	                    inner join tblSms S on T.ID=S.id drop table #Temp
                    end        
                
                ";

            // When the operator's RemainBalance is 1000 or less, the batch produces no result set.
            // The table then has no rows and the method returns an empty list.
            DataTable myDataTables = RunCommand(sql, new SqlParameter("@OperatorName", WsName ?? ""));
            var smses = new List<SmsMessage>();
            foreach (DataRow dr in myDataTables.Rows)
            {
                SmsMessage sms = new SmsMessage();
                // ID is read through its string form, so any numeric column type converts to the
                // long MessageId.
                sms.MessageId = Convert.ToInt64(dr["ID"].ToString());
                sms.MessageText = dr["SMSText"].ToString();
                sms.RecipientNumber = dr["PhoneNumber"].ToString();

                smses.Add(sms);
            }
            return smses;
        }

        /// <summary>
        /// Creates the operator row with RemainBalance -1 if it is missing, then overwrites the
        /// balance. That balance is what GetSMSMessages compares against 1000.
        /// </summary>
        public void SaveSmsConfig(SmsConfig obj, string WsName)
        {
            string sql = @"if not exists (select top 1 *

                    from tblSmsOperator

                    where Description = @OperatorName)
	                INSERT INTO[dbo].[tblSmsOperator] ( [Description], [RemainBalance])

                    select @OperatorName
	                ,      -1


                    update tblSmsOperator

                    set RemainBalance = convert(decimal(18, 0), @RemainBalance)

                    where Description = @OperatorName";
            // The balance is passed as text and converted to decimal(18,0) on the server.
            RunCommand(sql,
                new SqlParameter("@OperatorName", WsName ?? ""),
                new SqlParameter("@RemainBalance", string.Format("{0}", obj.RemainBalance)));

        }

        /// <summary>
        /// Joins the exception message and the failing query, then hands the text to WriteLog.
        /// </summary>
        private void SaveLog(Exception ex, string query)
        {
            String message="";
            if (!ex.Message.ToLower().StartsWith("smssender"))
                message = ex.Message + "\r\n" + query + "\r\n";

            message = ex.Message + "\r\n" + query + "\r\n";
            WriteLog(message);
        }

        /// <summary>
        /// Writes nothing unless the Log app setting is exactly "1". Each call appends one entry to
        /// SmsErrLog.txt in the executable's startup folder.
        /// </summary>
        public static void WriteLog(string p)
        {
            if (ConfigurationManager.AppSettings["Log"] != "1")
                return;
            

            StreamWriter sr = File.AppendText(Application.StartupPath + @"\SmsErrLog.txt");
            sr.WriteLine(p);
            sr.Close();
        }

        /// <summary>
        /// A failed send stores Sended=0, which makes the row eligible for GetSMSMessages again
        /// while it is unexpired. A null sendId is stored as NULL.
        /// </summary>
        internal void UpdateSendId(long messageId, long? sendId, bool success)
        {
            int Sended = success?1:0;
            string query = @"update tblsms 
	set sended=@Sended,SendDate=getdate(),SendID=@SendID 
		where ID=@ID";

            RunCommand(query, new SqlParameter("@Sended", Sended), new SqlParameter("@SendID", (object)sendId ?? DBNull.Value), new SqlParameter("@ID", messageId));
        }

        public SmsConfig GetAllConfigByOperatorId(string WsName)
        {
            // SMSOperation builds from the settings rows and the operator name. Only its Username,
            // Password and SmsNumber are copied into the returned config.
            SMSOperation smsop = new SMSOperation(GetSysSetting(),WsName);

            SmsConfig config = new SmsConfig();
            config.SmsUsername = smsop.Username;
            config.SmsPassword = smsop.Password;
            config.SmsNumber = smsop.SmsNumber;

            return config;
        }

        /// <summary>
        /// Returns distinct key/value/description rows whose SettingKey ends with "Sms". Errors are
        /// rethrown to the caller.
        /// </summary>
        public DataTable GetSysSetting()
        {
            DataTable dt = new DataTable();
            try
            {
                return RunCommand(@"SELECT Distinct [SettingKey]
                                                      ,[SettingValue]
                                                      ,[SettingDesc]
                                                  FROM [tblSysSetting]
                                                  where [SettingKey] like '%Sms'");
            }
            catch (Exception ds)
            {
                throw;
            }
            finally
            {

            }
            return dt;
        }
    }
}
