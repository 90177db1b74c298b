/*
 * A parameterless ApplicationException subtype that carries no message or data, so callers tell it
 * apart only by its type.
 */
using System;

namespace GameManager.Model.Exception
{
    public class OperationFailedException : ApplicationException
    {
        public OperationFailedException()
        {
        }
    }
}
