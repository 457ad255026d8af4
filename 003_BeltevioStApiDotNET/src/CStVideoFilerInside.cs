/*
 * Pairs the filer base with a raw pointer to the library's video filer.
 */
using StApi = GenTLConsumerNET2.GenTLConsumerNET;

namespace Beltevio.StApiDotNET
{
	internal class CStVideoFilerInside
	: CStFiler
	, IStVideoFiler
	{
		unsafe private StApi.IStVideoFiler* m_pIStVideoFiler;
	}
}
