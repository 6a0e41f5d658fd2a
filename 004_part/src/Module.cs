using System;
using System.Runtime.InteropServices;

#pragma warning disable 1591

internal partial class Module
{
    /// <summary>
    /// Every extern and partial in this block is declared Unmanaged and PreserveSig, so calls go
    /// straight to native code and integer status codes come back as raw ints rather than being
    /// turned into managed exceptions; SuppressUnmanagedCodeSecurity skips the per-call security
    /// stack walk.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int InterlockedExchange(int* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern uint GetACP();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetLocaleInfoA(uint p0, uint p1, sbyte* p2, int p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern uint GetThreadLocale();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetVersionExW(_OSVERSIONINFOW* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void AfxThrowOleException(int p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void AfxThrowMemoryException();

    /// <summary>
    /// Atomic increment and decrement of the int the pointer addresses; the value returned is the
    /// updated count, which makes them suitable for shared reference counts.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int InterlockedIncrement(int* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int InterlockedDecrement(int* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void delete(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void NativeRelease(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.IAtlStringMgr* AfxGetStringManager();

    /// <summary>
    /// These three calls form the Win32 resource path used by LoadStringResource: FindResourceW
    /// locates a block, then LoadResource and LockResource yield a pointer to its bytes, and
    /// SizeofResource gives their length.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint SizeofResource(HINSTANCE__* p0, HRSRC__* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* LockResource(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* LoadResource(HINSTANCE__* p0, HRSRC__* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe HRSRC__* FindResourceW(HINSTANCE__* p0, char* p1, char* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* @new(uint p0);

    /// <summary>
    /// The Spooler* entry points all take the native CSpoolerTransfer pointer held by
    /// GCSpoolerTransfer as their first argument; the managed wrapper checks that pointer for null
    /// before calling any of them.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe partial int SpoolerGetCurTransferSize(CSpoolerTransfer* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe partial int SpoolerGetStatus(CSpoolerTransfer* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe partial int SpoolerCancelTransferFile(CSpoolerTransfer* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe partial void SpoolerClearTargetAddress(CSpoolerTransfer* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint wcslen(char* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe HINSTANCE__* AfxFindStringResourceHandle(uint p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* memmove(void* p0, void* p1, uint p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe partial int SpoolerAddTargetAddress(CSpoolerTransfer* p0, ATL.CComBSTR* p1, int p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DeleteException(CException* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    /// <summary>
    /// Receives the memory to construct into plus the callback interface the native transfer object
    /// will call back through, and returns the constructed object pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe partial CSpoolerTransfer* SpoolerConstruct(CSpoolerTransfer* p0, CCallbackInterface* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int __CxxQueryExceptionSize();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxDetectRethrow(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe partial int SpoolerTransferFile(CSpoolerTransfer* p0, ATL.CComBSTR* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int NativeHelper(void* p0, uint p1, void* p2);

    /// <summary>
    /// Ignores GetACP and the thread locale and returns the fixed value 3 on every call.
    /// </summary>
    public static uint GetConversionACP()
    {
        return 3;
    }

    /// <summary>
    /// Turns a failed status code into a native MFC exception, so control does not come back
    /// normally to the caller.
    /// </summary>
    public static void ThrowOnError(int hr)
    {
        // The out-of-memory code, the one ThrowOutOfMemory passes, is mapped to a memory
        // exception; every other value, including success codes, becomes an OLE exception carrying
        // that value.
        if (hr == unchecked((int)0x8007000E))
        {
            AfxThrowMemoryException();
        }
        else
        {
            AfxThrowOleException(hr);
        }
    }

    /// <summary>
    /// Native-to-managed bridge: the native proxy object keeps a GCHandle to its managed
    /// GCSpoolerTransfer, and this recovers that object and forwards the progress value.
    /// </summary>
    public static unsafe void CallbackProxyOnTransferProgress(Zalnoro.NFPSP.SpoolerTransfer.CCallbackProxy* p, int progress)
    {
        GCHandle GCH;
        IntPtr __ptr = default(IntPtr);
        // The handle is stored as a 32-bit int at byte offset 4 of the proxy; it must still be
        // allocated, or the cast and Target below cannot yield the wrapper.
        __ptr = new IntPtr(*(int*)((byte*)p + 4));
        GCH = (GCHandle)__ptr;
        Zalnoro.NFPSP.SpoolerTransfer.GCSpoolerTransfer _this =
          (Zalnoro.NFPSP.SpoolerTransfer.GCSpoolerTransfer)GCH.Target;
        // A negative native progress value wraps to a large uint here, for example -1 becomes
        // 4294967295.
        _this.FireTransferProgress((uint)progress);
    }

    /// <summary>
    /// Same handle lookup as the progress bridge; the address arrives as a null-terminated wide
    /// string and is copied into a managed string before the event fires.
    /// </summary>
    public static unsafe void CallbackProxyOnNetworkError(Zalnoro.NFPSP.SpoolerTransfer.CCallbackProxy* p,
                                 char* IPAddress, ushort IPPort, int ErrorCode)
    {
        GCHandle GCH;
        IntPtr __ptr = default(IntPtr);
        __ptr = new IntPtr(*(int*)((byte*)p + 4));
        GCH = (GCHandle)__ptr;
        Zalnoro.NFPSP.SpoolerTransfer.GCSpoolerTransfer _this =
          (Zalnoro.NFPSP.SpoolerTransfer.GCSpoolerTransfer)GCH.Target;
        // The native error code is cast straight to SpoolerStatus, so a value with no matching
        // member is still passed on as a raw number.
        _this.FireNetworkError(new string(IPAddress), IPPort, (Zalnoro.NFPSP.SpoolerTransfer.SpoolerStatus)ErrorCode);
    }

    /// <summary>
    /// Same handle lookup as the other bridges; it carries no data, only the completion signal.
    /// </summary>
    public static unsafe void CallbackProxyOnFinishTransfer(Zalnoro.NFPSP.SpoolerTransfer.CCallbackProxy* p)
    {
        GCHandle GCH;
        IntPtr __ptr = default(IntPtr);
        __ptr = new IntPtr(*(int*)((byte*)p + 4));
        GCH = (GCHandle)__ptr;
        Zalnoro.NFPSP.SpoolerTransfer.GCSpoolerTransfer _this =
          (Zalnoro.NFPSP.SpoolerTransfer.GCSpoolerTransfer)GCH.Target;
        _this.FireFinishTransfer();
    }

    /// <summary>
    /// Releases the GCHandle stored as a 32-bit int at the start of the slot, letting the managed
    /// object be collected.
    /// </summary>
    public static unsafe void FreeGCRoot(GCRootHandle* p)
    {
        GCHandle GCH, GCH2;
        IntPtr __ptr = default(IntPtr);
        __ptr = new IntPtr(*(int*)p);
        GCH = (GCHandle)__ptr;
        GCH2 = GCH;
        // A copy is freed because Free is called on a local handle value; zeroing the slot
        // afterwards leaves a 0 there instead of a stale handle that a later call could try to
        // free or dereference.
        GCH2.Free();
        *(int*)p = 0;

    }

    /// <summary>
    /// An ATL wide string is a single pointer to its characters, with a 16-byte header sitting
    /// directly in front of them.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe ATL.CStringW* CopyConstruct(ATL.CStringW* p, ATL.CStringW* strSrc)
    {
        ATL.CStringData* _Data;
        // Steps back 16 bytes from the source's character pointer to reach its header; the result
        // of CloneData is then shifted forward 16 bytes, so p again holds a character pointer, not
        // a header pointer.
        _Data = (ATL.CStringData*)(*(int*)strSrc - 16);
        *(int*)p = (int)((byte*)CloneData(_Data) + 16);
        return p;
    }

    /// <summary>
    /// Routes through ThrowOnError with the out-of-memory code, so it ends in
    /// AfxThrowMemoryException.
    /// </summary>
    public static void ThrowOutOfMemory()
    {
        ThrowOnError(unchecked((int)0x8007000E));
    }

    /// <summary>
    /// String resources are grouped sixteen to a block, and the block number is passed as an
    /// integer cast to a pointer, as Win32 does for numeric resource IDs.
    /// </summary>
    public static unsafe ATL.ATLSTRINGRESOURCEIMAGE* LoadStringResource(HINSTANCE__* hInstance,
                                                        uint id)
    {
        HRSRC__* hResource;
        // Block number is id shifted right by four plus one: for id 37, 37 >> 4 is 2, so block 3
        // is requested, and ids 32 to 47 all share that block.
        hResource = FindResourceW(hInstance, (char*)(ushort)((id >> 4) + 1), (char*)6);
        // A missing block gives null to the caller rather than an exception.
        if (hResource == null)
        {
            return null;
        }
        return LoadStringResourceImage(hInstance, hResource, id);
    }

    /// <summary>
    /// Thin wrapper over the native delete, so managed code can free native objects by pointer.
    /// </summary>
    public static unsafe void Delete(void* p)
    {
        delete(p);
    }


    /// <summary>
    /// Finds which module holds string nID, then loads from that module through the overload taking
    /// an instance handle.
    /// </summary>
    public static unsafe int LoadString(ATL.CComBSTR* p, uint nID)
    {
        HINSTANCE__* hInst;
        hInst = AfxFindStringResourceHandle(nID);
        // With no module holding the ID it returns 0 and leaves p untouched.
        if (hInst == null)
        {
            return 0;
        }
        return LoadString(p, hInst, nID);
    }

    /// <summary>
    /// Makes sure the string's buffer can be written in place with room for nLength characters, and
    /// returns the character pointer.
    /// </summary>
    public static unsafe char* PrepareWrite(ATL.CStringW* p, int nLength)
    {
        ATL.CStringData* _Data = (ATL.CStringData*)(*(int*)p - 16);
        // Header offset 12 is the reference count and offset 8 the allocated length; the OR of the
        // two differences is negative when the buffer is shared (count above 1) or too small, for
        // example 1 - 2 = -1, or 10 - 20 = -10.
        if ((1 - *(int*)((byte*)_Data + 12) | *(int*)((byte*)_Data + 8) - nLength) < 0)
        {
            PrepareWrite2(p, nLength);
        }
        // The pointer is read again after PrepareWrite2, since that may have replaced the buffer.
        return (char*)*(int*)p;
    }

    /// <summary>
    /// Measures the source and hands off to the overload that takes an explicit length.
    /// </summary>
    public static unsafe void SetString(ATL.CStringW* p, char* pszSrc)
    {
        int length;
        // A null source is treated as an empty string of length 0 rather than passed to wcslen.
        if (pszSrc == null)
        {
            length = 0;
        }
        else
        {
            // wcslen counts characters up to the terminator, not bytes.
            length = (int)wcslen(pszSrc);
        }
        SetString(p, pszSrc, length);
    }

    /// <summary>
    /// Slow path of PrepareWrite: either gives the string its own copy or grows its buffer.
    /// </summary>
    public static unsafe void PrepareWrite2(ATL.CStringW* p, int nLength)
    {
        int nLengthWithRoomForNull;
        ATL.CStringData* _Data = (ATL.CStringData*)(*(int*)p - 16);
        // Despite the variable name, this reads offset 8, the allocated length, not the current
        // text length.
        int _Length = *(int*)((byte*)_Data + 8);
        // Offset 4 is the current text length; raising nLength to it means forking or growing
        // never leaves less room than the text already occupies.
        if (*(int*)((byte*)_Data + 4) > nLength)
        {
            nLength = *(int*)((byte*)_Data + 4);
        }
        // A shared buffer, with a reference count above 1, is copied via Fork instead of
        // reallocated, so other holders keep their text.
        if (*(int*)((byte*)_Data + 12) > 1)
        {
            Fork(p, nLength);
        }
        else
        {
            if (_Length < nLength)
            {
                nLengthWithRoomForNull = _Length;
                // Growth rule: buffers above 1024 grow by 1024, smaller ones double, and the
                // target is then raised to nLength if still short. Allocated 100 needing 150 gives
                // 200; allocated 2000 needing 2500 gives 3024; allocated 10 needing 50 gives 20,
                // raised to 50.
                if (nLengthWithRoomForNull > 1024)
                {
                    nLengthWithRoomForNull = nLengthWithRoomForNull + 1024;
                }
                else
                {
                    nLengthWithRoomForNull = nLengthWithRoomForNull << 1;
                }
                if (nLengthWithRoomForNull < nLength)
                {
                    nLengthWithRoomForNull = nLength;
                }
                Reallocate(p, nLengthWithRoomForNull);
            }
        }
    }
}

namespace Zalnoro.NFPSP.SpoolerTransfer
{
    public partial class GCSpoolerTransfer
    {
        /// <summary>
        /// Delegate chains behind the three public events; each starts null, and the Fire methods
        /// check them before marshaling.
        /// </summary>
        private TransferProgressHandler m_TransferProgress;
        private NetworkErrorHandler m_NetworkError;
        private FinishTransferHandler m_FinishTransfer;
        /// <summary>
        /// Native transfer object every public query goes through; each method checks it for null
        /// and returns a fallback when it is missing.
        /// </summary>
        private unsafe CSpoolerTransfer* pTransferObj;
        /// <summary>
        /// Optional target for marshaling events onto its thread; when null, events run on
        /// whichever thread the native callback comes in on.
        /// </summary>
        private System.ComponentModel.ISynchronizeInvoke m_SyncControl;

        //Implements the eventhandlers for the native class,
        //wrapping it with managed handlers

        public unsafe GCSpoolerTransfer(
          System.ComponentModel.ISynchronizeInvoke SyncControl)
          : base()
        {
            // The field is cleared before NewTransferObj runs, so if that call throws, the pointer
            // still reads as null and the query methods take their fallback paths.
            pTransferObj = (CSpoolerTransfer*)0;
            m_SyncControl = SyncControl;
            pTransferObj = NewTransferObj();
        }

        public unsafe uint GetCurTransferSize()
        {
            //Description: Return current transfer size.
            //Parameters : None
            //Returns    : Transfer size.
            if (pTransferObj != null)
            {
                // The native signed size is reinterpreted as uint, so a negative native value
                // shows up as a very large size.
                return (uint)Module.SpoolerGetCurTransferSize(pTransferObj);
            }
            return 0;
        }

        public unsafe SpoolerStatus GetStatus()
        {
            //Description: Return the current status.
            //Parameters : None
            //Returns    : SpoolerStatus enum value.
            if (pTransferObj != null)
            {
                return
                  (Zalnoro.NFPSP.SpoolerTransfer.SpoolerStatus)Module.SpoolerGetStatus(
                                                                  pTransferObj);
            }
            // With no native object the status reported is InError instead of a native query.
            return Zalnoro.NFPSP.SpoolerTransfer.SpoolerStatus.InError;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool CancelTransferFile()
        {
            //Description: This method is used to stop the current
            //transfer process.
            //Parameters : None
            if (pTransferObj != null)
            {
                // Only a native result of exactly 1 counts as cancelled; any other value, like a
                // missing native object, gives false.
                return Module.SpoolerCancelTransferFile(pTransferObj) == 1;
            }
            return false;
        }

        public unsafe void ClearTargetAddress()
        {
            //Description: Clear the IP address list.
            //Parameters : None
            //Returns    : None
            if (pTransferObj != null)
            {
                // With no native object this is silently a no-op.
                Module.SpoolerClearTargetAddress(pTransferObj);
            }

        }

        /// <summary>
        /// Called by the native progress bridge; chooses between queuing the event on the sync
        /// control and raising it directly.
        /// </summary>
        public void FireTransferProgress(uint progress)
        {
            // The argument is boxed into an array because ISynchronizeInvoke.BeginInvoke takes the
            // delegate's arguments as an object array.
            object[] invokeParams = new object[1];
            //Build parameter list
            invokeParams[0] = progress;
            // BeginInvoke queues the call and returns without waiting, so the native callback
            // thread is not blocked by handlers. It needs both a sync control and at least one
            // handler; otherwise raise_OnTransferProgress runs on the current thread and does
            // nothing when no handler is attached.
            if (m_SyncControl != null && m_TransferProgress != null)
            {
                //Raise event synchronized to the control.
                m_SyncControl.BeginInvoke(m_TransferProgress, invokeParams);
            }
            else
            {
                //Raise event not synchronized
                raise_OnTransferProgress(progress);
            }
        }

        /// <summary>
        /// Same dispatch as FireTransferProgress, with the address, port and status packed in
        /// delegate parameter order.
        /// </summary>
        public void FireNetworkError(string IPAddress, ushort IPPort,
                                     SpoolerStatus ErrorCode)
        {
            object[] invokeParams = new object[3];
            //Build parameter list
            invokeParams[0] = IPAddress;
            invokeParams[1] = IPPort;
            invokeParams[2] = ErrorCode;
            // The array order must match NetworkErrorHandler's parameters, since BeginInvoke binds
            // them by position.
            if (m_SyncControl != null && m_NetworkError != null)
            {
                //Raise event synchronized to the control
                m_SyncControl.BeginInvoke(m_NetworkError, invokeParams);
            }
            else
            {
                //Raise event not synchornized
                raise_OnNetworkError(IPAddress, IPPort, ErrorCode);
            }
        }

        /// <summary>
        /// The handler takes no arguments, so null is passed as the argument array.
        /// </summary>
        public void FireFinishTransfer()
        {
            if (m_SyncControl != null && m_FinishTransfer != null)
            {
                //Raise event synchronized to the control.
                m_SyncControl.BeginInvoke(m_FinishTransfer, null);
            }
            else
            {
                //Raise event not synchronized
                raise_OnFinishTransfer();
            }
        }

        /// <summary>
        /// The accessors are Synchronized, so add and remove lock on this instance and cannot
        /// interleave with one another or with the raise methods.
        /// </summary>
        public event TransferProgressHandler OnTransferProgress
        {
            [System.Runtime.CompilerServices.MethodImpl(
              System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                m_TransferProgress = (TransferProgressHandler)Delegate.Combine(m_TransferProgress, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(
              System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                m_TransferProgress = (TransferProgressHandler)Delegate.Remove(m_TransferProgress, value);
            }
        }

        /// <summary>
        /// Runs under the same instance lock as the accessors, so handlers execute while holding
        /// it, and the chain cannot change mid-call. Only the direct path uses this; the
        /// BeginInvoke path calls the delegate without the lock.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        protected void raise_OnTransferProgress(uint i1)
        {
            if (m_TransferProgress != null)
            {
                m_TransferProgress(i1);
            }
        }

        /// <summary>
        /// Same locked add and remove pattern as OnTransferProgress, over m_NetworkError.
        /// </summary>
        public event NetworkErrorHandler OnNetworkError
        {
            [System.Runtime.CompilerServices.MethodImpl(
              System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                m_NetworkError = (NetworkErrorHandler)Delegate.Combine(m_NetworkError, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(
              System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                m_NetworkError = (NetworkErrorHandler)Delegate.Remove(m_NetworkError, value);
            }
        }

        /// <summary>
        /// Locked direct raise for network errors, used when there is no sync control or no
        /// handler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        protected void raise_OnNetworkError(string i1, ushort i2,
                                            SpoolerStatus i3)
        {
            if (m_NetworkError != null)
            {
                m_NetworkError(i1, i2, i3);
            }
        }

        /// <summary>
        /// Same locked add and remove pattern, over m_FinishTransfer.
        /// </summary>
        public event FinishTransferHandler OnFinishTransfer
        {
            [System.Runtime.CompilerServices.MethodImpl(
              System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                m_FinishTransfer = (FinishTransferHandler)Delegate.Combine(m_FinishTransfer, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(
              System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                m_FinishTransfer = (FinishTransferHandler)Delegate.Remove(m_FinishTransfer, value);
            }
        }

        /// <summary>
        /// Locked direct raise for completion, the fallback path of FireFinishTransfer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
          System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        protected void raise_OnFinishTransfer()
        {
            if (m_FinishTransfer != null)
            {
                m_FinishTransfer();
            }
        }
    }

    /// <summary>
    /// Holds both state values and failure codes: positive members are states such as InError,
    /// which GetStatus falls back to, zero is success, and negatives are failures that
    /// FireNetworkError passes to handlers.
    /// </summary>
    public enum SpoolerStatus
    {
        InError = 4,
        InRequireSetup = 3,
        InOutput = 2,
        InIdle = 1,
        /// <summary>
        /// Success_Start and Noerr share 0, so converting 0 to a name yields either one; compare by
        /// value, not by name.
        /// </summary>
        Success_Start = 0,
        Noerr = 0,
        Fail_FileTransferRunning = -1,
        Fail_InvalidIPAddress = -2,
        Fail_InvalidHandle = -3,
        Fail_InvalidFile = -4,
        Fail_NO_Target = -5,
        Fail_NoRespondIPAddress = -6,
        Fail_CannotWriteDataIPAddress = -7,
        Fail_Unknown = -8,
    }

    /// <summary>
    /// Receives the progress value after it has been reinterpreted from the native signed int.
    /// </summary>
    public delegate void TransferProgressHandler(uint TransferSize);

    /// <summary>
    /// Parameters arrive in the order built into FireNetworkError's argument array.
    /// </summary>
    public delegate void NetworkErrorHandler(string IPAddress, ushort IPPort,
                                             SpoolerStatus ErrorCode);

    /// <summary>
    /// Carries no data; it only marks that the native transfer has reported completion.
    /// </summary>
    public delegate void FinishTransferHandler();
}
