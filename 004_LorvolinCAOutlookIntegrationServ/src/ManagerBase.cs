/*
 * Lets manager classes turn a request and its later response into a blocking call. A request
 * method's name and its response method's name map to one key. Each key gets an auto-reset wait
 * handle, kept in a dictionary under a lock. The request side creates the handle and then waits,
 * and the response side signals it.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Reflection;
using System.Threading;

namespace Lorvolin.CA.OutlookIntegrationServiceConnection
{
    public class ManagerBase
    {
        #region Protected Methods

        protected void CreateWaitHandle(MethodBase methodBase)
        {
            lock (lockObj)
            {
                string methodName = GetMethodName(methodBase);

                if (!string.IsNullOrEmpty(methodName) && !waitHandles.ContainsKey(methodName))
                {
                    // Starts unsignaled. AutoReset releases one waiter per Set, and a Set with no
                    // waiter stays pending until the next WaitOne. Handles are never removed, so
                    // one per method name is reused for the object's lifetime.
                    EventWaitHandle eventWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
                    waitHandles.Add(methodName, eventWaitHandle);
                }
            }
        }

        protected void WaitOneEvent(MethodBase methodBase)
        {
            string methodName = GetMethodName(methodBase);
            EventWaitHandle waitHandle = null;
            // The lock is released before waiting, so SetEvent, which takes the same lock, can
            // signal while this thread blocks.
            lock (lockObj)
            {
                if (waitHandles != null && !string.IsNullOrEmpty(methodName) && waitHandles.ContainsKey(methodName))
                {
                    waitHandle = waitHandles[methodName];
                }
            }
            try
            {
                if (waitHandle != null)
                {
                    // The bool result is ignored, so a 12-second timeout and a signal both simply
                    // return.
                    waitHandle.WaitOne(12000);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("{0}-{1}", methodName, ex.Message);
            }
        }

        protected void SetEvent(MethodBase methodBase)
        {
            lock (lockObj)
            {
                string methodName = GetMethodName(methodBase);
                try
                {
                    if (waitHandles != null && !string.IsNullOrEmpty(methodName) && waitHandles.ContainsKey(methodName))
                    {
                        waitHandles[methodName].Set();
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("{0}-{1}", methodName, ex.Message);
                }
            }
        }

        private static string GetMethodName(MethodBase methodBase)
        {
            string methodName = string.Empty;
            if (methodBase != null)
            {
                methodName = methodBase.Name;
                // A result method answers the request of the same name without "Result", so
                // "SignInResult" signals the handle of "SignIn".
                if (methodName.EndsWith("Result", StringComparison.Ordinal))
                {
                    methodName = methodName.Substring(0, methodName.Length - "Result".Length);
                }
                // Example: GetContactsData becomes GetContactsDataResponse, and
                // GetContactsDataResponse is left as it is, so the request and its response share
                // one key.
                if (!string.IsNullOrEmpty(methodName) && !methodName.EndsWith("Response", StringComparison.OrdinalIgnoreCase))
                {
                    methodName += "Response";
                }
            }
            return methodName;
        }
        #endregion

        #region Private Fields
        private Dictionary<string, EventWaitHandle> waitHandles = new Dictionary<string, EventWaitHandle>();
        private Object lockObj = new Object();
        #endregion
    }
}
