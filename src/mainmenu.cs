using System;
using System.Linq;
using System.IO;

namespace Rainbow_Configurator
{
    class mainmenu
    {
        mainmenu()
        {
        }

        /// <summary>
        /// Check current working path, whether current working directory right or run from command prompt.
        /// </summary>
        /// <returns>TRUE if current path is correct.</returns>
        public static bool CheckPath()
        {
            // The working directory depends on how the program was started, so launching from
            // another folder makes this false.
            String currentPath = Directory.GetCurrentDirectory();
            currentPath += "\\ConfigPage1600.raw";
            return File.Exists(currentPath);
        }

    }
}
