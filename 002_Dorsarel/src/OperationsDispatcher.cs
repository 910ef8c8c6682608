/*
 * App-wide dispatcher, held by App as OperationController. It keeps one VisualOperations per
 * Visual in a ConcurrentDictionary, and each entry pairs a thread reference with a concurrent
 * queue of Operation objects.
 */
using System.Collections.Concurrent;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace Dorsarel
{
    public class OperationsDispatcher
    {
        private Thread lookupThread;
        private int operationsPerStep;
        private ConcurrentDictionary<System.Windows.Media.Visual, VisualOperations> visualOperations;

        public int OperationsPerStep { get => operationsPerStep; private set => operationsPerStep = value; }


        public class VisualOperations
        {
            public Thread PrevThread;

            public ConcurrentQueue<Operation> Operations;
        }

        public class Operation
        {
        }
    }
}
