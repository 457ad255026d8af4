/*
 * Holds a raw pointer to the library's video filer open callback parameter behind the public
 * interface.
 */
using StApi = GenTLConsumerNET2.GenTLConsumerNET;

namespace Beltevio.StApiDotNET
{
	internal class CStCallbackParamStApiIPVideoFilerOpen
	: CStCallbackParamBase
	, IStCallbackParamStApiIPVideoFilerOpen
	{
		/// <summary>
		/// A pointer field needs an unsafe context, so unsafe code must be enabled.
		/// </summary>
		unsafe private StApi.IStCallbackParamStApiIPVideoFilerOpen* m_pIStCallbackParamStApiIPVideoFilerOpen;
	}
}
