/*
 * Reads the service name, run mode and period from application settings, checks them, then runs
 * SmsSender once or repeatedly. In repeat mode it loops without end and sleeps the configured
 * minutes after every run. Failures outside that loop, such as a non-numeric period, end the
 * program with only the exception message logged.
 */
using System;
using System.Configuration;
using System.Threading;


namespace VALBEZA.ERP.SmsSender.Service
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                // Windows service name defined in application configuration
                string serviceName = ConfigurationManager.AppSettings["WSName"];
                // Only "0" (single run) or "1" (repeat) is accepted; a missing key also fails this
                // check.
                string autorunJobStr = ConfigurationManager.AppSettings["AutorunJob"];
                // This is checked even in single-run mode, so it must still parse and be above
                // zero.
                int autorunJobPeriodMinute = int.Parse(ConfigurationManager.AppSettings["AutorunJobPeriodMinute"]);

                if (autorunJobStr != "0" && autorunJobStr != "1")
                {
                    System.Console.WriteLine("invalid AutorunJob value");
                    return;
                }
                

                else if (autorunJobPeriodMinute <= 0)
                {
                    System.Console.WriteLine("invalid AutorunJobPeriodMinute value");
                    return;
                }

                if (autorunJobStr == "0")
                {
                    new SmsSender(serviceName).Start();
                }
                else
                {
                    while (true)
                    {
                        try
                        {
                            new SmsSender(serviceName).Start();
                        }
                        catch (Exception ex)
                        {
                            // Catching here keeps the loop alive, so the next attempt still runs
                            // after the sleep.
                            SmsSender.WriteLog(ex.ToString());
                        }
                        Thread.Sleep(TimeSpan.FromMinutes(autorunJobPeriodMinute));
                    }
                }
            }
            catch (Exception ex)
            {
                SmsSender.WriteLog(ex.Message);
            }
        }
    }
}
