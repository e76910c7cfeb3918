/*
 * Runs a background job on a fixed timer. Every 100 seconds the timer tick starts the
 * BackgroundWorker unless it is still running. The worker checks the application properties for a
 * logged-in user and writes console trace lines.
 */
using System;
using System.ComponentModel;
using WELVIRIO.Services;
using System.Timers;
using System.Net.Http;
using TALMETEC.Helpers;
using System.Windows;
using WELVIRIO.Constants;

namespace WELVIRIO.Helpers
{
    public class HttpTaskHelper
    {
        private BackgroundWorker worker;
        private DataSyncer dataSyncer;

        public HttpTaskHelper()
        {
            dataSyncer = new DataSyncer();


            worker = new BackgroundWorker
            {
                WorkerSupportsCancellation = true,
                WorkerReportsProgress = true
            };

            worker.DoWork += worker_DoWork;

            // 100000 ms is 100 seconds, so the first run happens one interval after construction,
            // not at once.
            System.Timers.Timer timer = new System.Timers.Timer(100000);
            timer.Elapsed += timer_Elapsed;
            timer.Start();

        }

        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // RunWorkerAsync throws when the worker is busy, so a tick that arrives during a run
            // is skipped.
            if (!worker.IsBusy)
            {
                worker.RunWorkerAsync();
                
            }
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Console.WriteLine("***********************************start worker_DoWork********************************");
                // Elapsed fires on a thread-pool thread, so this property read runs off the UI
                // thread.
                if (Application.Current.Properties[Constants.Constants.APP_PROPERTY_USERID] != null)
                {
                    Console.WriteLine("***********************************worker_DoWork******************************* in if*");
                }

                Console.WriteLine("***********************************worker_DoWork********************************");
            }
            catch (Exception ex)
            {

            }
        }


    }
}
