/*
 * Locks the inner queue for each access and raises QueueChanged after the lock is released, with
 * the same arguments for enqueue and dequeue.
 */
using System;
using System.Collections.Generic;

namespace DeviceCommon
{
    /// <summary>
    /// 线程安全队列,入队/出队时触发 QueueChanged
    /// </summary>
    public class CustomQueue<T>
    {
        private readonly Queue<T> myQueue = new Queue<T>();

        public event QueueChangedEventHandler<T> QueueChanged;

        public int Count
        {
            get { lock (myQueue) { return myQueue.Count; } }
        }

        public void Enqueue(T item)
        {
            lock (myQueue) { myQueue.Enqueue(item); }
            QueueChanged?.Invoke(this, item);
        }

        public T Dequeue()
        {
            T item;
            // Dequeue on an empty queue throws InvalidOperationException, and the event is not
            // raised.
            lock (myQueue) { item = myQueue.Dequeue(); }
            QueueChanged?.Invoke(this, item);
            return item;
        }
    }
}
