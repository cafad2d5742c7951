/*
 * Appends lines to a text log file in the application log folder, creating the folder first if it
 * is missing. Each call writes the current time and then each argument on its own line, and it
 * discards any exception so a failed write is not passed back to the caller.
 */
using System;
using System.IO;

namespace zenrilor.dodatki.gt
{
    public static class Logger
    {
        public static void ZapiszLog(params string[] txt)
        {
            try
            {
                if (!Directory.Exists(UstawieniaGlobalne.FolderLogiAplikacji))
                {
                    Directory.CreateDirectory(UstawieniaGlobalne.FolderLogiAplikacji);
                }
                // The name has a one-second resolution, so calls within the same second append to
                // the same file rather than replacing it.
                string nazwaPliku = DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".txt";
                using (StreamWriter log = System.IO.File.AppendText(UstawieniaGlobalne.FolderLogiAplikacji + "\\" + nazwaPliku))
                {
                    log.WriteLine(DateTime.Now.ToString());
                    foreach (var t in txt)
                    {
                        log.WriteLine(t);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
