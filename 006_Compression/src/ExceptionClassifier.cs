/*
 * Returns true when an exception's type matches a fixed list of exception types treated as
 * non-critical.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Security;

class ExceptionClassifier
{
    public static bool IsNonCritical(Exception exception)
    {
        // `is` also matches derived types, so ArgumentNullException counts, and a null exception
        // yields false.
        return exception is ArgumentException
            || exception is SecurityException
            || exception is LicenseException
            || exception is OutOfMemoryException
            || exception is UnauthorizedAccessException
            || exception is ExecutionEngineException
            || exception is TargetInvocationException;
    }
}
