/*
 * Exposes a process-wide static event and a waiting routine that blocks on a native event handle
 * and raises the event each time the handle is signaled, until a wait stops succeeding. Adding,
 * removing and raising all lock on the type, so changes to the handler list and handler calls
 * never overlap.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Reflection;

namespace Zalnoro.Utility.CslAppInstanceManager
{
    public delegate void OnInstanceSignal();

    public partial class ClsAppInstanceManager
    {
        /// <summary>
        /// Multicast delegate holding every subscriber; it is null when none are attached.
        /// </summary>
        private static OnInstanceSignal instanceSignalHandlers;

        public static event OnInstanceSignal InstanceSignal
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                instanceSignalHandlers = (OnInstanceSignal)Delegate.Combine(instanceSignalHandlers, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                instanceSignalHandlers = (OnInstanceSignal)Delegate.Remove(instanceSignalHandlers, value);
            }
        }

        /// <summary>
        /// Handlers run while the type lock is held, so subscribing or unsubscribing from another
        /// thread waits until they return.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected static void raise_InstanceSignal()
        {
            if (instanceSignalHandlers != null)
            {
                instanceSignalHandlers();
            }
        }

        public ClsAppInstanceManager()
        {
        }

        unsafe static void* hEvent = null;
        unsafe static void WaitInstanceFunction()
        {
            unchecked
            {
                // uint.MaxValue is INFINITE, so this blocks until the handle is signaled; a return
                // of 0 means signaled, and any other result ends the routine without raising.
                if (0 == Module.WaitForSingleObject(hEvent, uint.MaxValue))
                {
                    for (; ; )
                    {
                        if (instanceSignalHandlers != null)
                        {
                            raise_InstanceSignal();
                        }

                        // Each later signal raises the event once more; the loop stops at the
                        // first wait that returns non-zero.
                        if (0 != Module.WaitForSingleObject(hEvent, uint.MaxValue))
                        {
                            break;
                        }
                    }
                }
            }
        }
    }
}
