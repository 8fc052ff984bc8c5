/*
 * Runs an operation up to tentatives times, waiting interval seconds before each retry, and keeps
 * the exceptions caught by the latest call in a per-thread list read by GetAllErrors and HasError.
 * Try counts a default(T) result as failure and catches only InvalidOperationException.
 * TryException stops at the first return and catches any exception. Both give default(T) when
 * every attempt fails.
 */
using System.Collections.Generic;
using System.Linq;
using System;

namespace Garrevan.PO.Common.ReTry
{
    public static class Retry
    {
        /// <summary>
        /// One error list per thread: the errors of the last Try or TryException on the calling
        /// thread, null on a thread that has made none.
        /// </summary>
        [ThreadStatic]
        private static ICollection<Exception> _errors;

        /// <summary>
        /// Returns the list itself, which the next Try or TryException on this thread replaces.
        /// </summary>
        public static IEnumerable<Exception> GetAllErrors()
        {
            return _errors;
        }

        public static bool HasError()
        {
            // On a thread with no calls the ?. gives null, and null > 0 is false.
            return GetAllErrors()?.Count() > 0;
        }

        public static T Try<T>(Func<T> operation, int tentatives = 3, int interval = 10)
        {
            _errors = new List<Exception>();
            T result = default(T);
            int i = 0;
            while (i < tentatives)
            {
                try
                {
                    if (i > 0) System.Threading.Thread.Sleep(TimeSpan.FromSeconds(interval));
                    var temp = operation();

                    // A default return (null, 0, false) is neither success nor error: nothing is
                    // recorded and the loop retries. Exception types other than
                    // InvalidOperationException leave the method at once.
                    if (!EqualityComparer<T>.Default.Equals(temp, result))
                    {
                        result = temp;
                        _errors.Clear();
                        break;
                    }
                }
                catch (InvalidOperationException e)
                {
                    _errors.Add(e);
                }
                i++;
            }

            return result;
        }

        public static T TryException<T>(Func<T> operation, int tentatives = 3, int interval = 10)
        {
            _errors = new List<Exception>();

            T result = default(T);
            int i = 0;
            while (i < tentatives)
            {
                try
                {
                    if (i > 0) System.Threading.Thread.Sleep(TimeSpan.FromSeconds(interval));
                    var value = operation();
                    // A successful return discards the errors of earlier attempts.
                    _errors = new List<Exception>();
                    return value;
                }
                catch (Exception e)
                {
                    _errors.Add(e);
                }
                i++;
            }

            return result;
        }
    }
}
