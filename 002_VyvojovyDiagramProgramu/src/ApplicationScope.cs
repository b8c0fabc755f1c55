using System;
using System.IO;
using System.Threading;

namespace VyvojovyDiagramProgramu
{
    class LogError
    {
        /// <summary>
        /// A named mutex serializes appends across processes that share the log file, not just
        /// threads.
        /// </summary>
        Mutex m = new Mutex(false, "LogErrorMutex");
        /// <summary>
        /// The path is fixed when the object is created; a later change of current directory does
        /// not move the log.
        /// </summary>
        string filename = Path.Combine(Directory.GetCurrentDirectory(), "log.txt");

        public void Log(String message)
        {
            // Release sits in finally so a failed write never leaves the mutex held.
            m.WaitOne();
            try {
                using (StreamWriter outputFile = new StreamWriter(filename, true)) {
                    outputFile.WriteLine(message);
                }
            } 
            finally {
                m.ReleaseMutex();
            }
        }
        string info(){ return DateTime.Now.ToString();}
    }

    class ApplicationScope
    {
        static ApplicationScope sm_pInstance;  // static instance of the singleton
        LogError log = new LogError();
        ApplicationScope()
        {
        }

        private ApplicationScope(ApplicationScope rhs)
        {
        }

        /// <summary>
        /// Lazy creation without locking; concurrent first calls can create separate instances.
        /// </summary>
        public static ApplicationScope GetInstance() {
            if (sm_pInstance == null) { sm_pInstance = new ApplicationScope(); }
            return sm_pInstance;
        }

        public void Log(String message) { log.Log(message); }
    }
}
