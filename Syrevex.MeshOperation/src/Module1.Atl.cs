/*
 * Implements the native helper routines of an ATL-style COM module as static functions that take a
 * raw self pointer and read or write fields at fixed byte offsets. Failing CRT codes are routed to
 * AtlThrow, and Win32 last-error values are packed into negative result codes. BSTR, VARIANT,
 * handle and registry-key objects each get construct, attach, detach and destruct routines; detach
 * and the moving constructors null the source so that only one object frees the resource. Critical
 * sections must be initialised before they are locked, and the safe-delete forms keep a flag at
 * offset 24 so that a section is deleted once at most. Notification handling sets static flags
 * that WaitForSinkNotification polls.
 */
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Resources;
using ATL;

internal partial class Module1
{
    /// <summary>
    /// Codes 0 and 80 are returned as they are. For 12, the second AtlThrow call runs only if the
    /// first one returns. Any other code is returned to the caller as 0 after AtlThrow.
    /// </summary>
    internal static int AtlCrtErrorCheck(int nError)
    {
        switch (nError)
        {
            case 0:
            case 80:
                return nError;
            case 12:
                AtlThrow(-2147024882);
                AtlThrow(-2147024809);
                return nError;
            case 22:
            case 34:
                AtlThrow(-2147024809);
                return nError;
            // Unlisted codes, negative ones included, land here, and returning 0 makes the result
            // match the one for code 0.
            default:
                AtlThrow(-2147467259);
                return 0;
        }
    }
    
    /// <summary>
    /// Failure shows only through AtlThrow, since this returns nothing. In each case, later
    /// AtlThrow calls run only if the earlier ones return.
    /// </summary>
    internal static unsafe void CheckedMemcpy(void* _S1, uint _S1max, void* _S2, uint _N)
    {
        // The code from memcpy_s is used only to choose which AtlThrow calls run, and it is not
        // kept.
        switch (memcpy_s(_S1, _S1max, _S2, _N))
        {
            case 0:
            case 80:
                return;
            case 12:
                AtlThrow(-2147024882);
                AtlThrow(-2147024809);
                AtlThrow(-2147467259);
                return;
            case 22:
            case 34:
                AtlThrow(-2147024809);
                AtlThrow(-2147467259);
                return;
            default:
                AtlThrow(-2147467259);
                return;
        }
    }
    
    /// <summary>
    /// Runs wcsncpy_s and maps its code as AtlCrtErrorCheck does: 0 and 80 come back unchanged, 12,
    /// 22 and 34 come back after AtlThrow, and any other code comes back as 0 after AtlThrow.
    /// </summary>
    internal static unsafe int CheckedWcsncpy(char* _Dest, uint _SizeInChars, char* _Source, uint _Count)
    {
        int nErr = wcsncpy_s(_Dest, _SizeInChars, _Source, _Count);
        switch (nErr)
        {
            case 0:
            case 80:
                return nErr;
            case 12:
                AtlThrow(-2147024882);
                AtlThrow(-2147024809);
                return nErr;
            case 22:
            case 34:
                AtlThrow(-2147024809);
                return nErr;
            default:
                AtlThrow(-2147467259);
                return 0;
        }
    }
    
    /// <summary>
    /// Does nothing, so the section becomes usable only after CriticalSectionInit.
    /// </summary>
    internal static unsafe void CriticalSectionConstruct(CComCriticalSection* self)
    {
    }
    
    /// <summary>
    /// Blocks until the calling thread owns the section, and each lock needs a matching
    /// CriticalSectionUnlock on the same thread. The result is always 0.
    /// </summary>
    internal static unsafe int CriticalSectionLock(CComCriticalSection* self)
    {
        EnterCriticalSection((_RTL_CRITICAL_SECTION*) self);
        return 0;
    }
    
    internal static unsafe int CriticalSectionUnlock(CComCriticalSection* self)
    {
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*) self);
        return 0;
    }
    
    internal static unsafe int CriticalSectionInit(CComCriticalSection* self)
    {
        uint hr;
        int result = 0;
        // Spin count 0 means a waiting thread blocks at once instead of spinning. On success the
        // result stays 0.
        if (InitializeCriticalSectionAndSpinCount((_RTL_CRITICAL_SECTION*) self, 0) == 0)
        {
            uint nError = GetLastError();
            // A positive last error keeps its low 16 bits under the fixed high bits 0x8007, so
            // error 5 becomes 0x80070005 (-2147024891). Zero and values with the top bit set pass
            // through unchanged.
            if (((int) nError) >= 1)
            {
                hr = (uint)((nError & 0xffff) | -2147024896);
            }
            else
            {
                hr = nError;
            }
            result = (int)hr;
        }
        return result;
    }
    
    internal static unsafe int CriticalSectionTerm(CComCriticalSection* self)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*) self);
        return 0;
    }
    
    /// <summary>
    /// Offset 24 holds the flag that SafeDeleteCriticalSectionInit sets. Clearing it before
    /// DeleteCriticalSection makes a second destruct do nothing, and a section whose init failed is
    /// never deleted.
    /// </summary>
    internal static unsafe void SafeDeleteCriticalSectionDestruct(CComSafeDeleteCriticalSection* self)
    {
        if (*((byte*) self + 24) != 0)
        {
            *((byte*) self + 24) = 0;
            DeleteCriticalSection((_RTL_CRITICAL_SECTION*) self);
        }
    }
    
    /// <summary>
    /// Uses the same conversion as CriticalSectionInit, but sets the flag at offset 24 only when
    /// init succeeds or the converted code is not negative, which lets the destruct skip sections
    /// that were never set up.
    /// </summary>
    internal static unsafe int SafeDeleteCriticalSectionInit(CComSafeDeleteCriticalSection* self)
    {
        int result = 0;
        if (InitializeCriticalSectionAndSpinCount((_RTL_CRITICAL_SECTION*) self, 0) == 0)
        {
            uint nErr = GetLastError();
            int hr = (int)((((int) nErr) >= 1) ? ((nErr & 0xffff) | -2147024896) : nErr);
            result = hr;
            if (hr < 0)
            {
                return result;
            }
        }
        *((byte*) self + 24) = 1;
        return result;
    }
    
    internal static unsafe int SafeDeleteCriticalSectionLock(CComSafeDeleteCriticalSection* self)
    {
        EnterCriticalSection((_RTL_CRITICAL_SECTION*) self);
        return 0;
    }
    
    /// <summary>
    /// The instance handle is the pointer-sized field at offset 4 of the module object.
    /// </summary>
    internal static unsafe HINSTANCE__* GetModuleInstance(CAtlBaseModule* self)
    {
        return *((HINSTANCE__**) ((byte*) self + 4));
    }
    
    /// <summary>
    /// Reads GetLastError, so it must be called right after the failing Win32 call, before any
    /// other call can change the thread's last error.
    /// </summary>
    internal static int LastErrorToHResult()
    {
        uint nError = GetLastError();
        int result;
        if (((int) nError) >= 1)
        {
            result = (int)((nError & 0xffff) | -2147024896);
        }
        else
        {
            result = (int)nError;
        }
        return result;
    }
    
    /// <summary>
    /// Example: 2 gives (2 &amp; 0xffff) | 0x80070000 = 0x80070002, and 0 gives 0. 0x80004005 is
    /// negative as an int, so it comes back unchanged.
    /// </summary>
    internal static int ErrorToHResult(uint nError)
    {
        int result;
        if (((int) nError) >= 1)
        {
            result = (int)((nError & 0xffff) | -2147024896);
        }
        else
        {
            result = (int)nError;
        }
        return result;
    }
    
    /// <summary>
    /// Leaves the string null, so a later BstrDestruct has nothing to free.
    /// </summary>
    internal static unsafe CComBSTR* BstrConstruct(CComBSTR* self)
    {
        *((char**) self) = null;
        return self;
    }
    
    /// <summary>
    /// A null source gives a null string. AtlThrow runs only when SysAllocString fails.
    /// </summary>
    internal static unsafe CComBSTR* BstrConstruct(CComBSTR* self, char* pSrc)
    {
        if (pSrc == null)
        {
            *((char**) self) = null;
        }
        else
        {
            char* ptr = SysAllocString(pSrc);
            *((char**) self) = ptr;
            if (ptr == null)
            {
                AtlThrow(-2147024882);
            }
        }
        return self;
    }
    
    /// <summary>
    /// A null source gives a null copy. AtlThrow runs only when a non-null source fails to copy.
    /// </summary>
    [SpecialName]
    internal static unsafe CComBSTR* BstrConstruct(CComBSTR* self, CComBSTR* src)
    {
        char* ptr;
        // The first field is read as a number only to test it for null. The copy keeps the
        // source's byte length from SysStringByteLen, so embedded zero characters survive.
        uint blen = *((uint*) src);
        if (blen == 0)
        {
            ptr = null;
        }
        else
        {
            ptr = SysAllocStringByteLen(*((int*) src), SysStringByteLen(blen));
        }
        *((char**) self) = ptr;
        if ((*((uint*) src) != 0) && (ptr == null))
        {
            AtlThrow(-2147024882);
        }
        return self;
    }
    
    internal static unsafe char* BstrValue(CComBSTR* self)
    {
        return *((char**) self);
    }
    
    internal static unsafe char** BstrAddress(CComBSTR* self)
    {
        return (char**) self;
    }
    
    /// <summary>
    /// Returns a fresh copy that the caller owns, built like the copy constructor but neither
    /// stored nor thrown on; a null string and a failed allocation both give null.
    /// </summary>
    internal static unsafe char* BstrCopy(CComBSTR* self)
    {
        uint blen = *((uint*) self);
        if (blen != 0)
        {
            return SysAllocStringByteLen(*((int*) self), SysStringByteLen(blen));
        }
        return null;
    }
    
    /// <summary>
    /// Frees the current string and takes ownership of src. When src is the string already held,
    /// nothing happens, so attaching the same pointer twice never frees it.
    /// </summary>
    internal static unsafe void BstrAttach(CComBSTR* self, char* src)
    {
        uint current = *((uint*) self);
        if (current != (uint) src)
        {
            SysFreeString(current);
            *((char**) self) = src;
        }
    }
    
    /// <summary>
    /// Hands ownership to the caller and leaves self null, so a BstrDestruct afterwards frees
    /// nothing.
    /// </summary>
    internal static unsafe char* BstrDetach(CComBSTR* self)
    {
        char* current = *((char**) self);
        *((char**) self) = null;
        return current;
    }
    
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool BstrIsNull(CComBSTR* self)
    {
        return (*((int*) self) == 0);
    }
    
    /// <summary>
    /// Frees the string but leaves the field unchanged, so the object must not be used or destroyed
    /// again.
    /// </summary>
    internal static unsafe void BstrDestruct(CComBSTR* self)
    {
        SysFreeString(*((uint*) self));
    }
    
    /// <summary>
    /// VariantInit yields an empty variant that VariantDestruct can clear.
    /// </summary>
    internal static unsafe CComVariant* VariantConstruct(CComVariant* self)
    {
        VariantInit((tagVARIANT*) self);
        return self;
    }
    
    internal static unsafe void VariantDestruct(CComVariant* self)
    {
        VariantClear((tagVARIANT*) self);
    }
    
    [SpecialName]
    internal static unsafe CComVariant* VariantConstruct(CComVariant* self, CComVariant* varSrc)
    {
        int nErr;
        *((short*) self) = 0;
        // On a negative code, the type field becomes 10 and the code is stored at offset 8, so the
        // variant holds the failure code before AtlThrow runs.
        if ((nErr = VariantCopy((tagVARIANT*) self, (tagVARIANT*) varSrc)) < 0)
        {
            *((short*) self) = 10;
            *((int*) ((byte*) self + 8)) = nErr;
            AtlThrow(nErr);
        }
        return self;
    }
    
    internal static unsafe int VariantClearValue(CComVariant* self)
    {
        return VariantClear((tagVARIANT*) self);
    }
    
    internal static unsafe int VariantCopyValue(CComVariant* self, tagVARIANT* pSrc)
    {
        return VariantCopy((tagVARIANT*) self, pSrc);
    }
    
    /// <summary>
    /// Unlike the copy constructor, this does not reset the type field first, so VariantCopy
    /// receives the variant's current contents as they are. A failure is recorded the same way, as
    /// type 10 with the code at offset 8.
    /// </summary>
    internal static unsafe void VariantInternalCopy(CComVariant* self, tagVARIANT* pSrc)
    {
        int nErr;
        if ((nErr = VariantCopy((tagVARIANT*) self, pSrc)) < 0)
        {
            *((short*) self) = 10;
            *((int*) ((byte*) self + 8)) = nErr;
            AtlThrow(nErr);
        }
    }
    
    [SpecialName]
    internal static unsafe CHandle* HandleConstruct(CHandle* self, CHandle* other)
    {
        // Moves the handle: the source is set to null before self takes it, so only one object
        // holds it afterwards.
        void* handle = *((void**) other);
        *((void**) other) = null;
        *((void**) self) = handle;
        return self;
    }
    
    /// <summary>
    /// Overwrites the held handle without closing it.
    /// </summary>
    internal static unsafe void HandleAttach(CHandle* self, void* handle)
    {
        *((void**) self) = handle;
    }
    
    internal static unsafe void* HandleDetach(CHandle* self)
    {
        void* handle = *((void**) self);
        *((void**) self) = null;
        return handle;
    }
    
    internal static unsafe CAtlReleaseManagedClassFactories* ReleaseManagedClassFactoriesConstruct(CAtlReleaseManagedClassFactories* self)
    {
        return self;
    }
    
    /// <summary>
    /// Registers ctv through _atexit_m so that it runs with the module's exit callbacks.
    /// </summary>
    internal static unsafe void RegisterModuleExitCleanup()
    {
        _atexit_m(&ctv);
    }
    
    internal static unsafe void AtlModuleDestruct(CAtlModule* self)
    {
        AtlModuleTerm(self);
    }
    
    /// <summary>
    /// Atomically increments the count at offset 8 and returns the new count, so a count of 0
    /// becomes 1 and 1 is returned.
    /// </summary>
    internal static unsafe int AtlModuleLock(CAtlModule* self)
    {
        return InterlockedIncrement((int*) ((byte*) self + 8));
    }
    
    internal static unsafe int AtlModuleUnlock(CAtlModule* self)
    {
        return InterlockedDecrement((int*) ((byte*) self + 8));
    }
    
    /// <summary>
    /// A plain read, so another thread may change the count right after it returns.
    /// </summary>
    internal static unsafe int AtlModuleGetLockCount(CAtlModule* self)
    {
        return *((int*) ((byte*) self + 8));
    }
    
    /// <summary>
    /// Copies lp into lpDest, doubles each single quote (0x27) and terminates the output whenever
    /// destSizeInChars is at least 1. count tracks the characters written so that at most
    /// destSizeInChars - 1 fit before the terminator. Example: size 6 and a'b give a''b plus the
    /// terminator. A quote that lands in the last free slot is written once, not doubled. A size of
    /// 0 writes nothing, and a size of 1 writes only the terminator.
    /// </summary>
    internal static unsafe void EscapeSingleQuotes(char* lpDest, uint destSizeInChars, char* lp)
    {
        if (destSizeInChars != 0)
        {
            uint count = 0;
            if (0 < (destSizeInChars - 1))
            {
                do
                {
                    ushort current = *((ushort*) lp);
                    if (current == 0)
                    {
                        break;
                    }
                    *((ushort*) lpDest) = current;
                    lpDest++;
                    if (*((ushort*) lp) == 0x27)
                    {
                        count += 1;
                        if (count < (destSizeInChars - 1))
                        {
                            *((ushort*) lpDest) = 0x27;
                            lpDest++;
                        }
                    }
                    lp++;
                    count += 1;
                }
                while (count < (destSizeInChars - 1));
            }
            *((ushort*) lpDest) = 0;
        }
    }
    
    internal static unsafe void AtlModule70Destruct(_ATL_MODULE70* self)
    {
    }
    
    /// <summary>
    /// Both static overloads return the same failure code without touching the registry. Only the
    /// Dynamic overloads reach AtlModuleUpdateRegistryFromResourceDynamic.
    /// </summary>
    internal static unsafe int ComModuleUpdateRegistryFromResourceStatic(CComModule* self, char* lpszRes, int bRegister, _ATL_REGMAP_ENTRY* pMapEntries)
    {
        return -2147467259;
    }
    
    internal static unsafe int ComModuleUpdateRegistryFromResourceStatic(CComModule* self, uint nResID, int bRegister, _ATL_REGMAP_ENTRY* pMapEntries)
    {
        return -2147467259;
    }
    
    internal static unsafe int ComModuleUpdateRegistryFromResourceDynamic(CComModule* self, char* lpszRes, int bRegister, _ATL_REGMAP_ENTRY* pMapEntries)
    {
        // The CComModule pointer is passed on as a CAtlModule.
        return AtlModuleUpdateRegistryFromResourceDynamic((CAtlModule*) self, lpszRes, bRegister, pMapEntries);
    }
    
    internal static unsafe int ComModuleUpdateRegistryFromResourceDynamic(CComModule* self, uint nResID, int bRegister, _ATL_REGMAP_ENTRY* pMapEntries)
    {
        return AtlModuleUpdateRegistryFromResourceDynamic((CAtlModule*) self, nResID, bRegister, pMapEntries);
    }
    
    /// <summary>
    /// Reason 1 is process attach and 0 is process detach. On attach, a set AtlInitFailed or a
    /// failing ComModuleInit returns 0, which fails the load, and ComModuleTerm runs after a
    /// failing ComModuleInit. Other reasons return 1 without any action.
    /// </summary>
    internal static unsafe int ComModuleDllMain(CComModule* self, HINSTANCE__* hInstance, uint dwReason, void* reserved, _ATL_OBJMAP_ENTRY30* pObjMap, _GUID* pLibID)
    {
        if (dwReason == 1)
        {
            if (AtlInitFailed)
            {
                return 0;
            }
            if (ComModuleInit(self, pObjMap, hInstance, pLibID) < 0)
            {
                ComModuleTerm(self);
                return 0;
            }
        }
        else if (dwReason == 0)
        {
            ComModuleTerm(self);
        }
        return 1;
    }
    
    /// <summary>
    /// Treats the object as a CAtlModule and ends it with AtlModuleTerm, the counterpart of
    /// SoConstruct.
    /// </summary>
    internal static unsafe void SoDestruct(so* self)
    {
        AtlModuleTerm((CAtlModule*) self);
    }
    
    /// <summary>
    /// Starts with no key: the handle at 0 and the field at 4 are null, and pTM is kept at 8.
    /// </summary>
    internal static unsafe CRegKey* RegKeyConstruct(CRegKey* self, CAtlTransactionManager* pTM)
    {
        *((void**) self) = null;
        *((void**) ((byte*) self + 4)) = null;
        *((CAtlTransactionManager**) ((byte*) self + 8)) = pTM;
        return self;
    }
    
    [SpecialName]
    internal static unsafe CRegKey* RegKeyConstruct(CRegKey* self, CRegKey* key)
    {
        // Moves the key by clearing the source's handle and both of its other fields. The new
        // object gets only the handle, so the transaction manager at 8 is not carried over.
        HKEY__* hKey = *((HKEY__**) key);
        *((void**) key) = null;
        *((void**) ((byte*) key + 4)) = null;
        *((void**) ((byte*) key + 8)) = null;
        *((HKEY__**) self) = hKey;
        *((void**) ((byte*) self + 4)) = null;
        *((void**) ((byte*) self + 8)) = null;
        return self;
    }
    
    /// <summary>
    /// Closes a held key once and nulls its handle, while the field at 4 is cleared whether or not
    /// a key was held. A RegCloseKey failure is dropped here, whereas RegKeyClose returns it.
    /// </summary>
    internal static unsafe void RegKeyDestruct(CRegKey* self)
    {
        uint hKey = *((uint*) self);
        if (hKey != 0)
        {
            RegCloseKey(hKey);
            *((void**) self) = null;
        }
        *((void**) ((byte*) self + 4)) = null;
    }
    
    internal static unsafe HKEY__* RegKeyHandle(CRegKey* self)
    {
        return *((HKEY__**) self);
    }
    
    /// <summary>
    /// Gives the handle to the caller without closing it and clears all three fields, so a later
    /// destruct closes nothing.
    /// </summary>
    internal static unsafe HKEY__* RegKeyDetach(CRegKey* self)
    {
        HKEY__* hKey = *((HKEY__**) self);
        *((void**) self) = null;
        *((void**) ((byte*) self + 4)) = null;
        *((void**) ((byte*) self + 8)) = null;
        return hKey;
    }
    
    /// <summary>
    /// Replaces the handle without closing any key already held, and clears the other two fields,
    /// the transaction manager included.
    /// </summary>
    internal static unsafe void RegKeyAttach(CRegKey* self, HKEY__* hKey)
    {
        *((HKEY__**) self) = hKey;
        *((void**) ((byte*) self + 4)) = null;
        *((void**) ((byte*) self + 8)) = null;
    }
    
    internal static unsafe int RegKeyDeleteValue(CRegKey* self, char* lpszValue)
    {
        return RegDeleteValueW(*((HKEY__**) self), lpszValue);
    }
    
    internal static unsafe int RegKeyClose(CRegKey* self)
    {
        int result = 0;
        uint hKey = *((uint*) self);
        if (hKey != 0)
        {
            result = RegCloseKey(hKey);
            *((void**) self) = null;
        }
        *((void**) ((byte*) self + 4)) = null;
        return result;
    }
    
    internal static unsafe int RegKeySetStringValue(CRegKey* self, char* pszValueName, char* pszValue, uint dwType)
    {
        // A null value returns 13 without calling the registry.
        if (pszValue == null)
        {
            return 13;
        }
        // The byte count covers the terminator, so abc gives 3*2 + 2 = 8 bytes.
        return RegSetValueExW(*((HKEY__**) self), pszValueName, 0, dwType, (byte*) pszValue, (uint) ((lstrlenW(pszValue) * 2) + 2));
    }
    
    internal static unsafe int RegKeySetMultiStringValue(CRegKey* self, char* pszValueName, char* pszValue)
    {
        if (pszValue == null)
        {
            return 13;
        }
        char* ptr = pszValue;
        uint totalBytes = 0;
        uint length;
        // The value is a run of terminated strings ended by an empty one. Each pass adds one
        // string plus its terminator, and the loop stops after the empty string, whose length is
        // 1. Example: a, bc and then the empty string add 2, 3 and 1 characters, so 12 bytes are
        // written.
        do
        {
            length = (uint) (lstrlenW(ptr) + 1);
            ptr += length;
            totalBytes += length * 2;
        }
        while (length != 1);
        return RegSetValueExW(*((HKEY__**) self), pszValueName, 0, 7, (byte*) pszValue, totalBytes);
    }
    
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool KeysEqualIgnoreCase(char* k1, char* k2)
    {
        // lstrcmpiW returns 0 when the strings match regardless of case.
        return (lstrcmpiW(k1, k2) == 0);
    }
    
    internal static unsafe int RegParserGenerateError(CRegParser* self, uint nID)
    {
        // nID is not used, and every call returns the same code.
        return -2147352567;
    }
    
    internal static unsafe CRegParser.CParseBuffer* ParseBufferConstruct(CRegParser.CParseBuffer* self, int nInitial)
    {
        // Any request below 100, zero and negative values included, becomes 1000 characters. The
        // capacity is kept at offset 4 and the used length, 0, at offset 0.
        if (nInitial < 100)
        {
            nInitial = 1000;
        }
        *((int*) self) = 0;
        *((int*) ((byte*) self + 4)) = nInitial;
        void* buffer;
        // The byte size is computed in 64 bits so that doubling cannot wrap; for example, 1000
        // characters need 2000 bytes. A size that does not fit in 32 bits leaves the buffer null.
        ulong size = (ulong) (uint) nInitial * 2;
        if (size <= uint.MaxValue)
        {
            uint cb = (uint) size;
            buffer = CoTaskMemAlloc(cb);
        }
        else
        {
            buffer = null;
        }
        *((void**) ((byte*) self + 8)) = buffer;
        // A zero first character makes the new buffer an empty string. A null buffer stays null,
        // so the pointer at offset 8 has to be checked before use.
        if (buffer != null)
        {
            *((ushort*) buffer) = 0;
        }
        return self;
    }
    
    internal static unsafe void ParseBufferDestruct(CRegParser.CParseBuffer* self)
    {
        // After ParseBufferDetach the pointer at offset 8 is null, so nothing is freed.
        CoTaskMemFree(*((void**) ((byte*) self + 8)));
    }
    
    internal static unsafe int ParseBufferAddChar(CRegParser.CParseBuffer* self, char* pch)
    {
        return ParseBufferAddString(self, pch, 1);
    }
    
    /// <summary>
    /// Passes the buffer to the caller, who then owns it, and resets the length and capacity to 0.
    /// </summary>
    internal static unsafe char* ParseBufferDetach(CRegParser.CParseBuffer* self)
    {
        char* buffer = *((char**) ((byte*) self + 8));
        *((void**) ((byte*) self + 8)) = null;
        *((int*) self) = 0;
        *((int*) ((byte*) self + 4)) = 0;
        return buffer;
    }
    
    /// <summary>
    /// Returns a fixed code for every interface and never writes to ppvObject.
    /// </summary>
    internal static unsafe int RegObjectQueryInterface(CRegObject* self, _GUID* riid, void** ppvObject)
    {
        return -2147467263;
    }
    
    /// <summary>
    /// AddRef and Release return fixed counts and change nothing, so these calls do not govern the
    /// object's lifetime.
    /// </summary>
    internal static unsafe uint RegObjectAddRef(CRegObject* self)
    {
        return 1;
    }
    
    internal static unsafe uint RegObjectRelease(CRegObject* self)
    {
        return 0;
    }
    
    /// <summary>
    /// Sets up the critical section at offset 16 of the object as SafeDeleteCriticalSectionInit
    /// does, including the flag at offset 24 within that section. RegObjectClearReplacements locks
    /// this section.
    /// </summary>
    internal static unsafe int RegObjectFinalConstruct(CRegObject* self)
    {
        int result = 0;
        CComSafeDeleteCriticalSection* section = (CComSafeDeleteCriticalSection*) ((byte*) self + 16);
        if (InitializeCriticalSectionAndSpinCount((_RTL_CRITICAL_SECTION*) section, 0) == 0)
        {
            uint nErr = GetLastError();
            int hr = (int)((((int) nErr) >= 1) ? ((nErr & 0xffff) | -2147024896) : nErr);
            result = hr;
            if (hr < 0)
            {
                return result;
            }
        }
        *((byte*) section + 24) = 1;
        return result;
    }
    
    /// <summary>
    /// Performs the same guarded delete as SafeDeleteCriticalSectionDestruct, keyed on the flag at
    /// offset 24.
    /// </summary>
    internal static unsafe void AutoDeleteCriticalSectionDestruct(CComAutoDeleteCriticalSection* self)
    {
        byte* initialized = (byte*) self + 24;
        if (*initialized != 0)
        {
            *initialized = 0;
            DeleteCriticalSection((_RTL_CRITICAL_SECTION*) self);
        }
    }
    
    internal static unsafe int RegObjectClearReplacements(CRegObject* self)
    {
        _RTL_CRITICAL_SECTION* section = (_RTL_CRITICAL_SECTION*) ((byte*) self + 16);
        EnterCriticalSection(section);
        // The expansion vector at offset 4 is cleared only while the section is held, and the lock
        // is released before the result is returned.
        int result = ExpansionVectorClearReplacements((CExpansionVector*) ((byte*) self + 4));
        LeaveCriticalSection(section);
        return result;
    }
    
    /// <summary>
    /// Subtracting 0x30 maps '0' to 0. Cases 49 to 54 are 'a' to 'f' and cases 17 to 22 are 'A' to
    /// 'F', each giving 10 to 15. Example: 'c' is 0x63, so the offset is 51, and 0x63 - 0x57 = 12.
    /// Any other character also gives 0, the same as '0'.
    /// </summary>
    internal static byte HexDigitValue([MarshalAs(UnmanagedType.U2)]char ch)
    {
        int offset = ch - 0x30;
        switch (offset)
        {
            case 0:
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
                return (byte) offset;

            case 49:
            case 50:
            case 51:
            case 52:
            case 53:
            case 54:
                return (byte)(ch - 0x57);

            case 17:
            case 0x12:
            case 0x13:
            case 20:
            case 0x15:
            case 0x16:
                return (byte)(ch - 0x37);
        }
        return 0;
    }
    
    /// <summary>
    /// Steps through the string with CharNextW and returns a pointer to the first match. It returns
    /// null when lpsz is null or the terminator comes first, so searching for 0 always gives null.
    /// </summary>
    internal static unsafe char* FindChar(char* lpsz, [MarshalAs(UnmanagedType.U2)]char ch)
    {
        ushort bch;
        char* ptr = null;
        if (lpsz == null)
        {
            return null;
        }
        bch = *((ushort*) lpsz);
        while (bch != 0)
        {
            if (bch == ch)
            {
                ptr = lpsz;
                break;
            }
            lpsz = CharNextW(lpsz);
            bch = *((ushort*) lpsz);
        }
        return ptr;
    }
    
    /// <summary>
    /// Keeps pRegObj at offset 4 and sets the field at 0 to 0.
    /// </summary>
    internal static unsafe CRegParser* RegParserConstruct(CRegParser* self, CRegObject* pRegObj)
    {
        *((CRegObject**) ((byte*) self + 4)) = pRegObj;
        *((int*) self) = 0;
        return self;
    }
    
    /// <summary>
    /// Only tab, space, line feed and carriage return count as space. Any other character, 0
    /// included, gives 0.
    /// </summary>
    internal static unsafe int RegParserIsSpace(CRegParser* self, [MarshalAs(UnmanagedType.U2)]char ch)
    {
        if ((((ch != '\t') && (ch != ' ')) && (ch != '\n')) && (ch != '\r'))
        {
            return 0;
        }
        return 1;
    }
    
    internal static unsafe IRegistrarBase* RegistrarBaseConstruct(IRegistrarBase* self)
    {
        return self;
    }
    
    /// <summary>
    /// Zeroes both int fields and the pointer at offset 8.
    /// </summary>
    internal static unsafe CExpansionVector* ExpansionVectorConstruct(CExpansionVector* self)
    {
        *((int*) self) = 0;
        *((int*) ((byte*) self + 4)) = 0;
        *((void**) ((byte*) self + 8)) = null;
        return self;
    }
    
    internal static unsafe IUnknown* UnknownConstruct(IUnknown* self)
    {
        return self;
    }
    
    /// <summary>
    /// A null pointer returns an error code without writing anything. Otherwise AtlRegisterPerUser
    /// is reported.
    /// </summary>
    internal static unsafe int GetPerUserRegistration(bool* pbEnabled)
    {
        if (pbEnabled == null)
        {
            return -2147467261;
        }
        *pbEnabled = AtlRegisterPerUser;
        return 0;
    }
    
    /// <summary>
    /// Calls TypeInfoHolderGetTI only while the field at 12 or the one at 20 is zero. Once both are
    /// set, later calls do nothing.
    /// </summary>
    internal static unsafe int TypeInfoHolderEnsureTypeInfo(CComTypeInfoHolder* self, uint lcid)
    {
        int result = 0;
        if ((*((int*) ((byte*) self + 12)) == 0) || (*((int*) ((byte*) self + 20)) == 0))
        {
            result = TypeInfoHolderGetTI(self, lcid);
        }
        return result;
    }
    
    /// <summary>
    /// Frees the string held in the first field.
    /// </summary>
    internal static unsafe void StringDispIdDestruct(CComTypeInfoHolder.stringdispid* self)
    {
        SysFreeString(*((uint*) self));
    }
    
    /// <summary>
    /// Offset 40 holds the cookie passed to AtlAdvise. A value other than -16843010 (0xFEFEFEFE)
    /// there makes AtlThrow run before advising.
    /// </summary>
    internal static unsafe int DispEventAdvise(_IDispEvent* self, IUnknown* pUnk, _GUID* piid)
    {
        uint* cookie = (uint*) ((byte*) self + 40);
        if (*((int*) cookie) != -16843010)
        {
            AtlThrow(-2147467259);
        }
        // The cookie is passed by address, so AtlAdvise writes the new connection's cookie into
        // offset 40.
        return AtlAdvise(pUnk, (IUnknown*) self, piid, cookie);
    }
    
    internal static unsafe tm* LocalTime(long* _Time)
    {
        return _localtime64(_Time);
    }
    
    /// <summary>
    /// _time64 also stores the time in *_Time when that pointer is not null.
    /// </summary>
    internal static unsafe long CurrentTime(long* _Time)
    {
        return _time64(_Time);
    }
    
    /// <summary>
    /// Registers cyd through _atexit_m so that it runs with the module's exit callbacks.
    /// </summary>
    internal static unsafe void RegisterFirstExitCleanup()
    {
        _atexit_m(&cyd);
    }
    
    internal static unsafe void RegisterSecondExitCleanup()
    {
        _atexit_m(&cyg);
    }
    
    internal static unsafe void RegisterThirdExitCleanup()
    {
        _atexit_m(&cyi);
    }
    
    /// <summary>
    /// Flags 11, 12 and 13 set SinkNotified and leave axt false. Flag 200 sets both to true. Flag
    /// 180 and any other value change nothing, and the result is always 0.
    /// </summary>
    internal static unsafe int SinkObjOnNotify(Syrevex._Native.CSinkObj* self, uint flag)
    {
        switch (flag)
        {
            case 11:
            case 12:
            case 13:
                axt = false;
                SinkNotified = true;
                break;

            case 180:
                break;

            case 200:
                axt = true;
                SinkNotified = true;
                break;
        }
        return 0;
    }
    
    /// <summary>
    /// Polls SinkNotified every 50 ms with no timeout, so it blocks until some notification sets
    /// SinkNotified. Nothing here clears SinkNotified, so once it is set, later calls return at
    /// once.
    /// </summary>
    internal static void WaitForSinkNotification()
    {
        if (!SinkNotified)
        {
            do
            {
                Sleep(50);
            }
            while (!SinkNotified);
        }
    }
    
    internal static unsafe _ATL_SAFE_ALLOCA_IMPL.CAtlSafeAllocBufferManager* SafeAllocaConstruct(_ATL_SAFE_ALLOCA_IMPL.CAtlSafeAllocBufferManager* self)
    {
        *((void**) self) = null;
        return self;
    }
    
    internal static unsafe sk* PointerHolderConstruct(sk* self)
    {
        *((void**) self) = null;
        return self;
    }
    
    internal static unsafe IUnknown* ComPtrGet(CComPtr* self)
    {
        return *((IUnknown**) self);
    }
    
    internal static unsafe IUnknown** ComPtrAddress(CComPtr* self)
    {
        return (IUnknown**) self;
    }
    
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ComPtrNotEquals(CComPtr* self, IUnknown* pT)
    {
        // Compares pointers only, so two different interface pointers to the same object count as
        // not equal.
        return (*((IUnknown**) self) != pT);
    }
    
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ComPtrEquals(CComPtr* self, IUnknown* pT)
    {
        return (*((IUnknown**) self) == pT);
    }
    
    /// <summary>
    /// Builds the object as a CAtlModule, which SoDestruct later ends.
    /// </summary>
    internal static unsafe so* SoConstruct(so* self)
    {
        AtlModuleConstruct((CAtlModule*) self);
        return self;
    }
    
    /// <summary>
    /// Zeroes both int fields and the pointer at offset 8.
    /// </summary>
    internal static unsafe tl* ArrayConstruct(tl* self)
    {
        *((int*) self) = 0;
        *((int*) ((byte*) self + 4)) = 0;
        *((void**) ((byte*) self + 8)) = null;
        return self;
    }
}
