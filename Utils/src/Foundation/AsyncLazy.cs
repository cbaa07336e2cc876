/*
 * Starts the factory on a thread-pool task as soon as the object is built, not on first use; Value
 * returns the result and blocks until that task has finished.
 */
using System;
using System.Threading.Tasks;

namespace Foundation
{
    public class AsyncLazy<T>
    {
        private readonly Task SetupTask;
        private T Result;
        private bool Initialized;

        public AsyncLazy(Func<T> predicate) => SetupTask = Task.Run(() => Setup(predicate));

        private void Setup(Func<T> valueFactory)
        {
            Result = valueFactory();
            Initialized = true;
        }

        public T Value
        {
            get
            {
                if (Initialized) return Result;
                // If the factory threw, Wait rethrows its exception wrapped in an
                // AggregateException.
                SetupTask.Wait();
                return Result;
            }
        }
    }
}
