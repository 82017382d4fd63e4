/*
 * Watches a named Windows service and keeps a named-pipe client connected to it, reporting
 * everything through events. One background worker waits for the service to reach the opposite
 * state each time, raises OnStart or OnStop, and then starts waiting again, so it runs for the
 * life of the object. A second worker alternates between connect and receive handlers. A
 * successful connect switches it to reading messages, and a read error or closed pipe switches it
 * back to connecting. Event handlers are called without null checks, so subscribers should attach
 * before the workers finish.
 */
using System;
using System.Linq;
using System.Text;
using System.ServiceProcess;
using System.IO.Pipes;
using System.ComponentModel;

namespace Virtual_V_Tap_GUI
{
    class ServiceHandler
    {
        public delegate void ServiceStatusChangeHandler();
        public delegate void ServiceStatusChangeReasonHandler(string reason);
        public delegate void ServiceMessageReceivedHandler(string message);

        public event ServiceStatusChangeHandler OnStop;
        public event ServiceStatusChangeHandler OnStart;
        public event ServiceStatusChangeHandler OnConnectFinished;
        public event ServiceStatusChangeHandler OnConnectStart;
        public event ServiceStatusChangeReasonHandler OnConnectFail;
        public event ServiceStatusChangeReasonHandler OnDisconnect;
        public event ServiceMessageReceivedHandler OnMsg;

        private ServiceController sc;
        private NamedPipeClientStream pipe;
        /// <summary>
        /// Runs ServiceWorker_DoWork over and over to track the service going between running and
        /// stopped.
        /// </summary>
        private BackgroundWorker serviceWorker;
        /// <summary>
        /// One worker for both connecting and receiving; IsBusy in StartServicePipe stops two runs
        /// from overlapping.
        /// </summary>
        private BackgroundWorker serviceConnector;
        
        private string serviceName;
        private string pipeName;

        private UnicodeEncoding unicodeEncoding;

        public ServiceHandler(string sName, string pName)
        {
            serviceName = sName;
            pipeName = pName;
            
            unicodeEncoding = new UnicodeEncoding();

            sc = new ServiceController(serviceName);
            serviceWorker = new BackgroundWorker();
            serviceConnector = new BackgroundWorker();
            serviceConnector.WorkerReportsProgress = true;

            // Waits for the opposite of the current state; a pending state waits for the state it
            // is heading to. Paused states are not handled and throw.
            ServiceControllerStatus targetStatus;
            switch (sc.Status)
            {
                case ServiceControllerStatus.Stopped:
                case ServiceControllerStatus.StartPending:
                    targetStatus = ServiceControllerStatus.Running;
                    break;
                case ServiceControllerStatus.StopPending:
                case ServiceControllerStatus.Running:
                    targetStatus = ServiceControllerStatus.Stopped;
                    break;
                default:
                    throw new NotImplementedException("Service cannot be paused");
            }

            serviceWorker.DoWork += new DoWorkEventHandler(ServiceWorker_DoWork);
            serviceWorker.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(ServiceWorker_RunWorkerCompleted);
            serviceWorker.RunWorkerAsync(targetStatus);
            
            serviceConnector.DoWork += new DoWorkEventHandler(ServiceConnector_DoWork);
            serviceConnector.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(ServiceConnector_RunWorkerCompleted);
            serviceConnector.ProgressChanged +=
                new ProgressChangedEventHandler(ServiceConnector_ProgressChanged);
            
            // Does nothing unless the service is already running; otherwise the status worker
            // starts the pipe when the service reaches Running.
            StartServicePipe(0);
        }

        private void StartServicePipe(int timeout)
        {
            // Skips the call while the worker is busy, since a busy BackgroundWorker throws on
            // RunWorkerAsync.
            if (GetStatus() != ServiceControllerStatus.Running || serviceConnector.IsBusy)
                return;

            // A fresh client stream is needed for each new connect cycle after a disconnect.
            pipe?.Dispose();
            pipe = new NamedPipeClientStream(".", pipeName,
                        PipeDirection.InOut, PipeOptions.Asynchronous);
            serviceConnector.RunWorkerAsync(timeout);
        }

        public ServiceControllerStatus GetStatus()
        {
            sc.Refresh();
            return sc.Status;
        }

        public void Stop()
        {
            sc.Stop();
        }

        public void Start()
        {
            sc.Start();
        }

        //
        // Service Status Checker
        //

        private void ServiceWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Uses its own ServiceController instance and waits with no timeout until the target
            // status is reached.
            using (ServiceController tempSC = new ServiceController(serviceName))
                tempSC.WaitForStatus((ServiceControllerStatus)e.Argument);
            e.Result = e.Argument;
        }

        private void ServiceWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Rethrowing here stops the status loop, because the worker is not restarted.
            if (e.Error != null)
                throw e.Error;

            ServiceControllerStatus cStatus = (ServiceControllerStatus)e.Result;
            switch (cStatus)
            {
                case ServiceControllerStatus.Running:
                    OnStart();
                    StartServicePipe(0);
                    break;
                case ServiceControllerStatus.Stopped:
                    OnStop();
                    break;
            }

            // Checks the status again before the next wait, because it may have changed while the
            // events ran.
            sc.Refresh();
            switch (sc.Status)
            {
                case ServiceControllerStatus.Stopped:
                case ServiceControllerStatus.StartPending:
                    serviceWorker.RunWorkerAsync(ServiceControllerStatus.Running);
                    break;
                case ServiceControllerStatus.StopPending:
                case ServiceControllerStatus.Running:
                    serviceWorker.RunWorkerAsync(ServiceControllerStatus.Stopped);
                    break;
                default:
                    throw new NotImplementedException("Service cannot be paused");
            }
        }

        //
        // Pipe Connection
        //

        private void ServiceConnector_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker worker = sender as BackgroundWorker;

                // Delay in milliseconds: 0 on the first attempt, 5000 on retries.
                System.Threading.Thread.Sleep((int)e.Argument);

                // Raises ProgressChanged, which becomes OnConnectStart on the worker's completion
                // context, just before the blocking connect.
                worker.ReportProgress(0);

                // Waits up to 5 seconds; a timeout becomes a false result, and other exceptions
                // reach the completion handler as e.Error.
                pipe.Connect(5000);

                // Message mode makes each Read return data from a single message sent by the
                // service.
                pipe.ReadMode = PipeTransmissionMode.Message;

                e.Result = true;
            }
            catch (System.TimeoutException)
            {
                e.Result = false;
            }
        }

        private void ServiceConnector_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Retries after 5 seconds on the same pipe object, but only while the service is
            // running.
            if (e.Error != null)
            {
                OnConnectFail(e.Error.Message);
                if (GetStatus() == ServiceControllerStatus.Running)
                    serviceConnector.RunWorkerAsync(5000);
                
                return;
            }

            // Switches the worker's handlers to the receive pair and starts the read loop right
            // away.
            if ((bool)e.Result)
            {
                OnConnectFinished();

                serviceConnector.RunWorkerCompleted -= ServiceConnector_RunWorkerCompleted;
                serviceConnector.DoWork -= ServiceConnector_DoWork;

                serviceConnector.RunWorkerCompleted +=
                    new RunWorkerCompletedEventHandler(ServiceReceiver_RunWorkerCompleted);
                serviceConnector.DoWork += new DoWorkEventHandler(ServiceReceiver_DoWork);

                serviceConnector.RunWorkerAsync();
            }
            else
            {
                // No retry while the service is stopping or stopped; the status worker's Running
                // branch starts a new connect later.
                ServiceControllerStatus status = GetStatus();
                if (status == ServiceControllerStatus.Stopped || status == ServiceControllerStatus.StopPending)
                    return;
                OnConnectFail("Connection attempt timed out.");
                serviceConnector.RunWorkerAsync(5000);
            }
        }

        private void ServiceConnector_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            OnConnectStart();
        }

        //
        // Pipe Receiver
        //

        private void ServiceReceiver_DoWork(object sender, DoWorkEventArgs e)
        {
            // 512 bytes hold at most 256 UTF-16 characters per OnMsg call.
            byte[] buffer = new byte[512];

            // Read the request from the server
            int numBytes = pipe.Read(buffer, 0, buffer.Length);

            // UnicodeEncoding with no arguments decodes UTF-16 little-endian, the same encoding
            // sendMessage uses.
            e.Result = unicodeEncoding.GetString(buffer, 0, numBytes);
        }
         
        private void ServiceReceiver_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Puts the connect handlers back and reconnects only while the service is running;
            // when it is stopped, the status worker restarts the pipe later.
            if (e.Error != null)
            {
                serviceConnector.RunWorkerCompleted -= ServiceReceiver_RunWorkerCompleted;
                serviceConnector.DoWork -= ServiceReceiver_DoWork;

                serviceConnector.RunWorkerCompleted +=
                    new RunWorkerCompletedEventHandler(ServiceConnector_RunWorkerCompleted);
                serviceConnector.DoWork += new DoWorkEventHandler(ServiceConnector_DoWork);
                if (GetStatus() == ServiceControllerStatus.Running)
                {
                    OnDisconnect(e.Error.Message);
                    StartServicePipe(0);
                }
                return;
            }
            // A read of zero bytes means the server closed the pipe, and it is handled the same
            // way as an error.
            if (((string)e.Result).Length == 0)
            {
                serviceConnector.RunWorkerCompleted -= ServiceReceiver_RunWorkerCompleted;
                serviceConnector.DoWork -= ServiceReceiver_DoWork;

                serviceConnector.RunWorkerCompleted +=
                    new RunWorkerCompletedEventHandler(ServiceConnector_RunWorkerCompleted);
                serviceConnector.DoWork += new DoWorkEventHandler(ServiceConnector_DoWork);
                if (GetStatus() == ServiceControllerStatus.Running)
                {
                    OnDisconnect("Service has closed the connection");
                    StartServicePipe(0);
                }
                return;

            }

            // Raises the event before starting the next read, so messages arrive in order, one
            // read at a time.
            OnMsg((string)e.Result);
            serviceConnector.RunWorkerAsync();
        }

        /// <summary>
        /// Sends the text as UTF-16 bytes in one write; nothing is sent unless the service is
        /// running.
        /// </summary>
        public void sendMessage(string message)
        {
            if (GetStatus() != ServiceControllerStatus.Running)
                return;

            // Convert the original message to byte buffer
            byte[] buffer = unicodeEncoding.GetBytes(message);

            try
            {
                // Send the binary stream to the server
                pipe.Write(buffer, 0, buffer.Length);
            }
            catch (Exception e)
            {
                // A failed write is only reported; reconnecting is left to the receive loop, which
                // sees the broken pipe too.
                OnDisconnect(e.Message);
            }
        }
    }
}
