/*
 * Writes text lines to log.txt in the current working directory through one lazily created
 * ApplicationScope, whose Log passes each message to a LogError that holds a named mutex while it
 * appends.
 */
using System;
using System.IO;
using System.Threading;

namespace VyvojovyDiagramProgramu
{
    class LogError
    {
        /// <summary>
        /// A named mutex is visible machine-wide, so all LogError instances and processes using
        /// this name take turns writing the file.
        /// </summary>
        Mutex mutex = new Mutex(false, "LogErrorMutex");
        string filename = Path.Combine(Directory.GetCurrentDirectory(), "log.txt");

        public void Log(String message)
        {
            mutex.WaitOne();
            try {
                // Append mode keeps earlier lines, and the writer is disposed before the mutex is
                // released.
                using (StreamWriter outputFile = new StreamWriter(filename, true)) {
                    outputFile.WriteLine(message);
                }
            } 
            finally {
                mutex.ReleaseMutex();
            }
        }
        string info(){ return DateTime.Now.ToString();}
    }

    class ApplicationScope
    {
        static ApplicationScope instance;  // static instance of the singleton
        LogError log = new LogError();
        ApplicationScope()
        {
        }

        private ApplicationScope(ApplicationScope rhs)
        {
        }

        public static ApplicationScope GetInstance() {
            if (instance == null) { instance = new ApplicationScope(); }
            return instance;
        }

        public void Log(String message) { log.Log(message); }
    }
}
