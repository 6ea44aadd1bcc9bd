namespace Miritix.Backup.Server
{
    using System;
    using System.Threading;
    using GalraVex;
    using Miritix.Backup.Core;
    using Miritix.Backup.Core.Servers;

    class Program
    {
        /// <summary>
        /// Runs the server on its own, as the GUI's "process" server startup method starts it,
        /// until a STOP_SERVER request has stopped it.
        /// </summary>
        static void Main(string[] args)
        {
            Log.Initialize();
            AppFolders.Initialize();
            Db.Initialize();
            AppOptions.Initialize();

            Log.LogKeyInternal = 0;
            Log.DefaultLogKey = FbServer.DEFAULT_LOGKEY;
            Log.Media = LogMedia.Database;
            Log.StartLogging();
            Log.Debug("FbServer is starting");

            try
            {
                // Jobs get no control to marshal to: a job runner does not use it.
                FbServer server = new FbServer(null);
                server.Start();
                while (server.Running)
                {
                    Thread.Sleep(200);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            finally
            {
                Db.DeInitialize();
                Log.StopLogging();
            }
        }
    }
}
