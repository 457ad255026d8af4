/*
 * Keeps Module1's start-up flags, load reason and exit-list bounds in static fields marked
 * FixedAddressValueType, which gives each field one fixed address, next to the routines that test
 * and change them. InitializeCore runs the default-domain set-up only when it is needed, then
 * registers for unload events, and only after both sets Initialized. The at-exit lock is a
 * GCHandle kept as a raw pointer: it is allocated, read back as its target object, and freed once.
 * The two exit callbacks empty their lists by moving the end pointer back to the begin pointer.
 */
namespace Beltevio.StApiDotNET.CppCli
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Security;

	// Module1's start-up and exit state, and the start-up, exit and lock routines that Module1.cs calls.
	internal partial class Module1
	{
		/// <summary>
		/// uint.MaxValue means no load reason has been recorded yet; IsDllMainReasonUnset tests for
		/// exactly that value, so any real reason has to differ from it.
		/// </summary>
		[FixedAddressValueType]
		internal static uint __native_dllmain_reason = uint.MaxValue;

		[FixedAddressValueType]
		internal static __enative_startup_state __native_startup_state;

		[FixedAddressValueType]
		internal static bool DefaultDomainInitialized;

		[FixedAddressValueType]
		internal static bool Initialized;

		[FixedAddressValueType]
		internal static bool ma;

		[FixedAddressValueType]
		internal static bool me;

		[FixedAddressValueType]
		internal static int LoadCount;

		[FixedAddressValueType]
		internal static uint __exit_list_size_m;

		[FixedAddressValueType]
		internal unsafe static delegate*<void>* __onexitbegin_m;

		[FixedAddressValueType]
		internal unsafe static delegate*<void>* __onexitend_m;

		// The default domain is the one that runs the native start-up.
		[return: MarshalAs(UnmanagedType.U1)]
		internal static bool IsDefaultDomain()
		{
			return AppDomain.CurrentDomain.IsDefaultAppDomain();
		}

		// Native start-up is pending until a load reason was recorded.
		[return: MarshalAs(UnmanagedType.U1)]
		internal static bool IsDllMainReasonUnset()
		{
			return __native_dllmain_reason == uint.MaxValue;
		}

		[SecurityCritical]
		internal static void MarkDefaultDomainInitialized()
		{
			DefaultDomainInitialized = true;
		}

		[SecurityCritical]
		internal unsafe static void InitializeCore(LanguageSupport* pLanguageSupport)
		{
			if (DefaultDomainNeedsInitialization())
			{
				InitializeDefaultAppDomain(pLanguageSupport);
			}
			RegisterForUnloadEvents(pLanguageSupport);
			// Set last, so if either step before it throws, Initialized stays false.
			Initialized = true;
		}

		[SecurityCritical]
		internal static void ClearInitializedFlags()
		{
			DefaultDomainInitialized = false;
			Initialized = false;
		}

		[SecurityCritical]
		internal unsafe static void AllocAtExitLockHandle(object value)
		{
			// Nothing here frees an earlier handle, so FreeAtExitLockHandle has to run before
			// another allocation; otherwise the earlier handle and its target stay alive.
			AtExitLockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
		}

		[SecuritySafeCritical]
		internal static object GetAtExitLock()
		{
			ValueType handle = GetAtExitLockHandle();
			return handle == null ? null : ((GCHandle)handle).Target;
		}

		[SecurityCritical]
		internal unsafe static void FreeAtExitLockHandle()
		{
			if (AtExitLockHandle != null)
			{
				GCHandle.FromIntPtr(new IntPtr(AtExitLockHandle)).Free();
				AtExitLockHandle = null;
			}
		}

		// The app-domain exit list is dropped.
		[SecurityCritical]
		internal unsafe static void _app_exit_callback()
		{
			__exit_list_size_app_domain = 0;
			__onexitend_app_domain = __onexitbegin_app_domain;
		}

		// The process exit list is dropped.
		[SecurityCritical]
		internal unsafe static void _exit_callback()
		{
			__onexitend_m = __onexitbegin_m;
		}
	}
}
