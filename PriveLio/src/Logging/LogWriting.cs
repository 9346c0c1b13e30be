/*
 * Writes timestamped lines to one text log through a shared writer: StartLog opens it, WriteLog
 * appends and flushes each line, and FinishLog writes a closing marker, closes the writer and
 * drops it. WriteLog writes nothing before StartLog succeeds or after FinishLog.
 */
using System;
using System.IO;  

namespace PriveLio.Logging
{
    public class LogWriting
    {
        private StreamWriter StreamWrite;
        #region Methoden
        /// <summary>
        /// NotOverride is passed as the StreamWriter append flag: true appends to an existing file,
        /// false overwrites it.
        /// </summary>
        public void StartLog(string LogfileName, bool NotOverride)
        {

            try
            {
                if (Directory.Exists("logs") != true)
                    Directory.CreateDirectory("logs");
                if (Directory.Exists("logs") == true)
                    this.StreamWrite = new StreamWriter(LogfileName, NotOverride);
            }
            catch
            {
                if (Directory.Exists("logs") != true)
                {
                    Directory.CreateDirectory("logs");
                    this.StreamWrite = new StreamWriter(LogfileName, NotOverride);

                }
            }
        }
        public string WriteLog(string sLogText)
        {

            try
            {
                if (StreamWrite != null)
                {
                    this.StreamWrite.WriteLine(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + ": " + sLogText);
                    this.StreamWrite.Flush();
                    return DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + ": " + sLogText;
                }
                return "ERR_NULL";
            }
            catch (Exception retex)
            {
                // Write failures come back as the return value instead of being thrown.
                return retex.Message;
            }


        }

        public void FinishLog()
        {
            if (StreamWrite != null)
            {
                this.WriteLog("---------Logging finished!---------");
                this.StreamWrite.Flush();
                this.StreamWrite.Close();
                // Clearing the writer makes later WriteLog calls return "ERR_NULL" and a repeated
                // FinishLog do nothing.
                this.StreamWrite = null;

            }
        }


        #endregion
    }
}
