/*
 * Pairs the window base with a raw pointer to the library's node map display window.
 */
using StApi = GenTLConsumerNET2.GenTLConsumerNET;

namespace Beltevio.StApiDotNET
{
	internal class CStNodeMapDisplayWndInside
	: CStWnd
	, IStNodeMapDisplayWnd
	{
		unsafe private StApi.IStNodeMapDisplayWnd* m_pIStNodeMapDisplayWnd;
	}
}
