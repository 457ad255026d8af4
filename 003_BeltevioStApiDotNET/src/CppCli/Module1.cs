/*
 * Connects managed code to a native API whose types include images, filters, data streams,
 * allocators and pixel formats. It declares the native entry points. It also wraps 4-byte GCHandle
 * slots that native objects use to reach managed arrays, allocators, callbacks and messages.
 * Paired switch tables translate the pixel-format and pixel-component enums in both directions.
 * Module start-up and shutdown go through Initialize, which counts loads and runs InitializeCore,
 * and through DomainUnload and Cleanup, which undo that count. An exit-function list, guarded by a
 * reference-counted lock object, holds encoded function pointers that _atexit_helper appends and
 * grows on demand.
 */
#pragma warning disable
namespace Beltevio.StApiDotNET.CppCli
{
	using StApi = Beltevio.StApiDotNET.StApi;
	using System;
	using System.Diagnostics;
	using System.Runtime.CompilerServices;
	using System.Runtime.ConstrainedExecution;
	using System.Runtime.InteropServices;
	using System.Security;
	using System.Threading;
	#pragma warning disable 436
	internal partial class Module1
	{

		/// <summary>
		/// FixedAddressValueType keeps the field's storage at one address for the life of the
		/// application domain, so a native pointer to it stays valid; the same holds for every
		/// static field below. Uninitialized stays 0 until a DomainUnload call wins the
		/// Interlocked.Exchange on it. After that, later DomainUnload calls do nothing until
		/// ResetUninitialized sets it back to 0.
		/// </summary>
		[FixedAddressValueType]
		internal static int Uninitialized;

		/// <summary>
		/// te sets lj back to CppCli.Progress.State.UnStarted. lo, lt and lw are reset to the same
		/// state by tc, tb and td.
		/// </summary>
		[FixedAddressValueType]
		internal static CppCli.Progress.State lj;

		/// <summary>
		/// ta sets this flag back to false.
		/// </summary>
		[FixedAddressValueType]
		internal static bool ll;

		[FixedAddressValueType]
		internal static CppCli.Progress.State lo;

		/// <summary>
		/// DomainUnload skips all of its work while lq is 0, and sy puts it back to 0. A nonzero
		/// value here is therefore the precondition for the one-time unload cleanup.
		/// </summary>
		[FixedAddressValueType]
		internal static int lq;

		[FixedAddressValueType]
		internal static CppCli.Progress.State lt;

		[FixedAddressValueType]
		internal static CppCli.Progress.State lw;

		/// <summary>
		/// Capacity of the app-domain exit list, counted in 4-byte slots rather than bytes.
		/// _initatexit_app_domain sets it to 32 together with a 128-byte block. The ratio has to
		/// stay at 4 bytes per slot, because _atexit_helper multiplies its size argument by 4 to
		/// get the byte length it reallocates.
		/// </summary>
		[FixedAddressValueType]
		internal static uint __exit_list_size_app_domain;

		/// <summary>
		/// Start of the app-domain exit list, stored in the form EncodePointer produces. It has to
		/// go through DecodePointer before it is dereferenced or compared with a raw address.
		/// </summary>
		[FixedAddressValueType]
		internal unsafe static delegate*<void>* __onexitbegin_app_domain;

		/// <summary>
		/// Encoded one-past-the-last position of the app-domain exit list. It equals
		/// __onexitbegin_app_domain while the list is empty. Once both are decoded, the distance
		/// between the two ends divided by 4 gives the number of stored functions.
		/// </summary>
		[FixedAddressValueType]
		internal unsafe static delegate*<void>* __onexitend_app_domain;

		/// <summary>
		/// Raw GCHandle value of the shared lock object, kept as a pointer. Null means no handle is
		/// stored. GetAtExitLockHandle turns it back into a GCHandle, and SetAtExitLock clears it
		/// before a new handle is allocated.
		/// </summary>
		[FixedAddressValueType]
		internal unsafe static void* AtExitLockHandle;

		/// <summary>
		/// Number of callers sharing the lock object. AddAtExitLockUser restarts it at 0 when it
		/// creates the object, and RemoveAtExitLockUser calls FreeAtExitLockHandle when the count
		/// returns to 0.
		/// </summary>
		[FixedAddressValueType]
		internal static int AtExitLockUsers;

		/// <summary>
		/// Windows API that reverses EncodePointer. _atexit_helper calls it on both list ends
		/// before doing any pointer arithmetic. The ReliabilityContract states that the call will
		/// not corrupt state, which allows it to be used inside constrained execution regions.
		/// </summary>
		[SecurityCritical]
		[SuppressUnmanagedCodeSecurity]
		[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
		[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
		public unsafe static extern void* DecodePointer(void* Ptr);

		/// <summary>
		/// Windows API that transforms a pointer value for storage; only DecodePointer in the same
		/// process gives the original back. The exit-list ends are re-encoded through this after
		/// every change and when the lists are first created.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[SecurityCritical]
		[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
		[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
		public unsafe static extern void* EncodePointer(void* Ptr);

		/// <summary>
		/// Declarations marked MethodImplOptions.Unmanaged with no body, like this one and those
		/// that follow, have their implementations in unmanaged code. SuppressUnmanagedCodeSecurity
		/// removes the per-call security stack walk for each of them.
		/// </summary>
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void up(GenICam_3_2_Beltevio.gcstring* p0);

		[SuppressUnmanagedCodeSecurity]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		internal unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

		[SuppressUnmanagedCodeSecurity]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		internal static extern int __CxxQueryExceptionSize();

		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern int __CxxDetectRethrow(void* p0);

		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void* __RTDynamicCast(void* p0, int p1, void* p2, void* p3, int p4);

		[SuppressUnmanagedCodeSecurity]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		internal unsafe static extern StApi.IStFilterReleasable* CreateIStFilter(StApi.EStFilterType_t p0);

		/// <summary>
		/// There are three ur overloads, told apart by their arguments. This one takes a char* with
		/// 16-bit elements, the next takes an sbyte* with 8-bit elements, and a third takes only
		/// the gcstring pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern GenICam_3_2_Beltevio.gcstring* ur(GenICam_3_2_Beltevio.gcstring* p0, char* p1);

		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern GenICam_3_2_Beltevio.gcstring* ur(GenICam_3_2_Beltevio.gcstring* p0, sbyte* p1);

		[SuppressUnmanagedCodeSecurity]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
		internal unsafe static extern Beltevio.StApiDotNET.Native.DataStreamArrayHelper* ConstructDataStreamArrayHelper(Beltevio.StApiDotNET.Native.DataStreamArrayHelper* helper);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern uint ut(Beltevio.StApiDotNET.Native.DataStreamArrayHelper* helper, StApi.IStDataStreamReleasable* p1);

		[SuppressUnmanagedCodeSecurity]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
		internal unsafe static extern StApi.IStDataStreamReleasable* uu(Beltevio.StApiDotNET.Native.DataStreamArrayHelper* helper, uint p1);

		/// <summary>
		/// uv takes the same DataStreamArrayHelper pointer as ut and uu, plus a uint bufferIndex
		/// and an EStTimeoutHandling_t value, and returns an IStStreamBufferReleasable pointer.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
		internal unsafe static extern StApi.IStStreamBufferReleasable* uv(Beltevio.StApiDotNET.Native.DataStreamArrayHelper* helper, uint bufferIndex, StApi.EStTimeoutHandling_t eTimeoutHandling);

		/// <summary>
		/// The @ prefix lets C# use the keyword new as a method name. The size argument is a 32-bit
		/// unsigned count.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		internal unsafe static extern void* @new(uint p0);

		[SuppressUnmanagedCodeSecurity]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		internal unsafe static extern void delete(void* p0);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std.ag* uw(std.ag* p0);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void ux(std.ag* p0);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void uy(std.ag* p0, uint p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern StApi._SStDefectivePixelInformation_t* uz(std.ag* p0, uint p1);

		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern StApi.IStWndReleasable* CreateIStWnd(StApi._EStWindowType_t p0);

		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern GenICam_3_2_Beltevio.gcstring* ur(GenICam_3_2_Beltevio.gcstring* p0);

		[SuppressUnmanagedCodeSecurity]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		internal unsafe static extern GenICam_3_2_Beltevio.gcstring* vb(GenICam_3_2_Beltevio.gcstring_vector.iterator* p0);

		/// <summary>
		/// MarshalAs(UnmanagedType.U1) makes the native return value a single byte, and any nonzero
		/// byte is read as true.
		/// </summary>
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		[return: MarshalAs(UnmanagedType.U1)]
		internal unsafe static extern bool vc(GenICam_3_2_Beltevio.gcstring_vector.const_iterator* p0, GenICam_3_2_Beltevio.gcstring_vector.const_iterator* p1);

		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern GenICam_3_2_Beltevio.gcstring_vector.iterator* vd(GenICam_3_2_Beltevio.gcstring_vector.iterator* p0);

		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void ve(GenICam_3_2_Beltevio.gcstring_vector* p0);

		[SuppressUnmanagedCodeSecurity]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		internal unsafe static extern GenICam_3_2_Beltevio.gcstring_vector* vf(GenICam_3_2_Beltevio.gcstring_vector* p0);

		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern StApi.IStFilterReleasable* vg(StApi.IStSpecificTypeAllocator* p0);

		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern StApi.IStWndReleasable* vh(StApi.IStSpecificTypeAllocator* p0);

		[SuppressUnmanagedCodeSecurity]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		internal unsafe static extern StApi.IStWndReleasable* vi(StApi.IStAllocator* p0);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern GenICam_3_2_Beltevio.bt* vj(GenICam_3_2_Beltevio.bt* p0, sbyte* p1, int p2, sbyte* p3);

		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern GenICam_3_2_Beltevio.GenericException* vl(GenICam_3_2_Beltevio.GenericException* p0, sbyte* p1, sbyte* p2, uint p3);

		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern GenICam_3_2_Beltevio.DynamicCastException* vm(GenICam_3_2_Beltevio.DynamicCastException* p0, sbyte* p1, sbyte* p2, int p3);

		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern GenICam_3_2_Beltevio.TimeoutException* vn(GenICam_3_2_Beltevio.TimeoutException* p0, sbyte* p1, sbyte* p2, int p3);

		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern GenICam_3_2_Beltevio.LogicalErrorException* vo(GenICam_3_2_Beltevio.LogicalErrorException* p0, sbyte* p1, sbyte* p2, int p3);

		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern GenICam_3_2_Beltevio.RuntimeException* vp(GenICam_3_2_Beltevio.RuntimeException* p0, sbyte* p1, sbyte* p2, int p3);

		[SuppressUnmanagedCodeSecurity]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		internal unsafe static extern GenICam_3_2_Beltevio.PropertyException* vq(GenICam_3_2_Beltevio.PropertyException* p0, sbyte* p1, sbyte* p2, int p3);

		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern GenICam_3_2_Beltevio.OutOfRangeException* vr(GenICam_3_2_Beltevio.OutOfRangeException* p0, sbyte* p1, sbyte* p2, int p3);

		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern GenICam_3_2_Beltevio.InvalidArgumentException* vs(GenICam_3_2_Beltevio.InvalidArgumentException* p0, sbyte* p1, sbyte* p2, int p3);

		[SuppressUnmanagedCodeSecurity]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		internal unsafe static extern StApi.CStWin32ErrorException* vt(StApi.CStWin32ErrorException* p0, int p1, sbyte* p2, sbyte* p3, sbyte* p4, int p5, sbyte* p6);

		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern StApi.CStGenTLErrorException* vu(StApi.CStGenTLErrorException* p0, GenTL.GC_ERROR_LIST p1, sbyte* p2, sbyte* p3, sbyte* p4, int p5, sbyte* p6);

		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

		[SuppressUnmanagedCodeSecurity]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		internal unsafe static extern void vv(void* cookie);

		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern StApi.IStConverterReleasable* CreateIStConverter(StApi.EStConverterType_t p0);

		[SuppressUnmanagedCodeSecurity]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		internal unsafe static extern StApi.IStGraphDataBufferListResizableReleasable* vx(StApi.IStSpecificTypeAllocator* p0);

		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void vy(StApi.IStImage* pReleasable);

		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern StApi.IStFilterInfo* GetIStFilterInfo(StApi.EStFilterType_t p0);

		/// <summary>
		/// This takes the native EStPixelComponent_t, the type that ToNativePixelComponent returns.
		/// GetIStPixelFormatInfo below takes the EStPixelFormatNamingConvention_t that
		/// ToNativePixelFormat returns, so managed enum values are converted through those tables
		/// before they reach either call.
		/// </summary>
		[SuppressUnmanagedCodeSecurity]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		internal unsafe static extern StApi.IStPixelComponentInfo* GetIStPixelComponentInfo(StApi.EStPixelComponent_t p0);

		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern StApi.IStPixelFormatInfo* GetIStPixelFormatInfo(StApi.EStPixelFormatNamingConvention_t p0);

		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern StApi.IStFeatureBagReleasable* CreateIStFeatureBag();

		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern StApi.IStImageBufferReleasable* wd(StApi.IStAllocator* p0);

		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern GenICam_3_2_Beltevio.gcstring* we(GenICam_3_2_Beltevio.gcstring* p0);

		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern uint wf();

		[SuppressUnmanagedCodeSecurity]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		internal static extern void wg();

		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern void wh(uint p0);

		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void wi(GenICam_3_2_Beltevio.GenericException* p0);

		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern GenICam_3_2_Beltevio.GenericException* vl(GenICam_3_2_Beltevio.GenericException* p0, GenICam_3_2_Beltevio.GenericException* p1);

		[SuppressUnmanagedCodeSecurity]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		internal unsafe static extern char* wj(GenICam_3_2_Beltevio.gcstring.gcwchar* p0);

		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void wk(GenICam_3_2_Beltevio.gcstring.gcwchar* p0);

		[SuppressUnmanagedCodeSecurity]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		internal unsafe static extern std.locale.id* wl(std.locale.id* p0, uint p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std._Generic_error_category* wm(std._Generic_error_category* p0);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void wn(std._Generic_error_category* p0);

		[SuppressUnmanagedCodeSecurity]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
		internal unsafe static extern std._Iostream_error_category* wo(std._Iostream_error_category* p0);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void wp(std._Iostream_error_category* p0);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern std._System_error_category* wq(std._System_error_category* p0);

		[SuppressUnmanagedCodeSecurity]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
		internal unsafe static extern void wr(std._System_error_category* p0);

		[SuppressUnmanagedCodeSecurity]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
		internal unsafe static extern std.cj* ws(std.cj* p0, std.cj* p1);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal unsafe static extern void wt(std.cj* p0);

		[SuppressUnmanagedCodeSecurity]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		internal unsafe static extern StApi.IStFilerReleasable* CreateIStFiler(StApi.EStFilerType_t p0);

		[SuppressUnmanagedCodeSecurity]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		internal unsafe static extern StApi.IStSystemReleasable* CreateIStSystem(StApi._EStSystemVendor_t p0, StApi._EStInterfaceType_t p1);

		[SuppressUnmanagedCodeSecurity]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
		internal unsafe static extern void* _getFiberPtrId();

		[SuppressUnmanagedCodeSecurity]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		internal static extern void _amsg_exit(int p0);

		[SuppressUnmanagedCodeSecurity]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
		internal unsafe static extern void __security_init_cookie();

		[SuppressUnmanagedCodeSecurity]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		internal static extern void Sleep(uint p0);

		/// <summary>
		/// _cexit is the C runtime routine that runs registered exit handlers and flushes streams
		/// without ending the process. UninitializeDefaultDomain calls it only while me is set.
		/// </summary>
		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern void _cexit();

		[SuppressUnmanagedCodeSecurity]
		[MethodImpl(MethodImplOptions.Unmanaged)]
		internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

		[MethodImpl(MethodImplOptions.Unmanaged)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern void terminate();

		/// <summary>
		/// new string(sbyte*) decodes the bytes with Encoding.Default, so the result depends on
		/// that encoding for any byte above 127.
		/// </summary>
		internal unsafe static string ToManagedString(sbyte* str)
		{
			// The bytes are read up to the terminating null byte. A null pointer must not be
			// passed in.
			return new string(str);
		}

		/// <summary>
		/// No check is made on the address. IntPtr.Zero becomes a null pointer, and the caller must
		/// pass an address that really holds an IStImage.
		/// </summary>
		internal unsafe static StApi.IStImage* ToIStImage(IntPtr type)
		{
			return (StApi.IStImage*)type.ToPointer();
		}

		/// <summary>
		/// This is the same unchecked cast as ToIStImage, but written with the explicit
		/// IntPtr-to-void* conversion instead of ToPointer. Both forms give the same address.
		/// </summary>
		internal unsafe static StApi.IStImageBufferReleasable* ToIStImageBufferReleasable(IntPtr type)
		{
			return (StApi.IStImageBufferReleasable*)((void*)type);
		}

		/// <summary>
		/// Copy helper for a GCHandle slot. t receives a new handle to the same target as r, so
		/// afterwards the two slots own separate handles, and each needs its own free through nc. A
		/// slot holding 0 cannot be read, because converting a zero IntPtr to GCHandle throws
		/// InvalidOperationException.
		/// </summary>
		[SpecialName]
		internal unsafe static ai* nb(ai* t, ai* r)
		{
			// Each GCHandle is stored as a 32-bit int in the first field of the native wrapper.
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
			*(int*)t = (int)(IntPtr)GCHandle.Alloc(gCHandle.Target);
			// Returning t lets the caller use the result directly, as with an assignment.
			return t;
		}

		[SecurityCritical]
		[DebuggerStepThrough]
		internal unsafe static void nc(ai* pGCHandle)
		{
			// nc reads the handle from the first 4 bytes of the slot. After the free, the zeroed
			// slot makes any later ne, nf or nd call on it throw, rather than touch a released
			// handle.
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			// The slot is zeroed after Free so that a stale handle value is not left behind. It
			// must not be freed twice.
			gCHandle.Free();
			*(int*)pGCHandle = 0;
		}

		/// <summary>
		/// Every other holder of this same handle value sees the new array, because only the target
		/// changes. A null data argument is accepted and leaves the handle with no target.
		/// </summary>
		[SecurityCritical]
		[DebuggerStepThrough]
		internal unsafe static ai* nd(ai* pGCHandle, byte[] data)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			// Only the target is replaced; the handle value in the slot stays the same.
			gCHandle.Target = data;
			return pGCHandle;
		}

		/// <summary>
		/// The cast throws InvalidCastException when the target is not a byte[]. It returns null
		/// when nd last stored null.
		/// </summary>
		[SecuritySafeCritical]
		internal unsafe static byte[] ne(ai* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			return (byte[])gCHandle.Target;
		}

		/// <summary>
		/// This reads the slot exactly as ne does. Both return the stored array itself, so writes
		/// through the result are seen by every holder of the handle.
		/// </summary>
		[SecuritySafeCritical]
		internal unsafe static byte[] nf(ai* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			return (byte[])gCHandle.Target;
		}

		/// <summary>
		/// Copy helper for aj slots, built like nb. nh frees each aj slot, and ni returns the
		/// target as a plain object with no cast, so a target of any type is accepted there.
		/// </summary>
		[SpecialName]
		internal unsafe static aj* ng(aj* t, aj* r)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
			*(int*)t = (int)(IntPtr)GCHandle.Alloc(gCHandle.Target);
			return t;
		}

		[DebuggerStepThrough]
		[SecurityCritical]
		internal unsafe static void nh(aj* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			gCHandle.Free();
			*(int*)pGCHandle = 0;
		}

		[SecuritySafeCritical]
		internal unsafe static object ni(aj* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			return gCHandle.Target;
		}

		/// <summary>
		/// Frees the allocator handle in an ak slot. OnDeregisterAllocator reaches the same kind of
		/// slot 4 bytes into a CStAllocatorNative, so calling nj first makes a later
		/// OnDeregisterAllocator on that object throw on the zero handle.
		/// </summary>
		[SecurityCritical]
		[DebuggerStepThrough]
		internal unsafe static void nj(ak* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			gCHandle.Free();
			*(int*)pGCHandle = 0;
		}

		/// <summary>
		/// The cast throws InvalidCastException if the stored target does not implement
		/// IStAllocatorManaged. A null target comes back as null, and OnDeregisterAllocator would
		/// then fail when it calls OnDeregister on it.
		/// </summary>
		[SecuritySafeCritical]
		internal unsafe static Beltevio.StApiDotNET.IStAllocatorManaged GetAllocator(ak* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			return (Beltevio.StApiDotNET.IStAllocatorManaged)gCHandle.Target;
		}

		/// <summary>
		/// Unchecked reinterpretation of the address as an IStSystem pointer, under the same rule
		/// as ToIStImage. ToINodeMap below works the same way for INodeMap.
		/// </summary>
		internal unsafe static StApi.IStSystem* ToIStSystem(IntPtr type)
		{
			return (StApi.IStSystem*)type.ToPointer();
		}

		internal unsafe static GenApi_3_2_Beltevio.INodeMap* ToINodeMap(IntPtr type)
		{
			return (GenApi_3_2_Beltevio.INodeMap*)type.ToPointer();
		}

		/// <summary>
		/// Each slot type from bd to bl holds a handle to one kind of array: bd sbyte[], be
		/// ushort[], bf short[], bg uint[], bh int[], bi float[], bj ulong[], bk long[] and bl
		/// double[]. Each type has a free helper that releases and zeroes the slot, two readers
		/// that return the same array, a copy helper and a target setter further down.
		/// </summary>
		[DebuggerStepThrough]
		[SecurityCritical]
		internal unsafe static void nr(bd* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			gCHandle.Free();
			*(int*)pGCHandle = 0;
		}

		/// <summary>
		/// Reads the sbyte[] target of a bd slot. The cast throws InvalidCastException when the
		/// target is some other type, and a freed slot throws InvalidOperationException before the
		/// cast is reached.
		/// </summary>
		[SecuritySafeCritical]
		internal unsafe static sbyte[] ns(bd* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			return (sbyte[])gCHandle.Target;
		}

		[DebuggerStepThrough]
		[SecurityCritical]
		internal unsafe static void nv(be* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			gCHandle.Free();
			*(int*)pGCHandle = 0;
		}

		/// <summary>
		/// Returns the stored ushort[] itself, not a copy, so changes made through it reach every
		/// holder of the same handle.
		/// </summary>
		[SecuritySafeCritical]
		internal unsafe static ushort[] nw(be* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			return (ushort[])gCHandle.Target;
		}

		[DebuggerStepThrough]
		[SecurityCritical]
		internal unsafe static void nz(bf* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			gCHandle.Free();
			*(int*)pGCHandle = 0;
		}

		/// <summary>
		/// Reads a bf slot. qa further down returns the same short[] from the same slot.
		/// </summary>
		[SecuritySafeCritical]
		internal unsafe static short[] oa(bf* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			return (short[])gCHandle.Target;
		}

		[SecurityCritical]
		[DebuggerStepThrough]
		internal unsafe static void od(bg* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			gCHandle.Free();
			*(int*)pGCHandle = 0;
		}

		/// <summary>
		/// Reads a bg slot as uint[]. A null target, as left by qw(slot, null), comes back as null.
		/// </summary>
		[SecuritySafeCritical]
		internal unsafe static uint[] oe(bg* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			return (uint[])gCHandle.Target;
		}

		[SecurityCritical]
		[DebuggerStepThrough]
		internal unsafe static void oh(bh* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			gCHandle.Free();
			*(int*)pGCHandle = 0;
		}

		/// <summary>
		/// Reads a bh slot. The int[] returned is the one most recently stored by qx or by the copy
		/// source.
		/// </summary>
		[SecuritySafeCritical]
		internal unsafe static int[] oi(bh* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			return (int[])gCHandle.Target;
		}

		[SecurityCritical]
		[DebuggerStepThrough]
		internal unsafe static void ol(bi* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			gCHandle.Free();
			*(int*)pGCHandle = 0;
		}

		/// <summary>
		/// Reads a bi slot as float[], under the same zero-slot and cast rules as the other
		/// readers.
		/// </summary>
		[SecuritySafeCritical]
		internal unsafe static float[] om(bi* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			return (float[])gCHandle.Target;
		}

		[DebuggerStepThrough]
		[SecurityCritical]
		internal unsafe static void oq(bj* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			gCHandle.Free();
			*(int*)pGCHandle = 0;
		}

		/// <summary>
		/// Reads a bj slot as ulong[]. oq must not have freed the slot first, or the conversion
		/// throws.
		/// </summary>
		[SecuritySafeCritical]
		internal unsafe static ulong[] os(bj* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			return (ulong[])gCHandle.Target;
		}

		[SecurityCritical]
		[DebuggerStepThrough]
		internal unsafe static void ov(bk* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			gCHandle.Free();
			*(int*)pGCHandle = 0;
		}

		/// <summary>
		/// Reads a bk slot as long[]. qp further down gives the same array.
		/// </summary>
		[SecuritySafeCritical]
		internal unsafe static long[] ow(bk* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			return (long[])gCHandle.Target;
		}

		[DebuggerStepThrough]
		[SecurityCritical]
		internal unsafe static void oz(bl* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			gCHandle.Free();
			*(int*)pGCHandle = 0;
		}

		/// <summary>
		/// Reads a bl slot as double[]. oz zeroes this slot when it frees it.
		/// </summary>
		[SecuritySafeCritical]
		internal unsafe static double[] pa(bl* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			return (double[])gCHandle.Target;
		}

		/// <summary>
		/// Copy helpers pb to pk repeat the nb pattern for each array slot type. The new handle in
		/// t shares r's target but is a separate handle, to be freed on its own with the matching
		/// helper from nr to oz. Freeing only one of the two slots leaves the other still valid.
		/// </summary>
		[SpecialName]
		internal unsafe static bd* pb(bd* t, bd* r)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
			*(int*)t = (int)(IntPtr)GCHandle.Alloc(gCHandle.Target);
			return t;
		}

		[SpecialName]
		internal unsafe static be* pd(be* t, be* r)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
			*(int*)t = (int)(IntPtr)GCHandle.Alloc(gCHandle.Target);
			return t;
		}

		[SpecialName]
		internal unsafe static bf* pe(bf* t, bf* r)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
			*(int*)t = (int)(IntPtr)GCHandle.Alloc(gCHandle.Target);
			return t;
		}

		[SpecialName]
		internal unsafe static bg* pf(bg* t, bg* r)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
			*(int*)t = (int)(IntPtr)GCHandle.Alloc(gCHandle.Target);
			return t;
		}

		[SpecialName]
		internal unsafe static bh* pg(bh* t, bh* r)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
			*(int*)t = (int)(IntPtr)GCHandle.Alloc(gCHandle.Target);
			return t;
		}

		[SpecialName]
		internal unsafe static bi* ph(bi* t, bi* r)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
			*(int*)t = (int)(IntPtr)GCHandle.Alloc(gCHandle.Target);
			return t;
		}

		[SpecialName]
		internal unsafe static bj* pi(bj* t, bj* r)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
			*(int*)t = (int)(IntPtr)GCHandle.Alloc(gCHandle.Target);
			return t;
		}

		[SpecialName]
		internal unsafe static bk* pj(bk* t, bk* r)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
			*(int*)t = (int)(IntPtr)GCHandle.Alloc(gCHandle.Target);
			return t;
		}

		[SpecialName]
		internal unsafe static bl* pk(bl* t, bl* r)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
			*(int*)t = (int)(IntPtr)GCHandle.Alloc(gCHandle.Target);
			return t;
		}

		/// <summary>
		/// Only the managed allocator's OnDeregister runs here. The GCHandle in the slot is not
		/// freed, which po does separately, so po must come after this call and not before it.
		/// </summary>
		internal unsafe static void OnDeregisterSpecificTypeAllocator(Beltevio.StApiDotNET.CStAllocatorSpecificTypeNative* pNative)
		{
			// The managed allocator's GCHandle sits at byte offset 4 of the native object, so this
			// layout must match the native struct.
			GetSpecificTypeAllocator((bc*)((nint)pNative + 4)).OnDeregister();
		}

		/// <summary>
		/// Releases the specific-type allocator handle and zeroes the slot. After this,
		/// OnDeregisterSpecificTypeAllocator on the same native object would throw when it converts
		/// the zero handle.
		/// </summary>
		[DebuggerStepThrough]
		[SecurityCritical]
		internal unsafe static void po(bc* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			gCHandle.Free();
			*(int*)pGCHandle = 0;
		}

		/// <summary>
		/// The cast throws InvalidCastException if the target does not implement
		/// IStSpecificTypeAllocatorManaged. A null target is returned as null.
		/// </summary>
		[SecuritySafeCritical]
		internal unsafe static Beltevio.StApiDotNET.IStSpecificTypeAllocatorManaged GetSpecificTypeAllocator(bc* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			return (Beltevio.StApiDotNET.IStSpecificTypeAllocatorManaged)gCHandle.Target;
		}

		/// <summary>
		/// Second sbyte[] reader for bd slots. It returns the same array as ns.
		/// </summary>
		[SecuritySafeCritical]
		internal unsafe static sbyte[] pu(bd* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			return (sbyte[])gCHandle.Target;
		}

		/// <summary>
		/// Second ushort[] reader for be slots, equivalent to nw. qa, qd, qg, qj, qm, qp and qs
		/// below do the same for their slot types.
		/// </summary>
		[SecuritySafeCritical]
		internal unsafe static ushort[] px(be* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			return (ushort[])gCHandle.Target;
		}

		[SecuritySafeCritical]
		internal unsafe static short[] qa(bf* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			return (short[])gCHandle.Target;
		}

		[SecuritySafeCritical]
		internal unsafe static uint[] qd(bg* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			return (uint[])gCHandle.Target;
		}

		[SecuritySafeCritical]
		internal unsafe static int[] qg(bh* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			return (int[])gCHandle.Target;
		}

		[SecuritySafeCritical]
		internal unsafe static float[] qj(bi* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			return (float[])gCHandle.Target;
		}

		[SecuritySafeCritical]
		internal unsafe static ulong[] qm(bj* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			return (ulong[])gCHandle.Target;
		}

		[SecuritySafeCritical]
		internal unsafe static long[] qp(bk* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			return (long[])gCHandle.Target;
		}

		[SecuritySafeCritical]
		internal unsafe static double[] qs(bl* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			return (double[])gCHandle.Target;
		}

		/// <summary>
		/// Setters qt to rb replace only the target of a live handle, so the slot must already hold
		/// one. A zero slot throws InvalidOperationException before anything is stored, and the
		/// slot's handle value never changes, so copies made earlier by pb to pk keep their old
		/// target.
		/// </summary>
		[SecurityCritical]
		[DebuggerStepThrough]
		internal unsafe static bd* qt(bd* pGCHandle, sbyte[] data)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			gCHandle.Target = data;
			return pGCHandle;
		}

		[DebuggerStepThrough]
		[SecurityCritical]
		internal unsafe static be* qu(be* pGCHandle, ushort[] data)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			gCHandle.Target = data;
			return pGCHandle;
		}

		[SecurityCritical]
		[DebuggerStepThrough]
		internal unsafe static bf* qv(bf* pGCHandle, short[] data)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			gCHandle.Target = data;
			return pGCHandle;
		}

		[SecurityCritical]
		[DebuggerStepThrough]
		internal unsafe static bg* qw(bg* pGCHandle, uint[] data)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			gCHandle.Target = data;
			return pGCHandle;
		}

		[SecurityCritical]
		[DebuggerStepThrough]
		internal unsafe static bh* qx(bh* pGCHandle, int[] data)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			gCHandle.Target = data;
			return pGCHandle;
		}

		[DebuggerStepThrough]
		[SecurityCritical]
		internal unsafe static bi* qy(bi* pGCHandle, float[] data)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			gCHandle.Target = data;
			return pGCHandle;
		}

		[DebuggerStepThrough]
		[SecurityCritical]
		internal unsafe static bj* qz(bj* pGCHandle, ulong[] data)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			gCHandle.Target = data;
			return pGCHandle;
		}

		[SecurityCritical]
		[DebuggerStepThrough]
		internal unsafe static bk* ra(bk* pGCHandle, long[] data)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			gCHandle.Target = data;
			return pGCHandle;
		}

		[DebuggerStepThrough]
		[SecurityCritical]
		internal unsafe static bl* rb(bl* pGCHandle, double[] data)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			gCHandle.Target = data;
			return pGCHandle;
		}

		/// <summary>
		/// Unchecked cast of the address to an IStGraphDataBufferList pointer. IntPtr.Zero gives a
		/// null pointer.
		/// </summary>
		internal unsafe static StApi.IStGraphDataBufferList* ToIStGraphDataBufferList(IntPtr type)
		{
			return (StApi.IStGraphDataBufferList*)type.ToPointer();
		}

		/// <summary>
		/// As with OnDeregisterSpecificTypeAllocator, only OnDeregister is called here. nj frees
		/// the ak handle separately.
		/// </summary>
		internal unsafe static void OnDeregisterAllocator(Beltevio.StApiDotNET.CStAllocatorNative* pNative)
		{
			// The handle sits at offset 4, the same layout that OnDeregisterSpecificTypeAllocator relies on for
			// CStAllocatorSpecificTypeNative.
			GetAllocator((ak*)((nint)pNative + 4)).OnDeregister();
		}

		/// <summary>
		/// Copy helper for callback slots. The new handle in t refers to the same CCallback object
		/// as r, and rl must free each of the two slots on its own.
		/// </summary>
		[SpecialName]
		internal unsafe static bs* rk(bs* t, bs* r)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
			*(int*)t = (int)(IntPtr)GCHandle.Alloc(gCHandle.Target);
			return t;
		}

		[DebuggerStepThrough]
		[SecurityCritical]
		internal unsafe static void rl(bs* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			gCHandle.Free();
			*(int*)pGCHandle = 0;
		}

		/// <summary>
		/// A slot freed by rl holds 0, so the conversion here throws instead of returning a stale
		/// callback. A target that is not a CCallback throws InvalidCastException.
		/// </summary>
		[SecuritySafeCritical]
		internal unsafe static Beltevio.StApiDotNET.CCallback rm(bs* pGCHandle)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pGCHandle);
			return (Beltevio.StApiDotNET.CCallback)gCHandle.Target;
		}

		/// <summary>
		/// Unchecked cast to an INode pointer, under the same rules as ToINodeMap.
		/// </summary>
		internal unsafe static GenApi_3_2_Beltevio.INode* ToINode(IntPtr type)
		{
			return (GenApi_3_2_Beltevio.INode*)type.ToPointer();
		}

		/// <summary>
		/// Converts the managed pixel-format enum to the native code. The case list must stay the
		/// mirror image of FromNativePixelFormat so that values round-trip.
		/// </summary>
		internal static StApi.EStPixelFormatNamingConvention_t ToNativePixelFormat(Beltevio.StApiDotNET.eStPixelFormatNamingConvention pixelFormatNamingConvention)
		{
			// Cases written as numbers run in ascending order of native value, and
			// FromNativePixelFormat lists the same pairs in the same order, so the two tables can
			// be compared line by line. A new format belongs at the point its number dictates in
			// both tables.
			switch (pixelFormatNamingConvention)
			{
			// Negative native values come from casting negative int literals, which C# allows for
			// any enum whether or not a member has that value. Pol1Mono8 through Pol1MonoXY8 map
			// to -2130182142 through -2130182139, one apart.
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1Mono8:
				return (StApi.EStPixelFormatNamingConvention_t)(-2130182142);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoX8:
				return (StApi.EStPixelFormatNamingConvention_t)(-2130182141);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoY8:
				return (StApi.EStPixelFormatNamingConvention_t)(-2130182140);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoXY8:
				return (StApi.EStPixelFormatNamingConvention_t)(-2130182139);
			// Worked round trip: Pol1BayerRG8 maps to -2130182130, and
			// FromNativePixelFormat(-2130182130) returns Pol1BayerRG8 again.
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRG8:
				return (StApi.EStPixelFormatNamingConvention_t)(-2130182130);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGX8:
				return (StApi.EStPixelFormatNamingConvention_t)(-2130182129);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGY8:
				return (StApi.EStPixelFormatNamingConvention_t)(-2130182128);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGXY8:
				return (StApi.EStPixelFormatNamingConvention_t)(-2130182127);
			// Each Pol1 block of four (plain, X, Y and XY) uses four consecutive native values. A
			// value added inside a block would collide with a neighbour's number, and
			// FromNativePixelFormat would then fail to compile on the duplicate label.
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoC8:
				return (StApi.EStPixelFormatNamingConvention_t)(-2130182102);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoXC8:
				return (StApi.EStPixelFormatNamingConvention_t)(-2130182101);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoYC8:
				return (StApi.EStPixelFormatNamingConvention_t)(-2130182100);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoXYC8:
				return (StApi.EStPixelFormatNamingConvention_t)(-2130182099);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGC8:
				return (StApi.EStPixelFormatNamingConvention_t)(-2130182090);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGXC8:
				return (StApi.EStPixelFormatNamingConvention_t)(-2130182089);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGYC8:
				return (StApi.EStPixelFormatNamingConvention_t)(-2130182088);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGXYC8:
				return (StApi.EStPixelFormatNamingConvention_t)(-2130182087);
			// The 10p block starts at -2130051046, above every 8-bit Pol1 value. That is why it
			// comes after them in both tables.
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1Mono10p:
				return (StApi.EStPixelFormatNamingConvention_t)(-2130051046);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoX10p:
				return (StApi.EStPixelFormatNamingConvention_t)(-2130051045);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoY10p:
				return (StApi.EStPixelFormatNamingConvention_t)(-2130051044);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoXY10p:
				return (StApi.EStPixelFormatNamingConvention_t)(-2130051043);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRG10p:
				return (StApi.EStPixelFormatNamingConvention_t)(-2130051038);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGX10p:
				return (StApi.EStPixelFormatNamingConvention_t)(-2130051037);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGY10p:
				return (StApi.EStPixelFormatNamingConvention_t)(-2130051036);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGXY10p:
				return (StApi.EStPixelFormatNamingConvention_t)(-2130051035);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoC10p:
				return (StApi.EStPixelFormatNamingConvention_t)(-2130051006);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoXC10p:
				return (StApi.EStPixelFormatNamingConvention_t)(-2130051005);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoYC10p:
				return (StApi.EStPixelFormatNamingConvention_t)(-2130051004);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoXYC10p:
				return (StApi.EStPixelFormatNamingConvention_t)(-2130051003);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGC10p:
				return (StApi.EStPixelFormatNamingConvention_t)(-2130050998);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGXC10p:
				return (StApi.EStPixelFormatNamingConvention_t)(-2130050997);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGYC10p:
				return (StApi.EStPixelFormatNamingConvention_t)(-2130050996);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGXYC10p:
				return (StApi.EStPixelFormatNamingConvention_t)(-2130050995);
			// Pol1Mono12p is -2129919970, and this block runs up to Pol1BayerRGXYC12p at
			// -2129919919 before the unpacked 10-bit and 12-bit Pol1 entries begin.
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1Mono12p:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129919970);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoX12p:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129919969);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoY12p:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129919968);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoXY12p:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129919967);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRG12p:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129919962);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGX12p:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129919961);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGY12p:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129919960);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGXY12p:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129919959);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoC12p:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129919930);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoXC12p:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129919929);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoYC12p:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129919928);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoXYC12p:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129919927);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGC12p:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129919922);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGXC12p:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129919921);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGYC12p:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129919920);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGXYC12p:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129919919);
			// The unpacked Pol1 10-bit and 12-bit Mono entries share one run. Pol1MonoXY10 is
			// -2129657847 and Pol1Mono12 is the next value, -2129657846, so the 12-bit names
			// appear between the 10-bit ones and the 10-bit Bayer ones.
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1Mono10:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129657850);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoX10:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129657849);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoY10:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129657848);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoXY10:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129657847);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1Mono12:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129657846);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoX12:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129657845);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoY12:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129657844);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoXY12:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129657843);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRG10:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129657838);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGX10:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129657837);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGY10:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129657836);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGXY10:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129657835);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRG12:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129657834);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGX12:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129657833);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGY12:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129657832);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGXY12:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129657831);
			// The C variants of the unpacked Pol1 formats continue the same ascending run, from
			// -2129657810 for Pol1MonoC10 to -2129657791 for Pol1BayerRGXYC12.
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoC10:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129657810);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoXC10:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129657809);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoYC10:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129657808);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoXYC10:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129657807);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoC12:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129657806);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoXC12:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129657805);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoYC12:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129657804);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoXYC12:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129657803);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGC10:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129657798);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGXC10:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129657797);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGYC10:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129657796);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGXYC10:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129657795);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGC12:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129657794);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGXC12:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129657793);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGYC12:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129657792);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGXYC12:
				return (StApi.EStPixelFormatNamingConvention_t)(-2129657791);
			// These two negative values lie outside the Pol1 ranges but still sort before every
			// positive value, so they close the negative section.
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.CYCbCr420_8_YY_Cb_Cr_Planar:
				return (StApi.EStPixelFormatNamingConvention_t)(-2113142446);
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.CBGR10p32:
				return (StApi.EStPixelFormatNamingConvention_t)(-2111832063);
			// From here on, native values are positive. Mono1p is 16842807, and
			// FromNativePixelFormat(16842807) gives Mono1p back.
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Mono1p:
				return (StApi.EStPixelFormatNamingConvention_t)16842807;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Mono2p:
				return (StApi.EStPixelFormatNamingConvention_t)16908344;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Mono4p:
				return (StApi.EStPixelFormatNamingConvention_t)17039417;
			// The 4p Bayer entries run GR, RG, GB, BG from 17039629 to 17039632. Later runs such
			// as the 10p entries use a different name order, because cases follow the native
			// number.
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGR4p:
				return (StApi.EStPixelFormatNamingConvention_t)17039629;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerRG4p:
				return (StApi.EStPixelFormatNamingConvention_t)17039630;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGB4p:
				return (StApi.EStPixelFormatNamingConvention_t)17039631;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerBG4p:
				return (StApi.EStPixelFormatNamingConvention_t)17039632;
			// Mono8 uses the named member StPFNC_Mono8 rather than a number. FromNativePixelFormat
			// matches the same named member, so this pair stays in step whatever value that member
			// has.
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Mono8:
				return StApi.EStPixelFormatNamingConvention_t.StPFNC_Mono8;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGR8:
				return (StApi.EStPixelFormatNamingConvention_t)17301512;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerRG8:
				return StApi.EStPixelFormatNamingConvention_t.StPFNC_BayerRG8;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGB8:
				return (StApi.EStPixelFormatNamingConvention_t)17301514;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerBG8:
				return (StApi.EStPixelFormatNamingConvention_t)17301515;
			// Data8 and Data8s differ by one, at 17301782 and 17301783. Data16, Data32 and Data64
			// follow the same pattern further down.
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Data8:
				return (StApi.EStPixelFormatNamingConvention_t)17301782;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Data8s:
				return (StApi.EStPixelFormatNamingConvention_t)17301783;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Mono10p:
				return (StApi.EStPixelFormatNamingConvention_t)17432646;
			// The 10p Bayer entries step by two and run BG, GB, GR, RG: 17432658, 17432660,
			// 17432662 and 17432664.
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerBG10p:
				return (StApi.EStPixelFormatNamingConvention_t)17432658;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGB10p:
				return (StApi.EStPixelFormatNamingConvention_t)17432660;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGR10p:
				return (StApi.EStPixelFormatNamingConvention_t)17432662;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerRG10p:
				return (StApi.EStPixelFormatNamingConvention_t)17432664;
			// Packed and p entries share one range. Mono10Packed is 17563652 and Mono12p is
			// 17563719, so a name's suffix does not decide its position.
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Mono10Packed:
				return (StApi.EStPixelFormatNamingConvention_t)17563652;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Mono12Packed:
				return (StApi.EStPixelFormatNamingConvention_t)17563654;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGR10Packed:
				return (StApi.EStPixelFormatNamingConvention_t)17563686;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerRG10Packed:
				return (StApi.EStPixelFormatNamingConvention_t)17563687;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGB10Packed:
				return (StApi.EStPixelFormatNamingConvention_t)17563688;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerBG10Packed:
				return (StApi.EStPixelFormatNamingConvention_t)17563689;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGR12Packed:
				return (StApi.EStPixelFormatNamingConvention_t)17563690;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerRG12Packed:
				return (StApi.EStPixelFormatNamingConvention_t)17563691;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGB12Packed:
				return (StApi.EStPixelFormatNamingConvention_t)17563692;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerBG12Packed:
				return (StApi.EStPixelFormatNamingConvention_t)17563693;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Mono12p:
				return (StApi.EStPixelFormatNamingConvention_t)17563719;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerBG12p:
				return (StApi.EStPixelFormatNamingConvention_t)17563731;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGB12p:
				return (StApi.EStPixelFormatNamingConvention_t)17563733;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGR12p:
				return (StApi.EStPixelFormatNamingConvention_t)17563735;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerRG12p:
				return (StApi.EStPixelFormatNamingConvention_t)17563737;
			// Mono14p at 17694980 and the 14p Bayer entries up to 17694984 come before Mono10 at
			// 17825795. Entries of the same bit depth are therefore not grouped together, so look
			// entries up by managed name rather than by position.
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Mono14p:
				return (StApi.EStPixelFormatNamingConvention_t)17694980;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGR14p:
				return (StApi.EStPixelFormatNamingConvention_t)17694981;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerRG14p:
				return (StApi.EStPixelFormatNamingConvention_t)17694982;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGB14p:
				return (StApi.EStPixelFormatNamingConvention_t)17694983;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerBG14p:
				return (StApi.EStPixelFormatNamingConvention_t)17694984;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Mono10:
				return (StApi.EStPixelFormatNamingConvention_t)17825795;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Mono12:
				return (StApi.EStPixelFormatNamingConvention_t)17825797;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Mono16:
				return (StApi.EStPixelFormatNamingConvention_t)17825799;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGR10:
				return (StApi.EStPixelFormatNamingConvention_t)17825804;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerRG10:
				return (StApi.EStPixelFormatNamingConvention_t)17825805;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGB10:
				return (StApi.EStPixelFormatNamingConvention_t)17825806;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerBG10:
				return (StApi.EStPixelFormatNamingConvention_t)17825807;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGR12:
				return (StApi.EStPixelFormatNamingConvention_t)17825808;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerRG12:
				return (StApi.EStPixelFormatNamingConvention_t)17825809;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGB12:
				return (StApi.EStPixelFormatNamingConvention_t)17825810;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerBG12:
				return (StApi.EStPixelFormatNamingConvention_t)17825811;
			// Mono14 at 17825829 sits between BayerBG12 at 17825811 and BayerGR16 at 17825838, and
			// the 14-bit Bayer entries come later still, at 17826057 to 17826060.
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Mono14:
				return (StApi.EStPixelFormatNamingConvention_t)17825829;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGR16:
				return (StApi.EStPixelFormatNamingConvention_t)17825838;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerRG16:
				return (StApi.EStPixelFormatNamingConvention_t)17825839;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGB16:
				return (StApi.EStPixelFormatNamingConvention_t)17825840;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerBG16:
				return (StApi.EStPixelFormatNamingConvention_t)17825841;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGR14:
				return (StApi.EStPixelFormatNamingConvention_t)17826057;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerRG14:
				return (StApi.EStPixelFormatNamingConvention_t)17826058;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGB14:
				return (StApi.EStPixelFormatNamingConvention_t)17826059;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerBG14:
				return (StApi.EStPixelFormatNamingConvention_t)17826060;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Data16:
				return (StApi.EStPixelFormatNamingConvention_t)17826072;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Data16s:
				return (StApi.EStPixelFormatNamingConvention_t)17826073;
			// The 32-bit and 64-bit entries follow. Data32s and Data32f are one and two above
			// Data32 at 18874650, and Data64 through Data64f take 20971805 to 20971807.
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Mono32:
				return (StApi.EStPixelFormatNamingConvention_t)18874641;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Data32:
				return (StApi.EStPixelFormatNamingConvention_t)18874650;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Data32s:
				return (StApi.EStPixelFormatNamingConvention_t)18874651;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Data32f:
				return (StApi.EStPixelFormatNamingConvention_t)18874652;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Data64:
				return (StApi.EStPixelFormatNamingConvention_t)20971805;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Data64s:
				return (StApi.EStPixelFormatNamingConvention_t)20971806;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Data64f:
				return (StApi.EStPixelFormatNamingConvention_t)20971807;
			// The YUV and YCbCr entries begin here at 34340894. The 411 entries come first, then
			// the 422 entries from 34603039, then the 4:4:4 entries beside RGB8.
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YUV411_8_UYYVYY:
				return (StApi.EStPixelFormatNamingConvention_t)34340894;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YCbCr411_8_CbYYCrYY:
				return (StApi.EStPixelFormatNamingConvention_t)34340924;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YCbCr601_411_8_CbYYCrYY:
				return (StApi.EStPixelFormatNamingConvention_t)34340927;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YCbCr709_411_8_CbYYCrYY:
				return (StApi.EStPixelFormatNamingConvention_t)34340930;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YCbCr411_8:
				return (StApi.EStPixelFormatNamingConvention_t)34340954;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YUV422_8_UYVY:
				return (StApi.EStPixelFormatNamingConvention_t)34603039;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YUV422_8:
				return (StApi.EStPixelFormatNamingConvention_t)34603058;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YCbCr422_8:
				return (StApi.EStPixelFormatNamingConvention_t)34603067;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YCbCr601_422_8:
				return (StApi.EStPixelFormatNamingConvention_t)34603070;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YCbCr709_422_8:
				return (StApi.EStPixelFormatNamingConvention_t)34603073;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YCbCr422_8_CbYCrY:
				return (StApi.EStPixelFormatNamingConvention_t)34603075;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YCbCr601_422_8_CbYCrY:
				return (StApi.EStPixelFormatNamingConvention_t)34603076;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YCbCr709_422_8_CbYCrY:
				return (StApi.EStPixelFormatNamingConvention_t)34603077;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.RGB8:
				return (StApi.EStPixelFormatNamingConvention_t)35127316;
			// BGR8 is the third entry written through a named member, like Mono8 and BayerRG8. Its
			// value is matched by the same named member in FromNativePixelFormat.
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BGR8:
				return StApi.EStPixelFormatNamingConvention_t.StPFNC_BGR8;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YUV8_UYV:
				return (StApi.EStPixelFormatNamingConvention_t)35127328;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.RGB8_Planar:
				return (StApi.EStPixelFormatNamingConvention_t)35127329;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YCbCr8_CbYCr:
				return (StApi.EStPixelFormatNamingConvention_t)35127354;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YCbCr601_8_CbYCr:
				return (StApi.EStPixelFormatNamingConvention_t)35127357;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YCbCr709_8_CbYCr:
				return (StApi.EStPixelFormatNamingConvention_t)35127360;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YCbCr8:
				return (StApi.EStPixelFormatNamingConvention_t)35127387;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BGR10p:
				return (StApi.EStPixelFormatNamingConvention_t)35520584;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.RGB10p:
				return (StApi.EStPixelFormatNamingConvention_t)35520604;
			// RGBa8 and BGRa8 are 35651606 and 35651607, and RGB10p32 at 35651613 falls in the
			// same run.
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.RGBa8:
				return (StApi.EStPixelFormatNamingConvention_t)35651606;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BGRa8:
				return (StApi.EStPixelFormatNamingConvention_t)35651607;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.RGB10p32:
				return (StApi.EStPixelFormatNamingConvention_t)35651613;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BGR12p:
				return (StApi.EStPixelFormatNamingConvention_t)35913801;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.RGB12p:
				return (StApi.EStPixelFormatNamingConvention_t)35913821;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BGR10:
				return (StApi.EStPixelFormatNamingConvention_t)36700185;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BGR12:
				return (StApi.EStPixelFormatNamingConvention_t)36700187;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.RGB10_Planar:
				return (StApi.EStPixelFormatNamingConvention_t)36700194;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.RGB12_Planar:
				return (StApi.EStPixelFormatNamingConvention_t)36700195;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.RGB16_Planar:
				return (StApi.EStPixelFormatNamingConvention_t)36700196;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.RGB16:
				return (StApi.EStPixelFormatNamingConvention_t)36700211;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BGR14:
				return (StApi.EStPixelFormatNamingConvention_t)36700234;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BGR16:
				return (StApi.EStPixelFormatNamingConvention_t)36700235;
			// The BGRa entries take 37748812, 37748814, 37748816 and 37748817. The highest
			// positive native value in the table is BGRa16.
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BGRa10:
				return (StApi.EStPixelFormatNamingConvention_t)37748812;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BGRa12:
				return (StApi.EStPixelFormatNamingConvention_t)37748814;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BGRa14:
				return (StApi.EStPixelFormatNamingConvention_t)37748816;
			case Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BGRa16:
				return (StApi.EStPixelFormatNamingConvention_t)37748817;
			// Worked case: Unknown has no case here, so it gives -1, and FromNativePixelFormat(-1)
			// falls to its own default and returns Unknown. An unmapped managed value therefore
			// comes back as Unknown after a round trip.
			default:
				// Any managed value without a case maps to -1. Callers must treat -1 as an
				// unsupported format.
				return (StApi.EStPixelFormatNamingConvention_t)(-1);
			}
		}

		/// <summary>
		/// This is the inverse of ToNativePixelFormat. A native code added to one table but not to the other becomes
		/// one-way.
		/// </summary>
		internal static Beltevio.StApiDotNET.eStPixelFormatNamingConvention FromNativePixelFormat(StApi.EStPixelFormatNamingConvention_t pfnc)
		{
			// C# rejects duplicate case labels, so each native value can appear at most once in
			// this switch. ToNativePixelFormat has no such check, and if two managed values were
			// mapped to one native code, only the one listed here would come back.
			switch (pfnc)
			{
			// This block and the next are the reverse of the Pol1 8-bit entries. For example,
			// -2130182139 returns Pol1MonoXY8, matching the forward case that produces it.
			case (StApi.EStPixelFormatNamingConvention_t)(-2130182142):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1Mono8;
			case (StApi.EStPixelFormatNamingConvention_t)(-2130182141):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoX8;
			case (StApi.EStPixelFormatNamingConvention_t)(-2130182140):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoY8;
			case (StApi.EStPixelFormatNamingConvention_t)(-2130182139):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoXY8;
			case (StApi.EStPixelFormatNamingConvention_t)(-2130182130):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRG8;
			case (StApi.EStPixelFormatNamingConvention_t)(-2130182129):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGX8;
			case (StApi.EStPixelFormatNamingConvention_t)(-2130182128):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGY8;
			case (StApi.EStPixelFormatNamingConvention_t)(-2130182127):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGXY8;
			case (StApi.EStPixelFormatNamingConvention_t)(-2130182102):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoC8;
			case (StApi.EStPixelFormatNamingConvention_t)(-2130182101):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoXC8;
			case (StApi.EStPixelFormatNamingConvention_t)(-2130182100):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoYC8;
			case (StApi.EStPixelFormatNamingConvention_t)(-2130182099):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoXYC8;
			case (StApi.EStPixelFormatNamingConvention_t)(-2130182090):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGC8;
			case (StApi.EStPixelFormatNamingConvention_t)(-2130182089):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGXC8;
			case (StApi.EStPixelFormatNamingConvention_t)(-2130182088):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGYC8;
			case (StApi.EStPixelFormatNamingConvention_t)(-2130182087):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGXYC8;
			// Reverse of the Pol1 10p block. -2130051046 returns Pol1Mono10p.
			case (StApi.EStPixelFormatNamingConvention_t)(-2130051046):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1Mono10p;
			case (StApi.EStPixelFormatNamingConvention_t)(-2130051045):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoX10p;
			case (StApi.EStPixelFormatNamingConvention_t)(-2130051044):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoY10p;
			case (StApi.EStPixelFormatNamingConvention_t)(-2130051043):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoXY10p;
			case (StApi.EStPixelFormatNamingConvention_t)(-2130051038):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRG10p;
			case (StApi.EStPixelFormatNamingConvention_t)(-2130051037):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGX10p;
			case (StApi.EStPixelFormatNamingConvention_t)(-2130051036):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGY10p;
			case (StApi.EStPixelFormatNamingConvention_t)(-2130051035):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGXY10p;
			case (StApi.EStPixelFormatNamingConvention_t)(-2130051006):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoC10p;
			case (StApi.EStPixelFormatNamingConvention_t)(-2130051005):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoXC10p;
			case (StApi.EStPixelFormatNamingConvention_t)(-2130051004):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoYC10p;
			case (StApi.EStPixelFormatNamingConvention_t)(-2130051003):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoXYC10p;
			case (StApi.EStPixelFormatNamingConvention_t)(-2130050998):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGC10p;
			case (StApi.EStPixelFormatNamingConvention_t)(-2130050997):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGXC10p;
			case (StApi.EStPixelFormatNamingConvention_t)(-2130050996):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGYC10p;
			case (StApi.EStPixelFormatNamingConvention_t)(-2130050995):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGXYC10p;
			// Reverse of the Pol1 12p block, from -2129919970 for Pol1Mono12p to -2129919919 for
			// Pol1BayerRGXYC12p.
			case (StApi.EStPixelFormatNamingConvention_t)(-2129919970):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1Mono12p;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129919969):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoX12p;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129919968):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoY12p;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129919967):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoXY12p;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129919962):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRG12p;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129919961):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGX12p;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129919960):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGY12p;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129919959):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGXY12p;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129919930):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoC12p;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129919929):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoXC12p;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129919928):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoYC12p;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129919927):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoXYC12p;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129919922):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGC12p;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129919921):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGXC12p;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129919920):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGYC12p;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129919919):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGXYC12p;
			// Reverse of the unpacked Pol1 run. -2129657846 returns Pol1Mono12 even though it
			// directly follows the 10-bit values.
			case (StApi.EStPixelFormatNamingConvention_t)(-2129657850):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1Mono10;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129657849):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoX10;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129657848):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoY10;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129657847):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoXY10;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129657846):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1Mono12;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129657845):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoX12;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129657844):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoY12;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129657843):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoXY12;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129657838):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRG10;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129657837):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGX10;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129657836):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGY10;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129657835):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGXY10;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129657834):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRG12;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129657833):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGX12;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129657832):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGY12;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129657831):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGXY12;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129657810):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoC10;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129657809):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoXC10;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129657808):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoYC10;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129657807):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoXYC10;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129657806):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoC12;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129657805):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoXC12;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129657804):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoYC12;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129657803):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1MonoXYC12;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129657798):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGC10;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129657797):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGXC10;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129657796):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGYC10;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129657795):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGXYC10;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129657794):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGC12;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129657793):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGXC12;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129657792):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGYC12;
			case (StApi.EStPixelFormatNamingConvention_t)(-2129657791):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Pol1BayerRGXYC12;
			// The two remaining negative codes map back to CYCbCr420_8_YY_Cb_Cr_Planar and
			// CBGR10p32.
			case (StApi.EStPixelFormatNamingConvention_t)(-2113142446):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.CYCbCr420_8_YY_Cb_Cr_Planar;
			case (StApi.EStPixelFormatNamingConvention_t)(-2111832063):
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.CBGR10p32;
			case (StApi.EStPixelFormatNamingConvention_t)16842807:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Mono1p;
			case (StApi.EStPixelFormatNamingConvention_t)16908344:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Mono2p;
			case (StApi.EStPixelFormatNamingConvention_t)17039417:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Mono4p;
			case (StApi.EStPixelFormatNamingConvention_t)17039629:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGR4p;
			case (StApi.EStPixelFormatNamingConvention_t)17039630:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerRG4p;
			case (StApi.EStPixelFormatNamingConvention_t)17039631:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGB4p;
			case (StApi.EStPixelFormatNamingConvention_t)17039632:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerBG4p;
			// Named-member case matching ToNativePixelFormat's Mono8 branch. The two must use the
			// same member for the round trip to hold.
			case StApi.EStPixelFormatNamingConvention_t.StPFNC_Mono8:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Mono8;
			case (StApi.EStPixelFormatNamingConvention_t)17301512:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGR8;
			case StApi.EStPixelFormatNamingConvention_t.StPFNC_BayerRG8:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerRG8;
			case (StApi.EStPixelFormatNamingConvention_t)17301514:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGB8;
			case (StApi.EStPixelFormatNamingConvention_t)17301515:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerBG8;
			case (StApi.EStPixelFormatNamingConvention_t)17301782:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Data8;
			case (StApi.EStPixelFormatNamingConvention_t)17301783:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Data8s;
			case (StApi.EStPixelFormatNamingConvention_t)17432646:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Mono10p;
			case (StApi.EStPixelFormatNamingConvention_t)17432658:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerBG10p;
			case (StApi.EStPixelFormatNamingConvention_t)17432660:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGB10p;
			case (StApi.EStPixelFormatNamingConvention_t)17432662:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGR10p;
			case (StApi.EStPixelFormatNamingConvention_t)17432664:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerRG10p;
			// Reverse of the shared Packed and p range. 17563652 gives Mono10Packed and 17563719
			// gives Mono12p.
			case (StApi.EStPixelFormatNamingConvention_t)17563652:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Mono10Packed;
			case (StApi.EStPixelFormatNamingConvention_t)17563654:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Mono12Packed;
			case (StApi.EStPixelFormatNamingConvention_t)17563686:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGR10Packed;
			case (StApi.EStPixelFormatNamingConvention_t)17563687:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerRG10Packed;
			case (StApi.EStPixelFormatNamingConvention_t)17563688:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGB10Packed;
			case (StApi.EStPixelFormatNamingConvention_t)17563689:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerBG10Packed;
			case (StApi.EStPixelFormatNamingConvention_t)17563690:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGR12Packed;
			case (StApi.EStPixelFormatNamingConvention_t)17563691:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerRG12Packed;
			case (StApi.EStPixelFormatNamingConvention_t)17563692:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGB12Packed;
			case (StApi.EStPixelFormatNamingConvention_t)17563693:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerBG12Packed;
			case (StApi.EStPixelFormatNamingConvention_t)17563719:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Mono12p;
			case (StApi.EStPixelFormatNamingConvention_t)17563731:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerBG12p;
			case (StApi.EStPixelFormatNamingConvention_t)17563733:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGB12p;
			case (StApi.EStPixelFormatNamingConvention_t)17563735:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGR12p;
			case (StApi.EStPixelFormatNamingConvention_t)17563737:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerRG12p;
			case (StApi.EStPixelFormatNamingConvention_t)17694980:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Mono14p;
			case (StApi.EStPixelFormatNamingConvention_t)17694981:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGR14p;
			case (StApi.EStPixelFormatNamingConvention_t)17694982:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerRG14p;
			case (StApi.EStPixelFormatNamingConvention_t)17694983:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGB14p;
			case (StApi.EStPixelFormatNamingConvention_t)17694984:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerBG14p;
			// 17825795 returns Mono10. Mono12 and Mono16 follow at 17825797 and 17825799, with the
			// unpacked Bayer 10 and 12 entries after them.
			case (StApi.EStPixelFormatNamingConvention_t)17825795:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Mono10;
			case (StApi.EStPixelFormatNamingConvention_t)17825797:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Mono12;
			case (StApi.EStPixelFormatNamingConvention_t)17825799:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Mono16;
			case (StApi.EStPixelFormatNamingConvention_t)17825804:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGR10;
			case (StApi.EStPixelFormatNamingConvention_t)17825805:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerRG10;
			case (StApi.EStPixelFormatNamingConvention_t)17825806:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGB10;
			case (StApi.EStPixelFormatNamingConvention_t)17825807:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerBG10;
			case (StApi.EStPixelFormatNamingConvention_t)17825808:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGR12;
			case (StApi.EStPixelFormatNamingConvention_t)17825809:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerRG12;
			case (StApi.EStPixelFormatNamingConvention_t)17825810:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGB12;
			case (StApi.EStPixelFormatNamingConvention_t)17825811:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerBG12;
			case (StApi.EStPixelFormatNamingConvention_t)17825829:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Mono14;
			case (StApi.EStPixelFormatNamingConvention_t)17825838:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGR16;
			case (StApi.EStPixelFormatNamingConvention_t)17825839:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerRG16;
			case (StApi.EStPixelFormatNamingConvention_t)17825840:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGB16;
			case (StApi.EStPixelFormatNamingConvention_t)17825841:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerBG16;
			case (StApi.EStPixelFormatNamingConvention_t)17826057:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGR14;
			case (StApi.EStPixelFormatNamingConvention_t)17826058:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerRG14;
			case (StApi.EStPixelFormatNamingConvention_t)17826059:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerGB14;
			case (StApi.EStPixelFormatNamingConvention_t)17826060:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BayerBG14;
			case (StApi.EStPixelFormatNamingConvention_t)17826072:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Data16;
			case (StApi.EStPixelFormatNamingConvention_t)17826073:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Data16s;
			// Reverse of the 32-bit and 64-bit entries. 18874652 returns Data32f and 20971807
			// returns Data64f.
			case (StApi.EStPixelFormatNamingConvention_t)18874641:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Mono32;
			case (StApi.EStPixelFormatNamingConvention_t)18874650:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Data32;
			case (StApi.EStPixelFormatNamingConvention_t)18874651:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Data32s;
			case (StApi.EStPixelFormatNamingConvention_t)18874652:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Data32f;
			case (StApi.EStPixelFormatNamingConvention_t)20971805:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Data64;
			case (StApi.EStPixelFormatNamingConvention_t)20971806:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Data64s;
			case (StApi.EStPixelFormatNamingConvention_t)20971807:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Data64f;
			// Reverse of the YUV and YCbCr 411 and 422 entries, starting with 34340894 for
			// YUV411_8_UYYVYY.
			case (StApi.EStPixelFormatNamingConvention_t)34340894:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YUV411_8_UYYVYY;
			case (StApi.EStPixelFormatNamingConvention_t)34340924:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YCbCr411_8_CbYYCrYY;
			case (StApi.EStPixelFormatNamingConvention_t)34340927:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YCbCr601_411_8_CbYYCrYY;
			case (StApi.EStPixelFormatNamingConvention_t)34340930:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YCbCr709_411_8_CbYYCrYY;
			case (StApi.EStPixelFormatNamingConvention_t)34340954:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YCbCr411_8;
			case (StApi.EStPixelFormatNamingConvention_t)34603039:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YUV422_8_UYVY;
			case (StApi.EStPixelFormatNamingConvention_t)34603058:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YUV422_8;
			case (StApi.EStPixelFormatNamingConvention_t)34603067:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YCbCr422_8;
			case (StApi.EStPixelFormatNamingConvention_t)34603070:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YCbCr601_422_8;
			case (StApi.EStPixelFormatNamingConvention_t)34603073:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YCbCr709_422_8;
			case (StApi.EStPixelFormatNamingConvention_t)34603075:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YCbCr422_8_CbYCrY;
			case (StApi.EStPixelFormatNamingConvention_t)34603076:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YCbCr601_422_8_CbYCrY;
			case (StApi.EStPixelFormatNamingConvention_t)34603077:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YCbCr709_422_8_CbYCrY;
			case (StApi.EStPixelFormatNamingConvention_t)35127316:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.RGB8;
			// Named-member case matching ToNativePixelFormat's BGR8 branch.
			case StApi.EStPixelFormatNamingConvention_t.StPFNC_BGR8:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BGR8;
			case (StApi.EStPixelFormatNamingConvention_t)35127328:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YUV8_UYV;
			case (StApi.EStPixelFormatNamingConvention_t)35127329:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.RGB8_Planar;
			case (StApi.EStPixelFormatNamingConvention_t)35127354:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YCbCr8_CbYCr;
			case (StApi.EStPixelFormatNamingConvention_t)35127357:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YCbCr601_8_CbYCr;
			case (StApi.EStPixelFormatNamingConvention_t)35127360:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YCbCr709_8_CbYCr;
			case (StApi.EStPixelFormatNamingConvention_t)35127387:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.YCbCr8;
			case (StApi.EStPixelFormatNamingConvention_t)35520584:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BGR10p;
			case (StApi.EStPixelFormatNamingConvention_t)35520604:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.RGB10p;
			case (StApi.EStPixelFormatNamingConvention_t)35651606:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.RGBa8;
			case (StApi.EStPixelFormatNamingConvention_t)35651607:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BGRa8;
			case (StApi.EStPixelFormatNamingConvention_t)35651613:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.RGB10p32;
			case (StApi.EStPixelFormatNamingConvention_t)35913801:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BGR12p;
			case (StApi.EStPixelFormatNamingConvention_t)35913821:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.RGB12p;
			case (StApi.EStPixelFormatNamingConvention_t)36700185:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BGR10;
			case (StApi.EStPixelFormatNamingConvention_t)36700187:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BGR12;
			case (StApi.EStPixelFormatNamingConvention_t)36700194:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.RGB10_Planar;
			case (StApi.EStPixelFormatNamingConvention_t)36700195:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.RGB12_Planar;
			case (StApi.EStPixelFormatNamingConvention_t)36700196:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.RGB16_Planar;
			case (StApi.EStPixelFormatNamingConvention_t)36700211:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.RGB16;
			case (StApi.EStPixelFormatNamingConvention_t)36700234:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BGR14;
			case (StApi.EStPixelFormatNamingConvention_t)36700235:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BGR16;
			// Reverse of the BGRa 10 to 16 entries. 37748817 returns BGRa16.
			case (StApi.EStPixelFormatNamingConvention_t)37748812:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BGRa10;
			case (StApi.EStPixelFormatNamingConvention_t)37748814:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BGRa12;
			case (StApi.EStPixelFormatNamingConvention_t)37748816:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BGRa14;
			case (StApi.EStPixelFormatNamingConvention_t)37748817:
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.BGRa16;
			default:
				// Unknown native codes come back as Unknown and do not throw.
				return Beltevio.StApiDotNET.eStPixelFormatNamingConvention.Unknown;
			}
		}

		/// <summary>
		/// Converts the managed pixel-component enum to the native code. Each _POL_ variant is its
		/// base value plus 1 to 4 for angles 000, 045, 090 and 135; for example, Mono8 is 17301504
		/// and Mono8_POL_045 is 17301506.
		/// </summary>
		internal static StApi.EStPixelComponent_t ToNativePixelComponent(Beltevio.StApiDotNET.eStPixelComponent pixelComponent)
		{
			// The pixel-component table is ordered by ascending native value in name groups: Mono,
			// R, G, B, Gr, Gb, then Y8, Cb8, Cr8, U8, V8 and the Data entries. The same integer
			// can appear here and in the pixel-format table, for example 17563652, because the two
			// enums are separate types.
			switch (pixelComponent)
			{
			// Mono1, Mono2 and Mono4 have no _POL_ variants. Only the 8-bit, 10-bit and 12-bit
			// entries in each group carry the four angle variants.
			case Beltevio.StApiDotNET.eStPixelComponent.Mono1:
				return (StApi.EStPixelComponent_t)16842752;
			case Beltevio.StApiDotNET.eStPixelComponent.Mono2:
				return (StApi.EStPixelComponent_t)16908288;
			case Beltevio.StApiDotNET.eStPixelComponent.Mono4:
				return (StApi.EStPixelComponent_t)17039360;
			case Beltevio.StApiDotNET.eStPixelComponent.Mono8:
				return (StApi.EStPixelComponent_t)17301504;
			case Beltevio.StApiDotNET.eStPixelComponent.Mono8_POL_000:
				return (StApi.EStPixelComponent_t)17301505;
			case Beltevio.StApiDotNET.eStPixelComponent.Mono8_POL_045:
				return (StApi.EStPixelComponent_t)17301506;
			case Beltevio.StApiDotNET.eStPixelComponent.Mono8_POL_090:
				return (StApi.EStPixelComponent_t)17301507;
			case Beltevio.StApiDotNET.eStPixelComponent.Mono8_POL_135:
				return (StApi.EStPixelComponent_t)17301508;
			// Worked case of the rule in the summary: Mono10 is 17432576, so Mono10_POL_090, the
			// third angle, is 17432576 + 3 = 17432579.
			case Beltevio.StApiDotNET.eStPixelComponent.Mono10:
				return (StApi.EStPixelComponent_t)17432576;
			case Beltevio.StApiDotNET.eStPixelComponent.Mono10_POL_000:
				return (StApi.EStPixelComponent_t)17432577;
			case Beltevio.StApiDotNET.eStPixelComponent.Mono10_POL_045:
				return (StApi.EStPixelComponent_t)17432578;
			case Beltevio.StApiDotNET.eStPixelComponent.Mono10_POL_090:
				return (StApi.EStPixelComponent_t)17432579;
			case Beltevio.StApiDotNET.eStPixelComponent.Mono10_POL_135:
				return (StApi.EStPixelComponent_t)17432580;
			case Beltevio.StApiDotNET.eStPixelComponent.Mono12:
				return (StApi.EStPixelComponent_t)17563648;
			case Beltevio.StApiDotNET.eStPixelComponent.Mono12_POL_000:
				return (StApi.EStPixelComponent_t)17563649;
			case Beltevio.StApiDotNET.eStPixelComponent.Mono12_POL_045:
				return (StApi.EStPixelComponent_t)17563650;
			case Beltevio.StApiDotNET.eStPixelComponent.Mono12_POL_090:
				return (StApi.EStPixelComponent_t)17563651;
			case Beltevio.StApiDotNET.eStPixelComponent.Mono12_POL_135:
				return (StApi.EStPixelComponent_t)17563652;
			// Mono14, Mono16 and Mono32 have no _POL_ variants, so nothing else sits in the values
			// just above 17694720, 17825792 or 18874368.
			case Beltevio.StApiDotNET.eStPixelComponent.Mono14:
				return (StApi.EStPixelComponent_t)17694720;
			case Beltevio.StApiDotNET.eStPixelComponent.Mono16:
				return (StApi.EStPixelComponent_t)17825792;
			case Beltevio.StApiDotNET.eStPixelComponent.Mono32:
				return (StApi.EStPixelComponent_t)18874368;
			// The R group starts at R4, 33816576, with the same layout as Mono: 8, 10 and 12 bits
			// each followed by four _POL_ values, then R14 and R16 without them.
			case Beltevio.StApiDotNET.eStPixelComponent.R4:
				return (StApi.EStPixelComponent_t)33816576;
			case Beltevio.StApiDotNET.eStPixelComponent.R8:
				return (StApi.EStPixelComponent_t)34078720;
			case Beltevio.StApiDotNET.eStPixelComponent.R8_POL_000:
				return (StApi.EStPixelComponent_t)34078721;
			case Beltevio.StApiDotNET.eStPixelComponent.R8_POL_045:
				return (StApi.EStPixelComponent_t)34078722;
			case Beltevio.StApiDotNET.eStPixelComponent.R8_POL_090:
				return (StApi.EStPixelComponent_t)34078723;
			case Beltevio.StApiDotNET.eStPixelComponent.R8_POL_135:
				return (StApi.EStPixelComponent_t)34078724;
			case Beltevio.StApiDotNET.eStPixelComponent.R10:
				return (StApi.EStPixelComponent_t)34209792;
			case Beltevio.StApiDotNET.eStPixelComponent.R10_POL_000:
				return (StApi.EStPixelComponent_t)34209793;
			case Beltevio.StApiDotNET.eStPixelComponent.R10_POL_045:
				return (StApi.EStPixelComponent_t)34209794;
			case Beltevio.StApiDotNET.eStPixelComponent.R10_POL_090:
				return (StApi.EStPixelComponent_t)34209795;
			case Beltevio.StApiDotNET.eStPixelComponent.R10_POL_135:
				return (StApi.EStPixelComponent_t)34209796;
			case Beltevio.StApiDotNET.eStPixelComponent.R12:
				return (StApi.EStPixelComponent_t)34340864;
			case Beltevio.StApiDotNET.eStPixelComponent.R12_POL_000:
				return (StApi.EStPixelComponent_t)34340865;
			case Beltevio.StApiDotNET.eStPixelComponent.R12_POL_045:
				return (StApi.EStPixelComponent_t)34340866;
			case Beltevio.StApiDotNET.eStPixelComponent.R12_POL_090:
				return (StApi.EStPixelComponent_t)34340867;
			case Beltevio.StApiDotNET.eStPixelComponent.R12_POL_135:
				return (StApi.EStPixelComponent_t)34340868;
			case Beltevio.StApiDotNET.eStPixelComponent.R14:
				return (StApi.EStPixelComponent_t)34471936;
			case Beltevio.StApiDotNET.eStPixelComponent.R16:
				return (StApi.EStPixelComponent_t)34603008;
			// G4 through G16 have no _POL_ variants in either table, unlike R, B, Gr and Gb. A G
			// value with an angle therefore cannot be expressed here.
			case Beltevio.StApiDotNET.eStPixelComponent.G4:
				return (StApi.EStPixelComponent_t)50593792;
			case Beltevio.StApiDotNET.eStPixelComponent.G8:
				return (StApi.EStPixelComponent_t)50855936;
			case Beltevio.StApiDotNET.eStPixelComponent.G10:
				return (StApi.EStPixelComponent_t)50987008;
			case Beltevio.StApiDotNET.eStPixelComponent.G12:
				return (StApi.EStPixelComponent_t)51118080;
			case Beltevio.StApiDotNET.eStPixelComponent.G14:
				return (StApi.EStPixelComponent_t)51249152;
			case Beltevio.StApiDotNET.eStPixelComponent.G16:
				return (StApi.EStPixelComponent_t)51380224;
			// The B group mirrors the R group, starting at B4, 67371008.
			case Beltevio.StApiDotNET.eStPixelComponent.B4:
				return (StApi.EStPixelComponent_t)67371008;
			case Beltevio.StApiDotNET.eStPixelComponent.B8:
				return (StApi.EStPixelComponent_t)67633152;
			case Beltevio.StApiDotNET.eStPixelComponent.B8_POL_000:
				return (StApi.EStPixelComponent_t)67633153;
			case Beltevio.StApiDotNET.eStPixelComponent.B8_POL_045:
				return (StApi.EStPixelComponent_t)67633154;
			case Beltevio.StApiDotNET.eStPixelComponent.B8_POL_090:
				return (StApi.EStPixelComponent_t)67633155;
			case Beltevio.StApiDotNET.eStPixelComponent.B8_POL_135:
				return (StApi.EStPixelComponent_t)67633156;
			case Beltevio.StApiDotNET.eStPixelComponent.B10:
				return (StApi.EStPixelComponent_t)67764224;
			case Beltevio.StApiDotNET.eStPixelComponent.B10_POL_000:
				return (StApi.EStPixelComponent_t)67764225;
			case Beltevio.StApiDotNET.eStPixelComponent.B10_POL_045:
				return (StApi.EStPixelComponent_t)67764226;
			case Beltevio.StApiDotNET.eStPixelComponent.B10_POL_090:
				return (StApi.EStPixelComponent_t)67764227;
			case Beltevio.StApiDotNET.eStPixelComponent.B10_POL_135:
				return (StApi.EStPixelComponent_t)67764228;
			case Beltevio.StApiDotNET.eStPixelComponent.B12:
				return (StApi.EStPixelComponent_t)67895296;
			case Beltevio.StApiDotNET.eStPixelComponent.B12_POL_000:
				return (StApi.EStPixelComponent_t)67895297;
			case Beltevio.StApiDotNET.eStPixelComponent.B12_POL_045:
				return (StApi.EStPixelComponent_t)67895298;
			case Beltevio.StApiDotNET.eStPixelComponent.B12_POL_090:
				return (StApi.EStPixelComponent_t)67895299;
			case Beltevio.StApiDotNET.eStPixelComponent.B12_POL_135:
				return (StApi.EStPixelComponent_t)67895300;
			case Beltevio.StApiDotNET.eStPixelComponent.B14:
				return (StApi.EStPixelComponent_t)68026368;
			case Beltevio.StApiDotNET.eStPixelComponent.B16:
				return (StApi.EStPixelComponent_t)68157440;
			// The Gr group starts at Gr4, 84148224, with _POL_ variants for 8, 10 and 12 bits.
			case Beltevio.StApiDotNET.eStPixelComponent.Gr4:
				return (StApi.EStPixelComponent_t)84148224;
			case Beltevio.StApiDotNET.eStPixelComponent.Gr8:
				return (StApi.EStPixelComponent_t)84410368;
			case Beltevio.StApiDotNET.eStPixelComponent.Gr8_POL_000:
				return (StApi.EStPixelComponent_t)84410369;
			case Beltevio.StApiDotNET.eStPixelComponent.Gr8_POL_045:
				return (StApi.EStPixelComponent_t)84410370;
			case Beltevio.StApiDotNET.eStPixelComponent.Gr8_POL_090:
				return (StApi.EStPixelComponent_t)84410371;
			case Beltevio.StApiDotNET.eStPixelComponent.Gr8_POL_135:
				return (StApi.EStPixelComponent_t)84410372;
			case Beltevio.StApiDotNET.eStPixelComponent.Gr10:
				return (StApi.EStPixelComponent_t)84541440;
			case Beltevio.StApiDotNET.eStPixelComponent.Gr10_POL_000:
				return (StApi.EStPixelComponent_t)84541441;
			case Beltevio.StApiDotNET.eStPixelComponent.Gr10_POL_045:
				return (StApi.EStPixelComponent_t)84541442;
			case Beltevio.StApiDotNET.eStPixelComponent.Gr10_POL_090:
				return (StApi.EStPixelComponent_t)84541443;
			case Beltevio.StApiDotNET.eStPixelComponent.Gr10_POL_135:
				return (StApi.EStPixelComponent_t)84541444;
			case Beltevio.StApiDotNET.eStPixelComponent.Gr12:
				return (StApi.EStPixelComponent_t)84672512;
			case Beltevio.StApiDotNET.eStPixelComponent.Gr12_POL_000:
				return (StApi.EStPixelComponent_t)84672513;
			case Beltevio.StApiDotNET.eStPixelComponent.Gr12_POL_045:
				return (StApi.EStPixelComponent_t)84672514;
			case Beltevio.StApiDotNET.eStPixelComponent.Gr12_POL_090:
				return (StApi.EStPixelComponent_t)84672515;
			case Beltevio.StApiDotNET.eStPixelComponent.Gr12_POL_135:
				return (StApi.EStPixelComponent_t)84672516;
			case Beltevio.StApiDotNET.eStPixelComponent.Gr14:
				return (StApi.EStPixelComponent_t)84803584;
			case Beltevio.StApiDotNET.eStPixelComponent.Gr16:
				return (StApi.EStPixelComponent_t)84934656;
			// The Gb group starts at Gb4, 100925440, with the same layout as Gr.
			case Beltevio.StApiDotNET.eStPixelComponent.Gb4:
				return (StApi.EStPixelComponent_t)100925440;
			case Beltevio.StApiDotNET.eStPixelComponent.Gb8:
				return (StApi.EStPixelComponent_t)101187584;
			case Beltevio.StApiDotNET.eStPixelComponent.Gb8_POL_000:
				return (StApi.EStPixelComponent_t)101187585;
			case Beltevio.StApiDotNET.eStPixelComponent.Gb8_POL_045:
				return (StApi.EStPixelComponent_t)101187586;
			case Beltevio.StApiDotNET.eStPixelComponent.Gb8_POL_090:
				return (StApi.EStPixelComponent_t)101187587;
			case Beltevio.StApiDotNET.eStPixelComponent.Gb8_POL_135:
				return (StApi.EStPixelComponent_t)101187588;
			case Beltevio.StApiDotNET.eStPixelComponent.Gb10:
				return (StApi.EStPixelComponent_t)101318656;
			case Beltevio.StApiDotNET.eStPixelComponent.Gb10_POL_000:
				return (StApi.EStPixelComponent_t)101318657;
			case Beltevio.StApiDotNET.eStPixelComponent.Gb10_POL_045:
				return (StApi.EStPixelComponent_t)101318658;
			case Beltevio.StApiDotNET.eStPixelComponent.Gb10_POL_090:
				return (StApi.EStPixelComponent_t)101318659;
			case Beltevio.StApiDotNET.eStPixelComponent.Gb10_POL_135:
				return (StApi.EStPixelComponent_t)101318660;
			case Beltevio.StApiDotNET.eStPixelComponent.Gb12:
				return (StApi.EStPixelComponent_t)101449728;
			case Beltevio.StApiDotNET.eStPixelComponent.Gb12_POL_000:
				return (StApi.EStPixelComponent_t)101449729;
			case Beltevio.StApiDotNET.eStPixelComponent.Gb12_POL_045:
				return (StApi.EStPixelComponent_t)101449730;
			case Beltevio.StApiDotNET.eStPixelComponent.Gb12_POL_090:
				return (StApi.EStPixelComponent_t)101449731;
			case Beltevio.StApiDotNET.eStPixelComponent.Gb12_POL_135:
				return (StApi.EStPixelComponent_t)101449732;
			case Beltevio.StApiDotNET.eStPixelComponent.Gb14:
				return (StApi.EStPixelComponent_t)101580800;
			case Beltevio.StApiDotNET.eStPixelComponent.Gb16:
				return (StApi.EStPixelComponent_t)101711872;
			// Y8, Cb8, Cr8, U8 and V8 are single 8-bit entries with no variants, at 117964800
			// through 185073664.
			case Beltevio.StApiDotNET.eStPixelComponent.Y8:
				return (StApi.EStPixelComponent_t)117964800;
			case Beltevio.StApiDotNET.eStPixelComponent.Cb8:
				return (StApi.EStPixelComponent_t)134742016;
			case Beltevio.StApiDotNET.eStPixelComponent.Cr8:
				return (StApi.EStPixelComponent_t)151519232;
			case Beltevio.StApiDotNET.eStPixelComponent.U8:
				return (StApi.EStPixelComponent_t)168296448;
			case Beltevio.StApiDotNET.eStPixelComponent.V8:
				return (StApi.EStPixelComponent_t)185073664;
			// The Data entries use small offsets from each width's base: Data8s is Data8 plus 1,
			// Data32s and Data32f are Data32 plus 1 and plus 2, and Data64 follows the same
			// pattern.
			case Beltevio.StApiDotNET.eStPixelComponent.Data8:
				return (StApi.EStPixelComponent_t)201850880;
			case Beltevio.StApiDotNET.eStPixelComponent.Data8s:
				return (StApi.EStPixelComponent_t)201850881;
			case Beltevio.StApiDotNET.eStPixelComponent.Data16:
				return (StApi.EStPixelComponent_t)202375168;
			case Beltevio.StApiDotNET.eStPixelComponent.Data16s:
				return (StApi.EStPixelComponent_t)202375169;
			case Beltevio.StApiDotNET.eStPixelComponent.Data32:
				return (StApi.EStPixelComponent_t)203423744;
			case Beltevio.StApiDotNET.eStPixelComponent.Data32s:
				return (StApi.EStPixelComponent_t)203423745;
			case Beltevio.StApiDotNET.eStPixelComponent.Data32f:
				return (StApi.EStPixelComponent_t)203423746;
			case Beltevio.StApiDotNET.eStPixelComponent.Data64:
				return (StApi.EStPixelComponent_t)205520896;
			case Beltevio.StApiDotNET.eStPixelComponent.Data64s:
				return (StApi.EStPixelComponent_t)205520897;
			case Beltevio.StApiDotNET.eStPixelComponent.Data64f:
				return (StApi.EStPixelComponent_t)205520898;
			default:
				// An unmapped component becomes 0, which no case in FromNativePixelComponent accepts, so it comes back
				// as Unknown.
				return (StApi.EStPixelComponent_t)0;
			}
		}

		/// <summary>
		/// This is the inverse of ToNativePixelComponent, and both tables must stay in sync.
		/// </summary>
		internal static Beltevio.StApiDotNET.eStPixelComponent FromNativePixelComponent(StApi.EStPixelComponent_t pc)
		{
			// This switch is the reverse of ToNativePixelComponent, pair for pair and in the same
			// order. Duplicate labels would not compile here, so each native component code maps
			// to exactly one managed value.
			switch (pc)
			{
			case (StApi.EStPixelComponent_t)16842752:
				return Beltevio.StApiDotNET.eStPixelComponent.Mono1;
			case (StApi.EStPixelComponent_t)16908288:
				return Beltevio.StApiDotNET.eStPixelComponent.Mono2;
			case (StApi.EStPixelComponent_t)17039360:
				return Beltevio.StApiDotNET.eStPixelComponent.Mono4;
			// 17301504 through 17301508 return Mono8 and its four angle variants, following the
			// base-plus-1-to-4 rule of the forward table.
			case (StApi.EStPixelComponent_t)17301504:
				return Beltevio.StApiDotNET.eStPixelComponent.Mono8;
			case (StApi.EStPixelComponent_t)17301505:
				return Beltevio.StApiDotNET.eStPixelComponent.Mono8_POL_000;
			case (StApi.EStPixelComponent_t)17301506:
				return Beltevio.StApiDotNET.eStPixelComponent.Mono8_POL_045;
			case (StApi.EStPixelComponent_t)17301507:
				return Beltevio.StApiDotNET.eStPixelComponent.Mono8_POL_090;
			case (StApi.EStPixelComponent_t)17301508:
				return Beltevio.StApiDotNET.eStPixelComponent.Mono8_POL_135;
			case (StApi.EStPixelComponent_t)17432576:
				return Beltevio.StApiDotNET.eStPixelComponent.Mono10;
			case (StApi.EStPixelComponent_t)17432577:
				return Beltevio.StApiDotNET.eStPixelComponent.Mono10_POL_000;
			case (StApi.EStPixelComponent_t)17432578:
				return Beltevio.StApiDotNET.eStPixelComponent.Mono10_POL_045;
			case (StApi.EStPixelComponent_t)17432579:
				return Beltevio.StApiDotNET.eStPixelComponent.Mono10_POL_090;
			case (StApi.EStPixelComponent_t)17432580:
				return Beltevio.StApiDotNET.eStPixelComponent.Mono10_POL_135;
			case (StApi.EStPixelComponent_t)17563648:
				return Beltevio.StApiDotNET.eStPixelComponent.Mono12;
			case (StApi.EStPixelComponent_t)17563649:
				return Beltevio.StApiDotNET.eStPixelComponent.Mono12_POL_000;
			case (StApi.EStPixelComponent_t)17563650:
				return Beltevio.StApiDotNET.eStPixelComponent.Mono12_POL_045;
			case (StApi.EStPixelComponent_t)17563651:
				return Beltevio.StApiDotNET.eStPixelComponent.Mono12_POL_090;
			case (StApi.EStPixelComponent_t)17563652:
				return Beltevio.StApiDotNET.eStPixelComponent.Mono12_POL_135;
			case (StApi.EStPixelComponent_t)17694720:
				return Beltevio.StApiDotNET.eStPixelComponent.Mono14;
			case (StApi.EStPixelComponent_t)17825792:
				return Beltevio.StApiDotNET.eStPixelComponent.Mono16;
			case (StApi.EStPixelComponent_t)18874368:
				return Beltevio.StApiDotNET.eStPixelComponent.Mono32;
			// The R group decodes from 33816576 for R4 to 34603008 for R16.
			case (StApi.EStPixelComponent_t)33816576:
				return Beltevio.StApiDotNET.eStPixelComponent.R4;
			case (StApi.EStPixelComponent_t)34078720:
				return Beltevio.StApiDotNET.eStPixelComponent.R8;
			case (StApi.EStPixelComponent_t)34078721:
				return Beltevio.StApiDotNET.eStPixelComponent.R8_POL_000;
			case (StApi.EStPixelComponent_t)34078722:
				return Beltevio.StApiDotNET.eStPixelComponent.R8_POL_045;
			case (StApi.EStPixelComponent_t)34078723:
				return Beltevio.StApiDotNET.eStPixelComponent.R8_POL_090;
			case (StApi.EStPixelComponent_t)34078724:
				return Beltevio.StApiDotNET.eStPixelComponent.R8_POL_135;
			case (StApi.EStPixelComponent_t)34209792:
				return Beltevio.StApiDotNET.eStPixelComponent.R10;
			case (StApi.EStPixelComponent_t)34209793:
				return Beltevio.StApiDotNET.eStPixelComponent.R10_POL_000;
			case (StApi.EStPixelComponent_t)34209794:
				return Beltevio.StApiDotNET.eStPixelComponent.R10_POL_045;
			case (StApi.EStPixelComponent_t)34209795:
				return Beltevio.StApiDotNET.eStPixelComponent.R10_POL_090;
			case (StApi.EStPixelComponent_t)34209796:
				return Beltevio.StApiDotNET.eStPixelComponent.R10_POL_135;
			case (StApi.EStPixelComponent_t)34340864:
				return Beltevio.StApiDotNET.eStPixelComponent.R12;
			case (StApi.EStPixelComponent_t)34340865:
				return Beltevio.StApiDotNET.eStPixelComponent.R12_POL_000;
			case (StApi.EStPixelComponent_t)34340866:
				return Beltevio.StApiDotNET.eStPixelComponent.R12_POL_045;
			case (StApi.EStPixelComponent_t)34340867:
				return Beltevio.StApiDotNET.eStPixelComponent.R12_POL_090;
			case (StApi.EStPixelComponent_t)34340868:
				return Beltevio.StApiDotNET.eStPixelComponent.R12_POL_135;
			case (StApi.EStPixelComponent_t)34471936:
				return Beltevio.StApiDotNET.eStPixelComponent.R14;
			case (StApi.EStPixelComponent_t)34603008:
				return Beltevio.StApiDotNET.eStPixelComponent.R16;
			// G values map back only to the unpolarised G entries, since the forward table
			// produces no angle values for G.
			case (StApi.EStPixelComponent_t)50593792:
				return Beltevio.StApiDotNET.eStPixelComponent.G4;
			case (StApi.EStPixelComponent_t)50855936:
				return Beltevio.StApiDotNET.eStPixelComponent.G8;
			case (StApi.EStPixelComponent_t)50987008:
				return Beltevio.StApiDotNET.eStPixelComponent.G10;
			case (StApi.EStPixelComponent_t)51118080:
				return Beltevio.StApiDotNET.eStPixelComponent.G12;
			case (StApi.EStPixelComponent_t)51249152:
				return Beltevio.StApiDotNET.eStPixelComponent.G14;
			case (StApi.EStPixelComponent_t)51380224:
				return Beltevio.StApiDotNET.eStPixelComponent.G16;
			case (StApi.EStPixelComponent_t)67371008:
				return Beltevio.StApiDotNET.eStPixelComponent.B4;
			case (StApi.EStPixelComponent_t)67633152:
				return Beltevio.StApiDotNET.eStPixelComponent.B8;
			case (StApi.EStPixelComponent_t)67633153:
				return Beltevio.StApiDotNET.eStPixelComponent.B8_POL_000;
			case (StApi.EStPixelComponent_t)67633154:
				return Beltevio.StApiDotNET.eStPixelComponent.B8_POL_045;
			case (StApi.EStPixelComponent_t)67633155:
				return Beltevio.StApiDotNET.eStPixelComponent.B8_POL_090;
			case (StApi.EStPixelComponent_t)67633156:
				return Beltevio.StApiDotNET.eStPixelComponent.B8_POL_135;
			case (StApi.EStPixelComponent_t)67764224:
				return Beltevio.StApiDotNET.eStPixelComponent.B10;
			case (StApi.EStPixelComponent_t)67764225:
				return Beltevio.StApiDotNET.eStPixelComponent.B10_POL_000;
			case (StApi.EStPixelComponent_t)67764226:
				return Beltevio.StApiDotNET.eStPixelComponent.B10_POL_045;
			case (StApi.EStPixelComponent_t)67764227:
				return Beltevio.StApiDotNET.eStPixelComponent.B10_POL_090;
			case (StApi.EStPixelComponent_t)67764228:
				return Beltevio.StApiDotNET.eStPixelComponent.B10_POL_135;
			case (StApi.EStPixelComponent_t)67895296:
				return Beltevio.StApiDotNET.eStPixelComponent.B12;
			case (StApi.EStPixelComponent_t)67895297:
				return Beltevio.StApiDotNET.eStPixelComponent.B12_POL_000;
			case (StApi.EStPixelComponent_t)67895298:
				return Beltevio.StApiDotNET.eStPixelComponent.B12_POL_045;
			case (StApi.EStPixelComponent_t)67895299:
				return Beltevio.StApiDotNET.eStPixelComponent.B12_POL_090;
			case (StApi.EStPixelComponent_t)67895300:
				return Beltevio.StApiDotNET.eStPixelComponent.B12_POL_135;
			case (StApi.EStPixelComponent_t)68026368:
				return Beltevio.StApiDotNET.eStPixelComponent.B14;
			case (StApi.EStPixelComponent_t)68157440:
				return Beltevio.StApiDotNET.eStPixelComponent.B16;
			case (StApi.EStPixelComponent_t)84148224:
				return Beltevio.StApiDotNET.eStPixelComponent.Gr4;
			case (StApi.EStPixelComponent_t)84410368:
				return Beltevio.StApiDotNET.eStPixelComponent.Gr8;
			case (StApi.EStPixelComponent_t)84410369:
				return Beltevio.StApiDotNET.eStPixelComponent.Gr8_POL_000;
			case (StApi.EStPixelComponent_t)84410370:
				return Beltevio.StApiDotNET.eStPixelComponent.Gr8_POL_045;
			case (StApi.EStPixelComponent_t)84410371:
				return Beltevio.StApiDotNET.eStPixelComponent.Gr8_POL_090;
			case (StApi.EStPixelComponent_t)84410372:
				return Beltevio.StApiDotNET.eStPixelComponent.Gr8_POL_135;
			case (StApi.EStPixelComponent_t)84541440:
				return Beltevio.StApiDotNET.eStPixelComponent.Gr10;
			case (StApi.EStPixelComponent_t)84541441:
				return Beltevio.StApiDotNET.eStPixelComponent.Gr10_POL_000;
			case (StApi.EStPixelComponent_t)84541442:
				return Beltevio.StApiDotNET.eStPixelComponent.Gr10_POL_045;
			case (StApi.EStPixelComponent_t)84541443:
				return Beltevio.StApiDotNET.eStPixelComponent.Gr10_POL_090;
			case (StApi.EStPixelComponent_t)84541444:
				return Beltevio.StApiDotNET.eStPixelComponent.Gr10_POL_135;
			case (StApi.EStPixelComponent_t)84672512:
				return Beltevio.StApiDotNET.eStPixelComponent.Gr12;
			case (StApi.EStPixelComponent_t)84672513:
				return Beltevio.StApiDotNET.eStPixelComponent.Gr12_POL_000;
			case (StApi.EStPixelComponent_t)84672514:
				return Beltevio.StApiDotNET.eStPixelComponent.Gr12_POL_045;
			case (StApi.EStPixelComponent_t)84672515:
				return Beltevio.StApiDotNET.eStPixelComponent.Gr12_POL_090;
			case (StApi.EStPixelComponent_t)84672516:
				return Beltevio.StApiDotNET.eStPixelComponent.Gr12_POL_135;
			case (StApi.EStPixelComponent_t)84803584:
				return Beltevio.StApiDotNET.eStPixelComponent.Gr14;
			case (StApi.EStPixelComponent_t)84934656:
				return Beltevio.StApiDotNET.eStPixelComponent.Gr16;
			case (StApi.EStPixelComponent_t)100925440:
				return Beltevio.StApiDotNET.eStPixelComponent.Gb4;
			case (StApi.EStPixelComponent_t)101187584:
				return Beltevio.StApiDotNET.eStPixelComponent.Gb8;
			case (StApi.EStPixelComponent_t)101187585:
				return Beltevio.StApiDotNET.eStPixelComponent.Gb8_POL_000;
			case (StApi.EStPixelComponent_t)101187586:
				return Beltevio.StApiDotNET.eStPixelComponent.Gb8_POL_045;
			case (StApi.EStPixelComponent_t)101187587:
				return Beltevio.StApiDotNET.eStPixelComponent.Gb8_POL_090;
			case (StApi.EStPixelComponent_t)101187588:
				return Beltevio.StApiDotNET.eStPixelComponent.Gb8_POL_135;
			case (StApi.EStPixelComponent_t)101318656:
				return Beltevio.StApiDotNET.eStPixelComponent.Gb10;
			case (StApi.EStPixelComponent_t)101318657:
				return Beltevio.StApiDotNET.eStPixelComponent.Gb10_POL_000;
			case (StApi.EStPixelComponent_t)101318658:
				return Beltevio.StApiDotNET.eStPixelComponent.Gb10_POL_045;
			case (StApi.EStPixelComponent_t)101318659:
				return Beltevio.StApiDotNET.eStPixelComponent.Gb10_POL_090;
			case (StApi.EStPixelComponent_t)101318660:
				return Beltevio.StApiDotNET.eStPixelComponent.Gb10_POL_135;
			case (StApi.EStPixelComponent_t)101449728:
				return Beltevio.StApiDotNET.eStPixelComponent.Gb12;
			case (StApi.EStPixelComponent_t)101449729:
				return Beltevio.StApiDotNET.eStPixelComponent.Gb12_POL_000;
			case (StApi.EStPixelComponent_t)101449730:
				return Beltevio.StApiDotNET.eStPixelComponent.Gb12_POL_045;
			case (StApi.EStPixelComponent_t)101449731:
				return Beltevio.StApiDotNET.eStPixelComponent.Gb12_POL_090;
			case (StApi.EStPixelComponent_t)101449732:
				return Beltevio.StApiDotNET.eStPixelComponent.Gb12_POL_135;
			case (StApi.EStPixelComponent_t)101580800:
				return Beltevio.StApiDotNET.eStPixelComponent.Gb14;
			case (StApi.EStPixelComponent_t)101711872:
				return Beltevio.StApiDotNET.eStPixelComponent.Gb16;
			// The single-entry components Y8 to V8 come back here, followed by the Data entries.
			case (StApi.EStPixelComponent_t)117964800:
				return Beltevio.StApiDotNET.eStPixelComponent.Y8;
			case (StApi.EStPixelComponent_t)134742016:
				return Beltevio.StApiDotNET.eStPixelComponent.Cb8;
			case (StApi.EStPixelComponent_t)151519232:
				return Beltevio.StApiDotNET.eStPixelComponent.Cr8;
			case (StApi.EStPixelComponent_t)168296448:
				return Beltevio.StApiDotNET.eStPixelComponent.U8;
			case (StApi.EStPixelComponent_t)185073664:
				return Beltevio.StApiDotNET.eStPixelComponent.V8;
			case (StApi.EStPixelComponent_t)201850880:
				return Beltevio.StApiDotNET.eStPixelComponent.Data8;
			case (StApi.EStPixelComponent_t)201850881:
				return Beltevio.StApiDotNET.eStPixelComponent.Data8s;
			case (StApi.EStPixelComponent_t)202375168:
				return Beltevio.StApiDotNET.eStPixelComponent.Data16;
			case (StApi.EStPixelComponent_t)202375169:
				return Beltevio.StApiDotNET.eStPixelComponent.Data16s;
			case (StApi.EStPixelComponent_t)203423744:
				return Beltevio.StApiDotNET.eStPixelComponent.Data32;
			case (StApi.EStPixelComponent_t)203423745:
				return Beltevio.StApiDotNET.eStPixelComponent.Data32s;
			case (StApi.EStPixelComponent_t)203423746:
				return Beltevio.StApiDotNET.eStPixelComponent.Data32f;
			case (StApi.EStPixelComponent_t)205520896:
				return Beltevio.StApiDotNET.eStPixelComponent.Data64;
			case (StApi.EStPixelComponent_t)205520897:
				return Beltevio.StApiDotNET.eStPixelComponent.Data64s;
			case (StApi.EStPixelComponent_t)205520898:
				return Beltevio.StApiDotNET.eStPixelComponent.Data64f;
			// This branch catches both 0, which ToNativePixelComponent's default produces, and any
			// native code without a case. For example, ToNativePixelComponent(Unknown) gives 0,
			// and this returns Unknown.
			default:
				return Beltevio.StApiDotNET.eStPixelComponent.Unknown;
			}
		}

		/// <summary>
		/// Worked cases: a reason of uint.MaxValue, 2 or 3 gives true, while 0 or 1 gives false.
		/// The U1 marshaling makes native callers see the result as a one-byte bool.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		internal static bool sl()
		{
			// uint.MaxValue is treated as "no reason set", and in that case the result is true.
			if (__native_dllmain_reason == uint.MaxValue)
			{
				return true;
			}
			// Otherwise the result is true only when the reason is neither 1 nor 0.
			return __native_dllmain_reason != 1 && __native_dllmain_reason != 0;
		}

		/// <summary>
		/// Both exceptions are kept: innerException is the failure that stopped the load, and
		/// nestedException is the error raised while cleaning up after it. Cleanup calls this from
		/// its catch block.
		/// </summary>
		internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
		{
			throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
		}

		internal static void ThrowModuleLoadException(string errorMessage)
		{
			throw new ModuleLoadException(errorMessage);
		}

		/// <summary>
		/// Initialize uses this form, passing the text last stored by SetMessage together with the
		/// exception caught during start-up.
		/// </summary>
		internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
		{
			throw new ModuleLoadException(errorMessage, innerException);
		}

		/// <summary>
		/// RegisterForUnloadEvents passes DomainUnload here, which is how DomainUnload gets hooked
		/// up to run.
		/// </summary>
		internal static void RegisterModuleUninitializer(EventHandler handler)
		{
			ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
		}

		/// <summary>
		/// The fields are read in the machine's byte order. On a little-endian machine, first bytes
		/// 0x78 0x56 0x34 0x12 give the first field 0x12345678. Offsets 4 and 6 feed the two 16-bit
		/// fields, and offsets 8 to 15 are copied one byte each.
		/// </summary>
		[SecuritySafeCritical]
		internal unsafe static Guid ToGuid(_GUID* guid)
		{
			// The native GUID layout is a 4-byte field, two 2-byte fields, then 8 single bytes,
			// for 16 bytes in total.
			return new Guid((uint)(*(int*)guid), *(ushort*)((nint)guid + 4), *(ushort*)((nint)guid + 6), *(byte*)((nint)guid + 8), *(byte*)((nint)guid + 9), *(byte*)((nint)guid + 10), *(byte*)((nint)guid + 11), *(byte*)((nint)guid + 12), *(byte*)((nint)guid + 13), *(byte*)((nint)guid + 14), *(byte*)((nint)guid + 15));
		}

		/// <summary>
		/// It has the same signature as UninitializeDefaultDomain, taking a void* cookie and
		/// returning int. GC.KeepAlive receives a boxed constant here, so it keeps no real object
		/// alive.
		/// </summary>
		[SecuritySafeCritical]
		internal unsafe static int DoNothing(void* cookie)
		{
			// The cookie is not used, and this method always returns 0.
			GC.KeepAlive(int.MaxValue);
			return 0;
		}

		/// <summary>
		/// &amp;&amp; binds more tightly than ||, so the expression reads (IsDefaultDomain()
		/// &amp;&amp; !DefaultDomainInitialized) || (IsDllMainReasonUnset() &amp;&amp; !ma
		/// &amp;&amp; startup state is __uninitialized). The second group is evaluated only when
		/// the first is false.
		/// </summary>
		[SecuritySafeCritical]
		[return: MarshalAs(UnmanagedType.U1)]
		internal static bool DefaultDomainNeedsInitialization()
		{
			// The result is true when either of two states holds. The first is IsDefaultDomain() with DefaultDomainInitialized not
			// set. The second is IsDllMainReasonUnset() with ma not set and the native startup state __uninitialized.
			return IsDefaultDomain() && !DefaultDomainInitialized || IsDllMainReasonUnset() && !ma && __native_startup_state == __enative_startup_state.__uninitialized;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		internal static bool IsInitialized()
		{
			return Initialized;
		}

		internal static void sy()
		{
			// This resets a flag that DomainUnload checks; while lq is 0, DomainUnload does nothing.
			lq = 0;
		}

		internal static void ResetUninitialized()
		{
			// Resetting Uninitialized to 0 allows DomainUnload to run its one-time cleanup again.
			Uninitialized = 0;
		}

		/// <summary>
		/// ta through te each return one field to its starting value: ll to false, and lt, lo, lw
		/// and lj to UnStarted.
		/// </summary>
		internal static void ta()
		{
			ll = false;
		}

		internal static void tb()
		{
			lt = CppCli.Progress.State.UnStarted;
		}

		internal static void tc()
		{
			lo = CppCli.Progress.State.UnStarted;
		}

		internal static void td()
		{
			lw = CppCli.Progress.State.UnStarted;
		}

		internal static void te()
		{
			lj = CppCli.Progress.State.UnStarted;
		}

		/// <summary>
		/// The LanguageSupport pointer is cast to cl* because its message handle is read from its
		/// first 4 bytes. ConstructLanguageSupport and DestructLanguageSupport rely on the same
		/// layout.
		/// </summary>
		[SecurityCritical]
		internal unsafe static void InitializeDefaultAppDomain(LanguageSupport* __unvalidatedObject)
		{
			// The message is stored first so that a failure in MarkDefaultDomainInitialized() can report it.
			SetMessage((cl*)__unvalidatedObject, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
			MarkDefaultDomainInitialized();
		}

		[DebuggerStepThrough]
		[SecurityCritical]
		internal unsafe static void RegisterForUnloadEvents(LanguageSupport* pLanguageSupport)
		{
			// The message is stored before registering the handler, so a failure there is reported
			// with this text.
			SetMessage((cl*)pLanguageSupport, "The C++ module failed to load during registration for the unload events.\n");
			RegisterModuleUninitializer(DomainUnload);
		}

		/// <summary>
		/// DomainUnload and Cleanup both call this after they decrement LoadCount.
		/// </summary>
		[SecurityCritical]
		internal static void UninitializeAppDomain()
		{
			_app_exit_callback();
		}

		/// <summary>
		/// _exit_callback runs before DefaultDomainInitialized is cleared. The cookie is not used,
		/// and the result is always 0.
		/// </summary>
		[SecurityCritical]
		internal unsafe static int UninitializeDefaultDomain(void* cookie)
		{
			_exit_callback();
			DefaultDomainInitialized = false;
			// _cexit and the startup state reset run only when me is set. me is then cleared so
			// this cannot repeat.
			if (me)
			{
				_cexit();
				__native_startup_state = __enative_startup_state.__uninitialized;
				me = false;
			}
			// ma is cleared whether or not me was set. The second condition in
			// DefaultDomainNeedsInitialization can therefore hold again once the startup state is
			// __uninitialized.
			ma = false;
			return 0;
		}

		/// <summary>
		/// PrePrepareMethod asks for the method to be prepared for a constrained execution region.
		/// The ReliabilityContract states that it will not corrupt state and succeeds.
		/// </summary>
		[SecurityCritical]
		[PrePrepareMethod]
		[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
		internal static void DomainUnload(object source, EventArgs arguments)
		{
			// The cleanup runs at most once. It requires lq to be nonzero, and the exchange on Uninitialized
			// lets only the first caller through.
			if (lq != 0 && Interlocked.Exchange(ref Uninitialized, 1) == 0)
			{
				// The count is decremented before UninitializeAppDomain() runs, but ClearInitializedFlags() is called only by the caller
				// that brings LoadCount to 0.
				bool lastLoad = Interlocked.Decrement(ref LoadCount) == 0;
				UninitializeAppDomain();
				if (lastLoad)
				{
					ClearInitializedFlags();
				}
			}
		}

		[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
		[DebuggerStepThrough]
		[SecurityCritical]
		internal unsafe static void Cleanup(LanguageSupport* pLanguageSupport, Exception innerException)
		{
			// This repeats DomainUnload's sequence of decrementing and then uninitializing, but
			// without the lq check or the Uninitialized guard. Initialize calls it only after its
			// own increment has happened.
			try
			{
				bool lastLoad = Interlocked.Decrement(ref LoadCount) == 0;
				UninitializeAppDomain();
				if (lastLoad)
				{
					ClearInitializedFlags();
				}
			}
			catch (Exception nestedException)
			{
				// An error during the cleanup is reported together with the original failure
				// rather than replacing it.
				ThrowNestedModuleLoadException(innerException, nestedException);
			}
		}

		/// <summary>
		/// NewMessageHandle stores a handle with a null target in the first 4 bytes of the
		/// LanguageSupport object. It must run before SetMessage, GetMessage or FreeMessageHandle
		/// use that slot, because each of them throws on a zero slot.
		/// </summary>
		[SecurityCritical]
		internal unsafe static LanguageSupport* ConstructLanguageSupport(LanguageSupport* pLanguageSupport)
		{
			NewMessageHandle((cl*)pLanguageSupport);
			return pLanguageSupport;
		}

		/// <summary>
		/// Releases the message handle and zeroes the slot. A second call would find 0 and throw
		/// InvalidOperationException.
		/// </summary>
		[SecurityCritical]
		internal unsafe static void DestructLanguageSupport(LanguageSupport* pLanguageSupport)
		{
			FreeMessageHandle((cl*)pLanguageSupport);
		}

		[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
		[DebuggerStepThrough]
		[SecurityCritical]
		internal unsafe static void Initialize(LanguageSupport* pLanguageSupport)
		{
			// flag stays false if SetMessage throws. In that case LoadCount was never raised, and
			// Cleanup must not lower it.
			bool flag = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				// SetMessage calls made after this one, such as those in
				// InitializeDefaultAppDomain and RegisterForUnloadEvents, replace this text. A
				// failure therefore reports the last message stored before it.
				SetMessage((cl*)pLanguageSupport, "The C++ module failed to load.\n");
				// The increment happens inside a finally block in a constrained region, so it
				// cannot be cut short between the increment and setting the flag.
				RuntimeHelpers.PrepareConstrainedRegions();
				try
				{
				}
				finally
				{
					Interlocked.Increment(ref LoadCount);
					flag = true;
				}
				// InitializeCore runs only after LoadCount has been raised. Any exception from it
				// is caught below, undone through Cleanup and rethrown as a ModuleLoadException.
				InitializeCore(pLanguageSupport);
			}
			catch (Exception innerException)
			{
				// The decrement is undone only if the increment above actually happened.
				if (flag)
				{
					Cleanup(pLanguageSupport, innerException);
				}
				// The stored message is rethrown as a ModuleLoadException wrapping the original
				// error.
				ThrowModuleLoadException(GetMessage((cl*)pLanguageSupport), innerException);
			}
		}

		/// <summary>
		/// GCHandle.Alloc(null) gives a live handle that has no target yet. Its value is written
		/// into the first 4 bytes of the placeholder as an int, like every slot in this class.
		/// </summary>
		[DebuggerStepThrough]
		[SecuritySafeCritical]
		internal unsafe static cl* NewMessageHandle(cl* pPlaceHolder)
		{
			*(int*)pPlaceHolder = (int)(IntPtr)GCHandle.Alloc(null);
			return pPlaceHolder;
		}

		[SecurityCritical]
		[DebuggerStepThrough]
		internal unsafe static void FreeMessageHandle(cl* pPlaceHolder)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pPlaceHolder);
			gCHandle.Free();
			*(int*)pPlaceHolder = 0;
		}

		/// <summary>
		/// Only the target changes, so the stored handle value stays valid. The placeholder is
		/// returned for chaining.
		/// </summary>
		[SecurityCritical]
		[DebuggerStepThrough]
		internal unsafe static cl* SetMessage(cl* pPlaceHolder, string value)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pPlaceHolder);
			gCHandle.Target = value;
			return pPlaceHolder;
		}

		/// <summary>
		/// Returns null if SetMessage was never called after NewMessageHandle. Initialize would
		/// then build its ModuleLoadException with a null message.
		/// </summary>
		[SecuritySafeCritical]
		internal unsafe static string GetMessage(cl* pPlaceHolder)
		{
			GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)pPlaceHolder);
			return (string)gCHandle.Target;
		}

		/// <summary>
		/// The GCHandle is boxed and returned as ValueType so that null can mean that no handle is
		/// stored.
		/// </summary>
		[SecurityCritical]
		[DebuggerStepThrough]
		internal unsafe static ValueType GetAtExitLockHandle()
		{
			// AtExitLockHandle holds a GCHandle value; null means that no handle is stored.
			if (AtExitLockHandle != null)
			{
				// GCHandle.FromIntPtr throws InvalidOperationException for a zero value, so the
				// null test has to come first.
				return GCHandle.FromIntPtr(new IntPtr(AtExitLockHandle));
			}
			return null;
		}

		[SecurityCritical]
		[DebuggerStepThrough]
		internal unsafe static void SetAtExitLock(object value)
		{
			// AtExitLockHandle is cleared before AllocAtExitLockHandle runs, so GetAtExitLockHandle returns null until a new handle is stored.
			AtExitLockHandle = null;
			AllocAtExitLockHandle(value);
		}

		[SecuritySafeCritical]
		[DebuggerStepThrough]
		[return: MarshalAs(UnmanagedType.U1)]
		internal static bool AtExitLockExists()
		{
			return GetAtExitLock() != null;
		}

		/// <summary>
		/// Worked case: starting with no lock object, two AllocAtExitLock calls create the object
		/// once and leave AtExitLockUsers at 2. The handle is released only by the second
		/// FreeAtExitLock.
		/// </summary>
		[DebuggerStepThrough]
		[SecurityCritical]
		internal static void AddAtExitLockUser()
		{
			// The lock object is created on first use and the counter restarts at 0, so AtExitLockUsers counts
			// users of that object.
			if (!AtExitLockExists())
			{
				SetAtExitLock(new object());
				AtExitLockUsers = 0;
			}
			AtExitLockUsers++;
		}

		[SecurityCritical]
		[DebuggerStepThrough]
		internal static void RemoveAtExitLockUser()
		{
			// The counter goes down before the test, so the call that brings it from 1 to 0 is the
			// one that frees the handle.
			AtExitLockUsers--;
			// The lock object is released when the last user leaves, which is when AtExitLockUsers reaches 0.
			if (AtExitLockUsers == 0)
			{
				FreeAtExitLockHandle();
			}
		}

		/// <summary>
		/// Monitor.Enter throws ArgumentNullException if GetAtExitLock returns null. _atexit_helper
		/// goes through TryEnterAtExitLock, which checks that the object exists first.
		/// </summary>
		[SecurityCritical]
		[DebuggerStepThrough]
		internal static void EnterAtExitLock()
		{
			Monitor.Enter(GetAtExitLock());
		}

		/// <summary>
		/// Monitor.Exit throws SynchronizationLockException when the current thread does not hold
		/// the lock, so each call must follow an EnterAtExitLock on the same thread.
		/// </summary>
		[SecurityCritical]
		[DebuggerStepThrough]
		internal static void LeaveAtExitLock()
		{
			Monitor.Exit(GetAtExitLock());
		}

		[DebuggerStepThrough]
		[SecurityCritical]
		[return: MarshalAs(UnmanagedType.U1)]
		internal static bool TryEnterAtExitLock()
		{
			bool result = false;
			// The lock is taken only if the lock object exists. The return value tells the caller
			// whether TryLeaveAtExitLock must be called later.
			if (AtExitLockExists())
			{
				EnterAtExitLock();
				result = true;
			}
			return result;
		}

		[DebuggerStepThrough]
		[SecurityCritical]
		[return: MarshalAs(UnmanagedType.U1)]
		internal static bool TryLeaveAtExitLock()
		{
			bool result = false;
			// The lock is released only if the lock object exists, which mirrors TryEnterAtExitLock.
			if (AtExitLockExists())
			{
				LeaveAtExitLock();
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Returns false when GetAtExitLock still gives null after the user was added.
		/// _initatexit_m then reports 0, and _initatexit_app_domain skips allocating its list.
		/// </summary>
		[DebuggerStepThrough]
		[SecurityCritical]
		[return: MarshalAs(UnmanagedType.U1)]
		internal static bool AllocAtExitLock()
		{
			// This adds a user and then reports whether the lock object is present.
			AddAtExitLockUser();
			return AtExitLockExists();
		}

		/// <summary>
		/// This is the counterpart of AllocAtExitLock. Each call to _initatexit_m or
		/// _initatexit_app_domain adds one user, and each user needs one call here before the
		/// handle is released.
		/// </summary>
		[SecurityCritical]
		[DebuggerStepThrough]
		internal static void FreeAtExitLock()
		{
			RemoveAtExitLockUser();
		}

		/// <summary>
		/// Appends func to an exit list whose begin pointer, end pointer and slot capacity are
		/// passed by address, so the same routine can serve more than one list. It returns 0 when
		/// func was stored, and -1 for a null func, a missing lock object, or an
		/// OutOfMemoryException from the fallback reallocation.
		/// </summary>
		[SecurityCritical]
		internal unsafe static int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
		{
			// added doubles as the success marker, and it is checked only after the lock has been
			// released.
			delegate*<void> added = null;
			// A null function is rejected with -1 and is never stored.
			if (func == null)
			{
				return -1;
			}
			// When there is no lock object, TryEnterAtExitLock returns false and the function is not registered,
			// so the result is -1.
			if (TryEnterAtExitLock())
			{
				try
				{
					try
					{
						delegate*<void>* begin = (delegate*<void>*)DecodePointer(*__ponexitbegin_e);
						delegate*<void>* end = (delegate*<void>*)DecodePointer(*__ponexitend_e);
						// Pointers in the exit list are stored encoded, so begin and end are
						// decoded before any arithmetic and re-encoded before they are written
						// back. Mixing encoded and decoded values here would corrupt the list.
						int usedBytes = (int)((nint)end - (nint)begin);
						// *__pexit_list_size counts 4-byte slots. The list is grown once the used
						// slots reach size - 1. For example, with size 32 and 124 bytes used (31
						// slots), 31 < 31 is false, so no growth yet. At 128 bytes used (32
						// slots), 31 < 32 is true, so the list grows.
						if (*__pexit_list_size - 1 < (uint)usedBytes >> 2)
						{
							try
							{
								// The growth in bytes doubles the current block but adds at most
								// 2048 bytes. For example, 32 slots (128 bytes) grows to 256
								// bytes, while 1024 slots (4096 bytes) grows only to 6144 bytes.
								uint currentBytes = *__pexit_list_size * 4;
								uint extraBytes;
								if (currentBytes < 2048u)
								{
									extraBytes = currentBytes;
								}
								else
								{
									extraBytes = 2048u;
								}
								// ReAllocHGlobal may move the block, so end is rebuilt from the
								// saved byte offset rather than kept as the old address.
								IntPtr grown = Marshal.ReAllocHGlobal(new IntPtr(begin), new IntPtr((int)(currentBytes + extraBytes)));
								end = (delegate*<void>*)((nint)grown.ToPointer() + usedBytes);
								begin = (delegate*<void>*)grown.ToPointer();
								// The slot count is updated only after ReAllocHGlobal has
								// succeeded, so an OutOfMemoryException leaves *__pexit_list_size
								// unchanged for the fallback below.
								uint currentSize = *__pexit_list_size;
								uint extraSize;
								// The slot count grows by the same amount as the bytes above, at
								// most 512 slots (2048 / 4). This keeps the size in step with the
								// allocation.
								if (512u < currentSize)
								{
									extraSize = 512u;
								}
								else
								{
									extraSize = currentSize;
								}
								*__pexit_list_size = currentSize + extraSize;
							}
							catch (OutOfMemoryException)
							{
								// If the larger request runs out of memory, a smaller reallocation
								// is tried instead: two more 4-byte slots (8 bytes).
								IntPtr grown = Marshal.ReAllocHGlobal(new IntPtr(begin), new IntPtr((int)(*__pexit_list_size * 4 + 8)));
								// end keeps its old offset from begin, added to the new base.
								// begin still holds the old address because the failed call never
								// assigned it. Worked case: with a size of 32, the request is 32 *
								// 4 + 8 = 136 bytes and the size becomes 34.
								end = (delegate*<void>*)((nint)grown.ToPointer() - (nint)begin + (nint)end);
								begin = (delegate*<void>*)grown.ToPointer();
								*__pexit_list_size = *__pexit_list_size + 2;
							}
						}
						*end = func;
						// Slots are 4 bytes wide, so this code assumes 32-bit function pointers.
						end = (delegate*<void>*)((nint)end + 4);
						// A non-null added marks success. If an OutOfMemoryException is swallowed
						// below, added stays null and the method returns -1.
						added = func;
						*__ponexitbegin_e = (delegate*<void>*)EncodePointer(begin);
						*__ponexitend_e = (delegate*<void>*)EncodePointer(end);
					}
					catch (OutOfMemoryException)
					{
					}
				}
				finally
				{
					// The lock taken by TryEnterAtExitLock is always released here, including when an exception
					// escapes.
					TryLeaveAtExitLock();
				}
				// The result is decided after the finally block, so the lock is already released
				// whichever value is returned.
				if (added != null)
				{
					return 0;
				}
			}
			return -1;
		}

		/// <summary>
		/// Returns 1 when the lock object was obtained and the module list allocated. Otherwise it
		/// returns 0 and leaves __onexitbegin_m, __onexitend_m and __exit_list_size_m as they were.
		/// AllocHGlobal throws OutOfMemoryException rather than returning null when it fails.
		/// </summary>
		[DebuggerStepThrough]
		[SecurityCritical]
		internal unsafe static int _initatexit_m()
		{
			int result = 0;
			if (AllocAtExitLock())
			{
				// 128 bytes give 32 slots of 4 bytes, which matches __exit_list_size_m = 32.
				// The begin pointer is stored encoded. __onexitend_m starts equal to __onexitbegin_m because the list is
				// empty.
				__onexitbegin_m = (delegate*<void>*)EncodePointer(Marshal.AllocHGlobal(128).ToPointer());
				// Copying the encoded value is enough, because both ends start at the same address
				// and _atexit_helper decodes each one separately.
				__onexitend_m = __onexitbegin_m;
				__exit_list_size_m = 32u;
				result = 1;
			}
			return result;
		}

		[DebuggerStepThrough]
		[SecurityCritical]
		internal unsafe static int _initatexit_app_domain()
		{
			// When AllocAtExitLock fails, the three app-domain fields keep their previous values.
			// Any earlier list and size therefore stay in place.
			if (AllocAtExitLock())
			{
				// 128 bytes give 32 slots of 4 bytes, which matches __exit_list_size_app_domain =
				// 32.
				__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(Marshal.AllocHGlobal(128).ToPointer());
				__onexitend_app_domain = __onexitbegin_app_domain;
				__exit_list_size_app_domain = 32u;
			}
			// This method returns 1 even when AllocAtExitLock() fails and no list is allocated.
			return 1;
		}

		[DebuggerStepThrough]
		internal static ModuleHandle GetThisModuleHandle()
		{
			// ThisModule anchors the lookup to the module that contains this class.
			return typeof(ThisModule).Module.ModuleHandle;
		}

		/// <summary>
		/// Casting methodToken to int turns the pointer value into a metadata token, which
		/// ResolveMethodHandle interprets only within this module. GetFunctionPointer then returns
		/// the address of the resolved method's code.
		/// </summary>
		[DebuggerStepThrough]
		[SecurityCritical]
		internal unsafe static delegate*<void*> GetMethodEntryPoint(delegate*<void*> methodToken)
		{
			// The token is resolved within this module, and the pointer returned is the method's
			// native entry point.
			return (delegate*<void*>)GetThisModuleHandle().ResolveMethodHandle((int)methodToken).GetFunctionPointer().ToPointer();
		}
	}
}
