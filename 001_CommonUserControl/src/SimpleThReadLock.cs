using System.Threading;

namespace CommonUserControl
{
    /// <summary>
    /// 簡單線程鎖，Enter 與 Leave 成對使用
    /// </summary>
    public class SimpleThReadLock
    {
        private readonly object lockObject = new object();

        public void Enter()
        {
            // Monitor is re-entrant: the same thread may call Enter again and must call Leave as
            // many times.
            Monitor.Enter(lockObject);
        }

        public void Leave()
        {
            // Calling Leave from a thread that does not hold the lock throws
            // SynchronizationLockException.
            Monitor.Exit(lockObject);
        }
    }
}
