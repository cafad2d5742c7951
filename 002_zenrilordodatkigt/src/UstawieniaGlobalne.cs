/*
 * Builds fixed paths once, when the type initializes, so every reader sees the same folder under
 * the user's roaming application data.
 */
using System;
using System.IO;

namespace zenrilor.dodatki.gt
{
    /// <summary>
    /// The program's files, under the user's application-data folder.
    /// </summary>
    public static class UstawieniaGlobalne
    {
        /// <summary>
        /// Private; the other paths are built from it, and nothing here creates the folder.
        /// </summary>
        static readonly string FolderAplikacji = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "zenrilor.dodatki.gt");
        public static readonly string FolderLogiAplikacji = Path.Combine(FolderAplikacji, "Logi");
        public static readonly string PlikUstawienMainUI = Path.Combine(FolderAplikacji, "UstawieniaMainUI.xml");
        public static readonly string PlikUstawienKompletacjiUI = Path.Combine(FolderAplikacji, "UstawieniaKompletacjiUI.xml");
    }
}
