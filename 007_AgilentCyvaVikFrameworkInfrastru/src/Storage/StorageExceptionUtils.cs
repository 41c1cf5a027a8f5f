/*
 * Runs a delegate and converts its exceptions into storage exceptions. A FileNotFoundException
 * becomes StorageFileNotFoundException without logging. Any other exception is logged as critical
 * and rethrown as StorageException, carrying the original message and the original as inner
 * exception. The two overloads differ only in returning the delegate's value.
 */
using System;
using System.IO;
using Agilent.CyvaVik.Framework.Common;
using Agilent.CyvaVik.Framework.Diagnostics;

namespace Agilent.CyvaVik.Framework.Infrastructure.DefaultServices.Storage
{
    static class StorageExceptionUtils
    {

        internal static T TryCatchLogThrow<T>(Func<T> function)
        {
            try
            {
                return function();
            }
            catch (FileNotFoundException ex)
            {
                throw new StorageFileNotFoundException(ex);
            }
            catch (Exception ex)
            {
                Trace.Log.ExceptionCritical(ex);
                throw new StorageException(ex.Message, ex);
            }
        }

        internal static void TryCatchLogThrow(Action action)
        {
            try
            {
                action();
            }
            catch (FileNotFoundException ex)
            {
                throw new StorageFileNotFoundException(ex);
            }
            catch (Exception ex)
            {
                Trace.Log.ExceptionCritical(ex);
                throw new StorageException(ex.Message, ex);
            }
        }
    }
}
