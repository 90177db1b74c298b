/*
 * An ApplicationException that records the path of the file involved; GmcProxy throws it when a
 * native save fails.
 */
using System;

namespace GameManager.Model.Exception
{
    public class WriteFileException : ApplicationException
    {
        public WriteFileException(string filePath)
        {
            FilePath = filePath;
        }

        public string FilePath
        {
            get;
            set;
        }
    }
}
