/*
 * Keeps a single process-wide stack of EventHandler callbacks and runs them when the application
 * domain unloads or the process exits. The static constructor builds the one instance, and its
 * private constructor hooks both events to SingletonDomainUnload. AddHandler pushes callbacks
 * under a shared lock, and the unload handler walks the stack under the same lock, so registration
 * and running never overlap.
 */
using System;

using System.Runtime.CompilerServices;
using System.Runtime;
using System.Threading;
using System.Collections;
using System.Runtime.ConstrainedExecution;
using System.Security;

namespace CrtImplementationDetails
{
    internal class ModuleUninitializer : System.Collections.Stack
    {
        /// <summary>
        /// Shared monitor object that guards the stack in both AddHandler and
        /// SingletonDomainUnload.
        /// </summary>
        private static object @lock;
        internal static ModuleUninitializer _ModuleUninitializer;

        [System.Security.SecuritySafeCritical]
        internal void AddHandler(System.EventHandler handler)
        {
            bool lockTaken = false;

            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                System.Threading.Monitor.Enter(@lock, ref lockTaken);

                // Prepares the delegate in advance so it can be invoked inside the constrained
                // region at unload time.
                RuntimeHelpers.PrepareDelegate(handler);
                // Because this is a stack, the handler added last runs first at unload.
                this.Push(handler);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(@lock);
                }
            }
        }

        [System.Security.SecuritySafeCritical]
        private ModuleUninitializer()
        {
            System.EventHandler handler = new System.EventHandler(this.SingletonDomainUnload);
            System.AppDomain.CurrentDomain.DomainUnload += handler;
            System.AppDomain.CurrentDomain.ProcessExit += handler;
        }

        [PrePrepareMethod]
        [SecurityCritical]
        private void SingletonDomainUnload(object source, System.EventArgs arguments)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                // Taking the same lock as AddHandler keeps the stack from changing while it is
                // being enumerated.
                System.Threading.Monitor.Enter(@lock, ref lockTaken);
                System.Collections.IEnumerator enumerator = this.GetEnumerator();
                try
                {
                    // Handlers run in LIFO order: if A and then B were added, B is called before
                    // A. An exception thrown by a handler ends the loop, but the finally blocks
                    // still dispose the enumerator and release the lock.
                    while (enumerator.MoveNext())
                    {
                        ((System.EventHandler)enumerator.Current)(source, arguments);
                    }
                }
                finally
                {
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(@lock);
                }
            }
        }

        [System.Security.SecurityCritical]
        static ModuleUninitializer()
        {
            // The instance is created before @lock is assigned. This works because the constructor
            // only subscribes to events and never takes the lock.
            ModuleUninitializer._ModuleUninitializer = new ModuleUninitializer();
            ModuleUninitializer.@lock = new object();
        }
    }
}
