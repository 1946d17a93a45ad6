/*
 * Helpers that work on raw 32-bit memory layouts for interface-pointer holders, vector-like
 * containers, strings, a stream buffer and a map. Each holder keeps its interface pointer in its
 * first four bytes. An attach helper writes that pointer and may call a per-type helper, a release
 * helper forwards to another, and most getters raise through _com_issue_error on a zero slot
 * before returning the pointer. Vector helpers read a begin pointer at offset 0 and an end pointer
 * at offset 4, and derive counts from their byte distance and a fixed stride. String helpers read
 * the length at offset 0x10 and report zc when nothing matches.
 */
using System.Runtime.InteropServices;

internal static partial class Module1
{
    /// <summary>
    /// Reads the interface pointer from the holder's first word. A zero there makes
    /// _com_issue_error raise before any dereference, so this path does not return null.
    /// </summary>
    internal static unsafe GlowFormat* dpd(lq* comPtr)
    {
        if ((*((int*) comPtr)) == 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(GlowFormat**) comPtr;
    }

    /// <summary>
    /// Writes pInterface as a 32-bit value into the holder's first word, replacing the previous
    /// value directly, so anything owed to the old pointer must be settled before this call. eaw
    /// runs on the holder only when fAddRef is true; with false the pointer is adopted as given.
    /// Returns the same holder so calls can be chained.
    /// </summary>
    internal static unsafe lp* dpe(lp* comPtr, SoftEdgeFormat* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        *((int*) comPtr) = (int) pInterface;
        if (fAddRef)
        {
            eaw(comPtr);
        }
        return comPtr;
    }

    /// <summary>
    /// Release counterpart of dpe: it forwards the holder to eav, while dpe calls eaw.
    /// </summary>
    internal static unsafe void dpf(lp* comPtr)
    {
        eav(comPtr);
    }

    /// <summary>
    /// Same null-checked read as dpd, here for a SoftEdgeFormat holder.
    /// </summary>
    internal static unsafe SoftEdgeFormat* dpg(lp* comPtr)
    {
        if ((*((int*) comPtr)) == 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(SoftEdgeFormat**) comPtr;
    }

    /// <summary>
    /// Same attach pattern for ConnectorFormat: the first word is overwritten, then eay runs only
    /// when fAddRef is set.
    /// </summary>
    internal static unsafe li* dph(li* comPtr, PPT.ConnectorFormat* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        *((int*) comPtr) = (int) pInterface;
        if (fAddRef)
        {
            eay(comPtr);
        }
        return comPtr;
    }

    internal static unsafe void dpi(li* comPtr)
    {
        eax(comPtr);
    }

    /// <summary>
    /// A zero slot raises through _com_issue_error; otherwise the stored ConnectorFormat pointer is
    /// returned.
    /// </summary>
    internal static unsafe PPT.ConnectorFormat* dpj(li* comPtr)
    {
        if ((*((int*) comPtr)) == 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(PPT.ConnectorFormat**) comPtr;
    }

    /// <summary>
    /// Attach for the Table holder; eba is the optional follow-up step, and dpl/eaz is the matching
    /// release.
    /// </summary>
    internal static unsafe ln* dpk(ln* comPtr, PPT.Table* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        *((int*) comPtr) = (int) pInterface;
        if (fAddRef)
        {
            eba(comPtr);
        }
        return comPtr;
    }

    internal static unsafe void dpl(ln* comPtr)
    {
        eaz(comPtr);
    }

    /// <summary>
    /// Null-checked Table read; use dpn first if an empty holder is an expected case rather than an
    /// error.
    /// </summary>
    internal static unsafe PPT.Table* dpm(ln* comPtr)
    {
        if ((*((int*) comPtr)) == 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(PPT.Table**) comPtr;
    }

    /// <summary>
    /// Tests the holder's first word for non-zero without raising, unlike dpm, so callers can
    /// branch on an empty Table holder.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool dpn(ln* comPtr)
    {
        int num = (*(((int*) comPtr)) != 0) ? 1 : 0;
        return (bool) (num != 0);
    }

    /// <summary>
    /// Attach for Columns with optional ebc; pairs with dpp (ebb) and the null-checked getter dpq.
    /// </summary>
    internal static unsafe lv* dpo(lv* comPtr, PPT.Columns* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        *((int*) comPtr) = (int) pInterface;
        if (fAddRef)
        {
            ebc(comPtr);
        }
        return comPtr;
    }

    internal static unsafe void dpp(lv* comPtr)
    {
        ebb(comPtr);
    }

    internal static unsafe PPT.Columns* dpq(lv* comPtr)
    {
        if ((*((int*) comPtr)) == 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(PPT.Columns**) comPtr;
    }

    /// <summary>
    /// Attach for Rows with optional ebe; pairs with dps (ebd) and dpt.
    /// </summary>
    internal static unsafe lw* dpr(lw* comPtr, PPT.Rows* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        *((int*) comPtr) = (int) pInterface;
        if (fAddRef)
        {
            ebe(comPtr);
        }
        return comPtr;
    }

    internal static unsafe void dps(lw* comPtr)
    {
        ebd(comPtr);
    }

    internal static unsafe PPT.Rows* dpt(lw* comPtr)
    {
        if ((*((int*) comPtr)) == 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(PPT.Rows**) comPtr;
    }

    /// <summary>
    /// Attach for Cell with optional ebg; pairs with dpv (ebf) and dpw.
    /// </summary>
    internal static unsafe lx* dpu(lx* comPtr, PPT.Cell* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        *((int*) comPtr) = (int) pInterface;
        if (fAddRef)
        {
            ebg(comPtr);
        }
        return comPtr;
    }

    internal static unsafe void dpv(lx* comPtr)
    {
        ebf(comPtr);
    }

    internal static unsafe PPT.Cell* dpw(lx* comPtr)
    {
        if ((*((int*) comPtr)) == 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(PPT.Cell**) comPtr;
    }

    internal static unsafe void dpy(std.kc* vector)
    {
        ebj(vector);
    }

    /// <summary>
    /// Builds the begin iterator through ebp from the pointer at offset 0, passing the vector as
    /// the owning container.
    /// </summary>
    internal static unsafe std.mz* dpz(std.kc* vector, std.mz* result)
    {
        ebp(result, *((int*) vector), (std._Container_base0*) vector);
        return result;
    }

    /// <summary>
    /// Builds the end iterator from the pointer at offset 4; dqg on this and the dpz result gives
    /// the loop bound.
    /// </summary>
    internal static unsafe std.mz* dqa(std.kc* vector, std.mz* result)
    {
        ebp(result, *((int*) (((byte*) vector) + 4)), (std._Container_base0*) vector);
        return result;
    }

    /// <summary>
    /// Element count is the byte distance end minus begin divided by the 28-byte stride. Example:
    /// begin 0x1000 and end 0x1054 give 84 bytes, so 3 elements.
    /// </summary>
    internal static unsafe uint dqb(std.kc* vector)
    {
        return (uint) ((*((int*) (((byte*) vector) + 4)) - *((int*) vector)) / 0x1c);
    }

    /// <summary>
    /// Bounds-checked element access: ebk is called when pos is not below dqb's count, before any
    /// address is formed. Otherwise the address is begin plus pos times 28, so pos 2 lands 56 bytes
    /// past begin.
    /// </summary>
    internal static unsafe PptImageExporter.SmartArtTagInfo* dqc(std.kc* vector, uint pos)
    {
        if (dqb(vector) <= pos)
        {
            ebk(vector);
        }
        return ((PptImageExporter.SmartArtTagInfo*) (((byte*) (*((int*) vector))) + (pos * 0x1c)));
    }

    /// <summary>
    /// Dereferences the iterator by reinterpreting it as the std.na form that ebq accepts.
    /// </summary>
    internal static unsafe PptImageExporter.SmartArtTagInfo* dqe(std.mz* iterator)
    {
        return ebq((std.na*) iterator);
    }

    /// <summary>
    /// Inequality built from ebr: the result is true exactly when ebr reports the two iterators as
    /// not matching.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool dqg(std.na* iterator, std.na* right)
    {
        int num = !ebr(iterator, right) ? 1 : 0;
        return (bool) (num != 0);
    }

    internal static unsafe void dqi(std.kd* vector)
    {
        ebu(vector);
    }

    /// <summary>
    /// Begin iterator for the 12-byte-element vector, made by eca from the pointer at offset 0.
    /// </summary>
    internal static unsafe std.nb* dqj(std.kd* vector, std.nb* result)
    {
        eca(result, *((int*) vector), (std._Container_base0*) vector);
        return result;
    }

    /// <summary>
    /// End iterator from the pointer at offset 4, for use with dqq as the stop condition.
    /// </summary>
    internal static unsafe std.nb* dqk(std.kd* vector, std.nb* result)
    {
        eca(result, *((int*) (((byte*) vector) + 4)), (std._Container_base0*) vector);
        return result;
    }

    /// <summary>
    /// Count uses a 12-byte stride: a 36-byte span between begin and end yields 3 elements.
    /// </summary>
    internal static unsafe uint dql(std.kd* vector)
    {
        return (uint) ((*((int*) (((byte*) vector) + 4)) - *((int*) vector)) / 12);
    }

    /// <summary>
    /// Same guard as dqc: ebv is called when pos is not below dql. Otherwise the result is begin
    /// plus pos times 12, so pos 1 is 12 bytes in.
    /// </summary>
    internal static unsafe std.jf* dqm(std.kd* vector, uint pos)
    {
        if (dql(vector) <= pos)
        {
            ebv(vector);
        }
        return ((std.jf*) (((byte*) (*((int*) vector))) + (pos * 12)));
    }

    internal static unsafe std.jf* dqo(std.nb* iterator)
    {
        return ecb((std.nc*) iterator);
    }

    /// <summary>
    /// Returns the negation of ecc, so true means the iterators differ.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool dqq(std.nc* iterator, std.nc* right)
    {
        int num = !ecc(iterator, right) ? 1 : 0;
        return (bool) (num != 0);
    }

    /// <summary>
    /// Attach for ShapeRange with optional ece; dqs (ecd) is the release and dqt the null-checked
    /// read.
    /// </summary>
    internal static unsafe lc* dqr(lc* comPtr, PPT.ShapeRange* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        *((int*) comPtr) = (int) pInterface;
        if (fAddRef)
        {
            ece(comPtr);
        }
        return comPtr;
    }

    internal static unsafe void dqs(lc* comPtr)
    {
        ecd(comPtr);
    }

    internal static unsafe PPT.ShapeRange* dqt(lc* comPtr)
    {
        if ((*((int*) comPtr)) == 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(PPT.ShapeRange**) comPtr;
    }

    /// <summary>
    /// Attach for MsoFillFormat with optional ecg; dqv and dqw complete the set.
    /// </summary>
    internal static unsafe mg* dqu(mg* comPtr, MsoFillFormat* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        *((int*) comPtr) = (int) pInterface;
        if (fAddRef)
        {
            ecg(comPtr);
        }
        return comPtr;
    }

    internal static unsafe void dqv(mg* comPtr)
    {
        ecf(comPtr);
    }

    internal static unsafe MsoFillFormat* dqw(mg* comPtr)
    {
        if ((*((int*) comPtr)) == 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(MsoFillFormat**) comPtr;
    }

    /// <summary>
    /// Attach for TextEffectFormat with optional eci; dqy releases and dqz reads with the null
    /// check.
    /// </summary>
    internal static unsafe lk* dqx(lk* comPtr, PPT.TextEffectFormat* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        *((int*) comPtr) = (int) pInterface;
        if (fAddRef)
        {
            eci(comPtr);
        }
        return comPtr;
    }

    internal static unsafe void dqy(lk* comPtr)
    {
        ech(comPtr);
    }

    internal static unsafe PPT.TextEffectFormat* dqz(lk* comPtr)
    {
        if ((*((int*) comPtr)) == 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(PPT.TextEffectFormat**) comPtr;
    }

    /// <summary>
    /// Attach for ParagraphFormat2 with optional eck; drb and drc complete the set.
    /// </summary>
    internal static unsafe mk* dra(mk* comPtr, ParagraphFormat2* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        *((int*) comPtr) = (int) pInterface;
        if (fAddRef)
        {
            eck(comPtr);
        }
        return comPtr;
    }

    internal static unsafe void drb(mk* comPtr)
    {
        ecj(comPtr);
    }

    internal static unsafe ParagraphFormat2* drc(mk* comPtr)
    {
        if ((*((int*) comPtr)) == 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(ParagraphFormat2**) comPtr;
    }

    /// <summary>
    /// Attach for BulletFormat2 with optional ecm; dre and drf complete the set.
    /// </summary>
    internal static unsafe mj* drd(mj* comPtr, BulletFormat2* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        *((int*) comPtr) = (int) pInterface;
        if (fAddRef)
        {
            ecm(comPtr);
        }
        return comPtr;
    }

    internal static unsafe void dre(mj* comPtr)
    {
        ecl(comPtr);
    }

    internal static unsafe BulletFormat2* drf(mj* comPtr)
    {
        if ((*((int*) comPtr)) == 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(BulletFormat2**) comPtr;
    }

    /// <summary>
    /// Attach for ActionSettings with optional eco; drh and dri complete the set.
    /// </summary>
    internal static unsafe ko* drg(ko* comPtr, PPT.ActionSettings* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        *((int*) comPtr) = (int) pInterface;
        if (fAddRef)
        {
            eco(comPtr);
        }
        return comPtr;
    }

    internal static unsafe void drh(ko* comPtr)
    {
        ecn(comPtr);
    }

    internal static unsafe PPT.ActionSettings* dri(ko* comPtr)
    {
        if ((*((int*) comPtr)) == 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(PPT.ActionSettings**) comPtr;
    }

    /// <summary>
    /// Attach for ActionSetting with optional ecq; drk and drl complete the set.
    /// </summary>
    internal static unsafe kn* drj(kn* comPtr, PPT.ActionSetting* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        *((int*) comPtr) = (int) pInterface;
        if (fAddRef)
        {
            ecq(comPtr);
        }
        return comPtr;
    }

    internal static unsafe void drk(kn* comPtr)
    {
        ecp(comPtr);
    }

    internal static unsafe PPT.ActionSetting* drl(kn* comPtr)
    {
        if ((*((int*) comPtr)) == 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(PPT.ActionSetting**) comPtr;
    }

    /// <summary>
    /// Attach for SoundEffect with optional ecs; drn and dro complete the set.
    /// </summary>
    internal static unsafe km* drm(km* comPtr, PPT.SoundEffect* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        *((int*) comPtr) = (int) pInterface;
        if (fAddRef)
        {
            ecs(comPtr);
        }
        return comPtr;
    }

    internal static unsafe void drn(km* comPtr)
    {
        ecr(comPtr);
    }

    internal static unsafe PPT.SoundEffect* dro(km* comPtr)
    {
        if ((*((int*) comPtr)) == 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(PPT.SoundEffect**) comPtr;
    }

    /// <summary>
    /// Attach for Hyperlink with optional ecu; drq and drr complete the set.
    /// </summary>
    internal static unsafe kl* drp(kl* comPtr, PPT.Hyperlink* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        *((int*) comPtr) = (int) pInterface;
        if (fAddRef)
        {
            ecu(comPtr);
        }
        return comPtr;
    }

    internal static unsafe void drq(kl* comPtr)
    {
        ect(comPtr);
    }

    internal static unsafe PPT.Hyperlink* drr(kl* comPtr)
    {
        if ((*((int*) comPtr)) == 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(PPT.Hyperlink**) comPtr;
    }

    /// <summary>
    /// Returns the holder's first word as a PngPicture pointer, with no null test, so a zero word
    /// yields null.
    /// </summary>
    internal static unsafe PresenterUtils.PngPicture* drs(boost.ke* holder)
    {
        return (PresenterUtils.PngPicture*) (*((int*) holder));
    }

    internal static unsafe void drv(std.nd* vector)
    {
        ecx(vector);
    }

    /// <summary>
    /// Begin iterator made by edc from offset 0; drx gives the matching end from offset 4.
    /// </summary>
    internal static unsafe std.ne* drw(std.nd* vector, std.ne* result)
    {
        edc(result, *((int*) vector), (std._Container_base0*) vector);
        return result;
    }

    internal static unsafe std.ne* drx(std.nd* vector, std.ne* result)
    {
        edc(result, *((int*) (((byte*) vector) + 4)), (std._Container_base0*) vector);
        return result;
    }

    internal static unsafe hy* dry(std.ne* iterator)
    {
        return edd((std.nf*) iterator);
    }

    /// <summary>
    /// True when ede reports the iterators as not matching.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool dsa(std.nf* iterator, std.nf* right)
    {
        int num = !ede(iterator, right) ? 1 : 0;
        return (bool) (num != 0);
    }

    /// <summary>
    /// Dereferences in two steps: edg converts the iterator, then efd yields the tagInfo pointer.
    /// </summary>
    internal static unsafe PptImageExporter.tagInfo* dsb(std.mq* iterator)
    {
        return efd(edg(iterator));
    }

    /// <summary>
    /// True when edh reports the iterators as not matching.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool dsd(std.go* iterator, std.go* right)
    {
        int num = !edh(iterator, right) ? 1 : 0;
        return (bool) (num != 0);
    }

    /// <summary>
    /// Attach for ColorScheme with optional edj; dsf releases through edi.
    /// </summary>
    internal static unsafe lb* dse(lb* comPtr, PPT.ColorScheme* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        *((int*) comPtr) = (int) pInterface;
        if (fAddRef)
        {
            edj(comPtr);
        }
        return comPtr;
    }

    internal static unsafe void dsf(lb* comPtr)
    {
        edi(comPtr);
    }

    /// <summary>
    /// Unlike most getters here, this read has no zero check, so an empty holder returns null.
    /// </summary>
    internal static unsafe PPT.ColorScheme* dsg(lb* comPtr)
    {
        return (*((PPT.ColorScheme**) comPtr));
    }

    /// <summary>
    /// Attach for ThemeColorScheme with optional edl; dsi and dsj complete the set.
    /// </summary>
    internal static unsafe lg* dsh(lg* comPtr, ThemeColorScheme* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        *((int*) comPtr) = (int) pInterface;
        if (fAddRef)
        {
            edl(comPtr);
        }
        return comPtr;
    }

    internal static unsafe void dsi(lg* comPtr)
    {
        edk(comPtr);
    }

    internal static unsafe ThemeColorScheme* dsj(lg* comPtr)
    {
        if ((*((int*) comPtr)) == 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(ThemeColorScheme**) comPtr;
    }

    /// <summary>
    /// Attach for ThemeColor with optional edn; dsl and dsm complete the set.
    /// </summary>
    internal static unsafe mf* dsk(mf* comPtr, ThemeColor* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        *((int*) comPtr) = (int) pInterface;
        if (fAddRef)
        {
            edn(comPtr);
        }
        return comPtr;
    }

    internal static unsafe void dsl(mf* comPtr)
    {
        edm(comPtr);
    }

    internal static unsafe ThemeColor* dsm(mf* comPtr)
    {
        if ((*((int*) comPtr)) == 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(ThemeColor**) comPtr;
    }

    /// <summary>
    /// Attach for OfficeTheme with optional edp; dso and dsp complete the set.
    /// </summary>
    internal static unsafe lh* dsn(lh* comPtr, OfficeTheme* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        *((int*) comPtr) = (int) pInterface;
        if (fAddRef)
        {
            edp(comPtr);
        }
        return comPtr;
    }

    internal static unsafe void dso(lh* comPtr)
    {
        edo(comPtr);
    }

    internal static unsafe OfficeTheme* dsp(lh* comPtr)
    {
        if ((*((int*) comPtr)) == 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(OfficeTheme**) comPtr;
    }

    /// <summary>
    /// Attach for PrintRange with optional edr; dsr releases through edq.
    /// </summary>
    internal static unsafe ki* dsq(ki* comPtr, PPT.PrintRange* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        *((int*) comPtr) = (int) pInterface;
        if (fAddRef)
        {
            edr(comPtr);
        }
        return comPtr;
    }

    internal static unsafe void dsr(ki* comPtr)
    {
        edq(comPtr);
    }

    /// <summary>
    /// Returns the stored PrintRange pointer without a zero check; an empty holder gives null.
    /// </summary>
    internal static unsafe PPT.PrintRange* dss(ki* comPtr)
    {
        return ((PPT.PrintRange*) (*((int*) comPtr)));
    }

    /// <summary>
    /// Attach for PrintOptions with optional edt; dsu and dsv complete the set.
    /// </summary>
    internal static unsafe lu* dst(lu* comPtr, PPT.PrintOptions* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        *((int*) comPtr) = (int) pInterface;
        if (fAddRef)
        {
            edt(comPtr);
        }
        return comPtr;
    }

    internal static unsafe void dsu(lu* comPtr)
    {
        eds(comPtr);
    }

    internal static unsafe PPT.PrintOptions* dsv(lu* comPtr)
    {
        if ((*((int*) comPtr)) == 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(PPT.PrintOptions**) comPtr;
    }

    /// <summary>
    /// Attach for PrintRanges with optional edv; dsx and dsy complete the set.
    /// </summary>
    internal static unsafe kj* dsw(kj* comPtr, PPT.PrintRanges* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
    {
        *((int*) comPtr) = (int) pInterface;
        if (fAddRef)
        {
            edv(comPtr);
        }
        return comPtr;
    }

    internal static unsafe void dsx(kj* comPtr)
    {
        edu(comPtr);
    }

    internal static unsafe PPT.PrintRanges* dsy(kj* comPtr)
    {
        if ((*((int*) comPtr)) == 0)
        {
            _com_issue_error(-2147467261);
        }
        return *(PPT.PrintRanges**) comPtr;
    }

    internal static unsafe void dtg(std.kh* vector)
    {
        eeq(vector);
    }

    /// <summary>
    /// Element address for a 4-byte stride: pos shifted left by 2 is pos times 4, so pos 3 is begin
    /// plus 12. Unlike dqc, no count check is made here.
    /// </summary>
    internal static unsafe int* dth(std.kh* vector, uint pos)
    {
        return ((int*) (((byte*) (*((int*) vector))) + (pos << 2)));
    }

    /// <summary>
    /// Each of these small helpers reinterprets the value and forwards it one level down: dtl to
    /// dtp to dvm, dtn to dtq to eee, and dto to dtr to een.
    /// </summary>
    internal static unsafe void dtl(std.ni* value)
    {
        dtp((std.nl*) value);
    }

    internal static unsafe void dtn(std.nj* value)
    {
        dtq((std.nm*) value);
    }

    internal static unsafe void dto(std.nk* value)
    {
        dtr((std.nn*) value);
    }

    internal static unsafe void dtp(std.nl* value)
    {
        dvm((std.nx*) value);
    }

    internal static unsafe void dtq(std.nm* value)
    {
        eee((std.pc*) value);
    }

    internal static unsafe void dtr(std.nn* value)
    {
        een((std.ph*) value);
    }

    /// <summary>
    /// Order matters: bvu sets up the allocator and bvs resets the string to an empty state before
    /// bvo copies count characters of right starting at offset.
    /// </summary>
    internal static unsafe std.bl* buz(std.bl* str, std.bl* right, uint offset, uint count, std.cb* allocator)
    {
        bvu((std.cc*) str, allocator);
        bvs(str, false, 0);
        bvo(str, right, offset, count);
        return str;
    }

    /// <summary>
    /// Whole-string overload: offset 0 with zc as the count.
    /// </summary>
    internal static unsafe std.bl* dfi(std.bl* str, std.bl* right)
    {
        return dfi(str, right, 0, zc);
    }

    internal static unsafe std.bl* bvo(std.bl* str, std.bl* right)
    {
        return bvo(str, right, 0, zc);
    }

    /// <summary>
    /// Forward substring search returning the index of the first match at or after offset, or zc.
    /// </summary>
    internal static unsafe uint dfo(std.bl* str, char* ptr, uint offset, uint count)
    {
        uint num;
        // An empty pattern matches at offset itself, provided offset does not pass the length; for
        // example, offset 5 in a 5-character string returns 5.
        if ((count == 0) && (offset <= ((uint) *((int*) (((byte*) str) + 0x10)))))
        {
            num = offset;
        }
        else
        {
            num = zc;
            uint size = (uint) *((int*) (((byte*) str) + 0x10));
            if (offset < size)
            {
                uint remaining = size - offset;
                // A pattern longer than the characters left after offset cannot fit, so zc stays
                // the result.
                if (count <= remaining)
                {
                    // Reduces remaining to the number of valid start positions. Example: length
                    // 10, offset 2, count 3 gives 8 minus 2, so 6 starts (indices 2 to 7).
                    remaining -= count - 1;
                    char* start = bvy((std.ce*) str) + offset;
                    char* match;
                    // cdd scans remaining characters from start for the pattern's first character;
                    // each hit is then checked over the full count with cdc.
                    while ((match = cdd(start, remaining, ptr)) != null)
                    {
                        if (cdc(match, ptr, count) == 0)
                        {
                            num = (uint) (match - bvy((std.ce*) str));
                            break;
                        }
                        // On a partial hit, skips past the match and shrinks remaining by the
                        // characters consumed, so the scan never reads past the last valid start.
                        remaining -= (uint) (match - start) + 1;
                        start = match + 1;
                    }
                }
            }
        }
        return num;
    }

    /// <summary>
    /// Backward scan returning the highest index at or before offset whose character appears among
    /// the count characters at ptr, or zc.
    /// </summary>
    internal static unsafe uint dfp(std.bl* str, char* ptr, uint offset, uint count)
    {
        uint num = zc;
        uint size = (uint) *((int*) (((byte*) str) + 0x10));
        // An empty set or an empty string leaves the result at zc.
        if ((count > 0) && (size > 0))
        {
            // Clamps the starting position to the last character: offset 100 in a 5-character
            // string starts at index 4.
            uint pos = (offset < size) ? offset : size - 1;
            char* ptr2 = bvy((std.ce*) str) + pos;
            while (true)
            {
                // cdd here looks up the current string character inside the ptr set of count
                // characters.
                if (cdd(ptr, count, ptr2) != null)
                {
                    num = (uint) (ptr2 - bvy((std.ce*) str));
                    break;
                }
                // Stops after testing index 0, so the pointer is never moved before the string's
                // start.
                if (ptr2 == bvy((std.ce*) str))
                {
                    break;
                }
                ptr2--;
            }
        }
        return num;
    }

    /// <summary>
    /// Returns the length stored at offset 0x10, the same field the search helpers read.
    /// </summary>
    internal static unsafe uint dtx(std.mm* str)
    {
        return (uint) (*((int*) (((byte*) str) + 0x10)));
    }

    /// <summary>
    /// Resets a stream buffer whose flag word at offset 60 has bit 0 set when it holds its own
    /// storage.
    /// </summary>
    internal static unsafe void due(std.mn* buffer)
    {
        if ((*((int*) (((byte*) buffer) + 60)) & 1) != 0)
        {
            char* ptr2;
            // Picks the end of the used area: ggi when gge is non-null, otherwise ggf.
            if (gge((std.bq*) buffer) != null)
            {
                ptr2 = ggi((std.bq*) buffer);
            }
            else
            {
                ptr2 = ggf((std.bq*) buffer);
            }
            // Passes the base from ggb and the length in characters to bxi with the allocator at
            // offset 0x40. The byte distance is halved because characters are two bytes, so 20
            // bytes give 10.
            bxi((std.cb*) (((byte*) buffer) + 0x40), ggb((std.bq*) buffer), (uint)((((byte*) ptr2) - ((byte*) ggb((std.bq*) buffer))) >> 1));
        }
        // The pointers are cleared after bxi, the word at 0x38 is zeroed and bit 0 is dropped. A
        // second call therefore skips bxi.
        ggh((std.bq*) buffer, 0, 0, 0);
        ggk((std.bq*) buffer, 0, 0);
        *((int*) (((byte*) buffer) + 0x38)) = 0;
        *((int*) (((byte*) buffer) + 60)) = *((int*) (((byte*) buffer) + 60)) & -2;
    }

    /// <summary>
    /// Begin and end iterators over tagInfo elements are built by eki from the words at offsets 0
    /// and 4.
    /// </summary>
    internal static unsafe std.go* dgu(std.jf* vector, std.go* result)
    {
        eki(result, *((int*) vector), (std._Container_base0*) vector);
        return result;
    }

    internal static unsafe std.go* dgv(std.jf* vector, std.go* result)
    {
        eki(result, *((int*) (((byte*) vector) + 4)), (std._Container_base0*) vector);
        return result;
    }

    /// <summary>
    /// True when ptr lies in the half-open range from begin to end, compared as unsigned addresses.
    /// With begin 0x1000 and end 0x1018, 0x1010 is inside but 0x1018 is not.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool duj(std.jf* vector, PptImageExporter.tagInfo* ptr)
    {
        int num = !((((uint) ptr) >= ((uint) *((int*) (((byte*) vector) + 4)))) || (((uint) *((int*) vector)) > ((uint) ptr))) ? 1 : 0;
        return (bool) (num != 0);
    }

    /// <summary>
    /// Growth check: when egc is below count, the headroom egd minus dgw is compared with count and
    /// egg is called if it is smaller. Then dgw plus count goes through ege and the result to egf.
    /// </summary>
    internal static unsafe void duk(std.jf* vector, uint count)
    {
        if (egc(vector) < count)
        {
            if ((egd(vector) - dgw(vector)) < count)
            {
                egg(vector);
            }
            egf(vector, ege(vector, dgw(vector) + count));
        }
    }

    internal static unsafe void dun(std.jf* vector, PptImageExporter.tagInfo* first, PptImageExporter.tagInfo* last)
    {
    }

    internal static unsafe std.nq* duo(std.nq* value)
    {
        return value;
    }

    /// <summary>
    /// Ignores other and only calls egl on the reinterpreted value.
    /// </summary>
    internal static unsafe std.nr* dup(std.nr* value, std.nq* other)
    {
        egl((std.pv*) value);
        return value;
    }

    internal static unsafe std.ns* duq(std.nr* value, std.ns* result)
    {
        egh(result);
        return result;
    }

    /// <summary>
    /// Map construction delegates to egr with the map viewed as std.ni, the comparer and the
    /// allocator.
    /// </summary>
    internal static unsafe std.ms* dva(std.ms* map, std.nt* arg, std.nu* allocator)
    {
        egr((std.ni*) map, arg, allocator);
        return map;
    }

    /// <summary>
    /// Begin iterator built by elm from the map's first word and the map itself.
    /// </summary>
    internal static unsafe std.nv* dvb(std.ms* map, std.nv* result)
    {
        elm(result, *((int*) map), (std.py*) map);
        return result;
    }

    /// <summary>
    /// Iterator for key: egp locates the node and elm wraps it with the map.
    /// </summary>
    internal static unsafe std.nv* dvc(std.ms* map, std.nv* result, _bstr_t* key)
    {
        elm(result, egp(map, key), (std.py*) map);
        return result;
    }

    /// <summary>
    /// dve, dvf and dvg each pass the map's first word to a different helper (egw, egy, egx).
    /// </summary>
    internal static unsafe std.nw** dve(std.ms* map)
    {
        return egw(*((int*) map));
    }

    internal static unsafe std.nw** dvf(std.ms* map)
    {
        return egy(*((int*) map));
    }

    internal static unsafe std.nw** dvg(std.ms* map)
    {
        return egx(*((int*) map));
    }

    /// <summary>
    /// Key access for a node: egz extracts the node's part, and egq resolves it against the map.
    /// </summary>
    internal static unsafe _bstr_t* dvi(std.ms* map, std.nw* node)
    {
        return egq(map, egz(node));
    }

    /// <summary>
    /// The comparer object is unused; the ordering comes from chc on the two _bstr_t values.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool dvj(std.nt* comparer, _bstr_t* left, _bstr_t* right)
    {
        return chc(left, right);
    }

    internal static unsafe std.nt* dvk(std.ni* value, std.nt* result)
    {
        return result;
    }

    internal static unsafe std.nu* dvl(std.nu* value)
    {
        return value;
    }

    /// <summary>
    /// Passes the value's first word to egs together with the value.
    /// </summary>
    internal static unsafe void dvm(std.nx* value)
    {
        egs(value, *((int*) value));
    }

    /// <summary>
    /// Same unsigned half-open range test as duj, for int elements.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool dvn(std.mu* vector, int* ptr)
    {
        int num = !((((uint) ptr) >= ((uint) *((int*) (((byte*) vector) + 4)))) || (((uint) *((int*) vector)) > ((uint) ptr))) ? 1 : 0;
        return (bool) (num != 0);
    }

    /// <summary>
    /// Same growth check as duk using eha, ehb, dhy, ehf, ehd and ehe.
    /// </summary>
    internal static unsafe void dvo(std.mu* vector, uint count)
    {
        if (eha(vector) < count)
        {
            if ((ehb(vector) - dhy(vector)) < count)
            {
                ehf(vector);
            }
            ehe(vector, ehd(vector, dhy(vector) + count));
        }
    }

    internal static unsafe void dvr(std.mu* vector, int* first, int* last)
    {
    }

    internal static unsafe std.ny* dvs(std.ny* value)
    {
        return value;
    }

    /// <summary>
    /// Ignores other; ehi does the work on the value.
    /// </summary>
    internal static unsafe std.nz* dvt(std.nz* value, std.ny* other)
    {
        ehi((std.pz*) value);
        return value;
    }

    internal static unsafe std.oa* dvu(std.nz* value, std.oa* result)
    {
        ehg(result);
        return result;
    }

    /// <summary>
    /// Range test for ig elements, as in duj.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool dxr(std.mv* vector, ig* ptr)
    {
        int num = !((((uint) ptr) >= ((uint) *((int*) (((byte*) vector) + 4)))) || (((uint) *((int*) vector)) > ((uint) ptr))) ? 1 : 0;
        return (bool) (num != 0);
    }

    /// <summary>
    /// Same growth check as duk using ehj, ehk, dlq, eho, ehm and ehn.
    /// </summary>
    internal static unsafe void dxs(std.mv* vector, uint count)
    {
        if (ehj(vector) < count)
        {
            if ((ehk(vector) - dlq(vector)) < count)
            {
                eho(vector);
            }
            ehn(vector, ehm(vector, dlq(vector) + count));
        }
    }

    internal static unsafe void dxv(std.mv* vector, ig* first, ig* last)
    {
    }

    internal static unsafe std.ob* dxw(std.ob* value)
    {
        return value;
    }

    internal static unsafe std.oc* dxx(std.oc* value, std.ob* other)
    {
        ehr((std.qa*) value);
        return value;
    }

    internal static unsafe std.od* dxy(std.oc* value, std.od* result)
    {
        ehp(result);
        return result;
    }

    /// <summary>
    /// Range test for il elements, as in duj.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool dxz(std.mw* vector, il* ptr)
    {
        int num = !((((uint) ptr) >= ((uint) *((int*) (((byte*) vector) + 4)))) || (((uint) *((int*) vector)) > ((uint) ptr))) ? 1 : 0;
        return (bool) (num != 0);
    }

    /// <summary>
    /// Same growth check as duk using ehs, eht, dlv, ehx, ehv and ehw.
    /// </summary>
    internal static unsafe void dya(std.mw* vector, uint count)
    {
        if (ehs(vector) < count)
        {
            if ((eht(vector) - dlv(vector)) < count)
            {
                ehx(vector);
            }
            ehw(vector, ehv(vector, dlv(vector) + count));
        }
    }

    internal static unsafe void dyd(std.mw* vector, il* first, il* last)
    {
    }

    internal static unsafe std.oe* dye(std.oe* value)
    {
        return value;
    }

    internal static unsafe std.of* dyf(std.of* value, std.oe* other)
    {
        eia((std.qb*) value);
        return value;
    }

    internal static unsafe std.og* dyg(std.of* value, std.og* result)
    {
        ehy(result);
        return result;
    }

    /// <summary>
    /// Fast path: identical pointers match at once. Otherwise ews decides, and a zero return counts
    /// as a match.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool dyk(ig* comPtr, PPT._Master* master)
    {
        if (((PPT._Master*) (*((int*) comPtr))) == master)
        {
            return true;
        }
        int num = ((ews(comPtr, master) == 0)) ? 1 : 0;
        return (bool) (num != 0);
    }

    /// <summary>
    /// cie runs on the base first, then the word at offset 8 is cleared before eib copies from
    /// other, so eib starts from a cleared slot.
    /// </summary>
    internal static unsafe boost.mx* dyn(boost.mx* function, boost.mx* other)
    {
        cie((boost.function_base*) function);
        *((int*) (((byte*) function) + 8)) = 0;
        eib(function, other);
        return function;
    }

    /// <summary>
    /// Same two-step match as dyk for CustomLayout, with ewt returning 0 for a match.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool dys(il* comPtr, PPT.CustomLayout* layout)
    {
        if (((PPT.CustomLayout*) (*((int*) comPtr))) == layout)
        {
            return true;
        }
        int num = ((ewt(comPtr, layout) == 0)) ? 1 : 0;
        return (bool) (num != 0);
    }

    /// <summary>
    /// Begin and end iterators over TExportImageProps elements are built by elo from the words at
    /// offsets 0 and 4.
    /// </summary>
    internal static unsafe std.gq* dza(std.jj* vector, std.gq* result)
    {
        elo(result, *((int*) vector), (std._Container_base0*) vector);
        return result;
    }

    internal static unsafe std.gq* dzb(std.jj* vector, std.gq* result)
    {
        elo(result, *((int*) (((byte*) vector) + 4)), (std._Container_base0*) vector);
        return result;
    }

    /// <summary>
    /// Range test for TExportImageProps elements, as in duj.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool dzd(std.jj* vector, PptImageExporter.TExportImageProps* ptr)
    {
        int num = !((((uint) ptr) >= ((uint) *((int*) (((byte*) vector) + 4)))) || (((uint) *((int*) vector)) > ((uint) ptr))) ? 1 : 0;
        return (bool) (num != 0);
    }

    /// <summary>
    /// Same growth check as duk using eic, eid, dne, eih, eif and eig.
    /// </summary>
    internal static unsafe void dze(std.jj* vector, uint count)
    {
        if (eic(vector) < count)
        {
            if ((eid(vector) - dne(vector)) < count)
            {
                eih(vector);
            }
            eig(vector, eif(vector, dne(vector) + count));
        }
    }
}
