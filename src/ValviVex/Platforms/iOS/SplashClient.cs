/*
 * Holds a native splash ad pointer and a GCHandle pointer and tears them down like the other iOS
 * clients. Destroy hands the ad pointer to the native release function through the property
 * setter. Dispose then frees the handle if it is nonzero and zeroes it.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;
using ValviVex.Api;
using ValviVex.Common;

namespace ValviVex.Platforms.iOS
{
    public class SplashClient : ISplashClient
    {
        private IntPtr mSplashAdPtr;
        private IntPtr mSplashClientPtr;

        public SplashClient(string placementName)
        {
        }

        private IntPtr SplashAdPtr
        {
            get { return mSplashAdPtr; }
            // Releases the previous native pointer before storing the new one.
            set
            {
                Externs.WellaTiaRelease(mSplashAdPtr);
                mSplashAdPtr = value;
            }
        }

        public void Show(SplashOrientation orientation)
        {
        }

        public void Destroy()
        {
            SplashAdPtr = IntPtr.Zero;
        }

        public void Dispose()
        {
            Destroy();
            // The zero check with the reset below makes a repeated Dispose skip the Free.
            if (mSplashClientPtr != IntPtr.Zero)
            {
                ((GCHandle)mSplashClientPtr).Free();
                mSplashClientPtr = IntPtr.Zero;
            }
            GC.SuppressFinalize(this);
        }

        ~SplashClient()
        {
            Dispose();
        }
    }
}
