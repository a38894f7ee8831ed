/*
 * Calls the three IObserver callbacks and hands back any exception they throw as Some(exception)
 * instead of letting it propagate; None means the callback returned normally. A caller notifying
 * an observer can thus keep its own control flow and choose afterwards whether to rethrow, log or
 * drop the failure.
 */
using Sellaza.Core.Optional;
using static Sellaza.Core.Optional.Option;

namespace Sellaza.Core
{
    public static class ObserverExtensions
    {
        /// <summary>
        /// Invoke <see cref="System.IObserver{T}.OnNext(T)"/> and return Exception if occurred.
        /// </summary>
        public static Option<System.Exception> OnNextSafe<T>(
            this System.IObserver<T> observer,
            T                        item)
        {
            try
            {
                // Only reached None when OnNext returns without throwing.
                observer.OnNext(item);
                return None<System.Exception>();
            }
            catch (System.Exception ex)
            {
                // Every exception type is caught here, including ones the observer throws on
                // purpose, so nothing escapes to the caller.
                return Some(ex);
            }
        }

        /// <summary>
        /// Invoke <see cref="System.IObserver{T}.OnError(System.Exception)"/> and return Exception if occurred.
        /// </summary>
        public static Option<System.Exception> OnErrorSafe<T>(
            this System.IObserver<T> observer,
            System.Exception         error)
        {
            try
            {
                // The error passed in is separate from the returned one: the result is Some only
                // when OnError itself throws.
                observer.OnError(error);
                return None<System.Exception>();
            }
            catch (System.Exception ex)
            {
                return Some(ex);
            }
        }

        /// <summary>
        /// Invoke <see cref="System.IObserver{T}.OnCompleted()"/> and return Exception if occurred.
        /// </summary>
        public static Option<System.Exception> OnCompletedSafe<T>(this System.IObserver<T> observer)
        {
            // Same pattern as OnNextSafe and OnErrorSafe.
            try
            {
                observer.OnCompleted();
                return None<System.Exception>();
            }
            catch (System.Exception ex)
            {
                // A throwing OnCompleted is reported here; the observer's own state after the
                // throw is up to its implementation.
                return Some(ex);
            }
        }
    }
}
