/*
 * Low-level helpers that work on native objects through raw pointers and fixed byte offsets: they
 * build and clear VARIANTs, read little-endian integers from a C file, shut down GDI+ and convert
 * colors and rectangles for it, and manage small native containers. Many methods are thin
 * destructors or copy routines that step to a member at a fixed offset and pass it to the next
 * routine, so a chain such as cla to clf to cln ends at a wide string 12 bytes in. Wide strings of
 * type std.bl keep their length at offset 16 and capacity at offset 20, while vectors keep begin
 * and end pointers at offsets 0 and 4. The COM smart-pointer wrappers hold one raw interface
 * pointer at offset 0, and most of their accessors raise a COM error through _com_issue_error when
 * it is zero. Optional-style holders keep a value at offset 0, a zeroed default at offset 4 and a
 * set flag at offset 8.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Builds a VARIANT in place from a 32-bit value, writing the type word at offset 0 and the
	/// value at offset 8; only types 0xA, 0xB and 3 are accepted, and any other type goes to
	/// _com_issue_error with a left unwritten.
	/// </summary>
	internal static unsafe _variant_t* chq(_variant_t* a, int lSrc, ushort vtSrc)
	{
		switch (vtSrc)
		{
			case 0xA:
			case 0xB:
			case 3:
				break;
			default:
				_com_issue_error(-2147024809);
				return a;
		}
		short b;
		if (vtSrc == 0xA)
		{
			*(short*)a = 0xA;
			*(int*)((byte*)a + 8) = lSrc;
		}
		else if (vtSrc == 0xB)
		{
			*(short*)a = 0xB;
			// For type 0xB the int shrinks to a 16-bit flag: any nonzero lSrc, such as 5, stores
			// -1, and zero stores 0.
			if (lSrc != 0)
			{
				b = -1;
			}
			else
			{
				b = 0;
			}
			*(short*)((byte*)a + 8) = b;
		}
		else
		{
			*(short*)a = 3;
			*(int*)((byte*)a + 8) = lSrc;
		}
		_variant_t* result = a;
		return result;
	}

	// Initializes a VARIANT as VT_INT.
	internal static unsafe _variant_t* chq(_variant_t* a, int iSrc)
	{
		*(short*)a = 0x16;
		*(int*)((byte*)a + 8) = iSrc;
		return a;
	}

	// Clears a VARIANT's previous value.
	internal static unsafe void chr(_variant_t* a)
	{
		cgr(VariantClear((tagVARIANT*)a));
	}

	/// <summary>
	/// Moves a VARIANT instead of copying it: a's old contents are cleared first, then all 16 bytes
	/// are overwritten from varSrc.
	/// </summary>
	internal static unsafe void chs(_variant_t* a, tagVARIANT* varSrc)
	{
		chr(a);
		// After the raw copy the source's type word is zeroed, so varSrc no longer claims the
		// value and clearing it later cannot release what a now holds.
		memcpy_s((void*)a, 0x10u, (void*)varSrc, 0x10u);
		*(short*)varSrc = 0;
	}

	// Clears a _variant_t object.
	internal static unsafe void cht(_variant_t* a)
	{
		// Unlike chr, the result of VariantClear is dropped here instead of being handed to cgr.
		VariantClear((tagVARIANT*)a);
	}

	// Deletes a value in the _bstr_t at a specified address.
	internal static unsafe void* chw(_bstr_t.Data_t* a, uint A_0)
	{
		// The data is torn down by cho first; its memory is freed only when bit 0 of A_0 is set,
		// so 0 destroys in place and 1 also deletes, and the address is returned either way.
		cho(a);
		if ((A_0 & 1u) != 0u)
		{
			delete((void*)a);
		}
		void* result = (void*)a;
		return result;
	}

	// Constructs an exception of a given type.
	internal static unsafe Exception* bzo(Exception* a, EExceptionType errorType)
	{
		*(int*)a = (int)errorType;
		// The type code fills the first 4 bytes and an embedded member starts at offset 4; caq
		// sets it up here and cil later releases it through car.
		caq((std.eu*)((byte*)a + 4));
		return a;
	}

	// Return the exception type enum value of a given exception.
	internal static unsafe EExceptionType cia(Exception* a)
	{
		EExceptionType result = (EExceptionType)(*(int*)a);
		return result;
	}

	internal static unsafe boost._bi.list0* cic(boost._bi.list0* a)
	{
		return a;
	}

	/// <summary>
	/// Resets to empty by zeroing both 4-byte words; cif then reports true.
	/// </summary>
	internal static unsafe boost.function_base* cie(boost.function_base* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		return a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool cif(boost.function_base* a)
	{
		bool result;
		// Only the first word decides emptiness; the second is not read.
		if (*(int*)a == 0)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	internal static void cig()
	{
		// The DPI is cached in the shared field Module1.bha, replacing any earlier value.
		Module1.bha = GetDisplayDPI();
	}

	// Reads a little-endian 16-bit value from a file.
	internal static unsafe ushort cii(_iobuf* f)
	{
		ushort result;
		byte b;
		// The first byte is the low byte: 0x34 then 0x12 gives 0x1234. End of file is not told
		// apart, since getc's -1 truncates to 0xFF.
		byte a = (byte)getc(f);
		b = (byte)getc(f);
		result = (ushort)((uint)a | (uint)b << 8);
		return result;
	}

	// Reads a little-endian 32-bit value from a file.
	internal static unsafe uint cij(_iobuf* f)
	{
		uint result;
		ushort b;
		// The low 16 bits come first: bytes 78 56 34 12 give 0x12345678.
		ushort a = cii(f);
		b = cii(f);
		result = a | (uint)b << 16;
		return result;
	}

	// Frees dynamic memory in an exeption object.
	internal static unsafe void cil(Exception* a)
	{
		car((std.eu*)((byte*)a + 4));
	}

	internal static unsafe void cim(png_struct_def* p_png, sbyte* p_msg)
	{
	}

	internal static void stopGdiPlus()
	{
		// Shutdown runs only when startup was recorded as Ok; the token is then cleared and the
		// status reset, so a second call does nothing.
		if (Module1.bix == Gdiplus.Status.Ok)
		{
			GdiplusShutdown(Module1.blq);
			Module1.blq = 0u;
			Module1.bix = Gdiplus.Status.GdiplusNotInitialized;
		}
	}

	// Converts an RGB integer value to a GDI+ Color value
	internal static unsafe Gdiplus.Color* GetGdiPlusColorFromRGB(Gdiplus.Color* a, int rgb, float transparency, [MarshalAs(UnmanagedType.U1)] bool isBGR)
	{
		byte b4;
		Gdiplus.Color* result;
		byte b3;
		// Channels are split out as bits 16-23, 8-15 and 0-7; 0x112233 gives b2 0x11, b3 0x22, b4
		// 0x33.
		byte b2 = (byte)((rgb & 0xFF0000) >> 0x10);
		b3 = (byte)((rgb & 0xFF00) >> 0x8);
		b4 = (byte)(rgb & 0xFF);
		// Alpha is 255 times (1 - transparency), truncated and masked to a byte: 0 gives 255 and
		// 0.25 gives 191. With isBGR the three channel bytes reach cec in reverse order (b4, b3,
		// b2).
		if (isBGR)
		{
			cec(a, (byte)((uint)(255.0 * (1.0 - (double)transparency)) & 0xFFu), b4, b3, b2);
			result = a;
		}
		else
		{
			cec(a, (byte)((uint)(255.0 * (1.0 - (double)transparency)) & 0xFFu), b2, b3, b4);
			result = a;
		}
		return result;
	}

	// Converts a GDI+ Rect value to a GDI+ RectF value
	internal static unsafe Gdiplus.RectF* GetGdiPlusRectFFromRect(Gdiplus.RectF* a, Gdiplus.Rect* rect)
	{
		// The Rect's four ints at offsets 0, 4, 8 and 12 go to cdw in that order as floats, so
		// (10, 20, 300, 40) becomes (10f, 20f, 300f, 40f).
		cdw(a, (float)(*(int*)rect), (float)(*(int*)((byte*)rect + 4)), (float)(*(int*)((byte*)rect + 8)), (float)(*(int*)((byte*)rect + 12)));
		Gdiplus.RectF* result = a;
		return result;
	}

	// Converts a size to a RectF value
	internal static unsafe Gdiplus.RectF* GetGdiPlusRectFFromSize(Gdiplus.RectF* a, float width, float height)
	{
		// The rectangle always sits at the origin; only width and height vary.
		cdw(a, 0f, 0f, width, height);
		Gdiplus.RectF* result = a;
		return result;
	}

	// Default constructor.
	internal static unsafe ATL.CAtlReleaseManagedClassFactories* cjx(ATL.CAtlReleaseManagedClassFactories* a)
	{
		return a;
	}

	internal static unsafe void cke(std.hv* a)
	{
		// Two teardown steps, dic then gfu, run on the same member 104 bytes in, viewed first as
		// std.hv and then as std.bs.
		dic((std.hv*)((byte*)a + 104));
		gfu((std.bs*)((byte*)a + 104));
	}

	internal static unsafe void ckk(sbyte* str, uint err, _com_error* comErr)
	{
	}

	internal static unsafe void ckw(std.ie* a)
	{
		dhq((std.ms*)a);
	}

	internal static unsafe void cla(boost._bi.ih* a)
	{
		// clf reaches a std.bl at its own offset 8 and hands it to bvb, so the string released
		// lies 4 + 8 = 12 bytes into an ih.
		clf((boost._bi.io*)((byte*)a + 4));
	}

	internal static unsafe void clb(boost.ii* a)
	{
		dmj((boost.mx*)a);
	}

	internal static unsafe void clc(boost._bi.ij* a)
	{
		// Same descent: clh's own member at offset 4 is released by clp through dme, 8 bytes into
		// an ij.
		clh((boost._bi.ip*)((byte*)a + 4));
	}

	internal static unsafe void cld(boost._bi.ik* a)
	{
		// Through clj this reaches cln, so the string released lies 12 bytes into an ik.
		clj((boost._bi.iq*)((byte*)a + 4));
	}

	internal static unsafe void cle(boost._bi.im* a)
	{
		// cll passes its offset-4 member to cls and dmq, so the target lies 8 bytes into an im.
		cll((boost._bi.ir*)((byte*)a + 4));
	}

	internal static unsafe void clf(boost._bi.io* a)
	{
		cln((boost._bi.it*)((byte*)a + 8));
	}

	internal static unsafe void clh(boost._bi.ip* a)
	{
		clp((boost._bi.iu*)((byte*)a + 4));
	}

	internal static unsafe void clj(boost._bi.iq* a)
	{
		cln((boost._bi.it*)((byte*)a + 8));
	}

	internal static unsafe void cll(boost._bi.ir* a)
	{
		cls((boost._bi.iv*)((byte*)a + 4));
	}

	internal static unsafe void cln(boost._bi.it* a)
	{
		// Shared endpoint of the clf, clj, clz and cnc chains: the whole object is treated as a
		// std.bl and released with bvb.
		bvb((std.bl*)a);
	}

	internal static unsafe void clp(boost._bi.iu* a)
	{
		dme((ig*)a);
	}

	internal static unsafe void cls(boost._bi.iv* a)
	{
		dmq((il*)a);
	}

	internal static unsafe boost._bi.it* clu(boost._bi.it* a, boost._bi.it* A_0)
	{
		// Copy routines mirror the destructors: both sides are viewed as the wrapped type, the
		// copy is delegated, and a is returned so calls can chain.
		buz((std.bl*)a, (std.bl*)A_0);
		return a;
	}

	internal static unsafe boost._bi.iu* clv(boost._bi.iu* a, boost._bi.iu* A_0)
	{
		dmc((ig*)a, (ig*)A_0);
		return a;
	}

	internal static unsafe boost._bi.iv* clw(boost._bi.iv* a, boost._bi.iv* A_0)
	{
		dmo((il*)a, (il*)A_0);
		return a;
	}

	internal static unsafe void cly(boost._bi.iw* a)
	{
		// clz finds the string at offset 12, so the std.bl released lies 16 bytes into an iw.
		clz((boost._bi.ix*)((byte*)a + 4));
	}

	internal static unsafe void clz(boost._bi.ix* a)
	{
		cln((boost._bi.it*)((byte*)a + 12));
	}

	internal static unsafe void cmd(boost._bi.iz* a)
	{
		// Three levels deep: offset 4 of iz, offset 4 of jb, then dli on the iy view, 8 bytes in
		// overall.
		cmf((boost._bi.jb*)((byte*)a + 4));
	}

	internal static unsafe void cme(boost._bi.ja* a)
	{
		cmh((boost._bi.jc*)((byte*)a + 4));
	}

	internal static unsafe void cmf(boost._bi.jb* a)
	{
		cmj((boost._bi.jd*)((byte*)a + 4));
	}

	internal static unsafe void cmj(boost._bi.jd* a)
	{
		dli((iy*)a);
	}

	internal static unsafe boost._bi.jd* cmm(boost._bi.jd* a, boost._bi.jd* A_0)
	{
		dlg((iy*)a, (iy*)A_0);
		return a;
	}

	internal static unsafe void cms(PptImageExporter.ShapeCatalog* a)
	{
		// Tearing down a ShapeCatalog means only passing its leading _bstr_t to cgv.
		cgv((_bstr_t*)a);
	}

	internal static unsafe void cmt(boost._bi.jg* a)
	{
		cmy((boost._bi.jl*)((byte*)a + 4));
	}

	internal static unsafe void cmu(boost._bi.jh* a)
	{
		cna((boost._bi.jm*)((byte*)a + 4));
	}

	internal static unsafe void cmv(boost._bi.ji* a)
	{
		// cnc finds a std.bl at its offset 12, so this clears the string 16 bytes into a ji.
		cnc((boost._bi.jn*)((byte*)a + 4));
	}

	internal static unsafe void* cmw(PptImageExporter.ShapeCatalog* a, uint A_0)
	{
		// Same destroy-then-maybe-delete pattern as chw, with bit 0 of A_0 deciding whether the
		// memory is freed.
		cms(a);
		if ((A_0 & 1u) != 0u)
		{
			delete((void*)a);
		}
		void* result = (void*)a;
		return result;
	}

	internal static unsafe void cmx(boost._bi.jk* a)
	{
		cne((boost._bi.jo*)((byte*)a + 4));
	}

	internal static unsafe void cnc(boost._bi.jn* a)
	{
		cln((boost._bi.it*)((byte*)a + 12));
	}

	internal static unsafe void cng(boost._bi.jp* a)
	{
		// These wrappers need no offset: the bound value is viewed directly as hw, std.jf or
		// std.jj and handed to its teardown routine.
		dig((hw*)a);
	}

	internal static unsafe void cnh(boost._bi.jq* a)
	{
		dgt((std.jf*)a);
	}

	internal static unsafe void cnl(boost._bi.jr* a)
	{
		dnd((std.jj*)a);
	}

	internal static unsafe boost._bi.jp* cnn(boost._bi.jp* a, boost._bi.jp* A_0)
	{
		// The hw overload of die copies the interface pointer word and then calls dvx on a.
		die((hw*)a, (hw*)A_0);
		return a;
	}

	internal static unsafe boost._bi.jq* cno(boost._bi.jq* a, boost._bi.jq* A_0)
	{
		dgr((std.jf*)a, (std.jf*)A_0);
		return a;
	}

	internal static unsafe boost._bi.jr* cnp(boost._bi.jr* a, boost._bi.jr* A_0)
	{
		dnc((std.jj*)a, (std.jj*)A_0);
		return a;
	}

	internal static unsafe void cnv(boost._bi.js* a)
	{
		// cnv through cnz each forward their offset-4 member, every one to a routine for a
		// different type.
		coa((boost._bi.jx*)((byte*)a + 4));
	}

	internal static unsafe void cnw(boost._bi.jt* a)
	{
		coc((boost._bi.jy*)((byte*)a + 4));
	}

	internal static unsafe void cnx(boost._bi.ju* a)
	{
		coe((boost._bi.jz*)((byte*)a + 4));
	}

	internal static unsafe void cny(boost._bi.jv* a)
	{
		cog((boost._bi.ka*)((byte*)a + 4));
	}

	internal static unsafe void cnz(boost._bi.jw* a)
	{
		coi((boost._bi.kb*)((byte*)a + 4));
	}

	internal static unsafe void cpo(boost.ke* a)
	{
		// Only the shared_count at offset 4 is released; the pointer word at offset 0 is left as
		// is.
		bts((boost.detail.shared_count*)((byte*)a + 4));
	}

	internal static unsafe void cps(PptImageExporter.SmartArtTagInfo* a)
	{
		// A SmartArtTagInfo begins with a std.jf vector, so it is torn down through the same dgt
		// path.
		dgt((std.jf*)a);
	}

	internal static unsafe void* cpz(PptImageExporter.tagInfo* a, uint A_0)
	{
		cph(a);
		if ((A_0 & 1u) != 0u)
		{
			delete((void*)a);
		}
		void* result = (void*)a;
		return result;
	}

	internal static unsafe boost.bo* cqk(boost.bo* a, boost.bo* A_0)
	{
		*(int*)a = *(int*)A_0;
		// The pointer word at offset 0 is copied directly, and the shared_count at offset 4 is
		// copied through btr.
		btr((boost.detail.shared_count*)((byte*)a + 4), (boost.detail.shared_count*)((byte*)A_0 + 4));
		return a;
	}

	internal static unsafe void cqq(std.kf* a)
	{
		dtb((std.ng*)a);
	}

	internal static unsafe void cqr(std.kg* a)
	{
		dte((std.nh*)a);
	}

	internal static unsafe void cqt(PptImageExporter* a, std.bl* inTag)
	{
		// The exporter's std.bl member 144 bytes in is passed to gky together with inTag.
		gky((std.bl*)((byte*)a + 144), inTag);
	}

	internal static unsafe std.bl* bva(std.bl* a, char* _Ptr)
	{
		std.bl* result = bvo(a, _Ptr);
		return result;
	}

	internal static unsafe std.bl* dfh(std.bl* a, std.bl* _Right)
	{
		std.bl* result = dfi(a, _Right);
		return result;
	}

	internal static unsafe std.bl* dfh(std.bl* a, char* _Ptr)
	{
		std.bl* result = dfi(a, _Ptr);
		return result;
	}

	internal static unsafe std.bl* dfh(std.bl* a, [MarshalAs(UnmanagedType.U2)] char _Ch)
	{
		// A single character is appended as a run of length 1 through the count-and-character
		// overload.
		std.bl* result = dfi(a, 1u, _Ch);
		return result;
	}

	internal static unsafe std.bl* dfi(std.bl* a, char* _Ptr)
	{
		// ccw measures the null-terminated _Ptr, and that length travels with it to the
		// three-argument overload.
		std.bl* result = dfi(a, _Ptr, ccw(_Ptr));
		return result;
	}

	internal static unsafe std.bl* dfi(std.bl* a, uint _Count, [MarshalAs(UnmanagedType.U2)] char _Ch)
	{
		// When the room left under Module1.zc, the limit minus the length, is not greater than
		// _Count, bwr is called first; a request exactly equal to the room also calls it.
		if ((uint)((int)Module1.zc - *(int*)((byte*)a + 16)) <= _Count)
		{
			bwr(a);
		}
		// A zero count changes nothing. Otherwise length 5 and count 3 give 8: bwp must succeed,
		// then dtu fills positions 5 to 7 with _Ch and bwo records 8.
		if (0u < _Count)
		{
			uint num = (uint)(*(int*)((byte*)a + 16)) + _Count;
			if (bwp(a, num, false))
			{
				dtu(a, (uint)(*(int*)((byte*)a + 16)), _Count, _Ch);
				bwo(a, num);
			}
		}
		std.bl* result = a;
		return result;
	}

	internal static unsafe void dfj(std.bl* a)
	{
		// Empties the string by writing length 0 through bwo; the capacity word is not touched.
		bwo(a, 0u);
	}

	internal static unsafe char* dfk(std.bl* a, uint _Off)
	{
		// Characters are 2 bytes wide, so _Off 3 lies 6 bytes past the buffer start that gla
		// returns.
		char* result = (char*)((byte*)gla((std.ce*)a) + (int)(_Off * 2u));
		return result;
	}

	internal static unsafe uint dfl(std.bl* a)
	{
		uint result = (uint)(*(int*)((byte*)a + 16));
		return result;
	}

	internal static unsafe void dfm(std.bl* a, uint _Newcap)
	{
		// Capacity changes only when _Newcap is at least the length and differs from the capacity
		// at offset 20; the length is saved before bwp runs and written back by bwo if it
		// succeeds.
		if ((uint)(*(int*)((byte*)a + 16)) <= _Newcap && *(int*)((byte*)a + 20) != (int)_Newcap)
		{
			uint num = (uint)(*(int*)((byte*)a + 16));
			if (bwp(a, _Newcap, true))
			{
				bwo(a, num);
			}
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dfn(std.bl* a)
	{
		bool result;
		// Empty exactly when the length at offset 16 is zero.
		if (*(int*)((byte*)a + 16) == 0)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	internal static unsafe uint dfo(std.bl* a, char* _Ptr, uint _Off)
	{
		// dfo and dfp both measure _Ptr with ccw and forward it, _Off and that length to their
		// four-argument overloads.
		uint result = dfo(a, _Ptr, _Off, ccw(_Ptr));
		return result;
	}

	internal static unsafe uint dfp(std.bl* a, char* _Ptr, uint _Off)
	{
		uint result = dfp(a, _Ptr, _Off, ccw(_Ptr));
		return result;
	}

	internal static unsafe std.ht* dfr(std.ht* a)
	{
		// The std.ht routines here all pass a on as std.mm; dfs first runs the value through eut.
		dtv((std.mm*)a);
		return a;
	}

	internal static unsafe void dfs(std.ht* a, std.bl* _Val)
	{
		dtw((std.mm*)a, eut(_Val));
	}

	internal static unsafe uint dft(std.ht* a)
	{
		uint result = dtx((std.mm*)a);
		return result;
	}

	internal static unsafe std.bl* dfu(std.ht* a)
	{
		std.bl* result = dty((std.mm*)a);
		return result;
	}

	internal static unsafe void glb(std.ht* a, std.bl* _Val)
	{
		glf((std.mm*)a, _Val);
	}

	internal static unsafe void dfv(std.ht* a)
	{
		dtz((std.mm*)a);
	}

	internal static unsafe std.mn* dfz(std.hu* a)
	{
		// The std.mn part of a std.hu starts 4 bytes in.
		std.mn* result = (std.mn*)((byte*)a + 4);
		return result;
	}

	internal static unsafe ushort dgf(std.mn* a)
	{
		ushort result;
		// With no current pointer the result is cdj; if the current pointer is below ggf, the
		// character there is returned through cdg.
		if (ggc((std.bq*)a) == null)
		{
			result = cdj();
		}
		else if (ggc((std.bq*)a) < ggf((std.bq*)a))
		{
			result = cdg(ggc((std.bq*)a));
		}
		else if ((*(int*)((byte*)a + 60) & 4) != 0 || gge((std.bq*)a) == null || gge((std.bq*)a) <= ggc((std.bq*)a) && (uint)(*(int*)((byte*)a + 56)) <= (uint)ggc((std.bq*)a))
		{
			result = cdj();
		}
		else
		{
			// The mark only moves forward: with current 100, gge 120 and mark 110 it becomes 120,
			// and ggh resets the area from ggb and the current pointer to end at 120, so the
			// character at the current position can be read.
			if ((uint)(*(int*)((byte*)a + 56)) < (uint)gge((std.bq*)a))
			{
				*(int*)((byte*)a + 56) = (int)gge((std.bq*)a);
			}
			ggh((std.bq*)a, ggb((std.bq*)a), ggc((std.bq*)a), *(int*)((byte*)a + 56));
			result = cdg(ggc((std.bq*)a));
		}
		return result;
	}

	// Initializes an _com_dispatch_raw_driver object in place.
	internal static unsafe ks* dgi(ks* a, IDispatch* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
	{
		*(int*)a = (int)pInterface;
		// The pointer is stored first; dug runs on it only when fAddRef is true, and with false
		// the stored pointer is taken as is.
		if (fAddRef)
		{
			dug(a);
		}
		return a;
	}

	// Releases an _com_dispatch_raw_driver object’s smart pointer to an
	// IDispatch interface.
	internal static unsafe void dgj(ks* a)
	{
		duf(a);
	}

	// Default constructor
	internal static unsafe Pptx2Swf.mo* dgk(Pptx2Swf.mo* a)
	{
		*(int*)((byte*)a + 4) = 0;
		*(sbyte*)((byte*)a + 8) = 0;
		*(sbyte*)((byte*)a + 9) = 0;
		return a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dgl(Pptx2Swf.mo* a)
	{
		bool result;
		// The byte at offset 8 is the set flag; dgk clears it and dgn sets it.
		result = (*(byte*)((byte*)a + 8) != 0);
		return result;
	}

	internal static unsafe MsoShadowStyle* dgm(Pptx2Swf.mo* a)
	{
		MsoShadowStyle* result;
		// With no value set the address of offset 4 is returned, which dgk zeroed, so an unset
		// holder reads as 0 instead of the unset word at offset 0.
		if (*(byte*)((byte*)a + 8) != 0)
		{
			result = (MsoShadowStyle*)((void*)a);
		}
		else
		{
			result = (MsoShadowStyle*)((byte*)a + 4);
		}
		return result;
	}

	/// <summary>
	/// Sets the flag and copies the 4-byte value to offset 0; offset 4 keeps its zero.
	/// </summary>
	internal static unsafe Pptx2Swf.mo* dgn(Pptx2Swf.mo* a, MsoShadowStyle* rhs)
	{
		*(sbyte*)((byte*)a + 8) = 1;
		*(int*)a = *(int*)rhs;
		Pptx2Swf.mo* result = a;
		return result;
	}

	// Default constructor
	internal static unsafe Pptx2Swf.mp* dgo(Pptx2Swf.mp* a)
	{
		*(int*)((byte*)a + 4) = 0;
		*(sbyte*)((byte*)a + 8) = 0;
		*(sbyte*)((byte*)a + 9) = 0;
		return a;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dgp(Pptx2Swf.mp* a)
	{
		bool result;
		result = (*(byte*)((byte*)a + 8) != 0);
		return result;
	}

	/// <summary>
	/// Same as dgn, for an animation-effect value.
	/// </summary>
	internal static unsafe Pptx2Swf.mp* dgq(Pptx2Swf.mp* a, PPT.MsoAnimEffect* rhs)
	{
		*(sbyte*)((byte*)a + 8) = 1;
		*(int*)a = *(int*)rhs;
		Pptx2Swf.mp* result = a;
		return result;
	}

	internal static unsafe void dgt(std.jf* a)
	{
		dul(a);
	}

	internal static unsafe std.mq* dgu(std.jf* a, std.mq* b)
	{
		// dgu and dgv build an iterator into b through edf, from the begin word at offset 0 and
		// the end word at offset 4 respectively.
		edf(b, *(int*)a, (std._Container_base0*)a);
		std.mq* result = b;
		return result;
	}

	internal static unsafe std.mq* dgv(std.jf* a, std.mq* b)
	{
		edf(b, *(int*)((byte*)a + 4), (std._Container_base0*)a);
		std.mq* result = b;
		return result;
	}

	internal static unsafe uint dgw(std.jf* a)
	{
		// Elements are 92 bytes: begin 1000 and end 1184 give 184 / 92 = 2.
		uint result = (uint)((*(int*)((byte*)a + 4) - *(int*)a) / 92);
		return result;
	}

	internal static unsafe PptImageExporter.tagInfo* dgx(std.jf* a, uint _Pos)
	{
		// A _Pos at or past the size, such as 2 with size 2, calls dum before the address is
		// formed.
		if (dgw(a) <= _Pos)
		{
			dum(a);
		}
		PptImageExporter.tagInfo* result = (PptImageExporter.tagInfo*)(*(int*)a + (int)(_Pos * 92u));
		return result;
	}

	internal static unsafe void dgy(std.jf* a)
	{
		// dui runs over begin to end, then end is set back to begin so the size becomes 0.
		gex((std._Container_base0*)a);
		dui(a, *(int*)a, *(int*)((byte*)a + 4));
		*(int*)((byte*)a + 4) = *(int*)a;
	}

	internal static unsafe la* dgz(la* a)
	{
		*(int*)a = 0;
		return a;
	}

	// Initializes an _com_ptr_t object from a raw interface pointer.
	internal static unsafe la* dgz(la* a, PPT._Application* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
	{
		*(int*)a = (int)pInterface;
		if (fAddRef)
		{
			dut(a);
		}
		return a;
	}

	// Releases an _com_ptr_t object’s interface pointer.
	internal static unsafe void dha(la* a)
	{
		dus(a);
	}

	// Returns a raw interface pointer without AddRefing it.
	internal static unsafe PPT._Application* dhb(la* a)
	{
		// A zero pointer is reported through _com_issue_error rather than handed out.
		if (*(int*)a == 0)
		{
			_com_issue_error(-2147467261);
		}
		PPT._Application* result = (PPT._Application*)(*(int*)a);
		return result;
	}

	// Default constructor. It sets the interface pointer to point to NULL.
	internal static unsafe hx* dhd(hx* a)
	{
		*(int*)a = 0;
		return a;
	}

	// Initializes an _com_ptr_t object with the value NULL. An error occurs
	// when the object is initialized with a nonzero value.
	internal static unsafe hx* dhd(hx* a, int @null)
	{
		*(int*)a = 0;
		// a is nulled before the argument is checked, so it holds null even on the error path.
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		hx* result = a;
		return result;
	}

	// Copy constructor.
	// Creates a new _com_ptr_t object from an existing _com_ptr_t object
	internal static unsafe hx* dhd(hx* a, hx* cp)
	{
		*(int*)a = *(int*)cp;
		// Both holders end up with the same pointer, and duw runs on the new one.
		duw(a);
		return a;
	}

	// Initializes an _com_ptr_t object from a raw interface pointer.
	internal static unsafe hx* dhd(hx* a, PPT._Presentation* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
	{
		*(int*)a = (int)pInterface;
		if (fAddRef)
		{
			duw(a);
		}
		return a;
	}

	// Assigns an interface pointer to anther _com_ptr_t object.
	internal static unsafe hx* dhe(hx* a, hx* cp)
	{
		// Assignment is delegated to duu with the raw pointer read from cp.
		hx* result = duu(a, *(int*)cp);
		return result;
	}

	// Releases an _com_ptr_t object’s interface pointer.
	internal static unsafe void dhf(hx* a)
	{
		duv(a);
	}

	// Returns a raw interface pointer without AddRefing it.
	internal static unsafe PPT._Presentation* dhg(hx* a)
	{
		if (*(int*)a == 0)
		{
			_com_issue_error(-2147467261);
		}
		PPT._Presentation* result = (PPT._Presentation*)(*(int*)a);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dhh(hx* a)
	{
		bool result;
		if (*(int*)a != 0)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dhi(hx* a, int @null)
	{
		// A nonzero argument raises a COM error; the result is then true only when the held
		// pointer is zero, the opposite of dhh.
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		bool result;
		if (*(int*)a == 0)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	// Default constructor. It sets the interface pointer to point to NULL.
	internal static unsafe kv* dhj(kv* a)
	{
		*(int*)a = 0;
		return a;
	}

	// Initializes an _com_ptr_t object from a raw interface pointer.
	internal static unsafe kv* dhj(kv* a, PPT.DocumentWindow* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
	{
		*(int*)a = (int)pInterface;
		if (fAddRef)
		{
			duz(a);
		}
		return a;
	}

	// Assigns an interface pointer to anther _com_ptr_t object.
	internal static unsafe kv* dhk(kv* a, kv* cp)
	{
		kv* result = dux(a, *(int*)cp);
		return result;
	}

	// Releases an _com_ptr_t object’s interface pointer.
	internal static unsafe void dhl(kv* a)
	{
		duy(a);
	}

	// Returns a raw interface pointer without AddRefing it.
	internal static unsafe PPT.DocumentWindow* dhm(kv* a)
	{
		if (*(int*)a == 0)
		{
			_com_issue_error(-2147467261);
		}
		PPT.DocumentWindow* result = (PPT.DocumentWindow*)(*(int*)a);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dhn(kv* a)
	{
		bool result;
		if (*(int*)a != 0)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	internal static unsafe void dhr(std.ms* a)
	{
		// dvd receives a and the word dvg points at; then the words behind dvg, dve and dvf all
		// take a's first word, and the count at offset 4 becomes 0.
		dvd(a, *(int*)dvg(a));
		*(int*)dvg(a) = *(int*)a;
		*(int*)dve(a) = *(int*)a;
		*(int*)dvf(a) = *(int*)a;
		*(int*)((byte*)a + 4) = 0;
	}

	/// <summary>
	/// Leaves the holder unset: the default at offset 4 and the flag at offset 8 are zeroed; dht
	/// later sets the flag and copies *p_value to offset 0.
	/// </summary>
	internal static unsafe mt* dhs(mt* a)
	{
		*(int*)((byte*)a + 4) = 0;
		*(sbyte*)((byte*)a + 8) = 0;
		return a;
	}

	internal static unsafe mt* dht(mt* a, int* p_value)
	{
		*(sbyte*)((byte*)a + 8) = 1;
		*(int*)a = *p_value;
		mt* result = a;
		return result;
	}

	internal static unsafe int* dhu(mt* a)
	{
		// The value slot is returned regardless of the flag; dhv reports whether dht has filled
		// it.
		int* result = (int*)a;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dhv(mt* a)
	{
		bool result;
		result = (*(byte*)((byte*)a + 8) != 0);
		return result;
	}

	internal static unsafe void dhx(std.mu* a)
	{
		dvp(a);
	}

	internal static unsafe uint dhy(std.mu* a)
	{
		// Elements are 4-byte ints, so 40 bytes between begin and end give 40 >> 2 = 10.
		uint result = (uint)(*(int*)((byte*)a + 4) - *(int*)a >> 2);
		return result;
	}

	internal static unsafe int* dhz(std.mu* a, uint _Pos)
	{
		// A _Pos at or past the size calls dvq first; the address is then begin plus 4 * _Pos.
		if (dhy(a) <= _Pos)
		{
			dvq(a);
		}
		int* result = (int*)(*(int*)a + (int)(_Pos * 4u));
		return result;
	}

	internal static unsafe hw* die(hw* a)
	{
		*(int*)a = 0;
		return a;
	}

	// Initializes an _com_ptr_t object with the value NULL. An error occurs
	// when the object is initialized with a nonzero value.
	internal static unsafe hw* die(hw* a, int @null)
	{
		*(int*)a = 0;
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		hw* result = a;
		return result;
	}

	// Copy constructor.
	// Creates a new _com_ptr_t object from an existing _com_ptr_t object
	internal static unsafe hw* die(hw* a, hw* cp)
	{
		*(int*)a = *(int*)cp;
		dvx(a);
		return a;
	}

	// Initializes an _com_ptr_t object from a raw interface pointer.
	internal static unsafe hw* die(hw* a, PPT.Shape* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
	{
		*(int*)a = (int)pInterface;
		if (fAddRef)
		{
			dvx(a);
		}
		return a;
	}

	// Assigns an interface pointer to anther _com_ptr_t object.
	internal static unsafe hw* dif(hw* a, hw* cp)
	{
		hw* result = dvv(a, *(int*)cp);
		return result;
	}

	// Releases an _com_ptr_t object’s interface pointer.
	internal static unsafe void dig(hw* a)
	{
		dvw(a);
	}

	// Returns a raw interface pointer without AddRefing it.
	internal static unsafe PPT.Shape* dih(hw* a)
	{
		// Unlike dii, no null check is made, so a zero pointer comes back unchanged.
		PPT.Shape* result = (PPT.Shape*)(*(int*)a);
		return result;
	}

	internal static unsafe PPT.Shape* dii(hw* a)
	{
		// The checked variant: a zero pointer is passed to _com_issue_error before the cast.
		if (*(int*)a == 0)
		{
			_com_issue_error(-2147467261);
		}
		PPT.Shape* result = (PPT.Shape*)(*(int*)a);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dij(hw* a)
	{
		bool result;
		if (*(int*)a != 0)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	// Initializes an _com_ptr_t object from a raw interface pointer.
	internal static unsafe ll* dik(ll* a, PPT.TextFrame* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
	{
		*(int*)a = (int)pInterface;
		// dvz runs only when fAddRef is true; either way the raw pointer is already stored.
		if (fAddRef)
		{
			dvz(a);
		}
		return a;
	}

	// Releases an _com_ptr_t object’s interface pointer.
	internal static unsafe void dil(ll* a)
	{
		dvy(a);
	}

	// Returns a raw interface pointer without AddRefing it.
	internal static unsafe PPT.TextFrame* din(ll* a)
	{
		if (*(int*)a == 0)
		{
			_com_issue_error(-2147467261);
		}
		PPT.TextFrame* result = (PPT.TextFrame*)(*(int*)a);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dio(ll* a)
	{
		bool result;
		if (*(int*)a != 0)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	// Initializes an _com_ptr_t object from a raw interface pointer.
	internal static unsafe kp* dip(kp* a, PPT.TextRange* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
	{
		*(int*)a = (int)pInterface;
		// As with the other wrappers, dwb runs on the stored pointer only when fAddRef is set.
		if (fAddRef)
		{
			dwb(a);
		}
		return a;
	}

	// Releases an _com_ptr_t object’s interface pointer.
	internal static unsafe void diq(kp* a)
	{
		dwa(a);
	}

	// Returns a raw interface pointer without AddRefing it.
	internal static unsafe PPT.TextRange* dir(kp* a)
	{
		if (*(int*)a == 0)
		{
			_com_issue_error(-2147467261);
		}
		PPT.TextRange* result = (PPT.TextRange*)(*(int*)a);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool dis(kp* a)
	{
		bool result;
		if (*(int*)a != 0)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	// Initializes an _com_ptr_t object from a raw interface pointer.
	internal static unsafe lo* dit(lo* a, PPT.TextFrame2* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
	{
		*(int*)a = (int)pInterface;
		if (fAddRef)
		{
			dwd(a);
		}
		return a;
	}

	// Releases an _com_ptr_t object’s interface pointer.
	internal static unsafe void diu(lo* a)
	{
		dwc(a);
	}

	// Returns a raw interface pointer without AddRefing it.
	internal static unsafe PPT.TextFrame2* div(lo* a)
	{
		// Same null check as dhb and din, here for the TextFrame2 interface.
		if (*(int*)a == 0)
		{
			_com_issue_error(-2147467261);
		}
		PPT.TextFrame2* result = (PPT.TextFrame2*)(*(int*)a);
		return result;
	}

	// Initializes an _com_ptr_t object from a raw interface pointer.
	internal static unsafe kr* diw(kr* a, TextRange2* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
	{
		*(int*)a = (int)pInterface;
		if (fAddRef)
		{
			dwf(a);
		}
		return a;
	}

	// Releases an _com_ptr_t object’s interface pointer.
	internal static unsafe void dix(kr* a)
	{
		dwe(a);
	}

	// Returns a raw interface pointer without AddRefing it.
	internal static unsafe TextRange2* diy(kr* a)
	{
		// A zero pointer is reported through _com_issue_error before the cast.
		if (*(int*)a == 0)
		{
			_com_issue_error(-2147467261);
		}
		TextRange2* result = (TextRange2*)(*(int*)a);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool diz(kr* a)
	{
		bool result;
		if (*(int*)a != 0)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	// Initializes an _com_ptr_t object from a raw interface pointer.
	internal static unsafe lt* dja(lt* a, PPT.PageSetup* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
	{
		*(int*)a = (int)pInterface;
		if (fAddRef)
		{
			dwh(a);
		}
		return a;
	}

	// Releases an _com_ptr_t object’s interface pointer.
	internal static unsafe void djb(lt* a)
	{
		dwg(a);
	}

	// Returns a raw interface pointer without AddRefing it.
	internal static unsafe PPT.PageSetup* djc(lt* a)
	{
		// A zero PageSetup pointer is reported through _com_issue_error before the cast.
		if (*(int*)a == 0)
		{
			_com_issue_error(-2147467261);
		}
		PPT.PageSetup* result = (PPT.PageSetup*)(*(int*)a);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool djd(lt* a)
	{
		bool result;
		// Any nonzero pointer word gives true, the same test dhh, dhn, dij, dio and diz make for
		// their own types.
		if (*(int*)a != 0)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}
}
