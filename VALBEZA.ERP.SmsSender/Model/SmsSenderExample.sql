-- Example data for a run of the sender: two operators' accounts (KavenegarSms over REST, MeliSMS
-- over SOAP, both on the gateway stand-in of the README at 127.0.0.1:18080) and pending messages,
-- one of them with a bad number. The README's gateway account of MeliSMS has credit for one message,
-- so the gateway refuses the second.
INSERT INTO CRM.SmsConfig (SmsUsername, SmsPassword, SmsNumber, SmsOperator, SmsDomain, SmsCredit, RemainBalance)
VALUES ('', 'KAVENEGAR-KEY', '10004346', 'KavenegarSms',
        'http://127.0.0.1:18080/kavenegar/v1/APIKEY/sms/send.json?receptor=RECIEVER_NUMBER&sender=SENDER_NUMBER&message=TEXT', 0, NULL)
INSERT INTO CRM.SmsConfig (SmsUsername, SmsPassword, SmsNumber, SmsOperator, SmsDomain, SmsCredit, RemainBalance)
VALUES ('meliuser', 'melipass', '50002000', 'MeliSMS', '', 0, NULL)
GO
INSERT INTO CRM.Sms (SmsConfig_ID, SmsText, SmsNumber, PlanSendDate, ExpDate)
VALUES (1, N'سفارش شما ثبت شد', '09121234567', DATEADD(day, -1, GETDATE()), DATEADD(day, 7, GETDATE()))
INSERT INTO CRM.Sms (SmsConfig_ID, SmsText, SmsNumber, PlanSendDate, ExpDate)
VALUES (1, N'کد تایید: 4821', '09351234567', DATEADD(day, -1, GETDATE()), DATEADD(day, 7, GETDATE()))
INSERT INTO CRM.Sms (SmsConfig_ID, SmsText, SmsNumber, PlanSendDate, ExpDate)
VALUES (1, N'شماره نادرست', '0912-ABC', DATEADD(day, -1, GETDATE()), DATEADD(day, 7, GETDATE()))
INSERT INTO CRM.Sms (SmsConfig_ID, SmsText, SmsNumber, PlanSendDate, ExpDate)
VALUES (2, N'پیام از ملی پیامک', '09191234567', DATEADD(day, -1, GETDATE()), DATEADD(day, 7, GETDATE()))
INSERT INTO CRM.Sms (SmsConfig_ID, SmsText, SmsNumber, PlanSendDate, ExpDate)
VALUES (2, N'این پیام را درگاه نمی پذیرد', '09121112233', DATEADD(day, -1, GETDATE()), NULL)
GO
