/*
 * Lets only one instance of an application run per event name. Init signals the named event of a
 * running instance and throws, or else creates the event and starts a background thread on
 * WaitInstanceFunction. Init has to succeed before that thread, or anything using hEvent, can run.
 */
using System;
using System.Threading;

namespace Zalnoro.Utility.CslAppInstanceManager
{
    public partial class ClsAppInstanceManager
    {
        const uint EVENT_ALL_ACCESS = 0x1F0003;

        /// <summary>
        /// Owns the named event of this application; throws when another instance already owns it
        /// (that instance is signalled and raises InstanceSignal).
        /// </summary>
        public static unsafe void Init(string name)
        {
            fixed (char* pName = name)
            {
                void* hOther = Module.OpenEventW(EVENT_ALL_ACCESS, 0, (ushort*)pName);
                if (hOther != null)
                {
                    Module.SetEvent(hOther);
                    Module.CloseHandle(hOther);
                    throw new ApplicationException("Another instance is running: " + name);
                }

                // The two zeros make an auto-reset event that starts unsignalled, so each SetEvent
                // from a later instance releases one wait and resets by itself.
                hEvent = Module.CreateEventW(null, 0, 0, (ushort*)pName);
                if (hEvent == null)
                {
                    throw new ApplicationException("Cannot create the instance event: " + name);
                }
            }

            // It is a background thread, so the wait never keeps the process alive after its other
            // threads end.
            Thread waitThread = new Thread(new ThreadStart(WaitInstanceFunction));
            waitThread.IsBackground = true;
            waitThread.Start();
        }
    }
}
