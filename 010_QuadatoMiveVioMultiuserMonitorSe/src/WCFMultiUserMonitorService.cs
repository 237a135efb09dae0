using System;
using System.IO;

using System.Threading;
using System.Collections.Generic;
using System.ServiceModel;
using System.Collections.Concurrent;
using System.Diagnostics;
using Quadato.MiveVio.EMultiuserMonitor;
using System.ServiceModel.Description;
using System.Collections.ObjectModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;


namespace Quadato.MiveVio.MultiuserMonitorService
{
    /// <summary>
    /// Single instance means every client shares this one object and all the static state;
    /// Reentrant lets an operation call back into clients (checkClientStatus, sendToClient) without
    /// deadlocking on the instance lock while the callback is outstanding.
    /// </summary>
    [ServiceBehavior(ConcurrencyMode = ConcurrencyMode.Reentrant, InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
    public class WCFMultiUserMonitorService : IWCFMultiUserMonitor, IServiceBehavior, IDisposable
    {
        /// <summary>
        /// Added to every channel dispatcher in ApplyDispatchBehavior, so errors on any endpoint
        /// are logged and start a client check.
        /// </summary>
        private MyErrorHandler m_ErrorHandler;
        /// <summary>
        /// Sender passed to m_RaiseServerEvent from static code such as the timer, worker and
        /// report threads; assigned in the constructor before those threads start.
        /// </summary>
        private static WCFMultiUserMonitorService m_instance;

        /// <summary>
        /// Live registry: the key is a client's callback proxy, the value its last merged status
        /// record; written by service operations and read or pruned by the timer and the worker.
        /// </summary>
        public static SystemInfoDic m_SystemInfoDic = null;
        /// <summary>
        /// Working copy that execute enumerates; it is refreshed through UpdateDic, so the worker's
        /// loop does not run over the dictionary that service calls change.
        /// </summary>
        static SystemInfoDic m_SystemInfoWorkDic = null;
        /// <summary>
        /// Filled by UpdateList at the start of each timer check and iterated by
        /// onCheckClientsStatus.
        /// </summary>
        static List<IWCFMultiUserMonitorCallback> m_CallbackCheckStatusList = null;
        /// <summary>
        /// Maps a client that was asked for its status (getClientStatus) to the clients waiting for
        /// its answer; filled by fGetServerStatusForClient jobs and consumed by fGetClientStatus
        /// jobs.
        /// </summary>
        static PendingClientStatusDic m_PendingClientStatusDic = null;
        /// <summary>
        /// Starts true and is cleared only at the end of the constructor; volatile because the
        /// timer, worker and report threads poll it without a lock.
        /// </summary>
        static private volatile bool m_bServerStopped = true;
        /// <summary>
        /// FIFO of Work items produced by service operations and disconnectClientInternal and
        /// consumed only by the worker thread.
        /// </summary>
        static WorkQueue m_WorkQueue = null;
        static Thread m_WorkerThread = null;
        /// <summary>
        /// Auto-reset, so one Set wakes the worker once; several Sets before it waits collapse into
        /// one wake-up, which is why doWork runs every queued job rather than a single one.
        /// </summary>
        static AutoResetEvent m_WorkEvent = null;
        /// <summary>
        /// Clients whose callback threw during execute; gathered during the loop and disconnected
        /// once it ends. Used only on the worker thread.
        /// </summary>
        static List<IWCFMultiUserMonitorCallback> m_lWorkThreadUnregistredClients = null;
        // Mono's GetCallbackChannel hands back a new proxy on each call: the session's first one stands for the client.
        static ConcurrentDictionary<string, IWCFMultiUserMonitorCallback> m_CallbackBySession = new ConcurrentDictionary<string, IWCFMultiUserMonitorCallback>();
        /// <summary>
        /// Needs OperationContext.Current, so only service operations can call it; the timer and
        /// worker use proxies already stored. GetOrAdd returns the proxy stored for this session,
        /// so the same client maps to the same dictionary key on every call;
        /// disconnectClientInternal removes the entry by the channel's SessionId.
        /// </summary>
        static IWCFMultiUserMonitorCallback getCallbackChannel() => m_CallbackBySession.GetOrAdd(OperationContext.Current.SessionId, id => OperationContext.Current.GetCallbackChannel<IWCFMultiUserMonitorCallback>());

        // Check Connections Timer
        static Timer m_CheckClientsTimer = null;
        /// <summary>
        /// Timer-thread counterpart of m_lWorkThreadUnregistredClients: clients found closing,
        /// closed, faulted or failing a ping, disconnected after the scan.
        /// </summary>
        static List<IWCFMultiUserMonitorCallback> m_lTimerThreadUnregistredClients = null;
        /// <summary>
        /// 0 when no check runs, 1 while onCheckClientsStatus is active; switched with
        /// Interlocked.Exchange so a slow check, or one started by MyErrorHandler, never overlaps
        /// another.
        /// </summary>
        static int m_nTimerCheckInUse = 0;

        // Report QUADATO Errors:
        static ConcurrentQueue<string> m_ReportWorkQueue = null;
        /// <summary>
        /// The report thread and its queue are created by checkLogging on first use, not by the
        /// constructor.
        /// </summary>
        static Thread m_ReportWorkerThread = null;
        /// <summary>
        /// False until checkLogging has created the report file and started the report thread;
        /// logMessage uses it to start report logging lazily.
        /// </summary>
        static bool m_bReportInitialized = false;
        static AutoResetEvent m_ReportWorkEvent = null;
        /// <summary>
        /// Writer for the report file; replaced on rotation by createQuadatoLogFile and closed by
        /// the report thread on stop.
        /// </summary>
        static StreamWriter m_ReportStreamWriter = null;
        /// <summary>
        /// Server log writer, opened in the constructor and written only inside logServerMessage
        /// under m_ServerLogLock.
        /// </summary>
        static StreamWriter m_ServerStreamWriter = null;
        static readonly object m_ServerLogLock = new object();
        /// <summary>
        /// Both FileInfo objects are refreshed before each size check so Length reflects what has
        /// been written since the last look.
        /// </summary>
        static FileInfo m_ReportStreamFileInfo = null;
        static FileInfo m_ServerStreamFileInfo = null;
        /// <summary>
        /// Byte limit that makes checkLogging start a new report file; uint.MaxValue in daily mode,
        /// where the change of day decides instead.
        /// </summary>
        static uint m_nMaxReportFileSize = 0;
        /// <summary>
        /// The day of this UTC time is compared with the current UTC day to start a new daily
        /// report file.
        /// </summary>
        static DateTime m_QuadatoLogFileCreatedTime = DateTime.UtcNow;
        static string m_strLogFileDir = "";
        static bool m_bCreateDailyQuadatoLogFile = false;
        static uint m_nMaxServerFileSize = 0;
        static string m_strReportFileName = "";
        static string m_strServerLogFileName = "";
        /// <summary>
        /// Once set, logMessage and logServerMessage stop writing; it is set on file or write
        /// errors and cleared again only when checkLogging starts the report thread.
        /// </summary>
        static bool m_bDeactivateLogging = false;
        static Queue<string> m_lReportMessages = new Queue<string>();
        /// <summary>
        /// en-US format info with user overrides disabled, so timestamps and file names do not
        /// depend on the machine's regional settings.
        /// </summary>
        static DateTimeFormatInfo oMUM_DTFI = new CultureInfo("en-US", false).DateTimeFormat;
        /// <summary>
        /// Counts server-log lines since the last flush; reset on flush and when the server log
        /// file is restarted.
        /// </summary>
        static uint m_nMaxServerLoggingMessageCounter = 0;

        /// <summary>
        /// Runs when the host creates the single instance: reads settings, opens the server log,
        /// builds the shared collections and starts the worker thread and the check timer. The
        /// fields set here are static, and the worker and timer read them directly.
        /// </summary>
        public WCFMultiUserMonitorService()
        {
            try
            {
                // Read Settings
                m_bCreateDailyQuadatoLogFile = false;
                m_nMaxReportFileSize = 0;
                m_nMaxServerFileSize = 0;

                // A missing or unparsable setting ends this block early; fields not yet read keep
                // the values set above, and the defaults below fill in zeros.
                try
                {
                    NameValueCollection appSettings = ConfigurationManager.AppSettings;
                    m_strLogFileDir = appSettings["LogDir"];
                    m_bCreateDailyQuadatoLogFile = Convert.ToBoolean(appSettings["CreateDailyQuadatoLogFile"]);

                    string strMax = "";
                    // In daily mode the size setting is not read, since the report file is rotated
                    // by date instead.
                    if(!m_bCreateDailyQuadatoLogFile)
                    {
                        strMax = appSettings["MaxQuadatoLogFileSize"];
                        if (!String.IsNullOrEmpty(strMax))
                        {
                            // MByte
                            uint nMax = Convert.ToUInt32(strMax);
                            // Multiplies in 64 bits to catch results beyond uint: 4096 MB gives
                            // 4294967296, one more than uint.MaxValue, so the limit is clamped;
                            // 200 MB gives 209715200 and is stored as is.
                            if ((ulong)nMax * (0x100000) > uint.MaxValue) // emulate overflow
                            {
                                m_nMaxReportFileSize = uint.MaxValue;
                            }
                            else
                            {
                                m_nMaxReportFileSize = nMax * (0x100000);
                            }
                        }
                    }

                    // The server-log limit is read in both modes, with the same MB-to-bytes
                    // conversion and clamp as the report limit.
                    strMax = appSettings["MaxMUMLogFileSize"];
                    if (!String.IsNullOrEmpty(strMax))
                    {
                        // MByte
                        uint nMax = Convert.ToUInt32(strMax);
                        if ((ulong)nMax * (0x100000) > uint.MaxValue) // emulate overflow
                        {
                            m_nMaxServerFileSize = uint.MaxValue;
                        }
                        else
                        {
                            m_nMaxServerFileSize = nMax * (0x100000);
                        }
                    }
                }
                catch (Exception) { /* no errors tracked here */ }

                // An empty or missing LogDir falls back to the placeholder, which is resolved
                // below together with a placeholder given explicitly in the settings.
                if (String.IsNullOrEmpty(m_strLogFileDir))
                {
                    m_strLogFileDir = "$(QUADATO_MULTIUSERMONITOR_LOG)";
                }

                // A configured size of 0 counts as not set and is replaced by the default.
                if(!m_bCreateDailyQuadatoLogFile)
                {
                    if (m_nMaxReportFileSize == 0)
                    {
                        // 200 MByte
                        m_nMaxReportFileSize = (0xC800000);
                    }
                }
                else
                {
                    m_nMaxReportFileSize = uint.MaxValue;
                }

                if (m_nMaxServerFileSize == 0)
                {
                    // 20 MByte
                    m_nMaxServerFileSize = (0x1400000);
                }

                // Resolves to a folder under the machine-wide application data directory, such as
                // ProgramData on Windows.
                if (m_strLogFileDir == "$(QUADATO_MULTIUSERMONITOR_LOG)")
                {
                    m_strLogFileDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                        "QUADATO", "MultiuserMonitor");
                }

                // CreateDirectory also creates missing parent folders; a failure here lands in the
                // outer catch, which turns logging off without stopping the service.
                if (!Directory.Exists(m_strLogFileDir))
                {
                    Directory.CreateDirectory(m_strLogFileDir);
                }

                m_nMaxServerLoggingMessageCounter = 0;

                // The round-trip "o" format contains colons, which Windows file names do not
                // allow, so they become hyphens.
                String strTime = DateTime.UtcNow.ToString("o", oMUM_DTFI);
                strTime = strTime.Replace(":", "-");

                // The Server log cannot be deactivated completly, due to stability reasons:
                m_strServerLogFileName = m_strLogFileDir + Path.DirectorySeparatorChar
                    + "QuadatoMultiuserMonitorServerLog_" + strTime + ".txt";

                // File.CreateText creates or truncates the file; the UTC timestamp in the name
                // gives each start of the service its own server log.
                m_ServerStreamWriter = File.CreateText(m_strServerLogFileName);
                m_ServerStreamFileInfo = new FileInfo(m_strServerLogFileName);

                // Report
                m_bDeactivateLogging = false;
                // The report file and its thread are not created here; the first logMessage call
                // does that through checkLogging.
                m_bReportInitialized = false;

                logServerMessage("Multiuser Monitor Server started.");
            }
            catch (Exception)
            {
                // no errors tracked here
                m_bDeactivateLogging = true;
            }

            // Everything from here runs even when log setup failed, so the service works without
            // logs.
            m_ErrorHandler = new MyErrorHandler();

            m_SystemInfoDic = new SystemInfoDic(true);
            m_SystemInfoWorkDic = new SystemInfoDic(false);
            m_PendingClientStatusDic = new PendingClientStatusDic();
            m_CallbackCheckStatusList = new List<IWCFMultiUserMonitorCallback>();
            m_WorkEvent = new AutoResetEvent(false);
            m_lWorkThreadUnregistredClients = new List<IWCFMultiUserMonitorCallback>();
            m_WorkQueue = new WorkQueue();
            m_WorkerThread = new Thread(doWork);
            m_WorkerThread.Name = "JobThread";
            // m_instance and the shared collections are assigned before the stop flag is cleared
            // and the worker starts, because the threads use them at once.
            m_instance = this;
            m_bServerStopped = false;

            // Start Work Thread
            m_WorkerThread.Start();

            // Set Timer callback to check
            m_lTimerThreadUnregistredClients = new List<IWCFMultiUserMonitorCallback>();
            // Reset so the first timer callback is not skipped by the reentrancy guard.
            m_nTimerCheckInUse = 0;
            // Wait 1 Minute and than start every 2 Minutes
            m_CheckClientsTimer = new Timer(onCheckClientsStatus, null, 60000, 120000);
        }

        ~WCFMultiUserMonitorService()
        {
        }
        #region IServiceBehavior Implementation
        /// <summary>
        /// Called by WCF while the host opens; because the service class itself implements
        /// IServiceBehavior, this attaches the shared error handler to each channel dispatcher.
        /// </summary>
        public void ApplyDispatchBehavior(ServiceDescription description, ServiceHostBase serviceHostBase)
        {
            foreach (ChannelDispatcherBase channelDispatcherBase in serviceHostBase.ChannelDispatchers)
            {
                ChannelDispatcher channelDispatcher = channelDispatcherBase as ChannelDispatcher;
                channelDispatcher.ErrorHandlers.Add(m_ErrorHandler);
            }
        }

        public void AddBindingParameters(ServiceDescription description, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection parameters)
        {
        }

        public void Validate(ServiceDescription description, ServiceHostBase serviceHostBase)
        {
        }
    #endregion

    public delegate void CustomEventHandler(object sender, ServerEventArgs a);
        /// <summary>
        /// Static, so handlers stay attached across instances; it is raised on whichever thread is
        /// running (service call, worker, timer or report thread), and each raise site checks for
        /// null first.
        /// </summary>
        public static event EventHandler<ServerEventArgs> m_RaiseServerEvent;

        /// <summary>
        /// Timer callback, also called directly by MyErrorHandler: pings every registered client
        /// and disconnects those whose channel is no longer open or whose ping throws. The
        /// Interlocked guard makes a concurrent call return at once instead of running a second
        /// scan.
        /// </summary>
        private static void onCheckClientsStatus(Object stateInfo)
        {
            // It is possible that checkClientStatus takes longer than the specified timer_interval
            int nOldValue = Interlocked.Exchange(ref m_nTimerCheckInUse, 1);
            // Exchange sets the flag and returns its previous value in one step; 1 means another
            // scan holds it, so this call leaves without touching the flag.
            if (nOldValue != 0)
            {
                return;
            }
			
            // Every exit after taking the flag resets it to 0; otherwise all later checks would be
            // skipped.
            if(m_bServerStopped)
            {
                Interlocked.Exchange(ref m_nTimerCheckInUse, 0);
                return;
            }

            // The scan iterates this list rather than m_SystemInfoDic, which other threads change
            // while the remote calls below are outstanding.
            m_SystemInfoDic.UpdateList(ref m_CallbackCheckStatusList);

            m_lTimerThreadUnregistredClients.Clear();

            // A timeout or communication error from checkClientStatus lands in the catch below and
            // marks the client for removal, just like a closed channel.
            foreach (IWCFMultiUserMonitorCallback callback in m_CallbackCheckStatusList)
            {
                try
                {
                    // Checked per client because each ping is a remote call that can take long; a
                    // stop during the scan ends it without disconnecting anyone.
                    if (m_bServerStopped)
                    {
                        Interlocked.Exchange(ref m_nTimerCheckInUse, 0);
                        return;
                    }

                    if (callback == null)
                    {
                       continue;
                    }

                    if (null != m_RaiseServerEvent)
                    {
                        QuadatoSystemInfo systemInfo = new QuadatoSystemInfo();
                        systemInfo = m_SystemInfoDic.Get(callback);

                        QuadatoSystemInfoAccess info = new QuadatoSystemInfoAccess();
                        info.ConvertFrom(systemInfo);

                        ServerEventArgs args = new ServerEventArgs(null, ServerEventArgs.ServerEventType.fServerMessage);
                        args.Message = "Ping Client: Hostname=" + info.HostName + " Process ID= " + info.ProcessId.ToString();
                        m_RaiseServerEvent(m_instance, args);
                    }

                    // A channel that is closing, closed or faulted cannot carry the ping, so it is
                    // marked for removal without calling it; the cast works because WCF callback
                    // proxies implement IChannel.
                    if (((IChannel)callback).State == CommunicationState.Closing
                     || ((IChannel)callback).State == CommunicationState.Closed
                     || ((IChannel)callback).State == CommunicationState.Faulted
                        )
                    {
                        // This should never happen, but is fallback if OperationContext.Current.GetCallbackChannel woud return a wrong channel
                        if (!m_lTimerThreadUnregistredClients.Contains(callback))
                        {
                            m_lTimerThreadUnregistredClients.Add(callback);
                        }
                        continue;
                    }

                    // Call remote function !!!
                    callback.checkClientStatus();
                }
                catch (Exception ex)
                {
                    // Contains keeps each client once even if it appears twice in the check list.
                    if (!m_lTimerThreadUnregistredClients.Contains(callback))
                    {
                        m_lTimerThreadUnregistredClients.Add(callback);
                    }

                    logServerMessage(ex.Message);

                    if (null != m_RaiseServerEvent)
                    {
                        QuadatoSystemInfo systemInfo = new QuadatoSystemInfo();
                        systemInfo = m_SystemInfoDic.Get(callback);

                        QuadatoSystemInfoAccess info = new QuadatoSystemInfoAccess();
                        info.ConvertFrom(systemInfo);

                        ServerEventArgs args = new ServerEventArgs(null, ServerEventArgs.ServerEventType.fServerMessage);
                        args.Message = "Exception raised while pinging Client: Hostname=" + info.HostName + " Process ID= " + info.ProcessId.ToString();
                        args.Message = args.Message + ". Exception: " + ex.Message;
                        m_RaiseServerEvent(m_instance, args);
                    }
                }
			}

            // Remove all unregistred clients
            foreach (IWCFMultiUserMonitorCallback callback in m_lTimerThreadUnregistredClients)
            {   
                // Runs after the loop, so removing the client from m_SystemInfoDic, closing its
                // proxy and queuing the disconnect notice happen once per failed client.
                disconnectClientInternal(callback);
            }

            m_lTimerThreadUnregistredClients.Clear();

            // Released last, so a new check can only start after this scan's removals are queued.
            Interlocked.Exchange(ref m_nTimerCheckInUse, 0);
        }

        /// <summary>
        /// Worker thread body: sleeps until a service operation or a disconnect signals
        /// m_WorkEvent, then runs the queued jobs in FIFO order through execute. It leaves the loop
        /// when checkStopThread reports a stop, which stopServer brings about by setting the event
        /// after raising the flag.
        /// </summary>
        static private void doWork()
        {
            while (true)
            {
                if (checkStopThread())
                {
                    break;
                }
                // wait for work
                m_WorkEvent.WaitOne();

                // Checked again after waking, because stopServer sets the event only to release
                // this wait.
                if (checkStopThread())
                {
                    break;
                }

                // Update SystemInfoWorkDic
                try
                {
                    // Refreshes the working copy once per batch; execute refreshes it again before
                    // each job.
                    m_SystemInfoDic.UpdateDic(ref m_SystemInfoWorkDic);
                }
                catch (Exception ex)
                {
                    logServerMessage(ex.Message);

                    if (null != m_RaiseServerEvent)
                    {
                        ServerEventArgs args = new ServerEventArgs(null, ServerEventArgs.ServerEventType.fServerMessage);
                        args.Message = ex.Message;
                        m_RaiseServerEvent(m_instance, args);
                    }
                }

                // only execute current pending work
                for (int i = m_WorkQueue.Count; i > 0; i--)
                {
                    // Checked per job so a stop ends the batch early. The loop counts down from
                    // the queue length read when it began, so jobs added during the batch, for
                    // example by disconnectClientInternal from inside execute, wait for the next
                    // pass; their Set makes the next WaitOne return at once.
                    if (checkStopThread())
                    {
                        break;
                    }
                    try
                    {
                        // A failing job is logged and reported, and the loop goes on with the next
                        // one.
                        Work job = m_WorkQueue.Dequeue();
                        if (null != job)
                        {
                            execute(job);
                        }
                    }
                    catch (Exception ex)
                    {
                        logServerMessage(ex.Message);

                        if (null != m_RaiseServerEvent)
                        {
                            ServerEventArgs args = new ServerEventArgs(null, ServerEventArgs.ServerEventType.fServerMessage);
                            args.Message = ex.Message;
                            m_RaiseServerEvent(m_instance, args);
                        }
                    }
                }
                // Short pause before waiting again; the event stays set if work arrived meanwhile,
                // so queued jobs still get a wake-up.
                Thread.Sleep(10);

            }
        }

        /// <summary>
        /// Carries out one job against every client in m_SystemInfoWorkDic, or, for
        /// fGetClientStatus, against the clients waiting on an answer. Clients whose callback
        /// throws are gathered and disconnected at the end, which queues further
        /// fClientDisconnected jobs for later batches.
        /// </summary>
        static private void execute(Work job)
        {
            if(null == job)
            {
                return;
            }

            if (checkStopThread())
            {
                return;
            }

            m_lWorkThreadUnregistredClients.Clear();

            // Update SystemInfoWorkDic
            try
            {
                m_SystemInfoDic.UpdateDic(ref m_SystemInfoWorkDic);
            }
            catch (Exception ex)
            {
                logServerMessage(ex.Message);

                if (null != m_RaiseServerEvent)
                {
                    ServerEventArgs args = new ServerEventArgs(null, ServerEventArgs.ServerEventType.fServerMessage);
                    args.Message = ex.Message;
                    m_RaiseServerEvent(m_instance, args);
                }
            }

            // fGetClientStatus: job.Callback is the client that has just answered a status
            // request, because sendToServer turns an fInfoDataRequestClientStatus report into this
            // job; its answer goes to every client recorded as waiting on it.
            if (NotificationType.fGetClientStatus == job.NotificatioTyp)
            {
                m_PendingClientStatusDic.checkContent();

                List<IWCFMultiUserMonitorCallback> lCallbackList = null;
                m_PendingClientStatusDic.TryGetValue(job.Callback, out lCallbackList);

                if(null != lCallbackList)
                {
                    foreach (IWCFMultiUserMonitorCallback callback in lCallbackList)
                    {
                        try
                        {
                            // The type is set on the shared job.SysInfo before each send, so every
                            // waiting client receives it as fInfoDataClientStatus.
                            job.SysInfo.OperationType = InfoType.fInfoDataClientStatus;
                            callback.sendToClient(job.SysInfo);
                        }
                        catch (Exception ex)
                        {
                            if (!m_lWorkThreadUnregistredClients.Contains(callback))
                            {
                                m_lWorkThreadUnregistredClients.Add(callback);
                            }

                            logServerMessage(ex.Message);

                            if (null != m_RaiseServerEvent)
                            {
                                ServerEventArgs args = new ServerEventArgs(null, ServerEventArgs.ServerEventType.fServerMessage);
                                args.Message = ex.Message;
                                m_RaiseServerEvent(m_instance, args);
                            }
                        }
                    }
                }

                // Removed even when no requester was found or a send failed, so a later answer
                // from the same client is not sent to the same requesters again.
                m_PendingClientStatusDic.Remove(job.Callback);
            }
            else
            {
                // Every other job type walks the working copy of the registry, one client per
                // iteration.
                foreach (KeyValuePair<IWCFMultiUserMonitorCallback, QuadatoSystemInfo> systemInfo in m_SystemInfoWorkDic)
                {
                    try
                    {
                        if (null != m_RaiseServerEvent)
                        {
                            // Raised once per registered client, each time with a new Work built
                            // from the job.
                            ServerEventArgs args = new ServerEventArgs(null, ServerEventArgs.ServerEventType.fExecuteJob);
                            args.Info = systemInfo.Value;
                            args.Job = new Work(job);
                            m_RaiseServerEvent(m_instance, args);
                        }

                        if (null == systemInfo.Value)
                        {
                            return;
                        }

                        switch (job.NotificatioTyp)
                        {
                            // Passes the sender's new info to each other client that has turned on
                            // receiving with startReceive; the sender itself is skipped by
                            // comparing proxies.
                            case NotificationType.fNotifyOtherClientsOnClientInfo:
                                {
                                    QuadatoSystemInfoAccess info = new QuadatoSystemInfoAccess();
                                    info.ConvertFrom(systemInfo.Value);

                                    if ((systemInfo.Key != job.Callback) && (info.StartReceive))
                                    {
                                        systemInfo.Key.sendToClient(job.SysInfo);
                                    }
                                }
                                break;
                            // Queued by startReceive: each other client is recorded in
                            // m_PendingClientStatusDic with the new client as requester and then
                            // asked for its status; its reply comes back through sendToServer as a
                            // fGetClientStatus job.
                            case NotificationType.fGetServerStatusForClient:
                                {
                                    if (systemInfo.Key != job.Callback)
                                    {
                                        m_PendingClientStatusDic.Add(systemInfo.Key, job.Callback);
                                        systemInfo.Key.getClientStatus();
                                    }
                                }
                                break;
                            // job.Callback is null for this type because the departed client is
                            // already out of the registry; every client with receiving on gets the
                            // departed client's record.
                            case NotificationType.fClientDisconnected:
                                {
                                    QuadatoSystemInfoAccess info = new QuadatoSystemInfoAccess();
                                    info.ConvertFrom(systemInfo.Value);

                                    if (info.StartReceive)
                                    {
                                        systemInfo.Key.disconnectClient(job.SysInfo);
                                    }
                                }
                                break;
                            // Tells every registered client that the server is going down,
                            // whatever its receive setting.
                            case NotificationType.fServerDisconnecting:
                                {
                                    systemInfo.Key.disconnectServer();
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure in any case marks only the client being called; the loop goes
                        // on with the rest.
                        if (!m_lWorkThreadUnregistredClients.Contains(systemInfo.Key))
                        {
                            m_lWorkThreadUnregistredClients.Add(systemInfo.Key);
                        }

                        logServerMessage(ex.Message);

                        if (null != m_RaiseServerEvent)
                        {
                            ServerEventArgs args = new ServerEventArgs(null, ServerEventArgs.ServerEventType.fServerMessage);
                            args.Message = ex.Message;
                            m_RaiseServerEvent(m_instance, args);
                        }
                    }
                }
            }

            // Remove all unregistred clients
            foreach (IWCFMultiUserMonitorCallback callback in m_lWorkThreadUnregistredClients)
            {
                // Done after the loop; each disconnect removes the client from m_SystemInfoDic and
                // queues a fClientDisconnected job that a later pass of doWork handles.
                disconnectClientInternal(callback);
            }
            m_lWorkThreadUnregistredClients.Clear();
        }

        public void connectPassiveClient()
        {
        }

        public void disconnectPassiveClient()
        {
        }

        /// <summary>
        /// Registers the calling client with a new, empty status record; its details arrive later
        /// through sendToServer. A client already registered is left as it is, so a repeated call
        /// raises no second connected event.
        /// </summary>
        public void connectClient()
        {
            try
            {
                if (m_bServerStopped)
                {
                    return;
                }

                // getCallbackChannel returns the duplex proxy of the calling client. It is the key
                // under which that client is stored in every dictionary and list.
                IWCFMultiUserMonitorCallback callback = getCallbackChannel();

                if (null != callback)
                {
                    // should not be, but just to be on the safe site
                    if(!m_SystemInfoDic.ContainsKey(callback))
                    {
                        m_SystemInfoDic.Add(callback, new QuadatoSystemInfo());

                        if (null != m_RaiseServerEvent)
                        {
                            ServerEventArgs args = new ServerEventArgs(m_SystemInfoDic.Get(callback), ServerEventArgs.ServerEventType.fClientConnected);
                            m_RaiseServerEvent(this, args);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logServerMessage(ex.Message);
                if (null != m_RaiseServerEvent)
                {
                    ServerEventArgs args = new ServerEventArgs(null, ServerEventArgs.ServerEventType.fServerMessage);
                    args.Message = ex.Message;
                    m_RaiseServerEvent(this, args);
                }
            }
        }

        /// <summary>
        /// Shared removal path for explicit disconnects, failed pings and failed callbacks: removes
        /// the client from the registry, drops its session entry, closes its proxy with a 100 ms
        /// timeout, reports the disconnect and queues a notice to the remaining clients. A null or
        /// unregistered client is ignored, so a second call for the same client does nothing.
        /// </summary>
        static private void disconnectClientInternal(IWCFMultiUserMonitorCallback callback)
        {
            try
            {
                if ((null != callback) && (m_SystemInfoDic.ContainsKey(callback)))
                {
                    QuadatoSystemInfo sysInfo = new QuadatoSystemInfo();
                    // The record is read before removal because the event and the queued notice
                    // below need it.
                    sysInfo = m_SystemInfoDic.Get(callback);

                    m_SystemInfoDic.Remove(callback);

                    try
                    {
                        // Dropping the session mapping keeps m_CallbackBySession from growing with
                        // every departed client; errors from closing an already faulted channel
                        // are ignored, since the client is already out of the registry.
                        m_CallbackBySession.TryRemove(((IContextChannel)callback).SessionId, out IWCFMultiUserMonitorCallback removed);
                        ((ICommunicationObject)callback).Close(new TimeSpan(0, 0, 0, 0, 100));
                    }
                    catch (Exception)
                    {
                        // no errors tracked here
                    }

                    if (null != m_RaiseServerEvent)
                    {
                        m_RaiseServerEvent(m_instance, new ServerEventArgs(sysInfo, ServerEventArgs.ServerEventType.fClientDisConnected));
                    }

                    if (null != sysInfo)
                    {
                        sysInfo.OperationType = InfoType.fInfoDataClientDisconnect;
                        // Null callback, because the leaving client is no longer registered and
                        // the notice goes to everyone still in the registry.
                        Work job = new Work(NotificationType.fClientDisconnected, null, sysInfo);
                        m_WorkQueue.Enqueue(job);

                        // Signal to do work
                        m_WorkEvent.Set();
                    }
                }
            }
            catch (Exception ex)
            {
                logServerMessage(ex.Message);

                if (null != m_RaiseServerEvent)
                {
                    ServerEventArgs args = new ServerEventArgs(null, ServerEventArgs.ServerEventType.fServerMessage);
                    args.Message = ex.Message;
                    m_RaiseServerEvent(m_instance, args);
                }
            }
        }

        /// <summary>
        /// Called by a client leaving on its own; removal follows the same path as a failed ping.
        /// </summary>
        public void disconnectClient()
        {
            if (m_bServerStopped)
            {
                return;
            }

            IWCFMultiUserMonitorCallback callback = getCallbackChannel();

            disconnectClientInternal(callback);
        }

        /// <summary>
        /// Turns on updates for the calling client, then queues a fGetServerStatusForClient job so
        /// the worker asks every other client for its status on this client's behalf.
        /// </summary>
        public void startReceive()
        {
            try
            {
                if (m_bServerStopped)
                {
                    return;
                }

                IWCFMultiUserMonitorCallback callback = getCallbackChannel();

                if ((null != callback) && (m_SystemInfoDic.ContainsKey(callback)))
                {
                    QuadatoSystemInfoAccess sysInfo = new QuadatoSystemInfoAccess();
                    // The flag is changed through the access wrapper and written back to the
                    // registry with Set.
                    sysInfo.ConvertFrom(m_SystemInfoDic.Get(callback));
                    sysInfo.StartReceive = true;
                    m_SystemInfoDic.Set(callback, sysInfo.ConvertTo());

                    Work job = new Work(NotificationType.fGetServerStatusForClient, callback, null);
                    m_WorkQueue.Enqueue(job);

                    // Signal to do work
                    m_WorkEvent.Set();
                }
            }
            catch (Exception ex)
            {
                logServerMessage(ex.Message);

                if (null != m_RaiseServerEvent)
                {
                    ServerEventArgs args = new ServerEventArgs(null, ServerEventArgs.ServerEventType.fServerMessage);
                    args.Message = ex.Message;
                    m_RaiseServerEvent(this, args);
                }
            }
        }

        /// <summary>
        /// Only clears the flag; no job is queued, and from now on the worker skips this client for
        /// info and disconnect notices.
        /// </summary>
        public void stopReceive()
        {
            try
            {
                if (m_bServerStopped)
                {
                    return;
                }

                IWCFMultiUserMonitorCallback callback = getCallbackChannel();

                if ((null != callback) && (m_SystemInfoDic.ContainsKey(callback)))
                {
                    QuadatoSystemInfoAccess sysInfo = new QuadatoSystemInfoAccess();
                    sysInfo.ConvertFrom(m_SystemInfoDic.Get(callback));
                    sysInfo.StartReceive = false;
                    m_SystemInfoDic.Set(callback, sysInfo.ConvertTo());
                }
            }
            catch (Exception ex)
            {
                logServerMessage(ex.Message);

                if (null != m_RaiseServerEvent)
                {
                    ServerEventArgs args = new ServerEventArgs(null, ServerEventArgs.ServerEventType.fServerMessage);
                    args.Message = ex.Message;
                    m_RaiseServerEvent(this, args);
                }
            }
        }

        /// <summary>
        /// Merges the calling client's report into its stored record and queues a job for the
        /// worker. A report whose type is fInfoDataRequestClientStatus answers getClientStatus and
        /// becomes a fGetClientStatus job for the waiting clients; any other report is passed on to
        /// the other receiving clients.
        /// </summary>
        public void sendToServer(QuadatoSystemInfo info)
        {
            try
            {
                if (m_bServerStopped)
                {
                    return;
                }

                IWCFMultiUserMonitorCallback callback = getCallbackChannel();
                if (null != callback)
                {
                    // Should never happen
                    if (!m_SystemInfoDic.ContainsKey(callback))
                    {
                        // A client that was never registered gets the report itself as its record,
                        // so the merge below copies it onto itself.
                        m_SystemInfoDic.Add(callback, info);
                    }

                    // hold old information as starting flag and informations which are not transmitted;
                    QuadatoSystemInfoAccess infoNew = new QuadatoSystemInfoAccess();
                    infoNew.ConvertFrom(info);

                    QuadatoSystemInfoAccess infoOld = new QuadatoSystemInfoAccess();
                    infoOld.ConvertFrom(m_SystemInfoDic.Get(callback));

                    // Hold old, unchanged, Host Name on Reconnect of Client
                    if (InfoType.fInfoDataUndefined == infoOld.OperationType)
                    {
                        // Host name and process id are taken from a report only while the stored
                        // type is still undefined, as in the empty record connectClient adds; once
                        // a report has set a type, later reports do not change them.
                        infoOld.HostName = infoNew.HostName;
                        infoOld.ProcessId = infoNew.ProcessId;
                    }

                    // Product, user and type always come from the newest report; fields not copied
                    // here, such as the receive flag, keep their stored values.
                    infoOld.ProductInfo = infoNew.ProductInfo;
                    infoOld.User = infoNew.User;
                    infoOld.OperationType = infoNew.OperationType;

                    // Set new OperationType. Thats all which will be published.
                    m_SystemInfoDic.Set(callback, infoOld.ConvertTo());

                    NotificationType jobType = NotificationType.fNotifyOtherClientsOnClientInfo;
                    if (InfoType.fInfoDataRequestClientStatus == infoOld.OperationType)
                    {
                        jobType = NotificationType.fGetClientStatus;
                    }

                    // The job carries the report as sent, not the merged record, so other clients
                    // see exactly what this client sent.
                    Work job = new Work(jobType, callback, info);
                    m_WorkQueue.Enqueue(job);

                    // Signal to do work
                    m_WorkEvent.Set();
                }
            }
            catch (Exception ex)
            {
                logServerMessage(ex.Message);

                if (null != m_RaiseServerEvent)
                {
                    ServerEventArgs args = new ServerEventArgs(null, ServerEventArgs.ServerEventType.fServerMessage);
                    args.Message = ex.Message;
                    m_RaiseServerEvent(this, args);
                }
            }
        }
        
        /// <summary>
        /// Shuts the service down once; later calls return at once because of the flag. The flag is
        /// set first so the timer scan, the worker and the report thread stop at their next check,
        /// and the sleeps give them time to get there before the logs are closed and the registries
        /// cleared.
        /// </summary>
        public void stopServer()
        {
            if(m_bServerStopped)
            {
                return;
            }

            // Logged while the server writer is still open; it is closed further down.
            logServerMessage("Multiuser Monitor Server stopped.");

            m_bServerStopped = true;

            Thread.Sleep(100);

            // Clients are told before the timer is disposed and the registry is cleared.
            m_SystemInfoDic.DisconnectServerByClients();

            if (null != m_CheckClientsTimer)
            {
                try
                {
                    m_CheckClientsTimer.Dispose();
                }
                catch (Exception)
                {
                    // no errors tracked here
                }

                // Gives a timer callback that was already running time to see the flag and release
                // its guard.
                Thread.Sleep(300);
            }

            // Kill-Work-Thread
            m_WorkEvent.Set();

            // The Set above wakes the worker from WaitOne so checkStopThread ends it; the report
            // thread is woken the same way, and reportMessage then sees the stop flag and closes
            // the report file.
            if (m_bReportInitialized && null != m_ReportWorkEvent)
            {
                // Optimized for fast shutdown - ignore rest of log data
                m_ReportWorkEvent.Set();
            }

            // After this, logServerMessage finds a null writer and writes nothing.
            if (null != m_ServerStreamWriter)
            {
                try
                {
                    m_ServerStreamWriter.Flush();
                    m_ServerStreamWriter.Close();
                    m_ServerStreamWriter = null;
                }
                catch (Exception)
                {
                    m_ServerStreamWriter = null;
                    m_bDeactivateLogging = true;
                }
            }

            Thread.Sleep(200);

            if(null != m_SystemInfoDic)
            {
                // The registries are cleared last, after the threads have had time to stop using
                // them.
                m_SystemInfoDic.Clear();
            }

            if (null != m_PendingClientStatusDic)
            {
                m_PendingClientStatusDic.Clear();
            }
        }

        #region IDisposable Implementation
        /// <summary>
        /// Stops the server and swallows any error, so disposal by the host does not throw.
        /// </summary>
        public void Dispose()
        {
            try
            {
                stopServer();
            }
            catch (Exception)
            {
                // no errors tracked here
            }

        }
        #endregion

        /// <summary>
        /// Has no effect on the server; the success or failure of the call is all a client gets
        /// from it.
        /// </summary>
        public void ping()
        {
            // do nothing
        }

        /// <summary>
        /// Takes a log line from a client and hands it to the report thread, so the caller does not
        /// wait for the file write. The first call creates the report file and starts the thread
        /// through checkLogging; if that fails, logging is turned off and later calls return at the
        /// first check.
        /// </summary>
        public void logMessage(string strMessage)
        {
            if (m_bDeactivateLogging)
            {
                return;
            }

            if (!m_bReportInitialized)
            {
                if (!checkLogging())
                {
                    return;
                }
            }

            // Each %1 in the line becomes the current UTC time in round-trip format, so the
            // timestamp is the server's arrival time.
            strMessage = strMessage.Replace("%1", DateTime.UtcNow.ToString("o", oMUM_DTFI));

            // Enqueue report
            m_ReportWorkQueue.Enqueue(strMessage);

            // Signal to do work
            m_ReportWorkEvent.Set();
        }

        /// <summary>
        /// Report thread body: on each signal it checks the file for rotation through checkLogging,
        /// writes all queued lines, then flushes once for the whole batch. It ends when
        /// checkLogging fails, which turns logging off, or when the stop flag aborts the thread.
        /// </summary>
        static private void onLogMessage()
        {
            try
            {
                while (true)
                {
                    m_ReportWorkEvent.WaitOne();

                    // Runs once per wake-up, so size and day limits are tested per batch, not per
                    // line; a file that passes its limit mid-batch grows until the next wake-up.
                    if (!checkLogging())
                    {
                        break;
                    }

                    while (!m_ReportWorkQueue.IsEmpty)
                    {
                        string strMessage;
                        if (m_ReportWorkQueue.TryDequeue(out strMessage))
                        {
                            if (!reportMessage(strMessage))
                            {
                                // reportMessage returns false when the server is stopping or a
                                // write failed; the rest of the queue then stays unwritten.
                                break;
                            }
                        }
                    }

                    // Added to speed up client->server logging performance
                    if (null != m_ReportStreamWriter && !m_bDeactivateLogging)
                    {
                        m_ReportStreamWriter.Flush();
                    }

                    if (checkStopThread())
                    {
                        // Done -> kill thread ...
                        m_ReportStreamWriter.Close();
                        m_ReportStreamWriter = null;
                    }

                    // -> delayed due to thread optimization
                    Thread.Sleep(5);
                }
            }
            catch (Exception)
            {
                // Any error ends report logging for the rest of the service's life: the file is
                // closed and the flag stops logMessage from queuing more.
                try
                {
                    if (null != m_ReportStreamWriter)
                    {
                        m_ReportStreamWriter.Flush();
                        m_ReportStreamWriter.Close();
                        m_ReportStreamWriter = null;
                    }
                    m_bDeactivateLogging = true;
                    Thread.CurrentThread.Abort();
                }
                catch (Exception)
                {
                    // no errors tracked here
                }
            }
        }

        /// <summary>
        /// Opens a new report file named by the current UTC time and records that time for the
        /// daily check; on failure it reports the error and sets bRet to false, leaving the caller
        /// to turn logging off.
        /// </summary>
        private static void createQuadatoLogFile(ref bool bRet)
        {
            try
            {
                m_QuadatoLogFileCreatedTime = DateTime.UtcNow;
                String strTime = m_QuadatoLogFileCreatedTime.ToString("o", oMUM_DTFI);
                strTime = strTime.Replace(":", "-");

                m_strReportFileName = m_strLogFileDir + Path.DirectorySeparatorChar
                    + "QuadatoMultiuserMonitorLog_" + strTime + ".txt";

                m_ReportStreamWriter = File.CreateText(m_strReportFileName);
                m_ReportStreamFileInfo = new FileInfo(m_strReportFileName);
            }
            catch (Exception ex)
            {
                if (null != m_RaiseServerEvent)
                {
                    ServerEventArgs args = new ServerEventArgs(null, ServerEventArgs.ServerEventType.fServerMessage);
                    args.Message = ex.Message;
                    m_RaiseServerEvent(m_instance, args);
                }
                bRet = false;
            }
        }

        /// <summary>
        /// Returns whether report logging may go on. Before the first use it creates the file and
        /// starts the report thread; after that it rotates the file when it passes the size limit
        /// in size mode, or when the UTC day differs from the file's creation day in daily mode. On
        /// any failure it turns logging off, closes the file and stops the report thread, which may
        /// be the calling thread.
        /// </summary>
        private static bool checkLogging()
        {
            bool bRet = !m_bDeactivateLogging;

            if (bRet)
            {
                if (!m_bReportInitialized)
                {
                    try
                    {
                        createQuadatoLogFile(ref bRet);

                        // Do report Thread
                        if (bRet)
                        {
                            m_ReportWorkQueue = new ConcurrentQueue<string>();
                            m_ReportWorkEvent = new AutoResetEvent(false);
                            m_ReportWorkerThread = new Thread(onLogMessage);
                            m_ReportWorkerThread.Start();
                            m_bReportInitialized = true;
                            m_bDeactivateLogging = false;
                        }
                        else
                        {
                            m_bDeactivateLogging = true;
                        }

                    }
                    catch (Exception ex)
                    {
                        m_bDeactivateLogging = true;

                        if (null != m_RaiseServerEvent)
                        {
                            ServerEventArgs args = new ServerEventArgs(null, ServerEventArgs.ServerEventType.fServerMessage);
                            args.Message = ex.Message;
                            m_RaiseServerEvent(m_instance, args);
                        }
                        bRet = false;
                    }
                }
                else
                {
                    m_ReportStreamFileInfo.Refresh();
                    // Example in size mode with the 200 MB default: once Length exceeds 209715200
                    // bytes, the writer is closed and a new timestamped file is opened. Daily mode
                    // compares only the day-of-month values of the two UTC times.
                    if ((!m_bCreateDailyQuadatoLogFile && (m_ReportStreamFileInfo.Length > m_nMaxReportFileSize))
                        || (m_bCreateDailyQuadatoLogFile && (DateTime.UtcNow.Day != m_QuadatoLogFileCreatedTime.Day)))
                    {
                        try
                        {
                            if (null != m_ReportStreamWriter && !m_bDeactivateLogging)
                            {
                                m_ReportStreamWriter.Flush();
                                m_ReportStreamWriter.Close();
                                m_ReportStreamWriter = null;
                            }
                        }
                        catch (Exception ex)
                        {
                            if (null != m_RaiseServerEvent)
                            {
                                ServerEventArgs args = new ServerEventArgs(null, ServerEventArgs.ServerEventType.fServerMessage);
                                args.Message = ex.Message;
                                m_RaiseServerEvent(m_instance, args);
                            }
                        }

                        // A failure here sets bRet to false, and the shutdown path below runs.
                        createQuadatoLogFile(ref bRet);
                    }
                }
            }

            // Failure path: turns logging off, writes out what is queued if a writer is still
            // open, closes it and stops the report thread.
            if (!bRet)
            {
                m_bDeactivateLogging = true;

                // emulate "finally" at every thread
                if (null != m_ReportStreamWriter)
                {
                    try
                    {
                        while (!m_ReportWorkQueue.IsEmpty)
                        {
                            string strMessage;
                            if (m_ReportWorkQueue.TryDequeue(out strMessage))
                            {
                                if (!reportMessage(strMessage))
                                {
                                    break;
                                }
                            }
                        }

                        if (null != m_ReportStreamWriter && !m_bDeactivateLogging)
                        {
                            m_ReportStreamWriter.Flush();
                            m_ReportStreamWriter.Close();
                            m_ReportStreamWriter = null;
                        }
                    }

                    catch (Exception)
                    {
                        // no errors tracked here
                    }
                }

                if (null != m_ReportWorkerThread && m_ReportWorkerThread.IsAlive)
                {
                    try
                    {
                        // The report thread aborts itself; any other caller first takes the thread
                        // reference out of the field, then aborts it.
                        if (Thread.CurrentThread.ManagedThreadId == m_ReportWorkerThread.ManagedThreadId)
                        {                            
                            m_ReportWorkerThread = null;
                            Thread.CurrentThread.Abort();
                        }
                        else
                        {
                            Thread ReportWorkerThread = m_ReportWorkerThread;
                            m_ReportWorkerThread = null;
                            ReportWorkerThread.Abort();
                        }
                    }
                    catch (Exception)
                    {
                        // no errors tracked here
                    }
                }
            }

            return bRet;
        }

        /// <summary>
        /// Writes one line to the report file and raises it as a client-message event. Returns
        /// false when the server stops, after flushing and closing the file, or when the write
        /// throws, which also turns logging off; with no writer or logging off it writes nothing
        /// and returns true.
        /// </summary>
        private static bool reportMessage(String strMessage)
        {
            bool bRet = true;

            if (null != m_ReportStreamWriter && !m_bDeactivateLogging)
            {
                try
                {
                    // If alive and not KillThread
                    if (checkStopThread())
                    {
                        m_ReportStreamWriter.Flush();
                        m_ReportStreamWriter.Close();
                        m_ReportStreamWriter = null;
                        return false;
                    }

                    m_ReportStreamWriter.WriteLine(strMessage);

                    if (null != m_RaiseServerEvent)
                    {
                        ServerEventArgs args = new ServerEventArgs(null, ServerEventArgs.ServerEventType.fClientMessage);
                        args.Message = strMessage;
                        m_RaiseServerEvent(m_instance, args);
                    }
                }
                catch (Exception)
                {
                    m_bDeactivateLogging = true;
                    bRet = false;
                }
            }

            return bRet;
        }

        /// <summary>
        /// Writes one timestamped line to the server log from any thread; the lock serializes the
        /// writes and the file restart. When the file passes its limit, the same file name is
        /// created again, which truncates it, so the log keeps only lines written since the last
        /// restart. Any error turns logging off.
        /// </summary>
        private static void logServerMessage(String strMessage)
        {
            lock (m_ServerLogLock)
            if (null != m_ServerStreamWriter && !m_bDeactivateLogging)
            {
                try
                {
                    m_ServerStreamFileInfo.Refresh();
                    if (m_ServerStreamFileInfo.Length > m_nMaxServerFileSize)
                    {
                        try
                        {
                            m_ServerStreamWriter.Flush();
                            m_ServerStreamWriter.Close();
                            m_nMaxServerLoggingMessageCounter = 0;
                            // m_ServerStreamFileInfo still points to this path, so the next
                            // Refresh sees the new, short length.
                            m_ServerStreamWriter = File.CreateText(m_strServerLogFileName);
                        }
                        catch (Exception ex)
                        {
                            if (null != m_RaiseServerEvent)
                            {
                                ServerEventArgs args = new ServerEventArgs(null, ServerEventArgs.ServerEventType.fServerMessage);
                                args.Message = ex.Message;
                                m_RaiseServerEvent(m_instance, args);
                            }
                            m_bDeactivateLogging = true;
                        }
                    }

                    if (!m_bDeactivateLogging)
                    {
                        // Uses the same hyphenated timestamp format as the log file names.
                        String strTime = DateTime.UtcNow.ToString("o", oMUM_DTFI);
                        strTime = strTime.Replace(":", "-");
                        m_ServerStreamWriter.WriteLine(strTime + " --> " + strMessage);
                        m_nMaxServerLoggingMessageCounter++;

                        // Reduce logging to specified intervals (performance improvement)
                        if (m_nMaxServerLoggingMessageCounter > 0)
                        {
                            m_ServerStreamWriter.Flush();
                            m_nMaxServerLoggingMessageCounter = 0;
                        }
                    }
                }
                catch (Exception)
                {
                    // no errors tracked here
                    m_bDeactivateLogging = true;
                }
            }
        }

        /// <summary>
        /// Once the stop flag is set, aborts the calling thread, so the worker and report loops and
        /// execute end where they call it; if Abort itself throws, the error is reported and the
        /// method still returns true so the caller breaks out. Returns false while the server runs.
        /// </summary>
        private static bool checkStopThread()
        {
            if(m_bServerStopped)
            {
                try
                {
                    Thread.CurrentThread.Abort();
                }
                catch (Exception ex)
                {
                    if (null != m_RaiseServerEvent)
                    {
                        ServerEventArgs args = new ServerEventArgs(null, ServerEventArgs.ServerEventType.fServerMessage);
                        args.Message = ex.Message;
                        m_RaiseServerEvent(m_instance, args);
                    }
                }
            }
            return m_bServerStopped;
        }

        /// <summary>
        /// Called by WCF for errors on any channel dispatcher. HandleError logs the message and
        /// starts a client check at once, so a client whose channel failed is removed without
        /// waiting for the timer; returning true tells WCF the error is handled. ProvideFault
        /// leaves the fault message as WCF built it.
        /// </summary>
        private class MyErrorHandler : IErrorHandler
        {
            public bool HandleError(Exception error)
            {
                logServerMessage(error.Message);
                onCheckClientsStatus(null);
                return true;
            }

            public void ProvideFault(Exception error, MessageVersion ver, ref Message msg)
            {
            }
        }
    }
}
