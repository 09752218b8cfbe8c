// Stand-in for the Enterprise Library exception handling block: every policy logs the exception
// and asks the caller to notify (returns true).
using System;
using System.Diagnostics;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling
{
    public static class ExceptionPolicy
    {
        public static bool HandleException(Exception exceptionToHandle, string policyName)
        {
            Logger.Write(exceptionToHandle.ToString(), "Exceptions", 1, 100, TraceEventType.Error, policyName);
            return true;
        }
    }
}
