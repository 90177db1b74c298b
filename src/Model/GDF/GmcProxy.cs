/*
 * Wraps two functions exported by the native Gmc.dll. One takes XML, image, executable and output
 * DLL paths; the other takes a DLL path plus output XML and image paths. Each public method passes
 * its strings as Unicode using the cdecl convention. It casts the returned code to ErrorCode and
 * throws a file exception naming the path involved. NoError and any code without a case return
 * normally.
 */
using System.Runtime.InteropServices;
using GameManager.Model.Exception;

namespace GameManager.Model.GDF
{
    public static class GmcProxy
    {
        #region Exposed Interface
        [DllImport("Gmc.dll",
            EntryPoint = "MakeGDF",
            CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.Cdecl)]
        private static extern uint GmcMakeGDF(string xmlPath,
                                      string imagePath,
                                      string exePath,
                                      string dllPath);

        [DllImport("Gmc.dll", 
            EntryPoint = "BreakDownGDF",
            CharSet = CharSet.Unicode,
            CallingConvention = CallingConvention.Cdecl)]
        private static extern uint GmcBreakDownGDF(string dllPath,
                                            string xmlPath,
                                            string imagePath);

        public static void MakeGDF(string xmlPath,
                                   string imagePath,
                                   string exePath,
                                   string dllPath)
        {
            // Null image or exe paths are passed as empty strings, so the native side receives an
            // empty string rather than a null pointer.
            ErrorCode errorCode = (ErrorCode)GmcMakeGDF(xmlPath, 
                (string.IsNullOrEmpty(imagePath) ? string.Empty : imagePath), 
                (string.IsNullOrEmpty(exePath) ? string.Empty : exePath), 
                dllPath);
            // Each failure code maps to the path whose read or write failed; codes with no case,
            // including NoError, fall through without an exception.
            switch (errorCode)
            {
                case ErrorCode.OpenXmlFailed:
                    throw new ReadFileException(xmlPath);
                case ErrorCode.OpenImageFailed:
                    throw new ReadFileException(imagePath);
                case ErrorCode.SaveDllFailed:
                    throw new WriteFileException(dllPath);
                case ErrorCode.OpenExeFailed:
                    throw new ReadFileException(exePath);
            }
        }

        public static void BreakDownGDF(string dllPath, string xmlPath, string imagePath)
        {
            // Here only the image path is changed from null to empty; dllPath and xmlPath are
            // passed as given.
            ErrorCode errorCode = (ErrorCode)GmcBreakDownGDF(dllPath, xmlPath, (string.IsNullOrEmpty(imagePath) ? string.Empty : imagePath));
            switch (errorCode)
            {
                case ErrorCode.OpenDllFailed:
                    throw new ReadFileException(dllPath);
                case ErrorCode.SaveXmlFailed:
                    throw new WriteFileException(xmlPath);
                case ErrorCode.SaveImageFailed:
                    throw new WriteFileException(imagePath);
                case ErrorCode.InvalidDll: 
                    throw new DllFormatException(dllPath);
            }
        }

        /// <summary>
        /// These values must match the numbers the native functions return; the cast from uint
        /// accepts any value, whether it has a name or not.
        /// </summary>
        private enum ErrorCode : uint
        {
            NoError = 0,
            OpenXmlFailed = 1,
            SaveXmlFailed = 2,
            OpenImageFailed = 3,
            SaveImageFailed = 4,
            OpenDllFailed = 5,
            SaveDllFailed = 6,
            InvalidDll = 7,
            OpenExeFailed = 8
        };
        #endregion
    }
}
