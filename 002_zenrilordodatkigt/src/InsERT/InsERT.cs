/*
 * Declares COM interop views of an external automation object model. Each interface carries
 * ComImport, a Guid and TypeIdentifier, so the runtime treats it as equivalent to any other
 * definition with the same GUID. Calls go through IDispatch by the DispId on each member, so the
 * number, not the member name, selects what the server runs. Navigation starts at Aplikacja and
 * its Baza. A manager's Wczytaj returns a loaded object typed as dynamic. Kontrahent and
 * SuDokument each lead on to their child collections.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Reflection;

namespace InsERT
{
    /// <summary>
    /// DefaultMember Baza together with DispId 0, the dispatch default value, makes Baza what a
    /// late-bound call with no member name resolves to.
    /// </summary>
    [ComImport, Guid("F86219C4-E1C0-47A7-BC55-3C0D03761F3D")]
    [DefaultMember("Baza")]
    [TypeIdentifier]
    public interface Aplikacja : _GTA
    {
        [DispId(0)]
        Baza Baza { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// TypeIdentifier with a scope GUID and full name lets this enum match the server's enum of
    /// that name. The integers 0 and 1 are what cross the boundary, so renumbering them changes
    /// what the server receives.
    /// </summary>
    [TypeIdentifier("F1E91071-83CC-4766-90BA-E038B005ACE5", "InsERT.AutentykacjaEnum")]
    public enum AutentykacjaEnum : int
    {
        gtaAutentykacjaMieszana = 0,
        gtaAutentykacjaWindows = 1,
    }

    /// <summary>
    /// Values arrive marshalled from VARIANT and BSTR, so Identyfikator comes back as a boxed value
    /// whose runtime type the server decides.
    /// </summary>
    [DefaultMember("Identyfikator")]
    [ComImport, Guid("BA01B97F-46CE-4927-B5C9-7F27D698132E")]
    [TypeIdentifier]
    public interface DanePodmiotu : _Obiekt
    {
        [DispId(0)]
        object Identyfikator { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; }
        [DispId(3)]
        string NIP { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(4)]
        string Nazwa { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    [ComImport, Guid("68D70EB2-D94C-4715-87CB-DA792FC2344D")]
    [TypeIdentifier]
    public interface KhTelefon : _GTA
    {
        /// <summary>
        /// Both accessors marshal as VARIANT, so any boxed value assigned here is passed to the
        /// server as a VARIANT.
        /// </summary>
        [DispId(102)]
        object Numer { [DispId(102), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(102), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Struct)] set; }
    }

    [ComImport, Guid("7F1B0DB5-EF2F-4930-906E-38D58A27F913")]
    [TypeIdentifier]
    public interface KhTelefony : _Kolekcja
    {
        /// <summary>
        /// Items come back as IDispatch but are typed object here, so callers need a cast or
        /// dynamic to reach their members. Liczba gives the count that bounds an index loop.
        /// </summary>
        [IndexerName("Element")]
        [DispId(0)]
        object this[[In] int idx] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(61439)]
        int Liczba { [DispId(61439), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    [ComImport, Guid("BF0A5F02-A66E-4A56-987E-AF9A8E55725D")]
    [TypeIdentifier]
    public interface KontrahenciManager : _GTA
    {
        /// <summary>
        /// The id goes in as a VARIANT and the result comes back as IDispatch typed dynamic. Member
        /// use on the result is therefore bound at run time, and a wrong member name fails only
        /// when that line executes.
        /// </summary>
        [DispId(61437), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        dynamic Wczytaj([In, MarshalAs(UnmanagedType.Struct)] object Id);
    }

    [ComImport, Guid("B0AAA426-35E6-4893-B529-16ED0991D875")]
    [DefaultMember("Identyfikator")]
    [TypeIdentifier]
    public interface Kontrahent : _Obiekt
    {
        [DispId(0)]
        object Identyfikator { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; }
        /// <summary>
        /// Shares DispId 61435 with SuDokument.Zamknij. Dispatch ids are scoped per interface, so
        /// the same number in both does not clash.
        /// </summary>
        [DispId(61435), MethodImpl(MethodImplOptions.InternalCall)]
        void Zamknij();
        /// <summary>
        /// Typed dynamic while the other address fields are object. All of them marshal as VARIANT,
        /// so the difference only changes how C# binds uses of the value.
        /// </summary>
        [DispId(103)]
        dynamic Nazwa { [DispId(103), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(103), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(105)]
        object Ulica { [DispId(105), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(105), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(106)]
        object NrDomu { [DispId(106), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(106), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(107)]
        object NrLokalu { [DispId(107), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(107), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(108)]
        object KodPocztowy { [DispId(108), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(108), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(109)]
        object Miejscowosc { [DispId(109), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(109), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(115)]
        object Email { [DispId(115), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(115), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Struct)] set; }
        /// <summary>
        /// Returned as a typed interface, so reaching the collection needs no cast, unlike the
        /// items inside it.
        /// </summary>
        [DispId(120)]
        KhTelefony Telefony { [DispId(120), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport, Guid("280260B3-08A8-4634-9729-0071888FABFD")]
    [TypeIdentifier]
    public interface Okno : _GTA
    {
        /// <summary>
        /// A bool on a COM interface marshals as VARIANT_BOOL by default, so true and false map to
        /// that type's two values.
        /// </summary>
        [DispId(2)]
        bool Widoczne { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }
    }

    /// <summary>
    /// Only gtaProduktSubiekt is given a value and the others count on from it:
    /// gtaProduktRachmistrz is 2 and gtaProduktGestor is 6. Inserting or reordering a member shifts
    /// every later value sent to the server.
    /// </summary>
    [TypeIdentifier("F1E91071-83CC-4766-90BA-E038B005ACE5", "InsERT.ProduktEnum")]
    public enum ProduktEnum : int
    {
        gtaProduktSubiekt = 1,
        gtaProduktRachmistrz,
        gtaProduktRewizor,
        gtaProduktGratyfikant,
        gtaProduktMikroGratyfikant,
        gtaProduktGestor,
    }

    [DefaultMember("Identyfikator")]
    [Guid("B87D03F2-9801-483C-AF9E-B00C2532226E"), ComImport]
    [TypeIdentifier]
    public interface SuDokument : _Obiekt
    {
        [DispId(0)]
        dynamic Identyfikator { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; }
        [DispId(61435), MethodImpl(MethodImplOptions.InternalCall)]
        void Zamknij();
        [DispId(0x65)]
        SuPozycje Pozycje { [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// MagazynOdbiorczyId and MagazynNadawczyId are both VARIANT properties typed dynamic, so
        /// whatever is assigned is boxed and handed to the server unchanged in type.
        /// </summary>
        [DispId(0x72)]
        dynamic MagazynOdbiorczyId { [DispId(0x72), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0x72), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(0x73)]
        dynamic MagazynNadawczyId { [DispId(0x73), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0x73), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(0x75)]
        dynamic KontrahentId { [DispId(0x75), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0x75), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(0x89)]
        object Wystawil { [DispId(0x89), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0x89), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(0x8f)]
        dynamic Uwagi { [DispId(0x8f), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0x8f), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Struct)] set; }
        /// <summary>
        /// No MarshalAs is given, so the value is read as a plain 32-bit integer.
        /// </summary>
        [DispId(0xa9)]
        int Typ { [DispId(0xa9), MethodImpl(MethodImplOptions.InternalCall)] get; }
        DateTime DataWystawienia { get; set; }
        void Zapisz();
        void Usun(bool pytaj);
        decimal WartoscNetto { get; }
    }

    [ComImport, Guid("640548F4-AFB4-4714-AA0A-CC9EBD94468D")]
    [TypeIdentifier]
    public interface SuDostawa : _GTA
    {
        [DispId(107)]
        object KodDostawy { [DispId(107), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; }
        [DispId(108)]
        object OpisDostawy { [DispId(108), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; }
    }

    /// <summary>
    /// Extending IEnumerable lets foreach walk the collection through the runtime's COM enumerator
    /// bridge. The indexer, unlike KhTelefony's, returns the typed SuDostawa.
    /// </summary>
    [ComImport, Guid("ACE8C438-8F6F-4D95-AC2E-CE8351CA689E")]
    [TypeIdentifier]
    public interface SuDostawy : _GTA, IEnumerable
    {
        [IndexerName("Element")]
        [DispId(0)]
        SuDostawa this[[In] int lVal] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(61439)]
        int Liczba { [DispId(61439), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
