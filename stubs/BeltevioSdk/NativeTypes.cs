// Stands in for the native and C++ runtime types that the wrapper's module code (003 CppCli/Module1.cs) names only as
// pointer or parameter types: GenICam/GenTL/StApi natives, the C++ standard library and the C++/CLI startup code.
using System;

namespace Beltevio.StApiDotNET.StApi
{
    public struct CStGenTLErrorException { }
    public struct CStWin32ErrorException { }
    public struct IStAllocator { }
    public struct IStSpecificTypeAllocator { }
    public struct IStFeatureBagReleasable { }
    public struct IStGraphDataBufferList { }
    public struct IStGraphDataBufferListResizableReleasable { }
    public struct IStImageBufferReleasable { }
    public struct IStPixelComponentInfo { }
    public struct _SStDefectivePixelInformation_t { }
}

namespace Beltevio.StApiDotNET
{
    public struct CStAllocatorNative { }
    public struct CStAllocatorSpecificTypeNative { }
}

namespace GenICam_3_2_Beltevio
{
    public struct bt { }
    public struct gcstring { public struct gcwchar { } }
    public struct gcstring_vector { public struct iterator { } public struct const_iterator { } }
    /// <summary>
    /// GenICam's exceptions carry a description, source file and line; these empty structs hold
    /// none of that.
    /// </summary>
    public struct GenericException { }
    public struct DynamicCastException { }
    public struct InvalidArgumentException { }
    public struct LogicalErrorException { }
    public struct OutOfRangeException { }
    public struct PropertyException { }
    public struct RuntimeException { }
    public struct TimeoutException { }
}

namespace GenTL
{
    /// <summary>
    /// Only three GenTL error codes, at their GenTL values; the standard list has many more.
    /// </summary>
    public enum GC_ERROR_LIST { GC_ERR_SUCCESS = 0, GC_ERR_ERROR = -1001, GC_ERR_TIMEOUT = -1011 }
}

namespace std
{
    public struct _Generic_error_category { }
    public struct _Iostream_error_category { }
    public struct _System_error_category { }
    public struct ag { }
    public struct cj { }
    public struct locale { public struct id { } }
}

namespace Beltevio.StApiDotNET.CppCli
{
    public class Progress { public enum State { UnStarted, Started, Completed } }
    public enum __enative_startup_state { __uninitialized, __initializing, __initialized }
    public struct LanguageSupport { }
    public struct cl { }
    public struct ai { } public struct aj { } public struct ak { } public struct bc { } public struct bd { } public struct be { }
    public struct bf { } public struct bg { } public struct bh { } public struct bi { } public struct bj { } public struct bk { }
    public struct bl { } public struct bs { }
    public struct _s__ThrowInfo { }
    public struct _GUID { }
    public struct _EXCEPTION_POINTERS { }
    public class ThisModule { }
    public class ModuleLoadException : Exception
    {
        public ModuleLoadException(string message) : base(message) { }
        public ModuleLoadException(string message, Exception inner) : base(message, inner) { }
    }
    public class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        public readonly Exception NestedException;
        public ModuleLoadExceptionHandlerException(string message, Exception inner, Exception nested) : base(message, inner) { NestedException = nested; }
    }
    public class ModuleUninitializer
    {
        public static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();
        EventHandler handlers;
        /// <summary>
        /// Handlers are stored but never run, unlike the C++/CLI ModuleUninitializer, which runs
        /// them on domain unload or process exit.
        /// </summary>
        public void AddHandler(EventHandler handler) { handlers += handler; }
    }
}
