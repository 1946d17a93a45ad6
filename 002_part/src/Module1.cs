/*
 * Helpers that work on native objects in raw memory, reading and writing 4-byte fields at fixed
 * byte offsets. One group manages a growable array of 28-byte records kept as three addresses:
 * start, end of used items, and end of storage. Other groups cover wide-character routines, thin
 * wrappers over GDI+ flat-API calls, and reference-counted COM string helpers. The GDI+ wrappers
 * keep a native handle plus a last-status slot in each wrapper object, and the status setters
 * write that slot only when a call fails. The string helpers share one data block between copies
 * through che and chf, so every copy step must pair with a release.
 */
using System;
using System.Runtime.InteropServices;

using System.Resources;

    internal partial class Module1
    {
        internal static unsafe int cal(EMFExportHandler* a, int idNodeParent, int iSortOrder, _MsoDocexStructNode* pdesn, int fNoEndNode)
        {
            // Returns the default value 0 without reading any of its arguments.
            int b = default;
            return b;
        }
        internal static unsafe int cam(EMFExportHandler* a)
        {
            int b = default;
            return b;
        }
        internal static unsafe void can(EMFExportHandler* a, IMsoDocExCancel* pdec)
        {
            *(int*)((byte*)a + 36) = (int)pdec;
        }
        internal static unsafe void cao(EMFExportHandler* a, IMsoDocExporterSite* pDocExporterSite)
        {
        }
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool cap(EMFExportHandler* a)
        {
            // Reads the single byte at offset 33 of the handler: any nonzero byte gives true, zero
            // gives false.
            bool b = *((byte*)a + 33) != 0;
            return b;
        }
        internal static unsafe void car(std.eu* a)
        {
            // Forwards the whole cleanup of the array object to cax.
            cax(a);
        }
        internal static unsafe uint cas(std.eu* a)
        {
            // The first word is the start address and the word at offset 4 is the end of the used
            // items. The byte distance divided by the 28-byte record size is the item count; for
            // example, a start of 1000 and an end of 1084 gives 3.
            uint b = (uint)((*(int*)((byte*)a + 4) - *(int*)a) / 28);
            return b;
        }
        internal static unsafe std.et* cat(std.eu* a, uint _Pos)
        {
            // Start address plus _Pos times 28 bytes. Nothing compares _Pos with cas, so the
            // caller must keep it below the count; cav is the separate range test.
            std.et* b = (std.et*)(*(int*)a + (int)(_Pos * 28u));
            return b;
        }
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool cav(std.eu* a, std.et* _Ptr)
        {
            int b;
            // True only when _Ptr is at or after the start and strictly before the end of the used
            // items. A pointer exactly at the end therefore gives false. Both sides are compared
            // as unsigned addresses.
            if ((uint)_Ptr >= (uint)*(int*)a && (uint)*(int*)((byte*)a + 4) > (uint)_Ptr)
            {
                b = 1;
            }
            else
            {
                b = 0;
            }
            bool e = b != 0;
            return e;
        }
        internal static unsafe void caw(std.eu* a, uint _Count)
        {
            // Acts only when the unused room, given by cbc, is smaller than _Count.
            if (cbc(a) < _Count)
            {
                // When the cbd result minus the current count is less than _Count, the new total
                // would pass that bound, so cbh runs before any growth is attempted.
                if (cbd(a) - cas(a) < _Count)
                {
                    cbh(a);
                }
                // cbf picks the new capacity from the needed total (count + _Count), and cbg
                // receives that capacity.
                cbg(a, cbf(a, cas(a) + _Count));
            }
        }
        internal static unsafe void cay(std.eu* a, std.et* A_0, std.et* A_1)
        {
        }
        internal static unsafe std.ev* caz(std.ev* a)
        {
            return a;
        }
        internal static unsafe std.ew* cba(std.ew* a, std.ev* A_0)
        {
            // Zeroes the start, end and storage-end words, which leaves the object as an empty
            // array that owns no storage.
            cbk((std.ey*)a);
            return a;
        }
        internal static unsafe std.ex* cbb(std.ew* a, std.ex* b)
        {
            cbi(b);
            std.ex* e = b;
            return e;
        }
        internal static unsafe uint cbc(std.eu* a)
        {
            // Unused room: the distance from the end of used items (offset 4) to the end of
            // storage (offset 8), measured in 28-byte records.
            uint b = (uint)((*(int*)((byte*)a + 8) - *(int*)((byte*)a + 4)) / 28);
            return b;
        }
        internal static unsafe uint cbf(std.eu* a, uint _Count)
        {
            // Growth policy. The capacity normally grows by half of its current value, and the
            // result is raised to _Count when that is still too small.
            uint b = cbl(a);
            int f;
            // Checks whether adding half would pass the cbd result. The test is written as a
            // subtraction so that b + b/2 is never computed when it could pass the bound.
            if (cbd(a) - b / 2u < b)
            {
                f = 0;
            }
            else
            {
                // Example: a capacity of 10 gives 10 + 5 = 15, so a request for 12 gets 15 and a
                // request for 20 gets 20. A capacity of 0 gives 0, so the requested count is used
                // as it is.
                f = (int)(b + b / 2u);
            }
            b = (uint)f;
            if (b < _Count)
            {
                b = _Count;
            }
            uint e = b;
            return e;
        }
        internal static unsafe std.ex* cbi(std.ex* a)
        {
            caz((std.ev*)a);
            return a;
        }
        internal static unsafe void cbj(std.ex* a, std.et* _Ptr, uint _Count)
        {
            cbm((std.ev*)a, _Ptr, _Count);
        }
        internal static unsafe std.ey* cbk(std.ey* a)
        {
            *(int*)a = 0;
            *(int*)((byte*)a + 4) = 0;
            *(int*)((byte*)a + 8) = 0;
            return a;
        }
        internal static unsafe uint cbl(std.eu* a)
        {
            // Total capacity: storage end minus start, measured in 28-byte records.
            uint b = (uint)((*(int*)((byte*)a + 8) - *(int*)a) / 28);
            return b;
        }
        internal static unsafe void cbm(std.ev* a, std.et* _Ptr, uint __unnamed001)
        {
            // Frees the whole block with one delete; the record count passed in is not used.
            delete((void*)_Ptr);
        }
        internal static unsafe std.et* cbn(std.ex* a, uint _Count)
        {
            std.et* b = cbp((std.ev*)a, _Count);
            return b;
        }
        internal static unsafe uint cbo(std.ex* a)
        {
            uint b = cbq((std.ev*)a);
            return b;
        }
        internal static unsafe std.et* cbp(std.ev* a, uint _Count)
        {
            // Allocation goes through cbz with no hint pointer.
            std.et* b = cbz(_Count, null);
            return b;
        }
        internal static unsafe uint cbq(std.ev* _Al)
        {
            uint a = cbr(_Al);
            return a;
        }
        internal static unsafe uint cbr(std.ev* a)
        {
            // The largest record count that cbz will allocate. 153391689 × 28 = 4294967292, so any
            // count up to this keeps the byte size within 32 bits.
            uint b = 153391689u;
            return b;
        }
        internal static unsafe std.et* cbs(std.et* _Arg)
        {
            std.et* a = _Arg;
            return a;
        }
        internal static unsafe void cbt(std.ex* a, std.et* _Ptr, std.et* b)
        {
            // cbs returns its argument unchanged, so the same record pointer reaches cca and then
            // ccj.
            cca((std.ev*)a, _Ptr, cbs(b));
        }
        internal static unsafe std.et* cbu(std.et* _Val)
        {
            std.et* a = _Val;
            return a;
        }
        internal static unsafe void cbv(std.ex* a, std.et* _Ptr, std.et* b)
        {
            // Pass-through to ccc and then cck; ccb is an identity step.
            ccc((std.ev*)a, _Ptr, ccb(b));
        }
        internal static unsafe void cbw(std.ex* a, std.et* _Ptr, std.et* b)
        {
            // Pass-through to cce and then cch; ccd is an identity step.
            cce((std.ev*)a, _Ptr, ccd(b));
        }
        internal static unsafe void cbx(std.et* _First, std.et* _Last, std.ex* _Al)
        {
            // ccf only produces an empty tag value; its type selects the four-argument cbx
            // overload that walks the range.
            std._Nonscalar_ptr_iterator_tag a = ccf(_First, _Last);
            cbx(_First, _Last, _Al, a);
        }
        internal static unsafe std.et* cbz(uint _Count, std.et* __unnamed001)
        {
            void* a = null;
            // A count of zero skips allocation and returns null without reporting any error.
            if (_Count != 0u)
            {
                // Counts above the cbr bound are not allocated at all, so the pointer stays null
                // and the failure branch below runs.
                if (153391689u >= _Count)
                {
                    // Byte size is the count times the 28-byte record size; the bound check above
                    // keeps this product within 32 bits.
                    a = @new(_Count * 28u);
                }
                if (a == null)
                {
                    // Reached both when the count is too large and when @new returns null; gev is
                    // called in either case.
                    gev();
                }
            }
            std.et* b = (std.et*)a;
            return b;
        }
        internal static unsafe void cca(std.ev* _Al, std.et* _Ptr, std.et* a)
        {
            // Forwards to ccj; cbs is an identity step.
            ccj(_Al, _Ptr, cbs(a));
        }
        internal static unsafe std.et* ccb(std.et* _Arg)
        {
            std.et* a = _Arg;
            return a;
        }
        internal static unsafe void ccc(std.ev* _Al, std.et* _Ptr, std.et* a)
        {
            // Forwards to cck; ccb is an identity step.
            cck(_Al, _Ptr, ccb(a));
        }
        internal static unsafe std.et* ccd(std.et* _Arg)
        {
            std.et* a = _Arg;
            return a;
        }
        internal static unsafe void cce(std.ev* _Al, std.et* _Ptr, std.et* a)
        {
            // Forwards to cch; ccd is an identity step.
            cch(_Al, _Ptr, ccd(a));
        }
        internal static unsafe std._Nonscalar_ptr_iterator_tag ccf(std.et* A_0, std.et* A_1)
        {
            // An empty tag value whose only role is to choose an overload.
            std._Nonscalar_ptr_iterator_tag a = default(std._Nonscalar_ptr_iterator_tag);
            return a;
        }
        internal static unsafe void cbx(std.et* _First, std.et* _Last, std.ex* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003)
        {
            // Destroys each record in the half-open range from _First up to _Last, stepping 28
            // bytes at a time. If _First already equals _Last, nothing runs.
            while (_First != _Last)
            {
                // ccl leads to ccv with flag 0, so each record is cleaned up in place and its
                // memory is left to whoever owns the block.
                ccl(_Al, _First);
                _First = (std.et*)((byte*)_First + 28);
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal static unsafe std.et* cci(std.et* a, std.et* A_0)
        {
            *(int*)a = *(int*)A_0;
            buz((std.bl*)((byte*)a + 4), (std.bl*)((byte*)A_0 + 4));
            return a;
        }
        internal static unsafe void ccl(std.ex* a, std.et* _Ptr)
        {
            ccq((std.ev*)a, _Ptr);
        }
        internal static unsafe std.et* ccm(std.et* _Src)
        {
            std.et* a = _Src;
            return a;
        }
        internal static unsafe std.et* ccn(std.et* _First, std.et* _Last, std.et* _Dest, std.ex* _Al)
        {
            std.et* a;
            std._Nonscalar_ptr_iterator_tag b = ccf(_First, _Dest);
            // ccr supplies a null pointer, and the tag from ccf chooses the ccs overload that does
            // the work.
            a = ccs(_First, _Last, _Dest, _Al, ccr(_First), b);
            return a;
        }
        internal static unsafe std.et** cco(std.et** _Dest, std.et* _Src)
        {
            *(int*)_Dest = (int)_Src;
            std.et** a = _Dest;
            return a;
        }
        internal static unsafe std.et* ccp(std.et* a, std.et* _Right)
        {
            *(int*)a = *(int*)cct((Exception.EExceptionDetail*)_Right);
            gkx((std.bl*)((byte*)a + 4), byd((std.bl*)((byte*)_Right + 4)));
            return a;
        }
        internal static unsafe void ccq(std.ev* _Al, std.et* _Ptr)
        {
            // Record teardown: ccq passes the record to ccu, which calls ccv.
            ccu(_Al, _Ptr);
        }
        internal static unsafe std.et* ccr(std.et* A_0)
        {
            std.et* a = null;
            return a;
        }
        internal static unsafe Exception.EExceptionDetail* cct(Exception.EExceptionDetail* _Arg)
        {
            Exception.EExceptionDetail* a = _Arg;
            return a;
        }
        internal static unsafe void ccu(std.ev* a, std.et* _Ptr)
        {
            // Flag 0 means ccv cleans up the record but does not free it.
            ccv(_Ptr, 0u);
        }
        internal static unsafe void* ccv(std.et* a, uint A_0)
        {
            // bzp always runs first. Bit 0 of A_0 decides whether the memory itself is then
            // deleted, and the same address is returned either way.
            bzp(a);
            if ((A_0 & 1u) != 0u)
            {
                delete((void*)a);
            }
            void* b = (void*)a;
            return b;
        }
        internal static unsafe uint ccw(char* _First)
        {
            int b;
            // An empty string returns 0 straight away instead of calling wcslen.
            if (*(ushort*)_First == 0)
            {
                b = 0;
            }
            else
            {
                b = (int)wcslen(_First);
            }
            uint a = (uint)b;
            return a;
        }
        internal static unsafe Gdiplus.Rect* ccz(Gdiplus.Rect* a)
        {
            *(int*)((byte*)a + 12) = 0;
            *(int*)((byte*)a + 8) = 0;
            *(int*)((byte*)a + 4) = 0;
            *(int*)a = 0;
            return a;
        }
        internal static unsafe std.bl* bvo(std.bl* a, char* _Ptr)
        {
            std.bl* b = bvo(a, _Ptr, ccw(_Ptr));
            return b;
        }
        internal static float fabsf(float _X)
        {
            float a = (float)fabs(_X);
            return a;
        }
        internal static float abs(float _X)
        {
            float a = fabsf(_X);
            return a;
        }
        internal static unsafe char* wmemchr(char* _S, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char _C, uint _N)
        {
            // Scans at most _N characters and stops at the first one equal to _C.
            while ((0u < _N) && (*_S != _C))
            {
                ++_S;
                --_N;
            }

            char* a;
            // A nonzero remaining count means the scan stopped on a match, so the match is
            // returned. Running out of characters returns null, which also covers _N = 0.
            if (0u < _N)
            {
                a = _S;
            }
            else
            {
                a = null;
            }
            return a;
        }
        internal static unsafe int wmemcmp(char* _S1, char* _S2, uint _N)
        {
            // Skips the shared prefix, but never looks further than _N characters.
            while ((0u < _N) && (*_S1 == *_S2))
            {
                ++_S1;
                ++_S2;
                --_N;
            }
            int a;
            if (0u < _N)
            {
                int b;
                // Characters compare as unsigned 16-bit values, and only the sign of the result is
                // kept. For example, 'a' against 'b' gives -1; the distance between the two is not
                // returned.
                if (*_S1 < *_S2)
                {
                    b = -1;
                }
                else
                {
                    b = 1;
                }
                a = b;
            }
            else
            {
                // Every character matched within _N, or _N was 0, so the result is 0.
                a = 0;
            }
            return a;
        }
        internal static unsafe char* wmemset(char* _S, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char _C, uint _N)
        {
            char* a = _S;
            // Fills exactly _N characters and writes no terminator. The return value is the start
            // pointer, not the end of the filled area.
            while (0u < _N)
            {
                *a = _C;
                ++a;
                --_N;
            }

            char* b = _S;
            return b;
        }
        internal static unsafe int cdc(char* _First1, char* _First2, uint _Count)
        {
            int b;
            // A zero count returns 0 without calling wmemcmp.
            if (_Count == 0u)
            {
                b = 0;
            }
            else
            {
                b = wmemcmp(_First1, _First2, _Count);
            }
            int a = b;
            return a;
        }
        internal static unsafe char* bsm(char* _First, uint _Count, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char _Ch)
        {
            char* a = wmemset(_First, _Ch, _Count);
            return a;
        }
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool cde(char* _Left, char* _Right)
        {
            int b;
            // Compares the two characters as raw 16-bit values.
            if (*(ushort*)_Left == *(ushort*)_Right)
            {
                b = 1;
            }
            else
            {
                b = 0;
            }
            bool a = b != 0;
            return a;
        }
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U2)]
        internal static unsafe char cdf(ushort* _Meta)
        {
            char a = (char)(*_Meta);
            return a;
        }
        internal static unsafe ushort cdg(char* _Ch)
        {
            ushort a = *(ushort*)_Ch;
            return a;
        }
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool cdh(ushort* _Left, ushort* _Right)
        {
            int b;
            if (*_Left == *_Right)
            {
                b = 1;
            }
            else
            {
                b = 0;
            }
            bool a = b != 0;
            return a;
        }
        internal static unsafe ushort cdi(ushort* _Meta)
        {
            int a;
            // Any value other than the 65535 sentinel returned by cdj passes through unchanged.
            if (*_Meta != cdj())
            {
                a = *_Meta;
            }
            else
            {
                int e;
                // For the sentinel, cdj() is 65535 rather than 0, so this branch gives 0. The
                // result is then a value that differs from the sentinel.
                if (cdj() == 0)
                {
                    e = 1;
                }
                else
                {
                    e = 0;
                }
                a = e;
            }
            ushort b = (ushort)a;
            return b;
        }
        internal static ushort cdj()
        {
            // The sentinel value that cdi tests against.
            ushort a = 65535;
            return a;
        }
        internal static unsafe std._Container_proxy* cdl(std._Container_proxy* a)
        {
            *(int*)a = 0;
            *(int*)((byte*)a + 4) = 0;
            return a;
        }
        internal static unsafe std._Iterator_base12* bsv(std._Iterator_base12* a)
        {
            *(int*)a = 0;
            *(int*)((byte*)a + 4) = 0;
            return a;
        }
        internal static unsafe void cdm(std._Iterator_base12* a)
        {
        }
        internal static unsafe std.bm* btq(std.bm* a)
        {
            return a;
        }
        internal static unsafe void cdt(void* in_pVoid)
        {
            // Releases memory through GdipFree; cdv below does exactly the same.
            GdipFree(in_pVoid);
        }
        internal static unsafe void* cdu(uint in_size)
        {
            // Memory obtained here should be released with cdt or cdv, which call GdipFree.
            void* a = GdipAlloc(in_size);
            return a;
        }
        internal static unsafe void cdv(void* in_pVoid)
        {
            GdipFree(in_pVoid);
        }
        internal static unsafe Gdiplus.RectF* cdw(Gdiplus.RectF* a)
        {
            *(float*)((byte*)a + 12) = 0f;
            *(float*)((byte*)a + 8) = 0f;
            *(float*)((byte*)a + 4) = 0f;
            *(float*)a = 0f;
            return a;
        }
        internal static unsafe Gdiplus.RectF* cdw(Gdiplus.RectF* a, float x, float y, float width, float height)
        {
            *(float*)a = x;
            *(float*)((byte*)a + 4) = y;
            *(float*)((byte*)a + 8) = width;
            *(float*)((byte*)a + 12) = height;
            return a;
        }
        internal static unsafe Gdiplus.Rect* ccz(Gdiplus.Rect* a, int x, int y, int width, int height)
        {
            *(int*)a = x;
            *(int*)((byte*)a + 4) = y;
            *(int*)((byte*)a + 8) = width;
            *(int*)((byte*)a + 12) = height;
            return a;
        }
        internal static unsafe int cdx(Gdiplus.Rect* a)
        {
            int b = *(int*)a;
            return b;
        }
        internal static unsafe int cdy(Gdiplus.Rect* a)
        {
            int b = *(int*)((byte*)a + 4);
            return b;
        }
        internal static unsafe int cdz(Gdiplus.Rect* a)
        {
            // The right edge is x plus width; for example, x 10 and width 5 give 15.
            int b = *(int*)a + *(int*)((byte*)a + 8);
            return b;
        }
        internal static unsafe int cea(Gdiplus.Rect* a)
        {
            // The bottom edge is y plus height.
            int b = *(int*)((byte*)a + 4) + *(int*)((byte*)a + 12);
            return b;
        }
        internal static unsafe Gdiplus.Color* cec(Gdiplus.Color* e, byte a, byte r, byte g, byte b)
        {
            *(int*)e = unchecked((int)cee(a, r, g, b));
            return e;
        }
        internal static unsafe uint ced(Gdiplus.Color* a)
        {
            uint b;
            unchecked
            {
                b = (uint)(*(int*)a);
            }
            return b;
        }
        internal static uint cee(byte a, byte r, byte g, byte b)
        {
            // Packs the four bytes with alpha highest and blue lowest. For example, a 255, r 16, g
            // 32 and b 48 give 0xFF102030.
            uint e = b | (uint)g << 8 | (uint)r << 16 | (uint)a << 24;
            return e;
        }
        internal static unsafe void cef(Gdiplus.MetafileHeader* a, Gdiplus.Rect* rect)
        {
            *(int*)rect = *(int*)((byte*)a + 24);
            *(int*)((byte*)rect + 4) = *(int*)((byte*)a + 28);
            *(int*)((byte*)rect + 8) = *(int*)((byte*)a + 32);
            *(int*)((byte*)rect + 12) = *(int*)((byte*)a + 36);
        }
        internal static unsafe Gdiplus.Status ceh(Gdiplus.Image* a, Gdiplus.Status status)
        {
            Gdiplus.Status b;
            // A failure status is recorded in the image's last-status slot at offset 8, while Ok
            // leaves any earlier failure in place. Both branches return the status unchanged.
            if (status != Gdiplus.Status.Ok)
            {
                *(int*)((byte*)a + 8) = (int)status;
                b = status;
            }
            else
            {
                b = status;
            }
            return b;
        }
        internal static unsafe void cek(Gdiplus.Metafile* a)
        {
            // Cleanup of the metafile is done through the image base by cfq.
            cfq((Gdiplus.Image*)a);
        }
        internal static unsafe void ceo(Gdiplus.Brush* a, Gdiplus.GpBrush* nativeBrush)
        {
            *(int*)((byte*)a + 4) = (int)nativeBrush;
        }
        internal static unsafe Gdiplus.Status cep(Gdiplus.Brush* a, Gdiplus.Status status)
        {
            Gdiplus.Status b;
            // Same pattern as ceh, using the brush's status slot at offset 8.
            if (status != Gdiplus.Status.Ok)
            {
                *(int*)((byte*)a + 8) = (int)status;
                b = status;
            }
            else
            {
                b = status;
            }
            return b;
        }
        internal static unsafe void cet(Gdiplus.SolidBrush* a)
        {
            cel((Gdiplus.Brush*)a);
        }
        internal static unsafe void cev(Gdiplus.Graphics* a)
        {
            // The native graphics handle is the first word of the wrapper.
            GdipDeleteGraphics((Gdiplus.GpGraphics*)*(int*)a);
        }
        internal static unsafe Gdiplus.Status cew(Gdiplus.Graphics* a, Gdiplus.CompositingMode compositingMode)
        {
            // Each setter in this group calls the matching GDI+ function on the native handle. cfh
            // then records any failure before the status is returned.
            Gdiplus.Status b = cfh(a, GdipSetCompositingMode((Gdiplus.GpGraphics*)*(int*)a, compositingMode));
            return b;
        }
        internal static unsafe Gdiplus.Status cex(Gdiplus.Graphics* a, Gdiplus.CompositingQuality compositingQuality)
        {
            Gdiplus.Status b = cfh(a, GdipSetCompositingQuality((Gdiplus.GpGraphics*)*(int*)a, compositingQuality));
            return b;
        }
        internal static unsafe Gdiplus.Status cey(Gdiplus.Graphics* a, Gdiplus.TextRenderingHint newMode)
        {
            Gdiplus.Status b = cfh(a, GdipSetTextRenderingHint((Gdiplus.GpGraphics*)*(int*)a, newMode));
            return b;
        }
        internal static unsafe Gdiplus.Status cez(Gdiplus.Graphics* a, Gdiplus.InterpolationMode interpolationMode)
        {
            Gdiplus.Status b = cfh(a, GdipSetInterpolationMode((Gdiplus.GpGraphics*)*(int*)a, interpolationMode));
            return b;
        }
        internal static unsafe Gdiplus.Status cfa(Gdiplus.Graphics* a, Gdiplus.SmoothingMode smoothingMode)
        {
            Gdiplus.Status b = cfh(a, GdipSetSmoothingMode((Gdiplus.GpGraphics*)*(int*)a, smoothingMode));
            return b;
        }
        internal static unsafe Gdiplus.Status cfb(Gdiplus.Graphics* a, Gdiplus.PixelOffsetMode pixelOffsetMode)
        {
            Gdiplus.Status b = cfh(a, GdipSetPixelOffsetMode((Gdiplus.GpGraphics*)*(int*)a, pixelOffsetMode));
            return b;
        }
        internal static unsafe Gdiplus.Status cfc(Gdiplus.Graphics* a, Gdiplus.Color* color)
        {
            // The color is passed to GDI+ as its packed ARGB value, taken from ced.
            Gdiplus.Status b = cfh(a, GdipGraphicsClear((Gdiplus.GpGraphics*)*(int*)a, ced(color)));
            return b;
        }
        internal static unsafe Gdiplus.Status cfd(Gdiplus.Graphics* a, char* @string, int length, Gdiplus.Font* font, Gdiplus.RectF* layoutRect, Gdiplus.StringFormat* stringFormat, Gdiplus.Brush* brush)
        {
            Gdiplus.GpFont* b;
            Gdiplus.GpStringFormat* e;
            Gdiplus.GpBrush* f;
            // Each wrapper argument is turned into its native handle, and a null wrapper becomes a
            // null handle. The brush handle is read from offset 4, while the format and font
            // handles are the first word of their wrappers.
            if (brush != null)
            {
                f = (Gdiplus.GpBrush*)*(int*)((byte*)brush + 4);
            }
            else
            {
                f = null;
            }
            if (stringFormat != null)
            {
                e = (Gdiplus.GpStringFormat*)*(int*)stringFormat;
            }
            else
            {
                e = null;
            }
            if (font != null)
            {
                b = (Gdiplus.GpFont*)*(int*)font;
            }
            else
            {
                b = null;
            }
            Gdiplus.Status g = cfh(a, GdipDrawString((Gdiplus.GpGraphics*)*(int*)a, @string, length, b, layoutRect, e, f));
            return g;
        }
        internal static unsafe Gdiplus.Status cfe(Gdiplus.Graphics* a, char* @string, int length, Gdiplus.Font* font, Gdiplus.RectF* layoutRect, Gdiplus.RectF* boundingBox)
        {
            Gdiplus.GpFont* b;
            if (font != null)
            {
                b = (Gdiplus.GpFont*)*(int*)font;
            }
            else
            {
                b = null;
            }
            // Only the bounding box is requested; string format, characters fitted and lines
            // filled are all passed as null.
            Gdiplus.Status e = cfh(a, GdipMeasureString((Gdiplus.GpGraphics*)*(int*)a, @string, length, b, layoutRect, null, boundingBox, null, null));
            return e;
        }
        internal static unsafe Gdiplus.Status cff(Gdiplus.Graphics* a, Gdiplus.Image* image, Gdiplus.Rect* rect)
        {
            // Splits the rect into x, y, width and height and calls the integer overload below.
            Gdiplus.Status b = cff(a, image, *(int*)rect, *(int*)((byte*)rect + 4), *(int*)((byte*)rect + 8), *(int*)((byte*)rect + 12));
            return b;
        }
        internal static unsafe Gdiplus.Status cff(Gdiplus.Graphics* a, Gdiplus.Image* image, int x, int y, int width, int height)
        {
            Gdiplus.GpImage* b;
            if (image != null)
            {
                // The native image handle is read from offset 4 of the image wrapper, and a null
                // image becomes a null handle.
                b = (Gdiplus.GpImage*)*(int*)((byte*)image + 4);
            }
            else
            {
                b = null;
            }
            Gdiplus.Status e = cfh(a, GdipDrawImageRectI((Gdiplus.GpGraphics*)*(int*)a, b, x, y, width, height));
            return e;
        }
        internal static unsafe void cfg(Gdiplus.Graphics* a, Gdiplus.GpGraphics* graphics)
        {
            *(int*)a = (int)graphics;
        }
        internal static unsafe Gdiplus.Status cfh(Gdiplus.Graphics* a, Gdiplus.Status status)
        {
            Gdiplus.Status b;
            // Keeps only failures in the graphics last-status slot at offset 4, so a later
            // successful call does not clear an earlier error.
            if (status != Gdiplus.Status.Ok)
            {
                *(int*)((byte*)a + 4) = (int)status;
                b = status;
            }
            else
            {
                b = status;
            }
            return b;
        }
        internal static unsafe Gdiplus.Status cfj(Gdiplus.Metafile* a, Gdiplus.MetafileHeader* header)
        {
            // The native metafile handle is read from offset 4, and any failure is recorded
            // through ceh.
            Gdiplus.Status b = ceh((Gdiplus.Image*)a, GdipGetMetafileHeaderFromMetafile((Gdiplus.GpMetafile*)*(int*)((byte*)a + 4), header));
            return b;
        }
        internal static unsafe Gdiplus.FontFamily* cfk(Gdiplus.FontFamily* a, char* name, Gdiplus.FontCollection* fontCollection)
        {
            *(int*)a = 0;
            Gdiplus.GpFontCollection* b;
            if (fontCollection != null)
            {
                b = (Gdiplus.GpFontCollection*)*(int*)((byte*)fontCollection + 4);
            }
            else
            {
                b = null;
            }
            *(int*)((byte*)a + 4) = (int)GdipCreateFontFamilyFromName(name, b, (Gdiplus.GpFontFamily**)a);
            return a;
        }
        internal static unsafe void cfm(Gdiplus.FontFamily* a)
        {
            GdipDeleteFontFamily((Gdiplus.GpFontFamily*)*(int*)a);
        }
        internal static unsafe Gdiplus.Status cfn(Gdiplus.FontFamily* a)
        {
            // Returns the stored status and resets it to 0, so a second call reports 0 until
            // something records a new status.
            Gdiplus.Status b = (Gdiplus.Status)(*(int*)((byte*)a + 4));
            *(int*)((byte*)a + 4) = 0;
            Gdiplus.Status e = b;
            return e;
        }
        internal static unsafe void cfp(Gdiplus.Font* a)
        {
            GdipDeleteFont((Gdiplus.GpFont*)*(int*)a);
        }
        internal static unsafe Gdiplus.Status cfs(Gdiplus.Image* a, char* filename, _GUID* clsidEncoder, Gdiplus.EncoderParameters* encoderParams)
        {
            // Any failure is recorded on the image through ceh.
            Gdiplus.Status b = ceh(a, GdipSaveImageToFile((Gdiplus.GpImage*)*(int*)((byte*)a + 4), filename, clsidEncoder, encoderParams));
            return b;
        }
        internal static unsafe void cfv(Gdiplus.Image* a, Gdiplus.GpImage* nativeImage)
        {
            *(int*)((byte*)a + 4) = (int)nativeImage;
        }
        internal static unsafe void cfy(Gdiplus.Bitmap* a)
        {
            cfq((Gdiplus.Image*)a);
        }
        internal static unsafe Gdiplus.Status cfz(Gdiplus.Bitmap* a, float xdpi, float ydpi)
        {
            // The resolution is set on the native bitmap at offset 4, and a failure is recorded on
            // the image.
            Gdiplus.Status b = ceh((Gdiplus.Image*)a, GdipBitmapSetResolution((Gdiplus.GpBitmap*)*(int*)((byte*)a + 4), xdpi, ydpi));
            return b;
        }
        internal static unsafe Gdiplus.Status cga(uint* numEncoders, uint* size)
        {
            // First of the two steps for listing encoders: it reports the count and the byte size
            // to allocate. That size should then be passed to cgb.
            Gdiplus.Status a = GdipGetImageEncodersSize(numEncoders, size);
            return a;
        }
        internal static unsafe Gdiplus.Status cgb(uint numEncoders, uint size, Gdiplus.ImageCodecInfo* encoders)
        {
            // Fills a caller buffer of the size reported by cga; these results are not recorded in
            // any wrapper.
            Gdiplus.Status a = GdipGetImageEncoders(numEncoders, size, encoders);
            return a;
        }
        internal static unsafe void cgk(std.ht* a)
        {
            dfw((std.mm*)a);
        }
        internal static unsafe void cgl(std.hu* a)
        {
            // Both calls act on the sub-object at offset 80: dfy runs first, then gfu.
            dfy((std.hu*)((byte*)a + 80));
            gfu((std.bs*)((byte*)a + 80));
        }
        internal static unsafe void cgm(Pptx2Swf.XML.XmlStream.XmlCreate* a)
        {
            // Passes the string sub-object at offset 4 to bvb.
            bvb((std.bl*)((byte*)a + 4));
        }
        internal static void cgr(int hr)
        {
            // A negative HRESULT is a failure code, and _com_issue_error is called with it; zero
            // and positive values return quietly.
            if (hr < 0)
            {
                _com_issue_error(hr);
            }
        }
        internal static unsafe int cgs(uint uAugend, uint uAddend, uint* puResult)
        {
            int a;
            // Unsigned addition wraps around on overflow, and the wrapped sum is then smaller than
            // the addend. For example, 0xFFFFFFFF + 2 gives 1, which is less than 2. On failure
            // *puResult is left unwritten.
            if ((uAugend + uAddend) < uAddend)
            {
                unchecked
                {
                    a = ((int)(0x80070216));
                }
            }
            else
            {
                *puResult = uAugend + uAddend;
                a = 0;
            }
            return a;
        }
        internal static unsafe int cgt(uint uMultiplicand, uint uMultiplier, uint* puResult)
        {
            int a;
            unchecked
            {
                // The product is computed in 64 bits so that it cannot wrap. For example, 65536 ×
                // 65536 = 4294967296 is above the 32-bit maximum, so the error code is returned
                // and *puResult stays untouched.
                ulong b = (ulong)(uMultiplicand) * (ulong)(uMultiplier);
                if (b <= 4294967295UL)
                {
                    *puResult = ((uint)(b));
                    a = 0;
                }
                else
                {
                    a = ((int)(0x80070216));
                }
            }
            return a;
        }
        internal static unsafe _bstr_t* cgu(_bstr_t* a)
        {
            *(int*)a = 0;
            return a;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal static unsafe _bstr_t* cgu(_bstr_t* a, _bstr_t* s)
        {
            *(int*)a = *(int*)s;
            che(a);
            return a;
        }
        internal static unsafe void cgv(_bstr_t* a)
        {
            chf(a);
        }
        internal static unsafe _bstr_t* cgw(_bstr_t* a, _bstr_t* s)
        {
            // Without the self-check, chf would clear the slot and lose the shared data before it
            // could be taken again.
            if (a != s)
            {
                chf(a);
                *(int*)a = *(int*)s;
                che(a);
            }
            _bstr_t* b = a;
            return b;
        }
        internal static unsafe char* cgz(_bstr_t* a)
        {
            int e;
            // Returns the string pointer stored at the start of the data block, or null when there
            // is no block. cha below does the same.
            if (*(int*)a != 0)
            {
                e = *(int*)chk((_bstr_t.Data_t*)*(int*)a);
            }
            else
            {
                e = 0;
            }
            char* b = (char*)e;
            return b;
        }
        internal static unsafe char* cha(_bstr_t* a)
        {
            int e;
            if (*(int*)a != 0)
            {
                e = *(int*)chk((_bstr_t.Data_t*)*(int*)a);
            }
            else
            {
                e = 0;
            }
            char* b = (char*)e;
            return b;
        }
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool chb(_bstr_t* a, _bstr_t* str)
        {
            int e;
            // True when chg reports the two as equal, which includes a null string against an
            // empty one.
            if (chg(a, str) == 0)
            {
                e = 1;
            }
            else
            {
                e = 0;
            }
            bool b = e != 0;
            return b;
        }
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static unsafe bool chc(_bstr_t* a, _bstr_t* str)
        {
            int e;
            // True when the first string sorts before the second in chg order.
            if (chg(a, str) < 0)
            {
                e = 1;
            }
            else
            {
                e = 0;
            }
            bool b = e != 0;
            return b;
        }
        internal static unsafe uint chd(_bstr_t* a)
        {
            uint e;
            // A null data pointer has length 0; otherwise the length comes from chl.
            if (*(int*)a != 0)
            {
                e = chl((_bstr_t.Data_t*)*(int*)a);
            }
            else
            {
                e = 0u;
            }
            uint b = e;
            return b;
        }

        internal static unsafe void che(_bstr_t* a)
        {
            if (*(int*)a != 0)
            {
                // Called whenever a copy starts sharing the block; each call must be paired with a
                // later chf.
                chi((_bstr_t.Data_t*)*(int*)a);
            }
        }
        internal static unsafe void chf(_bstr_t* a)
        {
            // Hands the block to chj and clears the pointer, so calling this again does nothing.
            if (*(int*)a != 0)
            {
                chj((_bstr_t.Data_t*)*(int*)a);
                *(int*)a = 0;
            }
        }
        internal static unsafe int chg(_bstr_t* a, _bstr_t* str)
        {
            int b;
            // Identical data pointers, including two nulls, compare equal without looking at any
            // characters.
            if (*(int*)a == *(int*)str)
            {
                b = 0;
            }
            else if (*(int*)a == 0)
            {
                // A null string is equal to an empty one and sorts before any string that has
                // characters.
                if (chd(str) == 0u)
                {
                    b = 0;
                }
                else
                {
                    b = -1;
                }
            }
            else if (*(int*)str == 0)
            {
                if (chd(a) == 0u)
                {
                    b = 0;
                }
                else
                {
                    b = 1;
                }
            }
            else
            {
                // Two different, non-null blocks are compared character by character in chm.
                b = chm((_bstr_t.Data_t*)*(int*)a, (_bstr_t.Data_t*)*(int*)str);
            }
            return b;
        }
        internal static unsafe _bstr_t.Data_t* chh(_bstr_t.Data_t* a, char* s)
        {
            *(int*)((byte*)a + 4) = 0;
            *(int*)((byte*)a + 8) = 1;
            *(int*)a = (int)SysAllocString(s);
            // Only a null result for a non-null source is treated as a failure, because a null
            // source is expected to give null.
            if ((*(int*)a == 0) && (s != null))
            {
                _com_issue_error(unchecked((int)0x8007000E));
            }
            _bstr_t.Data_t* b = a;
            return b;
        }
        internal static unsafe _bstr_t.Data_t* chh(_bstr_t.Data_t* a, char* bstr, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool fCopy)
        {
            *(int*)((byte*)a + 4) = 0;
            *(int*)((byte*)a + 8) = 1;
            if (fCopy && (bstr != null))
            {
                *(int*)a = (int)SysAllocStringByteLen((sbyte*)bstr, SysStringByteLen(bstr));
                if (*(int*)a == 0)
                {
                    _com_issue_error(unchecked((int)0x8007000E));
                }
            }
            else
            {
                *(int*)a = (int)bstr;
            }
            _bstr_t.Data_t* b = a;
            return b;
        }
        internal static unsafe char** chk(_bstr_t.Data_t* a)
        {
            // The data block starts with the string pointer, so the block address can be read as
            // the address of that pointer.
            char** b = (char**)a;
            return b;
        }
        internal static unsafe uint chl(_bstr_t.Data_t* a)
        {
            uint e;
            if (*(int*)a != 0)
            {
                // SysStringLen gives the length in characters of the stored string.
                e = SysStringLen((char*)*(int*)a);
            }
            else
            {
                e = 0u;
            }
            uint b = e;
            return b;
        }

        internal static unsafe int chm(_bstr_t.Data_t* a, _bstr_t.Data_t* str)
        {
            uint b;
            char* e, f;
            uint g;
            uint h = SysStringLen((char*)*(int*)a);
            g = SysStringLen((char*)*(int*)str);
            b = h;
            // Compares only up to the shorter of the two lengths.
            if (b > g)
            {
                b = g;
            }

            f = (char*)*(int*)a;
            e = (char*)*(int*)str;

            while ((b--) != 0u)
            {
                ushort s = *f;
                int p = *e;
                ++e;
                ++f;
                if (s != p)
                {
                    // The first differing character decides the result, which is the difference
                    // between the two codes rather than just -1 or 1.
                    return s - p;
                }
            }

            int l;
            // When one string is the start of the other, the shorter one sorts first. For example,
            // "ab" against "abc" gives -1.
            if (h < g)
            {
                l = -1;
            }
            else
            {
                int t;
                if (h == g)
                {
                    t = 0;
                }
                else
                {
                    t = 1;
                }
                l = t;
            }

            return l;
        }
        internal static unsafe void* chn(uint sz)
        {
            void* a = @new(sz);
            return a;
        }
        internal static unsafe void cho(_bstr_t.Data_t* a)
        {
            chp(a);
        }
        internal static unsafe void chp(_bstr_t.Data_t* a)
        {
            if (*(int*)a != 0)
            {
                // Frees the string and zeroes its slot.
                SysFreeString((char*)*(int*)a);
                *(int*)a = 0;
            }
            // The buffer at offset 4 is freed separately through geo and its slot is zeroed.
            // Because both slots end up cleared, running this again frees nothing twice.
            if (*(int*)((byte*)a + 4) != 0)
            {
                geo((void*)*(int*)((byte*)a + 4));
                *(int*)((byte*)a + 4) = 0;
            }
        }
        internal static unsafe _variant_t* chq(_variant_t* a)
        {
            // Sets the variant to its empty state through VariantInit and returns the same
            // pointer.
            VariantInit((tagVARIANT*)a);
            return a;
        }
    }
